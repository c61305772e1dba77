/*
 * Reads and writes the extended switch configuration: reflector offset, off-delay time, on-delay
 * time and error mode. GetCmdData encodes one field, or the whole seven-byte record, for a
 * subindex. SetCmdData decodes a complete record into the four variables and stores the three word
 * fields as floats.
 */
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// IOLINK: Command Switch Configuration Extended (ReflectorOffset, OffDelayTime, OnDelayTime, Errormode)
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdSwitchConfigurationExtended : IoLinkBaseCmd
    {
        #region Contants
        private const int CVARREFLECTOROFFSET = 0;
        private const int CVAROFFDELAYTIME = 1;
        private const int CVARONDELAYTIME = 2;
        private const int CVARERRORMODE = 3;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iolinkindex"></param>
        public IoLinkCmdSwitchConfigurationExtended(BaseBo bo, ushort iolinkindex, int varreflectoroffset, int varOffDelay, int varOnDelayTime, int varerrormode)
            : base(bo, iolinkindex, varreflectoroffset, new int[] { varOffDelay, varOnDelayTime, varerrormode })
        {
        }

        /// <summary>
        /// Subindexes 1 to 3 select one two-byte field and 4 the one-byte error mode. Any other
        /// subindex becomes 0 and sends all seven bytes: offset, off delay and on delay (each high
        /// byte first), then the error mode. pos advances only for variables that exist.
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
                case 3:
                    cmdData = new byte[2];
                    break;
                case 4:
                    cmdData = new byte[1];
                    break;
                default:
                    // The full record is 2 + 2 + 2 + 1 = 7 bytes.
                    cmdData = new byte[7];
                    iolinksubindex = 0;
                    break;
            }

            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                pdObject = GetObject(CVARREFLECTOROFFSET);
                if (pdObject != null)
                {
                    cmdData[pos++] = ToolFunctions.HighByte(pdObject.Int);
                    cmdData[pos++] = ToolFunctions.LowByte(pdObject.Int);
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                pdObject = GetObject(CVAROFFDELAYTIME);
                if (pdObject != null)
                {
                    cmdData[pos++] = ToolFunctions.HighByte(pdObject.Int);
                    cmdData[pos++] = ToolFunctions.LowByte(pdObject.Int);
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                pdObject = GetObject(CVARONDELAYTIME);
                if (pdObject != null)
                {
                    cmdData[pos++] = ToolFunctions.HighByte(pdObject.Int);
                    cmdData[pos++] = ToolFunctions.LowByte(pdObject.Int);
                }
            }

            if (iolinksubindex == 0 || iolinksubindex == 4)
            {
                pdObject = GetObject(CVARERRORMODE);
                // In the default unchecked context, the cast to byte keeps only the low 8 bits of
                // the value.
                if (pdObject != null)
                    cmdData[pos++] = (byte)pdObject.Int;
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

            // Expects the full seven-byte layout regardless of subindex; with fewer bytes nothing
            // is updated and false is returned.
            if ((response != null) && response.Length >= 7)
            {
                CWGenericDataType pdObject = null;
                int value;

                pdObject = GetObject(CVARREFLECTOROFFSET);
                if (pdObject != null)
                {
                    value =  ToolFunctions.MakeWord(response[0], response[1]);
                    // The word is stored as a float, so a word of 250 gives the variable 250.0.
                    pdObject.Value = (float)value;
                }

                pdObject = GetObject(CVAROFFDELAYTIME);
                if (pdObject != null)
                {
                    value = ToolFunctions.MakeWord(response[2], response[3]);
                    pdObject.Value = (float)value;
                }

                pdObject = GetObject(CVARONDELAYTIME);
                if (pdObject != null)
                {
                    value = ToolFunctions.MakeWord(response[4], response[5]);
                    pdObject.Value = (float)value;
                }

                pdObject = GetObject(CVARERRORMODE);
                if (pdObject != null)
                    pdObject.Value = response[6];

                result = true;
            }
            return result;
        }
    }
}
