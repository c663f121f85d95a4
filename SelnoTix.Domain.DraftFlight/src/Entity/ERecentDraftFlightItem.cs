using System.IO;

namespace SelnoTix.Domain.DraftFlight.Entity
{
    /// <summary>A draft flight file lately saved or opened: shown by its name, opened by its full path.</summary>
    public class ERecentDraftFlightItem
    {
        public ERecentDraftFlightItem(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
        public string FileName => Path.GetFileNameWithoutExtension(FullPath);
    }
}
