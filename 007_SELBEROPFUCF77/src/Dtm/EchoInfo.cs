using SELBERO.DTM.General;
namespace SELBERO.PF.UCF77.Dtm
{
    public class EchoInfo
    {
        public int Distance;
        public int Amplitude;
        public int Quality;
        public int IsSuppressed;

        /// <summary>
        /// Constructor reads from a string array
        /// </summary>
        /// <param name="items">source string[]</param>
        /// <param name="pos">first item position to be read and incremented</param>
        public EchoInfo (string[] items, int pos)
        {
            Distance = items[pos++].ToInt ();
            Amplitude = items[pos++].ToInt ();
            Quality = items[pos++].ToInt ();
            IsSuppressed = items[pos++].ToInt ();
        }
        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="info">source info to be copied</param>
        public EchoInfo (EchoInfo info)
        {
            Distance = info.Distance;
            Amplitude = info.Amplitude;
            Quality = info.Quality;
            IsSuppressed = info.IsSuppressed;
        }
    }
}
