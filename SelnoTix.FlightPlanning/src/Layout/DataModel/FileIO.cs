/*
 * Reads and writes the layout files on disk behind IFileIO. A missing folder or file gives an
 * empty or null result, and a failed save returns false.
 */
using System.IO;

namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// The layout files on disk.
    /// </summary>
    public class FileIO : IFileIO
    {
        public string[] GetFilesInFolder(string directory, string pattern)
        {
            // A missing folder gives an empty list rather than an exception.
            return Directory.Exists(directory) ? Directory.GetFiles(directory, pattern) : new string[0];
        }

        public bool SaveXMLToFile(string filePath, string xmlContent)
        {
            try
            {
                // Creates missing parent folders first; WriteAllText then replaces any existing
                // file.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllText(filePath, xmlContent);
                return true;
            }
            catch (IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }

        public string LoadXMLFromFile(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllText(filePath) : null;
        }

        public bool DeleteFile(string filePath)
        {
            if (!File.Exists(filePath)) return false;
            File.Delete(filePath);
            // True only if the file is really gone afterwards; a missing file gives false without
            // trying.
            return !File.Exists(filePath);
        }

        public void MoveFileToBakDueToVersionMismatch(string filePath)
        {
            // For example Work.xml becomes Work.bakXML. An older backup is deleted first, because
            // File.Move fails when the target already exists.
            var bakPath = Path.ChangeExtension(filePath, ".bakXML");
            if (File.Exists(bakPath)) File.Delete(bakPath);
            File.Move(filePath, bakPath);
        }
    }
}
