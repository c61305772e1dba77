/*
 * Packs eight variables into one bit-coded byte for IO-Link writes and unpacks a one-byte response
 * back into them, with variable i mapped to bit i. Sub-indexes 1 to 8 address single bits.
 */
using System.Runtime.InteropServices;

using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM;
using SELBERO.DTM.General;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    [ComVisible(false)]
    public class IoLinkCmdBitEnumerated1Byte : IoLinkBaseCmd
    {
        public IoLinkCmdBitEnumerated1Byte(BaseBo bo,
            ushort iolinkindex,
            int varbit0,
            int varbit1,
            int varbit2,
            int varbit3,
            int varbit4,
            int varbit5,
            int varbit6,
            int varbit7,
            bool supportssubindex = true) 
            : base(bo, iolinkindex, supportssubindex, varbit0, varbit1, varbit2, varbit3, varbit4, varbit5, varbit6, varbit7){}

        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] writecmddata = null;
            CWGenericDataType variable = null;

            // Any sub-index outside 1 to 8 is treated as 0, which writes the whole byte.
            if((iolinksubindex >= 1) && (iolinksubindex <= 8)){
                writecmddata = new byte[1];
            }
            else
            {
                writecmddata = new byte[1];
                iolinksubindex = 0;
            }

            // Whole-byte write: each existing variable's value goes into its bit, and a missing
            // variable leaves its bit 0.
            if (iolinksubindex == 0)
            {
                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject(i);
                    if(variable != null){
                        ToolFunctions.PutBit(ref writecmddata[0], i, (byte)variable.Int);
                    }
                }
            }
            else if (SupportsSubIndex)
            {
                // With sub-index access, the device receives just this bit as a byte of 0 or 1;
                // any nonzero value becomes 1.
                variable = GetObject((int)iolinksubindex - 1);
                if (variable != null)
                {
                    writecmddata[0] = (byte)((variable.Int == 0) ? 0 : 1);
                }
            }
            else
            {
                // Without sub-index access the whole byte is sent. Only the addressed bit takes
                // its value from GetObject; the other seven come from DATASET_0. Example:
                // sub-index 3 takes bit 2 from GetObject(2).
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
                        ToolFunctions.PutBit(ref writecmddata[0], i, (byte)variable.Int);
                    }
                }
            }

            return writecmddata;
        }

        /// <summary>
        /// Always unpacks every bit of the first byte whatever the sub-index, and returns true
        /// when a response with at least one byte was received.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool ok = false;

            if ((response != null) && (response.Length >= 1))
            {
                CWGenericDataType variable = null;

                for (byte i = 0; i < 8; i++)
                {
                    variable = GetObject(i);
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
