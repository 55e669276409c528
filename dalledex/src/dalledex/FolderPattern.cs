/*
 * Declares a three-value enum with fixed values: File, Folder and Both.
 */
namespace dalledex
{
    internal enum FolderPattern
    {
        File = 0,
        Folder = 1,
        Both = 2,
    }
}
