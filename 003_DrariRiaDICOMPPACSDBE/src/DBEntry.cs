/*
 * Declares configuration items that map a DICOM group and element to an SQL column with length,
 * type and comments, plus two collection types whose base is given DBEntry as the item type.
 */
namespace DrariRia.DICOM.PPACS.DBE
{
    public class DBEntry : XMLConfigLibrary.ConfigItem
    {


        public string Group = "";
        public string Element = "";
        public string SQLColumn = "";
        public string SQLLength = "";
        public string SQLType = "";
        public string DICOMType = "";
        public string SQLTypeComments = "";
        public string DICOMTypeComments = "";

    }

    /// <summary>
    /// DBTable and DBEntryCollection are built the same way; the Tables class below uses only
    /// DBEntryCollection.
    /// </summary>
    public class DBTable : XMLConfigLibrary.ConfigItemCollection
    {
        public DBTable()
            : base(typeof(DBEntry))
        { }
    }

    public class DBEntryCollection : XMLConfigLibrary.ConfigItemCollection
    {
        public DBEntryCollection()
            : base(typeof(DBEntry))
        { }
    }


}
