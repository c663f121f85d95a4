using System.IO;
using System.Text;

namespace SelnoTix.Utility.TextFieldParser
{
    /// <summary>Reads delimited text fields; the parsing is the framework's VB TextFieldParser.</summary>
    public class TextFieldParser : Microsoft.VisualBasic.FileIO.TextFieldParser
    {
        public TextFieldParser(Stream stream, Encoding encoding) : base(stream, encoding)
        {
        }
    }
}
