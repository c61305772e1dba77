/*
 * Reads and writes a device's switch configuration (polarity, switch mode and hysteresis) as
 * IO-Link parameter data. GetCmdData packs one field, or all three, into a byte buffer for the
 * given subindex. SetCmdData unpacks a full four-byte response back into the three variables.
 */
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// IOLINK: Command Switch Configuration (Polarity, Switch Mode, Hysteresis)
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdSwitchConfiguration : IoLinkBaseCmd
    {
        private const int CVARPOLARITY = 0;
        private const int CVARSWITCHMODE = 1;
        private const int CVARHYSTERESIS = 2;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iolinkindex"></param>
        public IoLinkCmdSwitchConfiguration(BaseBo bo, ushort iolinkindex, int varpolarity, int varswitchmode, int varhysteresis)
            : base(bo, iolinkindex, varpolarity, new int[] { varswitchmode, varhysteresis })
        {
        }

        /// <summary>
        /// Subindex 1 sends the polarity (1 byte), 2 the switch mode (1 byte) and 3 the hysteresis
        /// (2 bytes). Any other subindex is treated as 0 and sends all four bytes in that order.
        /// pos advances only for variables that exist, so a missing variable moves later fields
        /// forward and leaves zero bytes at the end.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] cmdData = null;
            CWGenericDataType pdObject;
            int pos = 0;

            switch (iolinksubindex)
            {
                case 1:
                case 2:
                    cmdData = new byte[1];
                    break;
                case 3:
                    cmdData = new byte[2];
                    break;
                default:
                    cmdData = new byte[4];
                    iolinksubindex = 0;
                    break;
            }

            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                pdObject = GetObject(CVARPOLARITY);
                if (pdObject != null)
                    cmdData[pos++] = (byte)pdObject.Int;
            }

            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                pdObject = GetObject(CVARSWITCHMODE);
                if (pdObject != null)
                    cmdData[pos++] = (byte)pdObject.Int;
            }

            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                pdObject = GetObject(CVARHYSTERESIS);
                if (pdObject != null)
                {
                    // The hysteresis is sent high byte first, then low byte.
                    cmdData[pos++] = ToolFunctions.HighByte(pdObject.Int);
                    cmdData[pos++] = ToolFunctions.LowByte(pdObject.Int);
                }
            }

            return cmdData;
        }

        /// <summary>
        /// Response processing method.
        /// </summary>
        /// <param name="iolinksubindex"></param>
        /// <param name="response">Response value</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool result = false;

            // Whatever the subindex, the response is decoded as the full layout and needs at least
            // four bytes; a shorter or null response changes nothing and returns false.
            if ((response != null) && response.Length >= 4)
            {
                CWGenericDataType pdObject = null;

                pdObject = GetObject(CVARPOLARITY);
                if (pdObject != null)
                    pdObject.Value = response[0];

                pdObject = GetObject(CVARSWITCHMODE);
                if (pdObject != null)
                    pdObject.Value = response[1];

                pdObject = GetObject(CVARHYSTERESIS);
                if (pdObject != null)
                    pdObject.Value = ToolFunctions.MakeWord(response[2], response[3]);

                result = true;
            }
            return result;
        }
    }
}
