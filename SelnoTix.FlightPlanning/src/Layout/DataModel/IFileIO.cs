namespace SelnoTix.FlightPlanning.Layout.DataModel
{

    /// <summary>
    /// Exposes methods to handle file operations
    /// </summary>
    public interface IFileIO
    {
        /// <summary>
        /// Exposes an ASFlight interface to the file store
        /// </summary>
        /// <returns>An array of file path strings, if there are no files in the folder then an empty array is returned.</returns>
        string[] GetFilesInFolder(string directory, string pattern);

        /// <summary>
        /// Saves the supplied xml content to disk
        /// </summary>
        /// <param name="filePath">The complete file path to save the file, inc. file name and extension to</param>
        /// <param name="xmlContent">The content to be written to disk</param>
        /// <returns>true if the file was created and saved, false otherwise</returns>
        bool SaveXMLToFile(string filePath, string xmlContent);

        /// <summary>
        /// Loads the xml file content from disk
        /// </summary>
        /// <param name="filePath">The complete file path to load the file from</param>
        /// <returns>the xml file content if an <c>ErrorOr</c> is <c>valid</c>, else null</returns>
        string LoadXMLFromFile(string filePath);

        /// <summary>
        /// Deletes the file from the supplied file location
        /// </summary>
        /// <param name="filePath">The complete file path to load the file from</param>
        /// <returns>True, if the file is successfully deleted, otherwise false.</returns>
        bool DeleteFile(string filePath);

        /// <summary>
        /// Moves a xml file to .bakXML when the version mismatches
        /// </summary>
        /// <param name="filePath">The file path of the file</param>
        void MoveFileToBakDueToVersionMismatch(string filePath);
    }
}
