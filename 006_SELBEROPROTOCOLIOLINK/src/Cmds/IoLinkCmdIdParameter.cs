using System;
using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.DTM.General;


namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// Dieses Kommando liest vom Device die Identifikationsdaten (Vendor ID, Device ID) und die Direct Parameter aus.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdIdParameter : IoLinkBaseCmd
    {
        /// <summary>
        /// Indices into the variable list passed to the base constructor: 0 is varvendorid, 1 to 9
        /// follow the order of the array built in the constructor, so reordering either side breaks
        /// the mapping.
        /// </summary>
        private const int CVARVENDORID = 0; //Direct Parameter, Data Storage Index 0 //decimal
        private const int CVARVENDORIDHEX = 1; //Direct Parameter, Data Storage Index 0 //hexa decimal
        private const int CVARDEVICEID = 2; //Direct Parameter, Data Storage Index 1-3 //decimal
        private const int CVARDEVICEIDHEX = 3; //Direct Parameter, Data Storage Index 1-3 //hexa decimal
        private const int CVARIOLINKPROTOCOLVERSION = 4; //Direct Parameter, Data Storage Index 4, High Nibble //"0.1" 0001b = Version 1.0, 0010b = Version 1.1 //string 
        private const int CVARIOLINKMINCYCLETIME = 5; //Direct Parameter, Data Storage Index 2 //float only 1 byte
        private const int CVARIOLINKMASTERCYCLETIME = 6; //Direct Parameter, Data Storage Index 1 //float only 1 byte
        private const int CVARIOLINKDATAINPUT = 7; //Direct Parameter, Data Storage Index 5 //string
        private const int CVARIOLINKDATAOUTPUT = 8; //Direct Parameter, Data Storage Index 6 //string
        private const int CVARIOLINKSIOSUPPORT = 9; //Direct Parameter, Data Storage Index 5 //bit (0,1)

        //IoLink Subindexwerte
        private const byte CSUBINDEX_IOLINKMASTERCYCLETIME = 1;
        /// <summary>
        /// Byte positions of the direct parameters in the index 0 response.
        /// </summary>
        private const byte CSUBINDEX_IOLINKMINCYCLETIME = 2;
        private const byte CSUBINDEX_IOLINKPROTOCOLVERSION = 4;
        private const byte CSUBINDEX_IOLINKDATAINPUT = 5;
        private const byte CSUBINDEX_IOLINKDATAOUTPUT = 6;

        private const byte CSUBINDEX_VENDOR_ID1 = 7;
        private const byte CSUBINDEX_VENDOR_ID2 = 8;
        private const byte CSUBINDEX_DEVICE_ID1 = 9;
        private const byte CSUBINDEX_DEVICE_ID2 = 10;
        private const byte CSUBINDEX_DEVICE_ID3 = 11;

        private const byte CSUBINDEX_FUNCTION_ID1 = 12;
        private const byte CSUBINDEX_FUNCTION_ID2 = 13;
                

        /// <summary>
        /// The first variable is passed separately and the other nine as an array, which together
        /// give GetObject indices 0 to 9 in the order of the constants above.
        /// </summary>
        public IoLinkCmdIdParameter(DTM.BusinessObject.BaseBo bo,
            ushort iolinkindex, int varvendorid, int varvendoridhex, int vardeviceid, int vardeviceidhex, int variolinkprotocolversion,
            int variolinkmincycletime, int variolinkmastercycletime, int variolinkdatainput, int variolinkdataoutput, int variolinksiosupport)
            :base(bo,iolinkindex, varvendorid,
                new int[]{varvendoridhex, vardeviceid, vardeviceidhex, variolinkprotocolversion,
                variolinkmincycletime, variolinkmastercycletime, variolinkdatainput, variolinkdataoutput, variolinksiosupport})
        {
            
        }

        /// <summary>
        /// Setzt die Identifikationsdaten und Direct Parameter aus der Antwort des Device
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            // Stays false on every path, so callers always see this parse reported as not
            // successful even when values were written.
            bool result = false;
            // Responses shorter than 16 bytes are ignored entirely and leave all variables
            // unchanged.
            if ((object)response != null && response.Length >= 16)
            {
                int value = 0;
                long lvalue = 0;
                string stringvalue="";
                byte bytevalue = 0;
                float floatvalue = 0.0f;
                CWGenericDataType obj = null;
                         

                // Vendor ID is two bytes, high byte first. Example: bytes 0x01, 0x2C give 300 and
                // "0x012C".
                value = ToolFunctions.MakeWord(response[CSUBINDEX_VENDOR_ID1], response[CSUBINDEX_VENDOR_ID2]); //device: high,low byte
                obj = this.GetObject(CVARVENDORID); //Vendor ID: decimal
                if ((object)obj != null)
                {
                    obj.Value = value.ToString();
                }


                obj = this.GetObject(CVARVENDORIDHEX); //Vendor ID: hexa decimal
                if ((object)obj != null)
                {
                    obj.Value = "0x" + value.ToString("X4");
                }


                // Device ID is three bytes with the top byte forced to zero, so the value stays
                // below 0x1000000 and fits the six hex digits. Example: 0x00, 0x12, 0x34 after a
                // zero give "0x001234".
                lvalue = ToolFunctions.MakeDWord(ToolFunctions.MakeWord(0, response[CSUBINDEX_DEVICE_ID1]), ToolFunctions.MakeWord(response[CSUBINDEX_DEVICE_ID2], response[CSUBINDEX_DEVICE_ID3])); //device: high,low byte
                obj = this.GetObject(CVARDEVICEID); //Device ID: decimal
                if ((object)obj != null)
                {
                    obj.Value = lvalue.ToString();
                }

                obj = this.GetObject(CVARDEVICEIDHEX); //Device ID: hexa decimal
                if ((object)obj != null)
                {
                    obj.Value = "0x" + lvalue.ToString("X6");
                }

                // Shows the byte as its two hex digits with a dot between them. Example: 0x11
                // becomes "1.1", 0x10 becomes "1.0".
                obj = this.GetObject(CVARIOLINKPROTOCOLVERSION); //IoLink Protocol Version
                if ((object)obj != null)
                {
                    bytevalue = response[CSUBINDEX_IOLINKPROTOCOLVERSION];
                    stringvalue = bytevalue.ToString("X2");
                    stringvalue = stringvalue.Substring(0, 1) + "." + stringvalue.Substring(1, 1);
                    obj.Value = stringvalue;
                }

                // Only the low six bits are used, divided by ten, so the shown value ranges 0.0 to
                // 6.3. Example: 0x4A keeps 0x0A and shows "1.0".
                obj = this.GetObject(CVARIOLINKMINCYCLETIME); //MinCycleTime
                if ((object)obj != null)
                {
                    bytevalue = response[CSUBINDEX_IOLINKMINCYCLETIME];
                    floatvalue = ((byte)(bytevalue & 0x3F)) / 10.0f;
                    obj.Value = floatvalue.ToString("0.0");
                }


                obj = this.GetObject(CVARIOLINKMASTERCYCLETIME); //MasterCycleTime
                if ((object)obj != null)
                {
                    bytevalue = response[CSUBINDEX_IOLINKMASTERCYCLETIME];
                    floatvalue = ((byte)(bytevalue & 0x3F)) / 10.0f;
                    obj.Value = floatvalue.ToString("0.0");
                }

                // Bit 7 switches the unit: clear means the low five bits are the size as stored;
                // set means (low five bits + 1) * 8. Example: 0x83 gives (3 + 1) * 8 = 32.
                obj = this.GetObject(CVARIOLINKDATAINPUT); //IoLink Data Size Input
                if ((object)obj != null)
                {
                    if (ToolFunctions.GetBit(response[CSUBINDEX_IOLINKDATAINPUT], 7) == 0)
                    {
                        value = (byte)(response[CSUBINDEX_IOLINKDATAINPUT] & 0x1F);
                    }
                    else
                    {
                        value = ((response[CSUBINDEX_IOLINKDATAINPUT] & 0x1F) + 1)*8;
                    }

                    obj.Value = value.ToString();
                }

                // Output size uses the same bit 7 unit switch as the input size.
                obj = this.GetObject(CVARIOLINKDATAOUTPUT); //IoLink Data Size Output
                if ((object)obj != null)
                {
                     if (ToolFunctions.GetBit(response[CSUBINDEX_IOLINKDATAOUTPUT], 7) == 0)
                     {
                         value = (byte)(response[CSUBINDEX_IOLINKDATAOUTPUT] & 0x1F);
                     }
                     else
                     {
                         value = ((response[CSUBINDEX_IOLINKDATAOUTPUT] & 0x1F) + 1)*8;
                     }
                     obj.Value = value.ToString();
                }

                // Bit 6 of the same byte as the input size, stored as a byte 0 or 1 rather than a
                // string.
                obj = this.GetObject(CVARIOLINKSIOSUPPORT); //IoLink Direct Parameter: SIO Support
                if ((object)obj != null)
                {
                    bytevalue = (byte)((response[5] & (1 << 6)) == 0 ? 0 : 1);
                    obj.Value = bytevalue;
                }
            }


            return result;
        }

    }
}
