/*
 * Parses one pipe-separated echo record into a summary and a list of echo items, and writes it
 * back in the same layout. The first six fields are echo count, selected index, distance,
 * amplitude, quality and error. After them come four fields per echo, read by EchoInfo. ToString
 * writes the list's actual size as the count, so a record whose items were cut short comes back
 * with a smaller count.
 */
using System.Collections.Generic;
using System.Text;
using SELBERO.DTM.General;
namespace SELBERO.PF.UCF77.Dtm
{
    public class EchoArray
    {
        public readonly int SelectedIndex;
        public readonly int Distance;
        public readonly int Amplitude;
        public readonly int Quality;
        public readonly int Error;

        public readonly List<EchoInfo> EchoList;

        public EchoArray (string data)
        {
            var array = data.Split (new char[] { '|' });
            EchoList = new List<EchoInfo> ();
            // With fewer than six fields every value stays 0 and the list stays empty.
            if (array.Length >= 6)
            {
                //check for array size. 6 data bytes and the rest echo items*4
                int i = 0;
                int count = 0;
                //get echo count
                count = array[i++].ToInt ();
                SelectedIndex = array[i++].ToInt ();
                Distance = array[i++].ToInt ();
                Amplitude = array[i++].ToInt ();
                Quality = array[i++].ToInt ();
                Error = array[i++].ToInt ();
                //now process echo items
                for (int counter = 0; counter < count; counter++)
                {
                    // An item is added only when all four of its fields are present. For example,
                    // with count 3 and 14 fields, items 0 and 1 fit (they need 10 and 14 fields)
                    // and item 2 (it needs 18) is skipped.
                    if (array.Length >= (6 + ((counter + 1) * 4)))
                    {
                        EchoList.Add (new EchoInfo (array, i));
                        i += 4; // advance pos by four
                    }
                }
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(EchoList.Count.ToString());
            sb.Append("|");
            sb.Append(SelectedIndex.ToString());
            sb.Append("|");
            sb.Append(Distance.ToString());
            sb.Append("|");
            sb.Append(Amplitude.ToString());
            sb.Append("|");
            sb.Append(Quality.ToString());
            sb.Append("|");
            sb.Append(Error.ToString());
            sb.Append("|");
            // Each item ends with a separator, as the header does, so the output ends in a pipe.
            foreach (var info in EchoList)
            {
                sb.Append(info.Distance.ToString());
                sb.Append("|");
                sb.Append(info.Amplitude.ToString());
                sb.Append("|");
                sb.Append(info.Quality.ToString());
                sb.Append("|");
                sb.Append(info.IsSuppressed.ToString());
                sb.Append("|");
            }
            return sb.ToString();
        }
    }
}
