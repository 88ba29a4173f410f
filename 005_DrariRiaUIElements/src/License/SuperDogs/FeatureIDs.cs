using System.ComponentModel;

namespace DrariRia.UIElements.License.SuperDogs
{
    /// <summary> 
    /// Label feature ids in super dog, for update in the future
    /// </summary>
    public enum FeatureIDs
    {
        ///<summary>
        /// 方便识别显示示例：PPACSCore,
        /// </summary>
        PPACSCore = 1,


        ///<summary>
        /// 方便识别显示示例：Cmove,
        /// </summary>
        Cmove = 2,

        ///<summary>
        /// 方便识别显示示例：AutoDelete,
        /// </summary>
        AutoDelete = 3,

        ///<summary>
        /// 方便识别显示示例：AutoRouting,
        /// </summary>
        AutoRouting = 4,

        ///<summary>
        /// 方便识别显示示例：XRView,
        /// </summary>
        XRView = 11,

        ///<summary>
        /// 方便识别显示示例：CYDETOCore,
        /// </summary>
        CYDETOCore = 12,

        ///<summary>
        /// 方便识别显示示例：PPacsServer,
        /// </summary>
        PPacsServer = 20,

        ///<summary>
        /// 方便识别显示示例：FilmCompose,
        /// </summary>
        FilmCompose = 21,

        ///<summary>
        /// 方便识别显示示例：WindowsPrint,
        /// </summary>
        WindowsPrint = 22,

        ///<summary>
        /// 方便识别显示示例：MammoCAD,
        /// </summary>
        MammoCAD = 28,

        ///<summary>
        /// 方便识别显示示例：MammoFilm,
        /// </summary>
        MammoFilm = 31,

        ///<summary>
        /// 方便识别显示示例：MammoWindowsprint,
        /// </summary>
        MammoWindowsprint = 32,

        ///<summary>
        /// 方便识别显示示例：Stitch,
        /// </summary>
        Stitch = 41,

        ///<summary>
        /// 方便识别显示示例：ManualStitch,
        /// </summary>
        ManualStitch = 42,

        ///<summary>
        /// 方便识别显示示例：StorageCommitment,
        /// </summary>
        StorageCommitment = 68,

        ///<summary>
        /// 方便识别显示示例：CloudShare,
        /// </summary>
        CloudShare = 80,

        ///<summary>
        /// 方便识别显示示例：MPR,
        /// </summary>
        MPR = 84,

        ///<summary>
        /// 方便识别显示示例：FlyiConnect,
        /// </summary>
        FlyiConnect = 92,

        ///<summary>
        /// 方便识别显示示例：FlyServer,
        /// </summary>
        FlyServer = 95,

        ///<summary>
        /// 方便识别显示示例：DicomToJpeg,
        /// </summary>
        DicomToJpeg = 97,

        ///<summary>
        /// 方便识别显示示例：WorklistBroker,
        /// </summary>
        WorklistBroker = 100,

        ///<summary>
        /// 方便识别显示示例：Report,
        /// </summary>
        Report = 101,

        ///<summary>
        /// 方便识别显示示例：DSA,
        /// </summary>
        DSA = 148,

        ///<summary>
        /// 方便识别显示示例：TOMO,
        /// </summary>
        TOMO = 172,

        ///<summary>
        /// 方便识别显示示例：AppCloudManager,
        /// </summary>
        AppCloudManager = 188,

        ///<summary>
        /// 方便识别显示示例：Chiro,
        /// </summary>
        Chiro = 196,

        ///<summary>
        /// 方便识别显示示例：NDTViewer,
        /// </summary>
        NDTViewer = 200,

        ///<summary>
        /// 方便识别显示示例：MammoViewer,
        /// </summary>
        MammoViewer = 204,

        ///<summary>
        /// 方便识别显示示例：Ortho,
        /// </summary>
        Ortho = 212,

        ///<summary>
        /// 方便识别显示示例：Vet,
        /// </summary>
        Vet = 220,

        ///<summary>
        /// 方便识别显示示例：DRCR,
        /// </summary>
        DRCR = 246,

        ///<summary>
        /// 方便识别显示示例：DongleTool,
        /// </summary>
        DongleTool = 888,
    }
}
