// Stand-in for Plugin.Media's MediaFile: a picked file on disk.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }
}
