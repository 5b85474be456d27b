using System;
using System.IO;

namespace EldaVo.Utils.ManagementIntegration
{
    /// <summary>
    /// A named log of a service. Each entry is added, with its time and level, to a text file of the
    /// log's name: "GALDELOR Technologies\Logs\{name}.log" under the common application data folder.
    /// </summary>
    public class ServiceEventLog
    {
        #region --- private fields

        // entries from several threads are added one at a time
        static readonly Object writeLock = new Object();

        readonly String logName;

        #endregion
        #region --- initialization

        /// <remarks />
        protected ServiceEventLog()
        {
        }

        private ServiceEventLog(String logName)
        {
            this.logName = logName;
        }

        /// <summary>
        /// Gives the log of the given name.
        /// </summary>
        public static ServiceEventLog GetServiceLog(String logName)
        {
            return new ServiceEventLog(logName);
        }

        #endregion
        #region --- methods

        /// <summary>
        /// Adds an information entry.
        /// </summary>
        public void WriteInfo(String message)
        {
            Write("Information", message);
        }

        /// <summary>
        /// Adds a warning entry.
        /// </summary>
        public void WriteWarning(String message)
        {
            Write("Warning", message);
        }

        /// <summary>
        /// Adds an error entry.
        /// </summary>
        public void WriteError(String message)
        {
            Write("Error", message);
        }

        private void Write(String level, String message)
        {
            String logDirectory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                            "GALDELOR Technologies"), "Logs");

            lock (writeLock)
            {
                Directory.CreateDirectory(logDirectory);
                File.AppendAllText(Path.Combine(logDirectory, logName + ".log"),
                    String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, level, message, Environment.NewLine));
            }
        }

        #endregion
    }
}
