using System.Diagnostics;
using System.IO;

namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>
    /// Shares a saved draft flight file: shows it selected in the file explorer, from where the user
    /// hands it on (mail, chat, network share). A missing file throws.
    /// </summary>
    public class MShareFlightplanCommand
    {
        private readonly string m_FullFilePath;

        public MShareFlightplanCommand(string fullFilePath)
        {
            m_FullFilePath = fullFilePath;
        }

        public void Execute()
        {
            if (!File.Exists(m_FullFilePath))
            {
                throw new FileNotFoundException("The draft flight to share was not saved.", m_FullFilePath);
            }
            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", m_FullFilePath));
        }
    }
}
