using IxriDor.Win.Object;
using Microsoft.Win32;

namespace IxriDor.Win.Datos
{
    public class RegeditData
    {
        #region Methods
        /// <summary>
        /// Change registry based on registry key object
        /// </summary>
        /// <param name="objectRegedit">Key file</param>
        public void ChangeRegedit(RegeditObject objectRegedit)
        {
            // All values go to the same key under HKEY_LOCAL_MACHINE, so writing needs
            // administrator rights.
            ChangeStringReg("Software\\Microsoft\\MSCRM", "TraceCategories", objectRegedit.TraceCategories);
            ChangeStringReg("Software\\Microsoft\\MSCRM", "TraceDirectory", objectRegedit.TraceDirectory);
            // The call stack flag and the 10 size limit are always written, whatever the object
            // holds.
            ChangeOptionReg("Software\\Microsoft\\MSCRM", "TraceCallStack", true);
            ChangeOptionReg("Software\\Microsoft\\MSCRM", "TraceEnabled", objectRegedit.TraceEnabled);
            ChangeIntegerReg("Software\\Microsoft\\MSCRM", "TraceFileSizeLimit", 10);
            // TraceRefresh is read and written back one higher, so the server notices the new
            // settings.
            ChangeIntegerReg("Software\\Microsoft\\MSCRM", "TraceRefresh", RegeditData.GetValueInteger("TraceRefresh", "Software\\Microsoft\\MSCRM") + 1);
        }

        /// <summary>
        /// A method to acess the local machine based on a path and if
        /// it could be changed
        /// </summary>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <param name="writeable">Determines if the write option will be enabled or not</param>
        /// <returns>RegistryKey of the path</returns>
        static RegistryKey OpenSubKey(string regKeyPath, bool writeable = false)
        {
            // Use the Registry class to open the appropriate registry hive (localmachine) 
            // and opens a registry key.
            return Registry.LocalMachine.OpenSubKey(regKeyPath, writeable);
        }

        /// <summary>
        /// Returns de value of a reg key based of option name and path
        /// </summary>
        /// <param name="optionName">Name of option to be returned</param>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <returns>Returns the value</returns>
        public static int GetValueInteger(string optionName, string regKeyPath)
        {
            // A missing key reads as 0; a value that is not a DWORD makes the cast throw.
            using (var optionsKey = OpenSubKey(regKeyPath))
                return null == optionsKey ? 0 : (int)optionsKey.GetValue(optionName, 0);
        }

        /// <summary>
        /// Returns de value of a reg key based of option name and path
        /// </summary>
        /// <param name="optionName">Name of option to be returned</param>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <returns>Returns the value</returns>
        public static bool GetValueOption(string optionName, string regKeyPath)
        {
            try
            {
                using (var optionsKey = OpenSubKey(regKeyPath))
                    return !(0 == (int)optionsKey.GetValue(optionName, 0));
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// Returns de value of a reg key based of option name and path
        /// </summary>
        /// <param name="optionName">Name of option to be returned</param>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <returns>Returns the value</returns>
        public static string GetValueString(string optionName, string regKeyPath)
        {
            using (var optionsKey = OpenSubKey(regKeyPath))
            {
                // A missing key throws NullReferenceException here, unlike the integer reader that
                // returns 0.
                object value = optionsKey.GetValue(optionName, null);

                if (null == value)
                    return null;

                string[] values = value as string[];
                // For a multi-string value only its first entry is returned.
                return values != null ? values[0] : value.ToString();
            }
        }

        /// <summary>
        /// Change a value in string of a reg key based on path
        /// </summary>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <param name="optionName">Option to be changed</param>
        /// <param name="value">New value to option</param>
        public static void ChangeStringReg(string regKeyPath, string optionName, string value)
        {
            // OpenSubKey returns null when the key is missing, so each write method throws
            // NullReferenceException in that case.
            using (var optionsKey = OpenSubKey(regKeyPath, true))
            {
                // Null or empty deletes the value instead of storing an empty string; deleting an
                // absent value does not throw.
                if (!string.IsNullOrEmpty(value))
                    optionsKey.SetValue(optionName, value); 
                else
                    optionsKey.DeleteValue(optionName, false);
            }
        }

        /// <summary>
        /// Change a value in string of a reg key based on path
        /// </summary>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <param name="optionName">Option to be changed</param>
        /// <param name="value">New value to option</param>
        public static void ChangeIntegerReg(string regKeyPath, string optionName, int value)
        {
            using (var optionsKey = OpenSubKey(regKeyPath, true))
            {
                // Zero deletes the value, so 0 can never be stored as a DWORD.
                if (value != 0)
                    optionsKey.SetValue(optionName, value, RegistryValueKind.DWord);
                else
                    optionsKey.DeleteValue(optionName, false);
            }
        }

        /// <summary>
        /// Change a value in string of a reg key based on path
        /// </summary>
        /// <param name="regKeyPath">Path is used to acess file</param>
        /// <param name="optionName">Option to be changed</param>
        /// <param name="value">New value to option</param>
        public static void ChangeOptionReg(string regKeyPath, string optionName, bool value)
        {
            using (var optionsKey = OpenSubKey(regKeyPath, true))
            {
                // Stored as integer 1 or 0, which is the form read back as a flag.
                optionsKey.SetValue(optionName, value ? 1 : 0);
            }
        }
        #endregion
    }
}
