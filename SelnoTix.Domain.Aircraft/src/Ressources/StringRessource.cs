/*
 * Error texts of the aircraft domain, used with string.Format: {0} is a directory or file name,
 * and in ERR_AC6_FILE_NOT_FOUND {1} is the directory searched.
 */
namespace SelnoTix.Domain.Aircraft.Ressources
{
	/// <summary>
	/// Texts of the aircraft domain's errors.
	/// </summary>
	internal static class StringRessource
	{
		internal static string ERR_DATA_LOCATION_NOT_SUPPORTED => "The aircraft data location is not supported; aircraft are read from a directory only.";

		internal static string ERR_AC6_DIRECTORY_NOT_FOUND => "The aircraft directory {0} does not exist.";

		internal static string ERR_AC6_FILE_NOT_FOUND => "The aircraft file {0}.ac6 was not found in {1}.";

		internal static string ERR_AC6_FILE_INVALID => "The aircraft file {0} is not a valid AC6 file.";
	}
}
