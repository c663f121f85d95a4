/*
 * Holds one parsed ini file as key-to-value pairs. Parsers fill it through AddContent, and callers
 * read it through GetValue, which returns an empty string for any key never added.
 */
using System.Collections.Generic;

namespace FastRouting
{
    public abstract class IniFileBase
    {
        private Dictionary<string,string> IniFileContent { get; set; }

        public void AddContent(string Key, string Value)
        {
            if (IniFileContent == null)
            {
                IniFileContent = new Dictionary<string, string>();
            }
            // Dictionary.Add throws ArgumentException on a repeated key, so each key can be added
            // only once per instance.
            IniFileContent.Add(Key, Value);
        }
        public string GetValue(string Key)
        {
            if (IniFileContent == null) return string.Empty;
            if (!IniFileContent.ContainsKey(Key)) return string.Empty;
            return IniFileContent[Key];
        }
    }
}
