/*
 * Immutable pair of a file name and its content bytes. The array is kept as given, not copied.
 */
namespace Common.Domain.Services.Files
{
    public class File : IFile
    {
        public File(string name, byte[] content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }

        public byte[] Content { get; }
    }
}
