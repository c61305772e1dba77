/*
 * Holds threshold settings parsed either from raw device bytes or from their pipe-separated text
 * form, kept as Hashkey. Both constructors give the same key for the same values. GetThreshold
 * picks one of the ten offsets by beamwidth.
 */
using System.Text;
using SELBERO.DTM.General;

namespace SELBERO.PF.UCF77.Dtm
{
  public class ThresholdInfo
  {
    public readonly int SlopeNear;
    public readonly int DistanceNear;
    public readonly int SlopeFar;
    public readonly int DistanceFar;
    public readonly int[] ThresholdOffset;
    public readonly int Sensitivity;
    public readonly string Hashkey = "";

    public ThresholdInfo(byte[] data)
    {
      ThresholdOffset = new int[10];

      // The 17-byte layout is slope near, two-byte distance near, slope far, two-byte distance
      // far, ten offsets, sensitivity. A longer buffer has one extra byte after distance near and
      // one before distance far, and the two bytes of distance far go to MakeWord in reverse
      // order. Shorter data leaves all values 0 and Hashkey empty.
      if (data.Length >= 17)
      {
        int ind = 0; 

        SlopeNear = data[ind++];
        DistanceNear = ToolFunctions.MakeWord(data[ind], data[ind + 1]);
        ind += 2;
        if (data.Length > 17)
          ind++;

        SlopeFar = data[ind++];
        if (data.Length > 17)
        {
          ind++;
          DistanceFar = ToolFunctions.MakeWord(data[ind+1], data[ind]);
        }
        else
          DistanceFar = ToolFunctions.MakeWord(data[ind], data[ind + 1]);
        ind += 2;

        for (int i = 0; i < 10; i++)
          ThresholdOffset[i] = data[ind++];

        Sensitivity = data[ind++];

        StringBuilder sb = new StringBuilder();
        sb.Append(SlopeNear.ToString());
        sb.Append("|"); 
        sb.Append(DistanceNear.ToString());
        sb.Append("|");
        sb.Append(SlopeFar.ToString());
        sb.Append("|");
        sb.Append(DistanceFar.ToString());
        sb.Append("|");
        for (int i = 0; i < 10; i++)
        {
          sb.Append(ThresholdOffset[i].ToString());
          sb.Append("|");
        }
        sb.Append(Sensitivity.ToString());

        Hashkey = sb.ToString();
      }
    }

    public ThresholdInfo(string data)
    {
      string[] ds = data.Split(new char[]{'|'});
      ThresholdOffset = new int[10];

      // Needs at least the 15 fields written by the byte constructor. Extra fields are ignored but
      // stay in Hashkey.
      if (ds.Length >= 15)
      {
        int ind = 0;
        Hashkey = data;

        SlopeNear = ToolFunctions.ToInt(ds[ind++]);
        DistanceNear = ToolFunctions.ToInt(ds[ind++]);
        SlopeFar = ToolFunctions.ToInt(ds[ind++]);
        DistanceFar = ToolFunctions.ToInt(ds[ind++]);
        
        for (int i = 0; i < 10; i++)
          ThresholdOffset[i] = ToolFunctions.ToInt(ds[ind++]);

        Sensitivity = ToolFunctions.ToInt(ds[ind++]);
      }
    }

    public int GetThreshold(int beamwidth)
    {
      int rtrn = 0;
      
      // Beamwidth maps to an offset in steps of 10, starting at 10. For example, 35 gives 35/10-1
      // = 2, so ThresholdOffset[2] is used. Values below 10 or from 110 up return 0.
      beamwidth = beamwidth / 10 - 1;

      if (beamwidth >= 0 && beamwidth < 10)
        rtrn = ThresholdOffset[beamwidth];

      return rtrn;
    }
  }
}
