/*
 * Checks that cConfig writes its settings and reads them back, and that an older configuration
 * file key still maps to a log type. Each test changes the saved configuration, and Dispose saves
 * back the copy that was read when the test instance was built.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace BrimeRo.Tests
{
    public class cConfigTests : cTestBase, IDisposable
    {
        readonly string ConfigFile = Path.Combine(AppPath, "Config.ini");

        /// <summary>
        /// the configuration before the test, saved back after it
        /// </summary>
        readonly cConfig OriginalConfig = new cConfig();

        public void Dispose()
        {
            OriginalConfig.Save();
        }

        [Fact]
        public void SavedConfigurationLoadsBack()
        {
            cConfig Config = new cConfig();

            Config.PortNumber = 3100;
            Config.SaveLog = false;
            Config.Culture = "en-US";
            Config.LogType = eLogType.Full;
            Config.FontName = "Arial";
            Config.FontSize = 9.5f;
            Config.FontStyle = 1;
            Config.StartWithWindows = true;
            Config.Save();

            cConfig LoadedConfig = new cConfig();

            Assert.Equal(new object[] { 3100, false, "en-US", eLogType.Full, "Arial", 9.5f, 1, true },
                new object[] { LoadedConfig.PortNumber, LoadedConfig.SaveLog, LoadedConfig.Culture, LoadedConfig.LogType,
                    LoadedConfig.FontName, LoadedConfig.FontSize, LoadedConfig.FontStyle, LoadedConfig.StartWithWindows });

            // With the start with Windows turned on, the program's value under the user's Run key
            // must end with the /auto argument that Main documents.
            using (RegistryKey RunKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                Assert.EndsWith(" /auto", (string)RunKey.GetValue("Peltetor 4 - Remote"));
        }

        [Fact]
        public void OldExtendedLogKeyGivesTheExtendedLogType()
        {
            // The file holds only the old boolean key, so the log type can come from nothing else;
            // Dispose writes the full configuration back afterwards.
            File.WriteAllText(ConfigFile, "ExtendedLog = true\n");

            Assert.Equal(eLogType.Extended, new cConfig().LogType);
        }
    }
}
