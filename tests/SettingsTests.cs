/*
 * Exercises the per-user settings layer: SampleSettingsMgt is a ConfigBase subclass whose file
 * name and profile entry are set in its constructor. The tests load and save it while switching
 * ConfigBase.LoginUserID, a static shared by every instance, between empty and a user name. They
 * expect an empty ID to read the shared file in TestSetup.ConfigFolder, and a named user to work
 * on a copy of it while the shared file stays as it was. Because the login ID is static, each test
 * that sets it restores it to empty in a finally block.
 */
using System.IO;
using BELROREL.PPACS;
using DrariRia.Config.AppConfigBase;
using DrariRia.DICOM.PPACS.DBE;
using DrariRia.UserProFiles.Config;
using DrariRia.UserProFiles.Manager;
using XMLConfigLibrary;
using Xunit;

namespace DrariRia.Tests
{
    /// <summary>
    /// WriteTemplate's XML uses these field names as element names, and the tests expect Load to
    /// fill them from it.
    /// </summary>
    public class SampleSettings : ConfigItem
    {
        public string Title = "";
        public int Count;
    }

    /// <summary>A module's settings the way PPACSDBEMgt declares them, kept per user.</summary>
    public class SampleSettingsMgt : ConfigBase
    {
        private readonly string _file;

        /// <summary>
        /// The same name goes to configFileName and to ProfileInfo.FileName, so the settings file
        /// and its profile entry refer to one file.
        /// </summary>
        public SampleSettingsMgt(string file)
        {
            _file = file;
            configFileName = file;
            ProfileInfo.FileName = file;
        }

        public SampleSettings Config
        {
            // The as cast gives null if configManager holds a config of another type.
            get { return configManager.Config as SampleSettings; }
        }

        /// <summary>
        /// Empty, so the file name comes only from the constructor argument.
        /// </summary>
        protected override void SetConfigFileName()
        {
        }

        protected override void SetProfilesInfo()
        {
            // Marks the settings as a user profile, which the tests expect to give a logged-in
            // user a copy of the file instead of the shared one.
            ProfileInfo = new ProfileItem { Name = "Sample", profileType = ProfileType.UserProfile, Version = 1 };
        }

        protected override void InitializeConfigManager()
        {
            // Starts from an empty SampleSettings, so Config is non-null even when no file loads,
            // as the missing-file test checks.
            configManager.Config = new SampleSettings();
        }
    }

    public class SettingsTests
    {
        public SettingsTests()
        {
            Assert.True(Directory.Exists(TestSetup.ConfigFolder));
        }

        /// <summary>
        /// Overwrites any earlier file of that name in the test config folder and returns its full
        /// path; Count is always written as 3.
        /// </summary>
        private static string WriteTemplate(string file, string title)
        {
            string path = Path.Combine(TestSetup.ConfigFolder, file);
            File.WriteAllText(path, "<SampleSettings><Title>" + title + "</Title><Count>3</Count></SampleSettings>");
            return path;
        }

        [Fact]
        public void ModuleSettingsAreListedAndCopiedPerUser()
        {
            string template = WriteTemplate("Sample.Module.xml", "template");
            // An empty login ID selects the shared file, and loading it is expected to add the
            // file name to the profile list file at AppConfigMgt.FileName.
            ConfigBase.LoginUserID = "";
            var shared = new SampleSettingsMgt("Sample.Module.xml");
            Assert.True(shared.Load());
            Assert.Equal("template", shared.Config.Title);
            Assert.Contains("Sample.Module.xml", File.ReadAllText(AppConfigMgt.FileName));

            ConfigBase.LoginUserID = "bob";
            try
            {
                // With a user logged in, Load reads that user's copy, which starts from the
                // template (Count 3), and Save writes only to that copy; the last assertion
                // confirms the template still holds its first title.
                var user = new SampleSettingsMgt("Sample.Module.xml");
                Assert.True(user.Load());
                Assert.Equal(3, user.Config.Count);
                user.Config.Title = "bob's";
                Assert.True(user.Save());

                var again = new SampleSettingsMgt("Sample.Module.xml");
                Assert.True(again.Load());
                Assert.Equal("bob's", again.Config.Title);
                Assert.Contains("<Title>template</Title>", File.ReadAllText(template));
            }
            finally
            {
                // Restores the static login ID even when an assertion fails, so later tests see
                // the shared file.
                ConfigBase.LoginUserID = "";
            }
        }

        [Fact]
        public void MissingModuleFileLoadsNothingAndKeepsConfig()
        {
            // Nothing exists under this name: Load returns false, the empty config stays, and the
            // name is still expected to be registered with ProfilesManager.
            var settings = new SampleSettingsMgt("Sample.Missing.xml");
            Assert.False(settings.Load());
            Assert.NotNull(settings.Config);
            Assert.True(ProfilesManager.Instance.Contain("Sample.Missing.xml"));
        }

        [Fact]
        public void LoadFollowsTheFileOnceItIsSavedAndWhenTheUserChanges()
        {
            // The first Load fails with nothing on disk; once Save has created the file the same
            // instance loads it, so Load looks for the file on each call.
            var settings = new SampleSettingsMgt("Sample.Later.xml");
            Assert.False(settings.Load());
            settings.Config.Title = "saved";
            Assert.True(settings.Save());
            Assert.True(settings.Load());
            Assert.Equal("saved", settings.Config.Title);

            ConfigBase.LoginUserID = "carl";
            try
            {
                WriteTemplate("Sample.Switch.xml", "template");
                var module = new SampleSettingsMgt("Sample.Switch.xml");
                Assert.True(module.Load());
                module.Config.Title = "carl's";
                Assert.True(module.Save());
                // Switching the login ID on an existing instance makes the next Load read the
                // shared template again, not the user copy just saved.
                ConfigBase.LoginUserID = "";
                Assert.True(module.Load());
                Assert.Equal("template", module.Config.Title);
            }
            finally
            {
                ConfigBase.LoginUserID = "";
            }
        }

        [Fact]
        public void MappingLoadsSavesAndReloads()
        {
            // Points the mapping manager at the test folder, so the Save below rewrites only the
            // copied file.
            GlobalData.ConfigFilePath = TestSetup.ConfigFolder;
            Assert.True(PPACSDBEMgt.Instance.Load());
            Ecompacs config = PPACSDBEMgt.Instance.Config;
            Assert.Equal("PPACS", config.PPACS.Prefix);
            Tables tables = config.PPACS.Tables;
            // Expected entry counts in the order patients, studies, series, images, archive.
            Assert.Equal(new[] { 4, 3, 3, 2, 2 }, new[] { tables.DT_DICOMPatients.Count, tables.DT_DICOMStudies.Count,
                tables.DT_DICOMSeries.Count, tables.DT_DICOMImages.Count, tables.DT_MagArchive.Count });
            var first = (DBEntry)tables.DT_DICOMPatients[0];
            Assert.Equal("0010", first.Group);
            Assert.Equal("PatientName", first.SQLColumn);
            Assert.Equal("PatientID", ((DBEntry)tables.DT_DICOMPatients[1]).SQLColumn);

            // Adds a third image entry; after Save and Load it must come back at index 2 with
            // column and type intact, so list order survives the round trip.
            tables.DT_DICOMImages.Add(new DBEntry { Group = "0028", Element = "0010", SQLColumn = "ImageRows", SQLType = "int" });
            Assert.True(PPACSDBEMgt.Instance.Save());
            Assert.True(PPACSDBEMgt.Instance.Load());
            var added = (DBEntry)PPACSDBEMgt.Instance.Config.PPACS.Tables.DT_DICOMImages[2];
            Assert.Equal("ImageRows", added.SQLColumn);
            Assert.Equal("int", added.SQLType);
            // A field the test did not touch also survives the save and reload.
            Assert.Equal("2026-12-13", PPACSDBEMgt.Instance.Config.PPACS.Date);
        }

        [Fact]
        public void ProfilePathsFollowTheList()
        {
            // TestSetup set ConfigPath with a trailing forward slash, so expected paths are built
            // the same way.
            string folder = TestSetup.ConfigFolder + "/";
            ProfilesManager manager = ProfilesManager.Instance;
            Assert.True(manager.Contain("PPACS.DBE.XML"));
            Assert.False(manager.Contain("Nothing.xml"));
            Assert.Equal(folder + "PPACS.DBE.XML", manager.GetProfilesFilePath("PPACS.DBE.XML"));
            // A shared file and a file not in the list both give the plain path, with no copy.
            Assert.Equal(folder + "PPACS.DBE.XML", manager.GetProfilesFilePath("ann", "PPACS.DBE.XML"));
            Assert.Equal(folder + "Nothing.xml", manager.GetProfilesFilePath("ann", "Nothing.xml"));
            // Asking for a user path must not create a user folder when no copy is made.
            Assert.False(Directory.Exists(folder + "ann"));
        }

        [Fact]
        public void ExistingUserCopyIsKept()
        {
            WriteTemplate("Sample.Kept.xml", "first");
            ProfilesManager manager = ProfilesManager.Instance;
            // Registers the file as a user profile at run time, so the user overload makes a
            // per-user copy.
            manager.Config.Add(new ProfileItem { FileName = "Sample.Kept.xml", profileType = ProfileType.UserProfile });
            // The first lookup creates the user's copy; after that copy is overwritten and the
            // template changed, a second lookup returns the same path and leaves the user's
            // content alone.
            string copy = manager.GetProfilesFilePath("eve", "Sample.Kept.xml");
            File.WriteAllText(copy, "mine");
            WriteTemplate("Sample.Kept.xml", "second");
            Assert.Equal(copy, manager.GetProfilesFilePath("eve", "Sample.Kept.xml"));
            Assert.Equal("mine", File.ReadAllText(copy));
        }
    }
}
