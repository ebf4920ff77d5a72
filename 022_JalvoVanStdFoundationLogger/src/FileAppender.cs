using System;
using System.IO;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// Appends each entry as one tab-separated line (time, context, level, message) to a text
    /// file; an empty file name leaves the appender inactive.
    /// </summary>
    public class FileAppender : IAppender
    {
        private readonly string m_filename;

        public FileAppender(string filename)
        {
            m_filename = filename;
        }

        public bool IsActive
        {
            get { return m_filename != null && m_filename.Length > 0; }
        }

        public void Write(string message, LogTypes logType, Context context)
        {
            // The level is written by its first name, whichever other name the caller used.
            string output = DateTime.Now + "\t" + context.Name + "\t" + new string[] { "Debug", "Warning", "Error", "Information" }[(int)logType] + "\t" + message + Environment.NewLine;
            lock (this)
            {
                File.AppendAllText(m_filename, output);
            }
        }
    }
}
