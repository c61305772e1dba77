using System;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.General;
using CWIoLinkCommunication;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// Wird von den subIndex 0-10 für die IoLink Identification verwwendet für IoLink Request, die nicht mit einem
    /// Parameter oder Process Data Request zusammenhängen
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdLong : IoLinkBaseCmd
    {
        /// <summary>
        /// Bei einem Schreib Kommando muss hier der Wert übergeben werden, wenn ein Wert benötigt wird
        /// </summary>
        public IoLinkCmdLong(DTM.BusinessObject.BaseBo bo, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var, new int[0])
        {

        }

        /// <summary>
        /// Daten für die Übertragung vom Host
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            // Writes a four byte value, high word and high byte first; with no variable four zero
            // bytes are sent.
            byte[] result = null;
            CWGenericDataType obj = null;

            result = new byte[4];
            obj = this.GetObject(0);
            if ((object)obj != null)
            {
                // The value is parsed from its string form, so a non-numeric string throws here
                // instead of being written.
                long lvalue = Convert.ToInt64(obj.String);
                int value = 0;

                // Only the low 32 bits of the parsed value are split into the four bytes. Example:
                // 70000 = 0x00011170 gives 00 01 11 70.
                value = ToolFunctions.HighWord(lvalue);
                result[0] = ToolFunctions.HighByte(value);
                result[1] = ToolFunctions.LowByte(value);

                value = ToolFunctions.LowWord(lvalue);
                result[2] = ToolFunctions.HighByte(value);
                result[3] = ToolFunctions.LowByte(value);
            }
            return result;
        }

        /// <summary>
        /// Daten aus der Antwort des Device
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool result = false;
            // Extra bytes beyond the first four are ignored.
            if ((object)response != null && response.Length >= 4)
            {
                CWGenericDataType obj = null;
                obj = this.GetObject(0);
                if ((object)obj != null)
                {
                    // Stored as a string, matching the string parse in GetCmdData.
                    obj.Value = ToolFunctions.MakeDWord(ToolFunctions.MakeWord(response[0], response[1]), ToolFunctions.MakeWord(response[2], response[3])).ToString(); //device: high,low byte
                    result = true;
                }
            }
            return result;
        }
    }
}
