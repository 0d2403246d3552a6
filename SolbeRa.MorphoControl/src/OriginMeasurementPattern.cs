/*
 * A pass-through measurement pattern. GetSpectrum stores a copy of the spectrometer's current
 * spectrum in OriginCounts and returns another copy in the inherited result field. GetModeCounts
 * returns a copy of the caller's counts and ignores the index and integration time.
 */
using System.Windows.Forms;
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    class OriginMeasurementPattern : MeasurementPattern
    {
        public OriginMeasurementPattern(Wrapper w) : base(w){
            type = "OriginPattern";

        }

        public OriginMeasurementPattern(Wrapper w, bool b)
            : base(w, b)
        {
            type = "OriginPattern";

        }

        public override double[] GetSpectrum(int index)
        {
            double[] originCounts = spectrometerInfoList[index].GetSpectrum();
            int length = originCounts.Length;
            double[] counts = new double[length];

            for (int i = 0; i < length; i++)
                counts[i] = originCounts[i];

            // OriginCounts and result hold separate arrays, so changing the returned spectrum does
            // not alter the stored one.
            OriginCounts[index] = counts;
            originCounts = counts;
            result=new double[length];
            for (int i = 0; i < length; i++)
                result[i] = originCounts[i];

            return result;
        }

        public override double[] GetModeCounts(int index, double[] counts, int integrationTime)
        {
            int length = counts.Length;
            result = new double[length];
            for (int i = 0; i < length; i++)
                result[i] = counts[i];

            return result;
        }
    }
}
