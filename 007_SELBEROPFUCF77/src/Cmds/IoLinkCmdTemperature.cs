/*
 * Reads and writes the temperature compensation and the work temperature, one byte each, as
 * IO-Link parameter data. GetCmdData encodes one or both values for a subindex, and SetCmdData
 * copies the two response bytes into the two variables.
 */
using SELBERO.DTM.BusinessObject;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// IOLINK: Command Temperature (Temperature Compensation and Actual Work Temperature)
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdTemperature : IoLinkBaseCmd
    {
        private const int CVARTEMPERATURECOMPENSATION = 0;
        private const int CVARWORKTEMPERATURE = 1;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iolinkindex"></param>
        public IoLinkCmdTemperature(BaseBo bo, ushort iolinkindex, int vartemperaturecompensation, int varworktemperature)
            : base(bo, iolinkindex, vartemperaturecompensation, new int[] { varworktemperature })
        {
        }

        /// <summary>
        /// Subindex 1 sends the compensation and 2 the work temperature, one byte each; any other
        /// subindex is treated as 0 and sends both in that order. The cast to byte keeps only the
        /// low 8 bits, so in the default unchecked context 300 would be sent as 44.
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
                default:
                    cmdData = new byte[2];
                    iolinksubindex = 0;
                    break;
            }

            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                pdObject = GetObject(CVARTEMPERATURECOMPENSATION);
                if (pdObject != null)
                    cmdData[pos++] = (byte)pdObject.Int;
            }

            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                pdObject = GetObject(CVARWORKTEMPERATURE);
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

            // Both bytes are decoded whatever the subindex; fewer than two bytes change nothing
            // and return false.
            if ((response != null) && response.Length >= 2)
            {
                CWGenericDataType pdObject = null;

                pdObject = GetObject(CVARTEMPERATURECOMPENSATION);
                if (pdObject != null)
                    pdObject.Value = response[0];

                pdObject = GetObject(CVARWORKTEMPERATURE);
                if (pdObject != null)
                    pdObject.Value = response[1];

                result = true;
            }
            return result;
        }
    }
}
