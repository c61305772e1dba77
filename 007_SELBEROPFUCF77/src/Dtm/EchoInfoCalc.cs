/*
 * Merges a run of echo items into one. It counts them, keeps the lowest and highest amplitude
 * seen, and clears the suppressed flag if any added item was not suppressed. Amplitude and quality
 * follow the most recently added item.
 */
namespace SELBERO.PF.UCF77.Dtm
{
    public class EchoInfoCalc : EchoInfo
    {
        public int MaxAmplitude;
        public int MinAmplitude;
        public int EchoInfoCount;

        public EchoInfoCalc(EchoInfo info)
            : base(info)
        {
            MaxAmplitude = Amplitude;
            MinAmplitude = Amplitude;
            EchoInfoCount = 1;
        }

        public void AddEchoInfo (EchoInfo echoinfo)
        {
            EchoInfoCount++;
            if (echoinfo.IsSuppressed == 0)  // There is one echo with suppression off
                IsSuppressed = 0;
            if (echoinfo.Amplitude > MaxAmplitude)
                MaxAmplitude = echoinfo.Amplitude;
            else if (echoinfo.Amplitude < MinAmplitude)
                MinAmplitude = echoinfo.Amplitude;
            // Distance is not updated and stays as copied from the first item.
            Amplitude = echoinfo.Amplitude; 
            Quality = echoinfo.Quality;
        }
    }
}
