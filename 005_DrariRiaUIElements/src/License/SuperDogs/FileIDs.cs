using System.ComponentModel;

namespace DrariRia.UIElements.License.SuperDogs
{
    /// <summary>
    /// Label product in super dog, for update in the future
    /// </summary>
    public enum FileIDs
    {
        /// <summary>
        /// 方便识别显示示例：ProductIDMajor,2.0.0.1
        /// </summary>
        ProductIDMajor = 10011,

        /// <summary>
        /// 方便识别显示示例：ProductIDMinor,2.0.0.1
        /// </summary>
        ProductIDMinor = 10012,


        /// <summary>
        /// 方便识别显示示例：MaxStudy,40000
        /// </summary>
        MaxStudy = 20101,

        /// <summary>
        /// 方便识别显示示例：MaxAEtitle,1
        /// </summary>
        MaxAEtitle = MaxStudy + 1,

        /// <summary>
        /// 方便识别显示示例：MaxArchiveDevice,1
        /// </summary>
        MaxArchiveDevice = MaxAEtitle + 1,

        /// <summary>
        /// 方便识别显示示例：MaxFlyviewer,1
        /// </summary>
        MaxFlyviewer = MaxArchiveDevice + 1,

        /// <summary>
        /// 方便识别显示示例：MaxFlyiConnect,1
        /// </summary>
        MaxFlyiConnect = MaxFlyviewer + 1,

        /// <summary>
        /// 方便识别显示示例：Report,1
        /// </summary>
        Report = MaxFlyiConnect + 1,

    }
}
