/*
 * Reads and writes a device's two switch points as IO-Link parameter data. GetCmdData encodes
 * switch point 1, switch point 2 or both as 16-bit words for a subindex. SetCmdData decodes a
 * four-byte response into both variables.
 */
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// IOLINK: Command Switch Points (SwitchPoint1 and SwitchPoint2)
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdSwitchPoints : IoLinkBaseCmd
    {
        #region Constants
        private const int CVARSWITCHPOINT1 = 0;
        private const int CVARSWITCHPOINT2 = 1;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iolinkindex"></param>
        public IoLinkCmdSwitchPoints(BaseBo bo, ushort iolinkindex, int varswitchpoint1, int varswitchpoint2)
            : base(bo, iolinkindex, varswitchpoint1, new int[] { varswitchpoint2 })
        {
        }

        /// <summary>
        /// Subindex 1 or 2 sends one two-byte switch point. Any other subindex is treated as 0 and
        /// sends both, switch point 1 first, each as high byte then low byte.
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
                    cmdData = new byte[2];
                    break;
                default:
                    cmdData = new byte[4];
                    iolinksubindex = 0;
                    break;
            }

            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                pdObject = GetObject(CVARSWITCHPOINT1);
                if (pdObject != null)
                {
                    int val = pdObject.Int;
                    cmdData[pos++] = ToolFunctions.HighByte(val);
                    cmdData[pos++] = ToolFunctions.LowByte(val);
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                pdObject = GetObject(CVARSWITCHPOINT2);
                if (pdObject != null)
                {
                    int val = pdObject.Int;
                    cmdData[pos++] = ToolFunctions.HighByte(val);
                    cmdData[pos++] = ToolFunctions.LowByte(val);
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

            // The response is always decoded as both switch points and needs at least four bytes;
            // otherwise nothing changes and false is returned.
            if ((response != null) && response.Length >= 4)
            {
                CWGenericDataType pdObject = null;

                pdObject = GetObject(CVARSWITCHPOINT1);
                if (pdObject != null)
                    pdObject.Value = ToolFunctions.MakeWord(response[0], response[1]);

                pdObject = GetObject(CVARSWITCHPOINT2);
                if (pdObject != null)
                    pdObject.Value = ToolFunctions.MakeWord(response[2], response[3]);

                result = true;
            }
            return result;
        }
    }
}
