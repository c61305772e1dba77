using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.DTM.General;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// Wird von den subIndex 0-10 für die IoLink Identification verwwendet für IoLink Request, die nicht mit einem 
    /// Parameter oder Process Data Request zusammenhängen
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdInt : IoLinkBaseCmd
    {
        /// <summary>
        /// Bei einem Schreib Kommando muss hier der Wert übergeben werden, wenn ein Wert benötigt wird
        /// </summary>
        public IoLinkCmdInt(DTM.BusinessObject.BaseBo bo, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var, new int[0])
        {

        }

        /// <summary>
        /// Daten für die Übertragung vom Host
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            // Writes a two byte value, high byte first; with no variable the buffer is sent as two
            // zero bytes.
            byte[] result = null;
            CWGenericDataType obj = null;

            result = new byte[2];
            obj = this.GetObject(0);
            if ((object)obj != null)
            {
                // Only the low 16 bits of the value reach the device.
                int value = (obj).Int;
                result[0] = ToolFunctions.HighByte(value);
                result[1] = ToolFunctions.LowByte(value);
            }
            return result;
        }

        /// <summary>
        /// Daten aus der Antwort des Device
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool result = false;
            // Extra bytes beyond the first two are ignored.
            if ((object)response != null && response.Length >= 2)
            {
                CWGenericDataType obj = null;
                obj = this.GetObject(0);
                if ((object)obj != null)
                {
                    // Reverses GetCmdData: high byte first. Example: 0x01, 0xF4 give 500.
                    obj.Value = ToolFunctions.MakeWord(response[0], response[1]); //device: high,low byte
                    result = true;
                }
            }
            return result;
        }
    }
}
