using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASLocation
{
	/// <summary>
	/// A storage location that is a directory on disk.
	/// </summary>
	public class MDirectoryAddress : IAddress
	{
		public MDirectoryAddress(string path)
		{
			Path = path;
		}

		public string Path { get; }
	}
}
