/*
 * Supplies file helpers. GetConfigSaved lists the saved configuration files, UpdateConfigFile
 * rewrites the organization name or URI in one of those XML files, and ConvertFile turns a
 * trace-log stream into LogObject records, using Log.Parse for header lines.
 */
using IxriDor.Win.Object;
using System;
using System.Collections.Generic;
using System.IO;

namespace IxriDor.Win.Datos
{
    public class Util
    {
        #region Methods
        /// <summary>
        /// Returns all files of the path of saved configuration
        /// </summary>
        /// <returns>List of files saved</returns>
        public static List<XFile> GetConfigSaved()
        {
            List<XFile> files = new List<XFile>();
            // The folder is the entry assembly's directory joined with two resource strings as
            // subfolders, and Directory.GetFiles returns only files directly inside it.
            string path = string.Format("{0}\\{1}\\{2}", Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), Resource.OrganizationData_GetAllOrganization_config, Resource.OrganizationData_GetAllOrganization_Credentials);
            string[] configurations = System.IO.Directory.GetFiles(path);

            foreach (string item in configurations)
            {
                XFile file = new XFile();
                FileInfo configurationFile = new FileInfo(item);
                // Name drops the extension, so "org1.xml" is listed as "org1", while FullPath
                // keeps the complete path for later loading.
                file.Name = Path.GetFileNameWithoutExtension(configurationFile.FullName);
                file.FullPath = configurationFile.FullName;
                files.Add(file);
            }

            return files;
        }

        /// <summary>
        /// Updates a configuration file based on a path.
        /// </summary>
        /// <param name="path">Path is used to acess file</param>
        /// <param name="Value">The value has been changed, it could be organization or uri</param>
        /// <param name="type">How the file will be updated</param>
        public void UpdateConfigFile(string path, string Value, string type)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external resources the XML refers to.
            doc.XmlResolver = null;
            doc.Load(OrganizationData.GetCompletePath(path));

            // The type match is case-sensitive: only "Uri" and "Org" change a node. Any other
            // value, or a missing node, still saves the file back unchanged.
            switch (type)
            {
                case "Uri":
                    System.Xml.XmlNode nodeUri = doc.SelectSingleNode("Configurations/Configuration/OrganizationUri");
                    if (nodeUri != null) nodeUri.InnerText = Value;
                    break;

                case "Org":
                    System.Xml.XmlNode nodeOrganization = doc.SelectSingleNode("Configurations/Configuration/OrganizationName");
                    if (nodeOrganization != null) nodeOrganization.InnerText = Value;
                    break;
            }

            doc.Save(OrganizationData.GetCompletePath(path));
        }

        /// <summary>
        /// Convert a file and its rows in log entries
        /// </summary>
        /// <param name="fileStream">File of log</param>
        /// <returns>Packt of Log</returns>
        public List<LogObject> ConvertFile(Stream fileStream)
        {
            List<LogObject> logs = new List<LogObject>();
            // log collects the current header. After parsing, lastLog refers to the same object,
            // since Parse fills the passed instance rather than replacing it.
            LogObject log = new LogObject();
            LogObject lastLog = new LogObject();

            using (StreamReader reader = new StreamReader(fileStream))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                        continue;

                    line = line.Trim();
                    if (line.Length <= 0 || line.StartsWith("#"))
                        continue;

                    // While the current record has no Level, each line goes to Log.Parse. Once a
                    // header has filled Level, lines are skipped until one starts with '>'.
                    if (string.IsNullOrEmpty(log.Level))
                    {
                        Log.Parse(line, ref log);
                        lastLog = log;                        
                    }
                    else
                    {
                        if (line.StartsWith(">"))
                        {
                            if (lastLog != null)
                            {
                                // The '>' line replaces Detail and completes the record. A record
                                // still open when the stream ends is not added to the result.
                                lastLog.Detail = line;
                                logs.Add(lastLog);
                            }                            
                            // Starting a fresh LogObject lets the following lines be parsed as a
                            // new header, provided its Level starts empty.
                            log = new LogObject();
                            continue;
                        }

                    }
                }
                return logs;
            }
        }
        #endregion
    }
}
