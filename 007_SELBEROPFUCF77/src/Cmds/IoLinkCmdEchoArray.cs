/*
 * Decodes an IO-Link echo array response into one pipe-separated string and stores it in the
 * variable given to the constructor. Each decode adds a rolling counter to the end, so repeated
 * reads of identical echoes still produce different strings.
 */
using System;
using System.Text;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using System.Runtime.InteropServices;
using SELBERO.DTM.General;
using CWGenericBase;

namespace SELBERO.PF.UCF77.Cmds
{
  [ComVisible(false)]
  public class IoLinkCmdEchoArray : IoLinkBaseCmd
  {
    private const int CVARECHOARRAY = 0;
    /// <summary>
    /// Rolling counter added to the end of every decoded string. It runs from 0 to 127 and wraps
    /// back to 0 after 127.
    /// </summary>
    private byte m_Counter = 0;

    public IoLinkCmdEchoArray(BaseBo bo, UInt16 iolinkindex, int varechoarray)
      : base(bo, iolinkindex, varechoarray, new int[0])
    {
      
    }
    
    protected override bool SetCmdData(byte iolinksubindex, byte[] response)
    {
      bool rtrn = false;

      if (response != null && response.Length >= 7)
      {
        CWGenericDataType obj = null;

        obj = GetObject(CVARECHOARRAY);
        if (obj != null)
        {
          StringBuilder sb = new StringBuilder();
          int numechoes = 0;
          int ind = 0;

          numechoes = response[ind++];
          sb.Append(numechoes.ToString() + "|"); //Number of Echoes

          sb.Append(response[ind++].ToString() + "|"); //c1
          sb.Append(ToolFunctions.MakeWord(response[ind], response[ind+1]).ToString() + "|");//distance
          ind += 2;
          sb.Append(response[ind++].ToString() + "|"); //level
          sb.Append(response[ind++].ToString() + "|"); //nearfar
          sb.Append(response[ind++].ToString() + "|"); //beamwidth

          for (int i = 0; i < numechoes; i++)
          {
            // Each further echo is a 5-byte record, added only if the response holds it. With a
            // count of 2, a 14-byte response yields only the first record (7+5=12), while a
            // 17-byte response yields both.
            if (response.Length >= 7 + ((i+1) * 5))
            {
              sb.Append(ToolFunctions.MakeWord(response[ind], response[ind + 1]).ToString() + "|");//distance
              ind += 2;
              sb.Append(response[ind++].ToString() + "|"); //level
              sb.Append(response[ind++].ToString() + "|"); //nearfar
              sb.Append(response[ind++].ToString() + "|"); //beamwidth
            }
          }

          m_Counter = (byte)((m_Counter + 1) % 128);
          sb.Append(m_Counter.ToString());

          obj.Value = sb.ToString();
        }

        rtrn = true;
      }

      return rtrn;
    }
  }
}
