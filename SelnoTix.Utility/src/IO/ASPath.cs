using System.IO;

namespace SelnoTix.Utility.ASIoUtility
{
    /// <summary>A path on disk, kept in full; Name and Path both give it.</summary>
    public abstract class ASPath
    {
        protected ASPath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string Name => Path;

        public abstract bool Exists { get; }

        public override string ToString() => Path;
    }

    public class ASDirectory : ASPath
    {
        public ASDirectory(string path) : base(path)
        {
        }

        public ASDirectory(ASPath path) : base(path.Path)
        {
        }

        /// <summary>The sub directory name of parent, made on disk when create is set.</summary>
        public ASDirectory(string parent, string name, bool create = false) : base(System.IO.Path.Combine(parent, name))
        {
            if (create)
            {
                Directory.CreateDirectory(Path);
            }
        }

        public ASDirectory(ASDirectory parent, string name, bool create) : this(parent.Path, name, create)
        {
        }

        public override bool Exists => Directory.Exists(Path);

        public DirectoryInfo DirectoryInfo => new DirectoryInfo(Path);
    }

    public class ASFileName : ASPath
    {
        public ASFileName(string path) : base(path)
        {
        }

        /// <summary>The name of the file without its directory.</summary>
        public string FileName => System.IO.Path.GetFileName(Path);

        /// <summary>True when the text is a usable file path: not empty, no invalid characters, a file name.</summary>
        public bool IsWellFormed =>
            !string.IsNullOrWhiteSpace(Path)
            && Path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) < 0
            && FileName.Length > 0
            && FileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;

        public override bool Exists => File.Exists(Path);
    }
}
