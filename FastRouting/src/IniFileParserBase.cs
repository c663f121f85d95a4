/*
 * Provides the shared steps for ini parsers. ReadIniFileContent loads a file into a StringReader.
 * ParseIniFileLines then keeps each line that starts with a known key name and a semicolon,
 * storing it in IniFileLines. Subclasses copy the keys they chose with AddKey from there into a
 * result. The required order is InitializeParser, then ReadIniFileContent, then ParseIniFileLines.
 * Dispose releases the reader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FastRouting
{
    public abstract class IniFileParserBase: IDisposable
    {
        protected string IniFileContent;
        /// <summary>
        /// Holds every recognised line of the current file, keyed by the enum name as declared.
        /// </summary>
        protected Dictionary<string,string> IniFileLines;
        /// <summary>
        /// Lists the keys a subclass copies into its result. It stays null until the first AddKey.
        /// </summary>
        protected List<IniFileParser.IniFileKeys> IniFileKeys;
        
        private StringReader m_StringReader;  

        public abstract bool ParseIniFile(string IniFilePath, ref IniFileBase ParseResult);

        public virtual void InitializeParser()
        {
            IniFileLines = new Dictionary<string, string>();
        }

        protected void AddKey(IniFileParser.IniFileKeys Key)
        {
            if (IniFileKeys == null)
            {
                IniFileKeys = new List<IniFileParser.IniFileKeys>();
            }
            IniFileKeys.Add(Key);
        }

        protected bool ReadIniFileContent(string IniFilePath)
        {
            if (!IsIniFile(IniFilePath)) return false;
            IniFileContent = File.ReadAllText(IniFilePath);
            m_StringReader = new StringReader(IniFileContent);
            return true;
        }

        private bool IsIniFile(string value)
        {
            bool ret = false;
            try
            {
                if (string.IsNullOrEmpty(value)) return false;
                // The path must contain a drive separator and ".ini" anywhere, in any case.
                // C:\data\flight.INI passes, while a relative flight.ini does not. Any exception,
                // for example from a malformed path, yields false.
                if (value.IndexOf(@":\") < 0 || value.ToLower().IndexOf(".ini") < 0) return false;
                FileInfo fileinfo = new FileInfo(value);
                if (fileinfo.Exists) ret = true;
            }
            catch
            {
            }
            return ret;
        }

        protected KeyValuePair<string, string> GetIniFileLine(string IniFileLine)
        {
            string Key = "";
            KeyValuePair<string, string> ret = new KeyValuePair<string, string>();
            // Names are tested in enum declaration order and the first match wins. The appended
            // semicolon stops PDPPOINT from matching a PDPPOINTLAT line.
            foreach (string keyText in Enum.GetNames(typeof(IniFileParser.IniFileKeys)))
            {
                if (IniFileLine.ToUpperInvariant().StartsWith(keyText.ToUpperInvariant() + ";"))
                {
                    Key = keyText;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(Key))
            {
                // The value is everything after the key and its semicolon, kept as is: adep;ABCD
                // gives key ADEP and value ABCD. An unmatched line returns the default pair, whose
                // Key is null.
                string Value = IniFileLine.Substring((Key + ";").Length);
                ret = new KeyValuePair<string, string>(Key, Value);
            }
            return ret;
        }
        
        protected string ReadLine()
        {
            if (m_StringReader != null)
            {
                return m_StringReader.ReadLine();
            }
            return null;
        }

        protected bool ParseIniFileLines()
        {
            string x;
            for (x = ReadLine(); x != null; x = ReadLine())
            {
                KeyValuePair<string, string> Keys = GetIniFileLine(x);
                // Dictionary.Add throws when a file has two lines for the same key. If no file was
                // read first, ReadLine returns null at once and nothing is added.
                if (Keys.Key!=null)
                {
                    IniFileLines.Add(Keys.Key, Keys.Value);
                }
            }
            return true;
        }


        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_StringReader != null)
                {
                    m_StringReader.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
