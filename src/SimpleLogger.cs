/*
 * Writes time-stamped trace lines to one file when enabled, and nothing otherwise. Each call
 * opens, appends to and closes the file.
 */
using System;
using System.IO;

namespace ProjectA.ClientHost
{
    // Appends time-stamped lines to a log file
    public class SimpleLogger
    {
        private readonly bool enabled;
        private readonly string filePath;

        public SimpleLogger(bool enabled, string filePath)
        {
            this.enabled = enabled;
            this.filePath = filePath;
        }

        public void Trace(string message)
        {
            if (!enabled) { return; }
            // The file is created on the first write, but a missing folder makes AppendAllText
            // throw.
            File.AppendAllText(filePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
        }
    }
}
