/*
 * Reads a product type and an edition from a hardware key through the Superpro wrapper and maps
 * them to WorkStationType and WorkStationVersion values. The static constructor creates the shared
 * Superpro object and formats its packet once. The lazily created Instance then runs Init, which
 * initializes the packet, sets the contact server and finds a unit, and records the result in
 * isInit. Both static getters read Instance first, so the first call to either one triggers Init.
 * When isInit is false they return Unknown or Standard without reading the key.
 */
using System;
using System.Windows.Forms;

namespace DrariRia.UIElements.License
{
    using DrariRia.UIElements.License.RainbowDogs;

    public class CheckLicense
    {
        /// <summary>
        /// Assigned by the Instance getter on its first access.
        /// </summary>
        private static CheckLicense _instance;

        ///<summary>
        ///<para>获取机器类型和机器版本的读取地址</para>
        ///</summary>
        private const UInt16 CELL_ProductID_Major = 8;
        private const UInt16 CELL_ProductID_Minor = 9;
        /// <summary>
        /// True only when Init returned true; an exception thrown inside Init also leaves it false.
        /// </summary>
        public Boolean isInit;

        /// <summary>
        /// Shared by every call, and formatted by the static constructor before Init or any read
        /// uses it.
        /// </summary>
        static private Superpro oSuperPro;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static CheckLicense()
        {
            // Create my Super Pro object
            oSuperPro = new Superpro();			// Create Instance
            try
            {
                // A non-zero return is a failure code; the message is shown but construction
                // continues, and the later Init runs against the same object.
                if (oSuperPro.RNBOsproFormatPacket(Superpro.SPRO_APIPACKET_SIZE) != 0)
                {
                    MessageBox.Show("Error During FormatPacket API call.", "Application Error");
                }
            }
            catch
            {
                MessageBox.Show("Error During API call. Probabily sx32w.dll missing.", "Application Error");
            }
        }

        /// <summary>
        /// 类构造函数
        /// </summary>
        CheckLicense()
        {
            try
            {
                // Any exception from Init is treated as a failed initialization rather than passed
                // to the caller of Instance.
                isInit = this.Init();
            }
            catch
            {
                isInit = false;
            }
        }

        ///<summary>
        ///<para>获取工作站类型</para>
        ///</summary>
        public static WorkStationType GetWorkStationType()
        {
            WorkStationType v_workType = WorkStationType.Unknown;

            // 如果初始化没有成功，这里返回未知工作站类型
            if (Instance.isInit == false)
            {
                return WorkStationType.Unknown;
            }

            UInt16 data = 0;

            try
            {
                // Only DllNotFoundException is caught below; any other exception reaches the
                // caller.
                oSuperPro.RNBOsproRead(CELL_ProductID_Major, ref data);

                // Each listed word maps to one type, 0 maps to Generic, and any other value falls
                // through to Unknown.
                switch (data)
                {
                    case 22479:
                        return WorkStationType.DRCR;

                    case 31894:
                        return WorkStationType.VET;

                    case 0:
                        return WorkStationType.Generic;

                    case 12359:
                        return WorkStationType.EQUID;

                    default:
                        v_workType = WorkStationType.Unknown;
                        break;
                }
            }
            catch (DllNotFoundException)
            {
            }

            return v_workType;
        }


        ///<summary>
        ///<para>获取工作站版本</para>
        ///</summary>
        public static WorkStationVersion GetWorkStationVersion()
        {
            WorkStationVersion v_softVersion = WorkStationVersion.Standard;

            // 如果初始化没有成功，这里返回标准产品
            if (Instance.isInit == false)
            {
                return WorkStationVersion.Standard;
            }

            UInt16 data = 0;

            try
            {
                oSuperPro.RNBOsproRead(CELL_ProductID_Minor, ref data);

                // A stored 0 means Advanced; any non-zero word, for example 5, yields Standard,
                // the same result as a failed initialization.
                if (data == 0)
                {
                    return WorkStationVersion.Advanced;
                }
                else
                {
                    v_softVersion = WorkStationVersion.Standard;
                }
            }
            catch (DllNotFoundException)
            {
            }

            return v_softVersion;
        }

        Boolean Init()
        {
            // Each step returns 0 on success; the first non-zero result stops the sequence and
            // Init reports false.
            if (oSuperPro.RNBOsproInitialize() != 0)
            {
                return false;
            }

            if (oSuperPro.RNBOsproSetContactServer("RNBO_STANDALONE") != 0)
            {
                MessageBox.Show("RNBOsproSetContactServer failed!");
                return false;
            }
            if (oSuperPro.RNBOsproFindFirstUnit(61213) != 0)
            {
                return false;
            }
            Byte[] serverip = new Byte[64];
            oSuperPro.RNBOsproGetContactServer(serverip, 64u);

            return true;
        }

        public static CheckLicense Instance
        {
            get
            {
                // Construction runs Init, so the first access performs the key lookup.
                if (_instance == null)
                    _instance = new CheckLicense();
                return _instance;
            }
        }
    }
}
