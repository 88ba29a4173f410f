using System;
using System.IO;
using System.Reflection;
using DrariRia.UserProFiles.Manager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrariRia.Tests
{
    /// <summary>
    /// The settings parts keep their files in Config\ under the start folder. Under the test host
    /// that folder is the SDK's, so the tests point the profile list and ProfilesManager at a copy
    /// of the shipped Config folder in a temporary folder instead.
    /// </summary>
    public static class TestSetup
    {
        private static string _configFolder;

        public static string ConfigFolder
        {
            get
            {
                if (_configFolder == null)
                {
                    string root = Path.Combine(Path.GetTempPath(), "DrariRiaTests" + Guid.NewGuid().ToString("N"));
                    string folder = Path.Combine(root, "Config");
                    Directory.CreateDirectory(folder);
                    string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
                    foreach (string file in Directory.GetFiles(shipped))
                    {
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                    }
                    UserProFiles.Config.AppConfigMgt.FileName = Path.Combine(folder, "DrariRia.UserProFiles.Config.xml");
                    typeof(ProfilesManager).GetField("ConfigPath", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ProfilesManager.Instance, folder + "/");
                    _configFolder = folder;
                }
                return _configFolder;
            }
        }
    }
}
