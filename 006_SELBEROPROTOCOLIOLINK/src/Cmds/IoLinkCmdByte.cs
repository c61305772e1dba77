/*
 * Maps one variable to a single IO-Link byte, addressed either by an index alone or by an index
 * with a fixed sub-index.
 */
using System.Runtime.InteropServices;

using CWGenericBase;
using SELBERO.DTM.General;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PROTOCOL.IOLINK.Cmds {
    [ComVisible(false)]
    public class IoLinkCmdByte : IoLinkBaseCmd{
        public IoLinkCmdByte(BaseBo bo, ushort iolinkindex, int var) : base(bo, iolinkindex, var) { }

        public IoLinkCmdByte(BaseBo bo, ushort iolinkindex, byte iolinksubindex, int var) : base(bo, iolinkindex, iolinksubindex, var) { }

        /// <summary>
        /// The sub-index is ignored. The variable's integer value is cast to one byte, and a
        /// missing variable sends 0.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] writecmddata = null;
            CWGenericDataType variable = null;

            writecmddata = new byte[1];

            variable = GetObject(0);

            if (variable != null)
            {
                writecmddata[0] = (byte)variable.Int;
            }

            return writecmddata;
        }

        /// <summary>
        /// Only the first response byte is used. The result is true only when the response is
        /// non-empty and the variable exists.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool ok = false;

            if ((response != null) && (response.Length >= 1))
            {
                CWGenericDataType variable = null;

                variable = GetObject(0);

                if (variable != null)
                {
                    variable.Value = response[0];
                    ok = true;
                }
                
            }

            return ok;
        }
    }
}
