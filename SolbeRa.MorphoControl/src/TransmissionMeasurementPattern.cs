/*
 * Converts a spectrometer's counts into percent transmission against a stored light-source
 * reference. Each pixel's sample signal less the sample background is divided by the light-source
 * signal less the light background, then multiplied by 100. The integration times of the sample,
 * the light source and both backgrounds scale the terms. When nonlinearity correction is on, the
 * terms use raw counts and the base class supplies a per-pixel coefficient for the sample pair and
 * another for the reference pair. GetSpectrum takes a new reading and keeps a copy of the raw
 * counts; GetModeCounts applies the same formula to counts the caller supplies.
 */
namespace SolbeRa.MorphoControl
{
    internal class TransmissionMeasurementPattern : MeasurementPattern
    {
        public TransmissionMeasurementPattern(Wrapper w)
            : base(w) {
            this.type = "TransmissionPattern";
        }

        public TransmissionMeasurementPattern(Wrapper w, bool b)
            : base(w, b) {
            this.type = "TransmissionPattern";
        }

        /// <summary>
        /// Example with correction off: sample 1200 and sample background 200, both at time 100,
        /// give 12 - 2 = 10 per unit time. Light 5000 and light background 1000, both at 100, give
        /// 50 - 10 = 40. The result is 10 * 100 / 40 = 25 percent.
        /// </summary>
        public override double[] GetSpectrum(int index) {
            double[] tcounts = spectrometerInfoList[index].GetSpectrum();
            double[] lightCounts = spectrometerInfoList[index].GetLS();
            double[] lightBackgroudCounts = spectrometerInfoList[index].GetLightBK();
            double[] sampleBackgroudCounts = spectrometerInfoList[index].GetSampleBK();
            int bkLightIntTime = spectrometerInfoList[index].GetLightIntegrationTime();
            int bkSampleIntTime = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lsIntTime = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int intTime = spectrometerInfoList[index].GetIntegrationTime();
            int len = tcounts.Length, i;
            // The raw reading is copied, stored in OriginCounts for this spectrometer and then
            // used for the arithmetic.
            double[] onCounts = new double[len];
            for (i = 0; i < len; i++) onCounts[i] = tcounts[i];
            OriginCounts[index] = onCounts;
            tcounts = onCounts;
            result = new double[len];
            if (spectrometerInfoList[index].GetNonlinearityState() == true) {
                double[] nonCoeff = this.GetNonlinearityCoefficients(index, tcounts, sampleBackgroudCounts);
                // The reference pair gets its own coefficient, which multiplies the numerator,
                // while the sample coefficient divides it.
                double[] bkNonCoeff = this.GetNonlinearityCoefficients(index, lightCounts, lightBackgroudCounts);
                for (i = 0; i < len; i++) {
                    // A pixel whose reference minus light background is exactly zero is set to 0
                    // instead of being divided, which would give infinity or NaN.
                    double d = lightCounts[i] - lightBackgroudCounts[i];
                    if (d == 0)
                        result[i] = 0;
                    else
                        result[i] = (tcounts[i] - sampleBackgroudCounts[i]) * bkNonCoeff[i] * lsIntTime * 100.0 / (d * nonCoeff[i] * bkSampleIntTime);
                }
            }
            else {
                for (i = 0; i < len; i++) {
                    // Each term is divided by its own integration time before subtracting, so
                    // readings taken with different times are compared per unit of time. The
                    // division is done in double because the counts are double.
                    double d = lightCounts[i] / lsIntTime - lightBackgroudCounts[i] / bkLightIntTime;
                    if (d == 0)
                        result[i] = 0;
                    else {
                        result[i] = (tcounts[i] / intTime - sampleBackgroudCounts[i] / bkSampleIntTime) * 100.0 / d;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same two branches as GetSpectrum, using the given counts and integrationTime in place of
        /// a new reading; OriginCounts is not touched.
        /// </summary>
        public override double[] GetModeCounts(int index, double[] counts, int integrationTime) {
            double[] lightCounts = spectrometerInfoList[index].GetLS();
            double[] lightBackgroudCounts = spectrometerInfoList[index].GetLightBK();
            double[] sampleBackgroudCounts = spectrometerInfoList[index].GetSampleBK();
            int bkLightIntTime = spectrometerInfoList[index].GetLightIntegrationTime();
            int bkSampleIntTime = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lsIntTime = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int len = counts.Length, i;
            result = new double[len];
            if (spectrometerInfoList[index].GetNonlinearityState() == true) {
                double[] nonCoeff = this.GetNonlinearityCoefficients(index, counts, sampleBackgroudCounts);
                double[] bkNonCoeff = this.GetNonlinearityCoefficients(index, lightCounts, lightBackgroudCounts);
                for (i = 0; i < len; i++) {
                    double d = lightCounts[i] - lightBackgroudCounts[i];
                    if (d == 0)
                        result[i] = 0;
                    else
                        result[i] = (counts[i] - sampleBackgroudCounts[i]) * bkNonCoeff[i] * lsIntTime * 100.0 / (d * nonCoeff[i] * bkSampleIntTime);
                }
            }
            else {
                for (i = 0; i < len; i++) {
                    double d = lightCounts[i] / lsIntTime - lightBackgroudCounts[i] / bkLightIntTime;
                    if (d == 0)
                        result[i] = 0;
                    else {
                        result[i] = (counts[i] / integrationTime - sampleBackgroudCounts[i] / bkSampleIntTime) * 100.0 / d;
                    }
                }
            }
            return result;
        }
    }
}
