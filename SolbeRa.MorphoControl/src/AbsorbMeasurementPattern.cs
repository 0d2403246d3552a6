/*
 * Converts raw detector counts into absorbance percentages for one spectrometer. It uses the
 * light-source, light-background and sample-background arrays and the integration times held by
 * that spectrometer's entry in spectrometerInfoList. GetSpectrum works on the latest acquired
 * spectrum and keeps a copy of it in OriginCounts, while GetModeCounts applies the same formula to
 * counts and an integration time the caller passes in. Each pixel's value is 100 minus the
 * sample-to-reference percentage. When nonlinearity correction is on, base-class coefficients are
 * used and integration times enter only as the factor lsi / si.
 */
namespace SolbeRa.MorphoControl
{
    class AbsorbMeasurementPattern : MeasurementPattern
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsorbMeasurementPattern"/> class.
        /// </summary>
        /// <param name="w">The W.</param>
        public AbsorbMeasurementPattern(Wrapper w)
            : base(w)
        {
            type = "AbsorbPattern";
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsorbMeasurementPattern"/> class.
        /// </summary>
        /// <param name="w">The W.</param>
        /// <param name="b">if set to <c>true</c> [b].</param>
        public AbsorbMeasurementPattern(Wrapper w,bool b)
            : base(w,b)
        {
            type = "AbsorbPattern";
        }

        /// <summary>
        /// Gets the spectrum.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override double[] GetSpectrum(int index)
        {
            double[] c = spectrometerInfoList[index].GetSpectrum();
            double[] l = spectrometerInfoList[index].GetLS();
            double[] lb = spectrometerInfoList[index].GetLightBK();
            double[] sb = spectrometerInfoList[index].GetSampleBK();
            int li = spectrometerInfoList[index].GetLightIntegrationTime();
            int si = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lsi = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int it = spectrometerInfoList[index].GetIntegrationTime();
            int n = c.Length;
            
            // Copying the shared buffer means a later acquisition that rewrites it cannot change
            // the values converted below or the array stored in OriginCounts[index].
            double[] originC = new double[n];
            for (int j = 0; j < n; j++)
            {
                originC[j] = c[j];
            }

            OriginCounts[index] = originC;
            c = originC;
            
            // A fresh array is made on each call, so an array a caller got earlier is not
            // overwritten by the next call, though the result field then points to the newer one.
            result = new double[n];
                        
            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                // One factor is computed from the sample counts and their background, the other
                // from the light source and its background. The dark-subtracted sample is
                // multiplied by the light-source factor and divided by the sample factor.
                double[] nlc_c = GetNonlinearityCoefficients(index, c, sb);
                double[] nlc_l = GetNonlinearityCoefficients(index, l, lb);

                for (int j = 0; j < n; j++)
                {
                    double dd = l[j] - lb[j];
                    // A pixel whose reference equals its background gets 0 instead of a division
                    // by zero.
                    if (dd == 0) result[j] = 0;
                    else result[j] = 100.0 - (c[j] - sb[j]) * nlc_l[j] * lsi * 100.0 / (dd * nlc_c[j] * si);
                }
            }
            else
            {
                for (int j = 0; j < n; j++)
                {
                    // Each term is turned into counts per unit of its own integration time.
                    // Example: l=2000, lsi=100, lb=200, li=100 gives dd=20-2=18; c=1100, it=100,
                    // sb=200, si=100 gives 11-2=9; 9*100/18=50, so the absorbance is 100-50=50.
                    double dd = l[j] / lsi - lb[j] / li;
                    if (dd == 0) result[j] = 0;
                    else result[j] = 100.0 - (c[j] / it - sb[j] / si) * 100.0 / dd;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Gets the mode counts.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="counts">The counts.</param>
        /// <param name="integrationTime">The integration time.</param>
        /// <returns></returns>
        public override double[] GetModeCounts(int index, double[] counts, int integrationTime)
        {
            double[] l = spectrometerInfoList[index].GetLS();
            double[] lb = spectrometerInfoList[index].GetLightBK();
            double[] sb = spectrometerInfoList[index].GetSampleBK();
            int li = spectrometerInfoList[index].GetLightIntegrationTime();
            int si = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lsi = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            
            // n comes from the supplied counts, so they must not be longer than the stored
            // reference arrays. This method leaves OriginCounts untouched.
            int n = counts.Length;
            result = new double[n];

            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                double[] nlc_c = GetNonlinearityCoefficients(index, counts, sb);
                double[] nlc_l = GetNonlinearityCoefficients(index, l, lb);
                for (int j = 0; j < n; j++)
                {
                    double dd = l[j] - lb[j];
                    if (dd == 0) result[j] = 0;
                    else result[j] = 100.0 - (counts[j] - sb[j]) * nlc_l[j] * lsi * 100.0 / (dd * nlc_c[j] * si);
                }
            }
            else
            {
                for (int j = 0; j < n; j++)
                {
                    double dd = l[j] / lsi - lb[j] / li;
                    if (dd == 0) result[j] = 0;
                    else result[j] = 100.0 - (counts[j] / integrationTime - sb[j] / si) * 100.0 / dd;
                }
            }

            return result;
        }

    }
}
