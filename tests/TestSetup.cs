using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariRia.UserProFiles.Manager;
using XMLConfigLibrary;
using Xunit;
using FunctionsConfig = DrariRia.Functions.Config.AppConfig;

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

        /// <summary>A fresh copy of the shipped catalogue, read through the settings library.</summary>
        public static FunctionsConfig Catalogue()
        {
            var manager = new ConfigManager
            {
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "CydeTo4.Functions.Config.xml"),
                Config = new FunctionsConfig()
            };
            Assert.True(manager.Load());
            return (FunctionsConfig)manager.Config;
        }

        /// <summary>A private field declared on the type or a base type.</summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Answers the next visible form that matches from inside its modal loop, as a person would.
        /// </summary>
        public static void AnswerNext(Func<Form, bool> match, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static Control[] AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
        }
    }
}
