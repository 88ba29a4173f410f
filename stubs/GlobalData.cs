// Stand-in for BELROREL.PPACS, the archive program that hosts the DICOM-to-SQL mapping and tells
// it where its settings live. Only the member the mapping reads is here.
namespace BELROREL.PPACS
{
    public static class GlobalData
    {
        /// <summary>The folder that holds PPACS.DBE.XML; empty when the host has not set it.</summary>
        public static string ConfigFilePath = "";
    }
}
