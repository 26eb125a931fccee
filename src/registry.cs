/*
 * Reads and writes string values of one console settings key under HKEY_LOCAL_MACHINE.
 * strRegistryPath picks the Wow6432Node path when func.Is64Bit() returns true and the plain path
 * otherwise. The getters open that key read-only. The server name and port getters write a default
 * back through setRegistryEntry when their value is missing. Getters swallow every failure and
 * return an empty string, while setRegistryEntry logs its failures and rethrows them.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace VeldeRel
{
    class registry
    {
        private static string strRegPath = "SOFTWARE\\BelreRix\\cwConsole";
        private static string str64bitRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole";
        
        /// <summary>
        /// Evaluated again on every access. If func.Is64Bit() throws, the path is an empty string,
        /// and callers use that empty path.
        /// </summary>
        public static string strRegistryPath
        {
            get
            {
                string strRegistry = "";

                try
                {

                    if (func.Is64Bit())
                    {
                        strRegistry = str64bitRegPath;
                    }
                    else
                    {
                        strRegistry = strRegPath;
                    }
                    
                }
                catch (Exception)
                {

                    strRegistry = "";
                }

                return strRegistry;
            }

        }

        /// <summary>
        /// Method to set register key value
        /// </summary>
        /// <param name="strKey">Registry key</param>
        /// <param name="strValue">Registry value</param>
        public static bool setRegistryEntry(string strKey, string strValue)
        {
            // Returns true only after the value is written. Any failure is logged at medium level
            // and rethrown, so callers never receive false.
            bool blnResult = false;
            RegistryKey key = null;

            try
            {
                // The key is opened writable. When it does not exist yet, CreateSubKey builds it
                // and the value is set on the new key.
                key = Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(strRegistryPath);
                    key.SetValue(strKey, strValue);
                }
                else
                {
                    key.SetValue(strKey, strValue);
                }
                blnResult = true;
            }
            catch (Exception Exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exc) + ": " + Exc.Message + Environment.NewLine + Exc.StackTrace, (int)LogLevel.Medium, true);
                throw Exc;
            }
            finally
            {
                // Closes whichever key was opened or created, including after a failed write.
                if (key != null)
                {
                    key.Close();
                }
                key = null;
            }
            return blnResult;
        }

        private static string strServerName = "";
        /// <summary>
        /// Default that is written back when the Port value is absent. For example, a key with no
        /// Port value gets Port set to 8990, and the getter returns 8990.
        /// </summary>
        private static string strServerPort = "8990";

        /// <summary>
        /// Returns the stored Server value; when that value is absent, it stores and returns
        /// strServerName. If the key cannot be opened, GetValue on the null key throws and the
        /// catch returns an empty string without writing anything. A failed write-back is logged by
        /// setRegistryEntry and also ends in an empty string.
        /// </summary>
        public static string serverName 
        {
            get 
            {
                RegistryKey key = null;
                string strVal = null;
                try
                {
                    //Opens the registry key for the Utility
                    key = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    strVal = (string)key.GetValue("Server");
                    if (strVal == null)
                    {                        
                        strVal = strServerName;
                        setRegistryEntry("Server", strServerName);
                    }
                }
                catch(Exception)
                {
                    strVal = "";
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                    key = null;
                }
                return strVal;
            }
        }

        /// <summary>
        /// Follows the same pattern as serverName, for the Port value. A value stored with a
        /// non-string type fails the cast and also yields an empty string.
        /// </summary>
        public static string serverPort
        {
            get
            {
                RegistryKey key = null;
                string strVal = null;
                try
                {
                    //Opens the registry key for the Utility
                    key = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    strVal = (string)key.GetValue("Port");
                    if (strVal == null)
                    {
                        strVal = strServerPort;
                        setRegistryEntry("Port", strServerPort);
                    }
                }
                catch (Exception)
                {
                    strVal = "";
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                    key = null;
                }
                return strVal;
            }
        }

        /// <summary>
        /// Unlike the other getters, this one never writes back a missing ClientInstallPath. Both a
        /// missing value and any failure return an empty string.
        /// </summary>
        public static string clientInstallPath
        {
            get
            {
                string str;
                RegistryKey key = null;
                try
                {
                    //Opens the registry key for the Utility
                    key = Registry.LocalMachine.OpenSubKey(strRegistryPath);
                    str = (string)key.GetValue("ClientInstallPath");
                    if (str == null)
                    {
                        str = "";
                    }
                }
                catch (Exception)
                {
                    str = "";
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                    key = null;
                }
                return str;
            }
        }
    }




}
