/*
 * Keeps one shared PPACSDBEMgt that locates the PPACS.DBE.XML file and loads it through
 * configManager into an Ecompacs tree. The overrides supply the default file name, the profile
 * description and an empty Ecompacs, and Load must run before Config holds data read from the
 * file.
 */
using System;
using System.IO;

using BELROREL.PPACS;


namespace DrariRia.DICOM.PPACS.DBE
{
    public class PPACSDBEMgt : DrariRia.Config.AppConfigBase.ConfigBase
    {
        private static PPACSDBEMgt _configbase;


        /// <summary>
        /// Constructor
        /// </summary>
        private PPACSDBEMgt()
            : base()
        {
            // Joins GlobalData.ConfigFilePath and configFileName with a backslash; FileName is set
            // only when that file exists.
            string fn = GlobalData.ConfigFilePath + @"\" + configFileName;
            if (File.Exists(fn)) FileName = fn;
        }

        public static PPACSDBEMgt Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_configbase == null)
                    _configbase = new PPACSDBEMgt();

                return _configbase;
            }
        }

        public override bool Load()
        {
            // Initialize runs on every Load call, before configManager reads the file.
            base.Initialize();
            return configManager.Load();
        }

        /// <summary>
        /// Main configuration elements
        /// </summary>
        public Ecompacs Config
        {
            // The "as" cast gives null if the manager's Config is not an Ecompacs.
            get { return configManager.Config as Ecompacs; }
        }

        protected override void SetConfigFileName()
        {
            configFileName = "PPACS.DBE.XML";	//default

        }

        protected override void SetProfilesInfo()
        {
            // The profile reuses the same file name and is marked as a config file at version 1.
            ProfileInfo = new DrariRia.UserProFiles.Config.ProfileItem()
            {
                Name = "PPACS.DBE",
                FileName = this.configFileName,
                profileType = DrariRia.UserProFiles.Config.ProfileType.CONFIGFILE,
                Version = 1
            };
        }


        protected override void InitializeConfigManager()
        {
            // Gives the manager an empty Ecompacs tree as its config object.
            configManager.Config = new Ecompacs();
        }
    }

}
