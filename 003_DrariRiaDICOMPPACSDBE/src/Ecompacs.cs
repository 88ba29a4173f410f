/*
 * Defines a tree of configuration items rooted at Ecompacs, which holds a PPACS section and a
 * Server section. PPACS carries version and descriptive strings plus a Tables item with five
 * DBEntryCollection properties, one per table name. Server holds an empty Sorting item, while
 * Orders with its collection and Private with TCPPort are declared beside the tree without a link
 * from Ecompacs. Every nested item field is created with a new instance, so a freshly constructed
 * Ecompacs already has a full tree with empty collections.
 */
using System;

//included to keep backwards compatibility


namespace DrariRia.DICOM.PPACS.DBE
{
    public class Ecompacs : XMLConfigLibrary.ConfigItem
    {
        /// <summary>
        /// Created eagerly so PPACS is not null on a new Ecompacs; the setter replaces the whole
        /// subtree at once.
        /// </summary>
        private PPACS _ppacs = new PPACS();
        public PPACS PPACS
        {
            set { _ppacs = value; }
            get { return _ppacs; }
        }

        private Server _server = new Server();
        public Server Server
        {
            set { _server = value; }
            get { return _server; }
        }

    }

    public class Server : XMLConfigLibrary.ConfigItem
    {
        private Sorting _sorting = new Sorting();
        public Sorting Sorting
        {
            set { _sorting = value; }
            get { return _sorting; }
        }
    }

    /// <summary>
    /// Sorting declares no members of its own.
    /// </summary>
    public class Sorting : XMLConfigLibrary.ConfigItem
    {
       

    }

    public class OrdersCollection : XMLConfigLibrary.ConfigItemCollection
    {
        /// <summary>
        /// Passes Orders as the item type to the base collection, in the same way DBEntryCollection
        /// passes DBEntry.
        /// </summary>
        public OrdersCollection()
            : base(typeof(Orders))
        { }
    }

    public class Orders : XMLConfigLibrary.ConfigItem
    {
        public string Group = "";
        public string Element = "";
        public string AscDesc = "";     //Ascending, Descending
        public string Description = "";
    }

    public class PPACS : XMLConfigLibrary.ConfigItem
    {
        /// <summary>
        /// These auto-properties have no initializer, so they start as null, unlike the string
        /// fields of DBEntry and Orders, which start empty.
        /// </summary>
        public string Prefix { get; set; }

        public string PACSVersion { get; set; }

        public string Version { get; set; }

        public string Date { get; set; }

        public string Comments { get; set; }

        public string Postfix { get; set; }


        private Tables _tables = new Tables();
        public Tables Tables
        {
            set { _tables = value; }
            get { return _tables; }
        }
    }

    public class Tables : XMLConfigLibrary.ConfigItem
    {

        /// <summary>
        /// Each of the five table collections starts empty rather than null, so a new Tables can be
        /// used before anything is loaded.
        /// </summary>
        private DBEntryCollection _dbPatients = new DBEntryCollection();
        public DBEntryCollection DT_DICOMPatients
        {
            set { _dbPatients = value; }
            get { return _dbPatients; }
        }

        private DBEntryCollection _dbStudies = new DBEntryCollection();
        public DBEntryCollection DT_DICOMStudies
        {
            set { _dbStudies = value; }
            get { return _dbStudies; }
        }

        private DBEntryCollection _dbSeries = new DBEntryCollection();
        public DBEntryCollection DT_DICOMSeries
        {
            set { _dbSeries = value; }
            get { return _dbSeries; }
        }

        private DBEntryCollection _dbImages = new DBEntryCollection();
        public DBEntryCollection DT_DICOMImages
        {
            set { _dbImages = value; }
            get { return _dbImages; }
        }

        private DBEntryCollection _dbMagArchive = new DBEntryCollection();
        public DBEntryCollection DT_MagArchive
        {
            set { _dbMagArchive = value; }
            get { return _dbMagArchive; }
        }


    }
    public class Private : XMLConfigLibrary.ConfigItem
    {
        private TCPPort _tcpPort = new TCPPort();
        public TCPPort TCPPort
        {
            set { _tcpPort = value; }
            get { return _tcpPort; }
        }

    }

    public class TCPPort : XMLConfigLibrary.ConfigItem
    {

        /// <summary>
        /// Starts as an empty string, so the getter returns "" rather than null until a value is
        /// set.
        /// </summary>
        private string _StudyRootForPatientTCPPort = "";
        public string StudyRootForPatientTCPPort
        {
            get { return _StudyRootForPatientTCPPort; }
            set { _StudyRootForPatientTCPPort = value; }
        }

    }


}
