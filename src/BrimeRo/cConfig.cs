/*
 * Holds application settings with built-in defaults. They are read from and written to a
 * Config.ini beside the executable, one "Key = value" line per setting, plus a start-with-Windows
 * flag kept as a value under the current user's Run registry key. The constructor calls Load, and
 * when the file does not exist Save writes the defaults out, so a first run creates the file. Load
 * always rereads the registry flag. Save writes both the file and the registry value, so changes
 * to the public fields reach disk only after Save is called.
 */
using System.IO;
using Microsoft.Win32;

namespace BrimeRo
{
    /// <summary>
    /// Fields are public and mutable; callers change them and then call Save to persist them.
    /// </summary>
    public class cConfig
    {
        #region " Atributes "

        /// <summary>
        /// server port number
        /// </summary>
        public int PortNumber = 3000;


        /// <summary>
        /// start wih windows option
        /// </summary>
        public bool StartWithWindows;

        /// <summary>
        /// registry key name
        /// </summary>
        const string START_WITH_WINDOWS_REGISTRY_KEYNAME = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// registry value name
        /// </summary>
        const string START_WITH_WINDOWS_REGISTRY_VALUENAME = @"Peltetor 4 - Remote";

        /// <summary>
        /// save a log of all operations on disk
        /// </summary>
        public bool SaveLog = true;

        /// <summary>
        /// log type
        /// </summary>
        public eLogType LogType;

        /// <summary>
        /// configuration file
        /// </summary>
        readonly string iniConfigFile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Config.ini";

        /// <summary>
        /// interface language
        /// </summary>
        public string Culture = "pt-PT";


        /// <summary>
        /// font to use on the interface
        /// </summary>
        public string FontName = "Courier New";

        /// <summary>
        /// font size on the interface
        /// </summary>
        public float FontSize = 8;

        /// <summary>
        /// font style
        /// </summary>
        public int FontStyle = 0;

        #endregion

        #region " Constructor "

        /// <summary>
        /// class constructor
        /// </summary>
        public cConfig()
        {
            // load the configuration
            if (!Load())
            {
                // save a new configuration file
                Save();
            }
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Returns true only when Config.ini exists; in either case it reads the Run value and sets
        /// StartWithWindows from it.
        /// </summary>
        private bool Load()
        {
            bool RetVal = false;

            // load file configurations
            if (File.Exists(iniConfigFile))
            {
                // Only matching lines assign, so settings missing from the file keep their field
                // defaults.
                string[] FileContent = File.ReadAllLines(iniConfigFile);

                string[] LineSplit = null;

                foreach (string Line in FileContent)
                {
                    // Splitting on every '=' means a value containing '=' keeps only the part
                    // before the second one: "FontName = A=B" yields "A".
                    LineSplit = Line.Trim().Split('=');

                    // Lines without '=', such as blank lines, are skipped.
                    if (LineSplit.Length > 1)
                    {
                        // Keys match case-insensitively after trimming, unknown keys are ignored,
                        // and when a key repeats the last line wins.
                        switch (LineSplit[0].Trim().ToLower())
                        {
                            case "portnumber":
                                // TryParse writes its out argument even on failure, so an
                                // unreadable number sets the port to 0 rather than keeping 3000.
                                int.TryParse(LineSplit[1].Trim(), out PortNumber);
                                break;

                            case "savelog":
                                // "true" or "false" in any letter case parse; anything else sets
                                // SaveLog to false.
                                bool.TryParse(LineSplit[1].Trim(), out SaveLog);
                                break;

                            case "culture":
                                Culture = LineSplit[1].Trim();
                                break;

                            // True gives Extended, and false or an unreadable value gives Simple;
                            // a LogType line later in the file overrides this, and an earlier one
                            // is overridden by it.
                            case "extendedlog":
                                // for backwards compatibility
                                bool bTempLogType;
                                bool.TryParse(LineSplit[1].Trim(), out bTempLogType);

                                if (bTempLogType)
                                    LogType = eLogType.Extended;
                                else
                                    LogType = eLogType.Simple;
                                break;

                            case "logtype":
                                // Accepts either a member name or the number that Save writes,
                                // because Enum.TryParse takes numeric strings; a failed parse
                                // leaves the enum's zero value.
                                System.Enum.TryParse(LineSplit[1].Trim(), out LogType);
                                break;

                            case "fontname":
                                FontName = LineSplit[1].Trim();
                                break;

                            case "fontsize":
                                // Parsed with the current culture, matching how string.Format
                                // writes it in Save; a failed parse sets 0.
                                float.TryParse(LineSplit[1].Trim(), out FontSize);
                                break;

                            case "fontstyle":
                                // An unreadable value sets 0, the same as the default.
                                int.TryParse(LineSplit[1].Trim(), out FontStyle);
                                break;
                        }
                    }
                }

                RetVal = true;
            }

            // check if the application should start with windows
            RegistryKey key = Registry.CurrentUser.OpenSubKey(START_WITH_WINDOWS_REGISTRY_KEYNAME, true);
            // True only when the stored value equals the exact string from
            // GetApplicationAutoStartPath; a missing value reads as an empty string and gives
            // false, as does an entry pointing at another install path.
            StartWithWindows = key.GetValue(START_WITH_WINDOWS_REGISTRY_VALUENAME, "").ToString() == GetApplicationAutoStartPath();

            // return the result
            return RetVal;
        }

        /// <summary>
        /// Overwrites Config.ini in full, then makes the Run registry value match StartWithWindows.
        /// </summary>
        public void Save()
        {
            // Passing false truncates the file, so keys not written here, such as ExtendedLog,
            // disappear from it.
            using (TextWriter tw = new StreamWriter(iniConfigFile, false))
            {
                tw.WriteLine(string.Format("PortNumber = {0}", PortNumber));
                tw.WriteLine(string.Format("SaveLog = {0}", (SaveLog)? "true" : "false"));
                tw.WriteLine(string.Format("Culture = {0}", Culture));
                // LogType is written as its number, which Load reads back through Enum.TryParse.
                tw.WriteLine(string.Format("LogType = {0}", (byte)LogType));
                tw.WriteLine(string.Format("FontName = {0}", FontName));
                tw.WriteLine(string.Format("FontSize = {0}", FontSize));
                tw.WriteLine(string.Format("FontStyle = {0}", FontStyle));
                tw.Close();
            }

            // Start with windows
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(START_WITH_WINDOWS_REGISTRY_KEYNAME, true))
            {
                if (registryKey != null)
                {
                    if (StartWithWindows)
                    {
                        // This is the same string that Load compares against when it sets
                        // StartWithWindows.
                        registryKey.SetValue(START_WITH_WINDOWS_REGISTRY_VALUENAME, GetApplicationAutoStartPath());
                    }
                    else
                    {
                        try
                        {
                            // DeleteValue throws when the value does not exist, so turning the
                            // option off when it was never on is silently ignored.
                            registryKey.DeleteValue(START_WITH_WINDOWS_REGISTRY_VALUENAME);
                        }
                        catch
                        {
                            // ignore
                        }
                    }
                }
            }
        }

        private string GetApplicationAutoStartPath()
        {
            // The running process's main module file name, followed by a space and /auto.
            return string.Format("{0} /auto", System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        }

        #endregion
    }
}
