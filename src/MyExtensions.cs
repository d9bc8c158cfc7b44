/*
 * Creates a directory after recursing upward to create any missing parent directories; existing
 * ones are left alone.
 */
using System.IO;

public static class MyExtensions
{
    public static void CreateDirectory(this DirectoryInfo dirInfo)
    {
        if (dirInfo.Parent != null && !dirInfo.Exists)
        {
            CreateDirectory(dirInfo.Parent);
        }
        if (!dirInfo.Exists)
        {
            dirInfo.Create();
        }
    }
}
