/*
 * Turns a spectrometer's raw counts into irradiance values. For each pixel, the light background
 * is subtracted, the difference is scaled by that pixel's irradiance coefficient and divided by
 * the integration time. When nonlinearity correction is on, it is further divided by a coefficient
 * the base class derives from the counts and background. GetSpectrum takes a new reading and keeps
 * a copy of the raw counts in OriginCounts; GetModeCounts applies the same formula to counts and
 * an integration time the caller supplies.
 */
namespace SolbeRa.MorphoControl
{
    internal class IrradianceMeasurementPattern : MeasurementPattern
    {
        public IrradianceMeasurementPattern(Wrapper w)
            : base(w) {
            this.type = "IrradiancePattern";
        }

        public IrradianceMeasurementPattern(Wrapper w, bool b)
            : base(w, b) {
            this.type = "IrradiancePattern";
        }

        /// <summary>
        /// Example with correction off: raw 1500, background 500, coefficient 0.02 and integration
        /// time 10 give (1500 - 500) * 0.02 / 10 = 2. The background and coefficient arrays are
        /// read at the same pixel positions as the counts, so they must be at least as long as the
        /// spectrum.
        /// </summary>
        public override double[] GetSpectrum(int index) {
            double[] tcounts = spectrometerInfoList[index].GetSpectrum();
            double[] backgroudCounts = spectrometerInfoList[index].GetLightBK();
            double[] irradianceCoefficient = spectrometerInfoList[index].GetIrradianceCoefficient();
            int intTime = spectrometerInfoList[index].GetIntegrationTime();
            int len = tcounts.Length, i;
            // The raw reading is copied into a new array, stored for this spectrometer in
            // OriginCounts and then used for the arithmetic, so each call replaces the stored raw
            // counts for that index.
            double[] onCounts = new double[len];
            for (i = 0; i < len; i++) onCounts[i] = tcounts[i];
            OriginCounts[index] = onCounts;
            tcounts = onCounts;
            // result is a base-class field given a new array on every call, so an array returned
            // earlier is not overwritten by later calls.
            result = new double[len];
            if (spectrometerInfoList[index].GetNonlinearityState() == true) {
                double[] nonCoeff = this.GetNonlinearityCoefficients(index, tcounts, backgroudCounts);
                for (i = 0; i < len; i++) {
                    // The subtraction makes the expression double, so an integration time of 0
                    // gives infinity or NaN rather than an exception.
                    result[i] = (tcounts[i] - backgroudCounts[i]) * irradianceCoefficient[i] / intTime / nonCoeff[i];
                }
            }
            else {
                for (i = 0; i < len; i++) {
                    result[i] = (tcounts[i] - backgroudCounts[i]) * irradianceCoefficient[i] / intTime;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Same formula as GetSpectrum but for counts the caller already holds and the caller's
        /// integration time; nothing is written to OriginCounts.
        /// </summary>
        public override double[] GetModeCounts(int index, double[] counts, int integrationTime) {
            double[] backgroudCounts = spectrometerInfoList[index].GetLightBK();
            double[] irradianceCoefficient = spectrometerInfoList[index].GetIrradianceCoefficient();
            int len = counts.Length;
            result = new double[len];
            int i;
            if (spectrometerInfoList[index].GetNonlinearityState() == true) {
                double[] nonCoeff = this.GetNonlinearityCoefficients(index, counts, backgroudCounts);
                for (i = 0; i < len; i++) {
                    result[i] = (counts[i] - backgroudCounts[i]) * irradianceCoefficient[i] / integrationTime / nonCoeff[i];
                }
            }
            else {
                for (i = 0; i < len; i++) {
                    result[i] = (counts[i] - backgroudCounts[i]) * irradianceCoefficient[i] / integrationTime;
                }
            }
            return result;
        }
    }
}
