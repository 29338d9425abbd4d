/*
 * Appends timestamped lines to one file: LogEvent creates the file's folder, then appends under a
 * lock so that calls on one instance do not interleave. LogException logs an exception's full text
 * through it.
 */
using System;
using System.IO;

namespace Quaretix.InShop.Logging
{
    /// <summary>
    /// Appends dated lines to the program's log file.
    /// </summary>
    public class LogObject
    {
        private readonly string fileName;
        private readonly object sync = new object();

        public LogObject(string fileName)
        {
            this.fileName = fileName;
        }

        public string FileName
        {
            get { return fileName; }
        }

        public void LogEvent(string text)
        {
            lock (sync)
            {
                // GetFullPath resolves a relative name first, so there is always a folder to
                // create; CreateDirectory does nothing when it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
        }

        public void LogException(Exception exception)
        {
            LogEvent(exception.ToString());
        }
    }
}
