/*
 * Turns trace-log text into log records. Parse fills a LogObject from one header line: a bracketed
 * time followed by pipe-separated fields. AddDetails appends extra lines to a record's Detail. The
 * constructor builds a record from fields that are already split, mapping the level text to
 * LogLevel and the user text to a Guid.
 */
namespace IxriDor.Win.Datos
{
    using IxriDor.Win.Object;
    using System;

    public class Log : LogObject
    {
        /// <summary>
        /// Raw level text as given to the constructor, kept beside the mapped enum value.
        /// </summary>
        string _logLevelText;

        internal enum LogLevel
        {
            Unknown, Error, Warning, Info, Verbose
        }

        LogLevel _logLevel;

        public Log(string logTime, string process, string thread, string category, string user, string level)
        {
            TimeLog = logTime;
            Process = process;
            Thread = thread;
            Category = category;
            User = user;

            this._logLevelText = Level = level;
            
            // The match is case-insensitive through ToLower, so "ERROR" and "Error" both give
            // LogLevel.Error, and any other text gives Unknown.
            switch (level.ToLower())
            {
                case "error":   this._logLevel = LogLevel.Error;   break;
                case "info":    this._logLevel = LogLevel.Info;    break;
                case "verbose": this._logLevel = LogLevel.Verbose; break;
                case "warning": this._logLevel = LogLevel.Warning; break;
                default:        this._logLevel = LogLevel.Unknown; break;
            }

            // UserId stays null for empty user text or text that the Guid constructor rejects, so
            // a malformed user never stops the record from being built.
            if (string.IsNullOrEmpty(User))
            {
                UserId = null;
            }
            else
            {
                try { UserId = new Guid(User); }
                catch { UserId = null; }
            }
        }

        public static void Parse(string line, ref LogObject objLog)
        {
            // Lines not starting with '[' leave objLog untouched. For "[t1]Process: p1|Level:
            // Error|A|B", TimeLog is "t1", Process is "p1", Level is "Error" and Method is "AB",
            // since unmatched parts are joined with no separator.
            if (line.StartsWith("["))
            {
                int timeCloseIndex = line.IndexOf(']');
                if (timeCloseIndex == -1)
                    return;

                string logTime = line.Substring(1, timeCloseIndex - 1);
                objLog.TimeLog = logTime;

                string logMethod = string.Empty;

                line = line.Substring(timeCloseIndex + 1).Trim();

                foreach (string part in line.Split('|'))
                {
                    if (part.StartsWith("Process:")) objLog.Process = part.Substring(8).Trim();
                    else if (part.StartsWith("Thread:")) objLog.Thread = part.Substring(7).Trim();
                    else if (part.StartsWith("Category:")) objLog.Category = part.Substring(9).Trim();
                    else if (part.StartsWith("User:")) objLog.User = part.Substring(5).Trim();
                    else if (part.StartsWith("Level:")) objLog.Level = part.Substring(6).Trim();
                    else if (part.StartsWith("Organization:")) objLog.Organization = part.Substring(13);
                    else if (part.StartsWith("ReqId:")) objLog.ReqId = part.Substring(6);
                    else objLog.Method = logMethod = ((logMethod.Length == 0) ? part : logMethod + part);
                }
            }
        }

        public void AddDetails(string details)
        {
            // The first call sets Detail, and later calls add a line break before the new text.
            Detail = (Detail.Length == 0)? details : Detail + System.Environment.NewLine + details;
        }
    }
}
