// Stand-in for Interop.Shell32, the COM interop of "Microsoft Shell Controls And Automation".
// Interfaces only: under Mono no shell object exists (Type.GetTypeFromProgID throws).
using System.Collections;

namespace Shell32
{
    public interface Folder
    {
        FolderItems Items();
    }

    public interface FolderItems : IEnumerable
    {
    }

    public interface FolderItem
    {
        string Path { get; }
        bool IsFolder { get; }
        bool IsLink { get; }
        int Size { get; }
        string Type { get; }
        object GetFolder { get; }
    }

    public interface FolderItem2 : FolderItem
    {
    }
}
