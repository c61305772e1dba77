using System;
using System.Text;
using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// Wird von den subIndex 0-10 für die IoLink Identification verwwendet für IoLink Request, die nicht mit einem
    /// Parameter oder Process Data Request zusammenhängen
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdString : IoLinkBaseCmd
    {
        /// <summary>
        /// Zero means variable length; a positive value fixes the byte count for both writing and
        /// reading.
        /// </summary>
        private int m_Datalength = 0;

        public int DataLength
        {
            get { return m_Datalength; }
        }

        /// <summary>
        /// Bei einem Schreib Kommando muss hier der Wert übergeben werden, wenn ein Wert benötigt wird
        /// </summary>
        public IoLinkCmdString(DTM.BusinessObject.BaseBo bo, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var, new int[0])
        {

        }

        public IoLinkCmdString(DTM.BusinessObject.BaseBo bo, int datalength, ushort iolinkindex, int var)
            : base(bo, iolinkindex, var, new int[0])
        {
            m_Datalength = datalength;
        }

        /// <summary>
        /// Daten für die Übertragung vom Host
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            // Returns null when the variable is missing.
            byte[] result = null;
            CWGenericDataType obj = null;

            obj = this.GetObject(0);
            if ((object)obj != null)
            {
                result = System.Text.Encoding.UTF8.GetBytes(obj.String);
                // Fixed length strings are cut to the length or padded with spaces up to it.
                // Example: length 8 and "ABC" give "ABC" plus five spaces.
                if (m_Datalength > 0)
                {
                    byte[] temp = result;
                    result = new byte[m_Datalength];
                    // Truncation counts bytes, not characters, so a multi-byte UTF-8 character can
                    // be split at the end.
                    for (int i = 0; i < ((temp.Length < m_Datalength) ? temp.Length : m_Datalength); i++)
                    {
                        result[i] = temp[i];
                    }
                    for (int i = temp.Length; i < m_Datalength; i++)
                    {
                        result[i] = (byte)' '; //auffüllen mit blank
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Daten aus der Antwort des Device
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool result = false;
            if ((object)response != null)
            {
                CWGenericDataType obj = null;
                obj = this.GetObject(0);
                if ((object)obj != null)
                {
                    // Without a fixed length the text is taken as received; with one, trailing
                    // padding from writing is trimmed.
                    if (m_Datalength == 0)
                    {
                        obj.Value = System.Text.Encoding.UTF8.GetString(response); 
                    }
                    else
                    {
                        obj.Value = System.Text.Encoding.UTF8.GetString(response).TrimEnd();
                    }
                    result = true;
                }
            }
            return result;
        }
    }
}
