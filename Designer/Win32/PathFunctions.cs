using System.Linq;

namespace System.IO.Win32
{
    /// <summary>
    /// These functions are all basically wrappers that choose between the
    /// System.IO.Path class and the Win32Path class.
    /// </summary>
    public static class PathFunctions
    {

        /// <summary>
        /// Gets the file name part of a complete path.
        /// This function wraps Path.GetFileName, but uses Win32Path.GetFileName if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path">The path and file name to check.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>The file name.</returns>
        public static string GetFileName(string path, bool AllowLongPathNames)
        {
            // The flag alone picks the branch. Callers should pass the same value for every call
            // on one path so that split and combined results come from the same routines.
            // Path.GetFileName returns null for a null path and an empty string when the path ends
            // in a separator.
            if (AllowLongPathNames)
                return Win32Path.GetFileName(path);
            else
                return Path.GetFileName(path);
        }

        /// <summary>
        /// Combines two strings into a complete path and file name.
        /// This function wraps Path.Combine, but uses Win32Path.Combine if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path1">The directory path.</param>
        /// <param name="path2">The file name we wish to combine to the path.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>The combined path.</returns>
        public static string Combine(string path1, string path2, bool AllowLongPathNames)
        {
            // Path.Combine throws ArgumentNullException if either argument is null. If path2 is
            // rooted, it returns path2 and drops path1, so "C:\a" with "D:\b" gives "D:\b". Both
            // branches take the same argument order, so the flag can be switched without changing
            // the call site.
            if (AllowLongPathNames)
                return Win32Path.Combine(path1, path2);
            else
                return Path.Combine(path1, path2);
        }

        /// <summary>
        /// Returns true if the given path is rooted, false if not.
        /// This function wraps Path.IsPathRooted, but uses Win32Path.IsPathRooted if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>True if the path is rooted, false if not.</returns>
        public static bool IsPathRooted(string path, bool AllowLongPathNames)
        {
            // Path.IsPathRooted returns false for a null or empty path rather than throwing.
            if (AllowLongPathNames)
                return Win32Path.IsPathRooted(path);
            else
                return Path.IsPathRooted(path);
        }

        /// <summary>
        /// Gets the directory part of a complete path and file.
        /// This function wraps Path.GetDirectoryName, but uses Win32Path.GetDirectoryName if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path">The file name and path to split up.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>The directory part of the given file and path</returns>
        public static string GetDirectoryName(string path, bool AllowLongPathNames)
        {
            // On .NET Framework 4.0, Path.GetDirectoryName normalizes its input and can throw
            // PathTooLongException past the 260 character limit, so callers that may hold long
            // paths must pass true here. It returns null for a root such as "C:\" and for a null
            // path.
            if (AllowLongPathNames)
                return Win32Path.GetDirectoryName(path);
            else
                return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Gets the file name stripped of former directories and file extensions.
        /// This function wraps Path.GetFileNameWithoutExtension, but uses Win32Path.GetFileNameWithoutExtension if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path">From there we extract out the file name.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>The name of the file.</returns>
        public static string GetFileNameWithoutExtension(string path, bool AllowLongPathNames)
        {
            // With Path, a name with several dots loses only the last part, so "a.tar.gz" gives
            // "a.tar".
            if (AllowLongPathNames)
                return Win32Path.GetFileNameWithoutExtension(path);
            else
                return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Extracts the file extension from a complete path.
        /// This function wraps Path.GetExtension, but uses Win32Path.GetExtension if AllowLongPathNames is passed in as true.
        /// </summary>
        /// <param name="path">The path from which the function will extract out the extension.</param>
        /// <param name="AllowLongPathNames">True if we are allowing >260 char paths, false if not.</param>
        /// <returns>The extension of the file from the given path.</returns>
        public static string GetExtension(string path, bool AllowLongPathNames)
        {
            // With Path, the result includes the leading dot, so ".gz" comes back for "a.tar.gz".
            // It is empty when there is no extension.
            if (AllowLongPathNames)
                return Win32Path.GetExtension(path);
            else
                return Path.GetExtension(path);
        }
    }
}
