/*
 * Read-only view of a named file: its name and its bytes.
 */
namespace Common.Domain.Services.Files
{
    public interface IFile
    {
        string Name { get; }

        byte[] Content { get; }
    }
}
