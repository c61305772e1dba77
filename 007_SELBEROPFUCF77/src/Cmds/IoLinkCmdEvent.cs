/*
 * Maps the three event variables to and from IO-Link data. Writes build either one byte for
 * subindex 1 to 3, or all three bytes in order for any other subindex. Reads copy the first three
 * response bytes into the variables.
 */
using System;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using System.Runtime.InteropServices;
using CWGenericBase;

namespace SELBERO.PF.UCF77.Cmds
{
  [ComVisible(false)]
  public class IoLinkCmdEvent : IoLinkBaseCmd
  {
    private const int CVAREVENT1 = 0;
    private const int CVAREVENT2 = 1;
    private const int CVAREVENT3 = 2;

    public IoLinkCmdEvent(BaseBo bo, UInt16 iolinkindex, int varevent1, int varevent2, int varevent3)
      : base(bo, iolinkindex, varevent1, new int[] { varevent2, varevent3 })
    {
    }
    

    protected override byte[] GetCmdData(byte iolinksubindex)
    {
      byte[] data = null;
      CWGenericDataType obj = null;
      int ind = 0;

      // Any subindex other than 1, 2 or 3 is turned into 0, which selects all three events.
      if (iolinksubindex == 1 || iolinksubindex == 2 || iolinksubindex == 3)
        data = new byte[1];
      else
      {
        data = new byte[3];
        iolinksubindex = 0;
      }

      // ind advances only when a variable is found, so a missing variable shifts later values
      // forward and leaves the last byte 0.
      if (iolinksubindex == 0 || iolinksubindex == 1)
      {
        obj = GetObject(CVAREVENT1);
        if (obj != null)
          data[ind++] = (byte)(obj.Int);
      }

      if (iolinksubindex == 0 || iolinksubindex == 2)
      {
        obj = GetObject(CVAREVENT2);
        if (obj != null)
          data[ind++] = (byte)(obj.Int);
      }

      if (iolinksubindex == 0 || iolinksubindex == 3)
      {
        obj = GetObject(CVAREVENT3);
        if (obj != null)
          data[ind++] = (byte)(obj.Int);
      }

      return data;
    }

    protected override bool SetCmdData(byte iolinksubindex, byte[] response)
    {
      bool rtrn = false;

      // Needs at least three bytes, and reports success even when some of the variables are not
      // found.
      if (response != null && response.Length >= 3)
      {
        CWGenericDataType obj = null;
        
        obj = GetObject(CVAREVENT1);
        if (obj != null)
          obj.Value = response[0];
        
        obj = GetObject(CVAREVENT2);
        if (obj != null)
          obj.Value = response[1];
        
        obj = GetObject(CVAREVENT3);
        if (obj != null)
          obj.Value = response[2];

        rtrn = true;
      }

      return rtrn;
    }

  }
}
