using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.Mel;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The MEL report lines of the FLT file: each open item wrapped to the report width.</summary>
    public partial class MMelManager
    {
        private const int MelReportWidth = 60;

        /// <summary>"item no remarks: limitation" per open item, wrapped at 60 columns (continuations indented), a blank line after each.</summary>
        public static List<string> GetMelItems(EMelSpecification melSpecification)
        {
            var lines = new List<string>();
            foreach (var item in melSpecification?.MelLimitations ?? new List<EMelLimitation>())
            {
                var text = string.Format("{0} {1}: {2}", item.MelItemNo, item.Remarks, string.IsNullOrEmpty(item.Limitation) ? "None" : item.Limitation);
                lines.AddRange(WrapLines(text, MelReportWidth, "  "));
                lines.Add(string.Empty);
            }
            return lines;
        }

        /// <summary>Splits text at spaces into lines of at most width characters; a longer word is cut. Lines after the first start with indent.</summary>
        public static IEnumerable<string> WrapLines(string text, int width, string indent)
        {
            var lines = new List<string>();
            string line = string.Empty;
            foreach (var word in (text ?? string.Empty).Split(' ').Where(w => w.Length > 0))
            {
                string prefix = lines.Count == 0 ? string.Empty : indent ?? string.Empty;
                string candidate = line.Length == 0 ? prefix + word : line + " " + word;
                if (candidate.Length <= width)
                {
                    line = candidate;
                    continue;
                }
                if (line.Length > 0)
                {
                    lines.Add(line);
                    prefix = indent ?? string.Empty;
                }
                line = prefix + word;
                while (line.Length > width)
                {
                    lines.Add(line.Substring(0, width));
                    line = (indent ?? string.Empty) + line.Substring(width);
                }
            }
            if (line.Length > 0 || lines.Count == 0)
                lines.Add(line);
            return lines;
        }
    }
}
