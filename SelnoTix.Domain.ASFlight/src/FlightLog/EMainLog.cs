using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.PPSEXE;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// The values of a main log: lines "@@CODE value" (the codes of MainlogDoubleCode) and blocks
    /// "@@STARTNAME" ... "@@END". A code given twice keeps its last value.
    /// </summary>
    public class EMainLog : IEMainLog
    {
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_Blocks = new Dictionary<string, string>();

        public EMainLog(string mainLogContent)
        {
            string[] lines = (mainLogContent ?? "").Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (!line.StartsWith("@@"))
                    continue;
                if (line.StartsWith("@@START"))
                {
                    List<string> body = new List<string>();
                    while (++i < lines.Length && !lines[i].StartsWith("@@END"))
                        body.Add(lines[i]);
                    m_Blocks[line.Substring(7).Trim()] = string.Join("\r\n", body);
                    continue;
                }
                int space = line.IndexOf(' ');
                string code = space < 0 ? line.Substring(2) : line.Substring(2, space - 2);
                m_Values[code] = space < 0 ? "" : line.Substring(space + 1).Trim();
            }
        }

        /// <summary>The value of a code, null when the main log does not give it.</summary>
        public string this[MainlogDoubleCode code] => m_Values.TryGetValue(code.ToString(), out string value) ? value : null;

        /// <summary>The lines of a block, null when the main log has no such block.</summary>
        public string Block(string name) => m_Blocks.TryGetValue(name, out string value) ? value : null;

        public string UT => this[MainlogDoubleCode.UT];
        public string UNDER => this[MainlogDoubleCode.UNDER];
    }
}
