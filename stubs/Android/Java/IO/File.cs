// Stand-in for java.io.File.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public string Path { get; }

        public string Name => System.IO.Path.GetFileName(Path);

        /// <summary>
        /// GetFullPath resolves "." and ".." segments here, while Java's getAbsolutePath keeps
        /// them.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
    }
}
