/*
 * Packs sixteen variables into a two-byte bit field for IO-Link writes and unpacks a two-byte
 * response, with the high byte first. Variables 0 to 7 live in byte 1 and variables 8 to 15 in
 * byte 0. Sub-indexes 1 to 16 address single bits. A single bit is sent as one byte when the
 * device supports sub-index access, and as the full two bytes otherwise.
 */
using System.Runtime.InteropServices;

using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.General;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PROTOCOL.IOLINK.Cmds 
{
    [ComVisible(false)]
    public class IoLinkCmdBitEnumerated2Byte : IoLinkBaseCmd
    {
        public IoLinkCmdBitEnumerated2Byte(SELBERO.DTM.BusinessObject.BaseBo bo, 
            ushort iolinkindex, 
            int varbit0,
            int varbit1,
            int varbit2,
            int varbit3,
            int varbit4,
            int varbit5,
            int varbit6,
            int varbit7,
            int varbit8,
            int varbit9,
            int varbit10,
            int varbit11,
            int varbit12,
            int varbit13,
            int varbit14,
            int varbit15,
            bool supportssubindex = true) 
            : base(bo, 
                iolinkindex, 
                supportssubindex, 
                varbit0, 
                varbit1, 
                varbit2, 
                varbit3, 
                varbit4, 
                varbit5, 
                varbit6, 
                varbit7,
                varbit8,
                varbit9,
                varbit10,
                varbit11,
                varbit12,
                varbit13,
                varbit14,
                varbit15){}

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] writecmddata = null;
            CWGenericDataType variable = null;

            // A single-bit write needs only one byte with sub-index access; without it, the whole
            // two-byte value is sent.
            if ((iolinksubindex >= 1) && (iolinksubindex <= 16))
            {
                if (SupportsSubIndex){
                    writecmddata = new byte[1];
                }
                else
                {
                    writecmddata = new byte[2];
                }
            }
            else
            {
                // Any sub-index outside 1 to 16 is treated as 0, which writes both bytes.
                writecmddata = new byte[2];
                iolinksubindex = 0;
            }

            // Example: variable 9 goes to bit 1 of byte 0, and variable 2 goes to bit 2 of byte 1.
            if (iolinksubindex == 0)
            {
                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject(i);
                    if (variable != null)
                    {
                        ToolFunctions.PutBit(ref writecmddata[1], i, (byte)variable.Int);
                    }
                }

                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject((byte)(i + 8));
                    if (variable != null)
                    {
                        ToolFunctions.PutBit(ref writecmddata[0], i, (byte)variable.Int);
                    }
                }
            }
            else if(SupportsSubIndex){
                // Sends one byte of 0 or 1 for the addressed variable; sub-index n selects
                // variable n - 1.
                variable = GetObject((int)iolinksubindex - 1);
                if (variable != null)
                {
                    writecmddata[0] = (byte)((variable.Int == 0) ? 0 : 1);
                }
            }
            else
            {
                // Without sub-index access both bytes are rebuilt in the same layout as the
                // whole-value write. The addressed variable comes from GetObject and every other
                // bit comes from DATASET_0.
                for (byte i = 0; i < 8; i++)
                {
                    if (i == (iolinksubindex - 1))
                    {
                        variable = GetObject(i);
                    }
                    else { 
                        variable = GetObject(DATASET.DATASET_0, i);
                    }
					
                    if (variable != null)
                    {
                        ToolFunctions.PutBit(ref writecmddata[1], i, (byte)variable.Int);
                    }
                }

                for (byte i = 0; i < 8; i++)
                {
                    // Here loop index i stands for variable i + 8, so the comparison uses i + 8.
                    if ((i + 8) == (iolinksubindex - 1))
                    {
                        variable = GetObject((byte)(i + 8));
                    }
                    else { 
                        variable = GetObject(DATASET.DATASET_0, i + 8);
                    }

                    if (variable != null)
                    {
                        ToolFunctions.PutBit(ref writecmddata[0], i, (byte)variable.Int);
                    }
                }
            }

            return writecmddata;
        }

        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool ok = false;

            // A response shorter than two bytes is ignored. Otherwise all sixteen bits are
            // unpacked and true is returned.
            if ((response != null) && (response.Length >= 2))
            {
                CWGenericDataType variable = null;

                // The byte order mirrors GetCmdData: response byte 1 feeds variables 0 to 7 and
                // byte 0 feeds variables 8 to 15, whatever the sub-index.
                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject(i);
                    if (variable != null)
                    {
                        variable.Value = ToolFunctions.GetBit(response[1], i);
                    }
                }

                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject((byte)(i + 8));
                    if (variable != null)
                    {
                        variable.Value = ToolFunctions.GetBit(response[0], i);
                    }
                }

                ok = true;
            }

            return ok;
        }
    }
}
