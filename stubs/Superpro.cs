// Stand-in for the hardware key's API (Superpro), through which the licence check reads the
// workstation type and version from the key's cells. No key is attached on these machines, so it
// answers as an absent key does: the packet is formatted, and every call that needs the key fails
// with a nonzero status. Nothing here makes a key present.
namespace DrariRia.UIElements.License.RainbowDogs
{
    public class Superpro
    {
        /// <summary>Size of the API packet the caller formats before any other call.</summary>
        public const int SPRO_APIPACKET_SIZE = 1024;

        /// <summary>The status of a call that worked.</summary>
        private const int Success = 0;

        /// <summary>A call was made before the packet was formatted.</summary>
        private const int NotFormatted = 2;

        /// <summary>No key answered.</summary>
        private const int NoKey = 3;

        private bool _formatted;

        /// <summary>
        /// Prepares the packet; any size below SPRO_APIPACKET_SIZE is refused.
        /// </summary>
        public int RNBOsproFormatPacket(int packetSize)
        {
            if (packetSize < SPRO_APIPACKET_SIZE)
            {
                return NotFormatted;
            }
            _formatted = true;
            return Success;
        }

        /// <summary>
        /// Looks for the key's driver; with no key attached it fails.
        /// </summary>
        public int RNBOsproInitialize()
        {
            return _formatted ? NoKey : NotFormatted;
        }

        public int RNBOsproSetContactServer(string serverName)
        {
            return _formatted ? NoKey : NotFormatted;
        }

        public int RNBOsproFindFirstUnit(ushort developerId)
        {
            return _formatted ? NoKey : NotFormatted;
        }

        /// <summary>
        /// Copies the contact server's name into the buffer; with no key there is none, so the
        /// buffer is left empty.
        /// </summary>
        public int RNBOsproGetContactServer(byte[] serverName, uint length)
        {
            return _formatted ? NoKey : NotFormatted;
        }

        /// <summary>
        /// Reads one cell of the key; with no key the value is 0 and the status nonzero.
        /// </summary>
        public int RNBOsproRead(ushort address, ref ushort data)
        {
            data = 0;
            return _formatted ? NoKey : NotFormatted;
        }
    }
}
