namespace System.IO.Win32
{
    /// <summary>
    /// Path functions for paths longer than 260 characters. On this platform a path has no such
    /// limit, so each does what System.IO.Path does.
    /// </summary>
    public static class Win32Path
    {
        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public static bool IsPathRooted(string path)
        {
            return Path.IsPathRooted(path);
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }
    }
}
