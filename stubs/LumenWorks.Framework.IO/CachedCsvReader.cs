// Stands in for LumenWorks.Framework.IO.Csv.CachedCsvReader: reads a delimited text one record at
// a time (header row optional), fields by index; the parsing is the framework's TextFieldParser.
using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace LumenWorks.Framework.IO.Csv
{
    public class CachedCsvReader : IDisposable
    {
        private readonly TextFieldParser m_Parser;
        private readonly bool m_HasHeaders;
        private string[] m_Headers;
        private string[] m_Record = new string[0];

        public CachedCsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            m_HasHeaders = hasHeaders;
            m_Parser = new TextFieldParser(reader) { TextFieldType = FieldType.Delimited, HasFieldsEnclosedInQuotes = true, TrimWhiteSpace = false };
            m_Parser.SetDelimiters(delimiter.ToString());
        }

        /// <summary>Moves to the next record; false at the end of the text</summary>
        public bool ReadNextRecord()
        {
            if (m_HasHeaders && m_Headers == null)
                m_Headers = m_Parser.EndOfData ? new string[0] : m_Parser.ReadFields();
            if (m_Parser.EndOfData)
                return false;
            m_Record = m_Parser.ReadFields() ?? new string[0];
            return true;
        }

        /// <summary>The header row's field names (empty without a header row)</summary>
        public string[] GetFieldHeaders()
        {
            return m_Headers ?? new string[0];
        }

        /// <summary>The field of the current record at the index; a missing field is empty</summary>
        public string this[int field] => field < m_Record.Length ? m_Record[field] : string.Empty;

        public void Dispose()
        {
            m_Parser.Dispose();
        }
    }
}
