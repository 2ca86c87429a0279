using System.IO;

namespace IxriDor.Win.Datos
{
    public class OrganizationData
    {
        /// <summary>
        /// Returns the full path of a saved configuration's file from its name
        /// </summary>
        /// <param name="name">Name of the configuration, as Util.GetConfigSaved shows it</param>
        /// <returns>Full path of the configuration file</returns>
        public static string GetCompletePath(string name)
        {
            // The same folder that Util.GetConfigSaved lists, beside the entry executable.
            return string.Format("{0}\\{1}\\{2}\\{3}.xml", Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), Resource.OrganizationData_GetAllOrganization_config, Resource.OrganizationData_GetAllOrganization_Credentials, name);
        }
    }
}
