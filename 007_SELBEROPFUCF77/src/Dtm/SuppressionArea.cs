/*
 * Holds one suppression area as start point, amplitude and length, under a fixed index. It
 * converts the area to and from pipe-separated text holding those three fields in that order.
 * DrawRectangle is a public field for callers to fill; no constructor here sets it.
 */
using System.Text;
using System.Drawing;
using SELBERO.DTM.General;

namespace SELBERO.PF.UCF77.Dtm
{
    public class SuppressionArea
    {
        public readonly int Index;
        public int StartPoint;
        public int Amplitude;
        public int Length;

        public Rectangle DrawRectangle;
        /// <summary>
        /// constructor often used to set default
        /// </summary>
        /// <param name="index">zero based index of supression area </param>
        public SuppressionArea (int index)
        {
            Index = index;
        }
        /// <summary>
        /// copy construcor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="src"></param>
        public SuppressionArea (int index, SuppressionArea src)
        {
            // The index comes from the caller, not from src, and DrawRectangle is not copied.
            Index = index;
            StartPoint = src.StartPoint;
            Amplitude = src.Amplitude;
            Length = src.Length;
        }

        public SuppressionArea (int index, string data)
        {
            Index = index;
            var array = data.Split (new char[] { '|' });
            int i = 0;

            // The data needs at least three fields, since the array index fails on fewer; extra
            // fields are ignored.
            StartPoint = array[i++].ToInt ();
            Amplitude = array[i++].ToInt ();
            Length = array[i++].ToInt ();
        }
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(StartPoint.ToString());
            sb.Append("|");
            sb.Append(Amplitude.ToString());
            sb.Append("|");
            sb.Append(Length.ToString());

            return sb.ToString();
        }
    }
}
