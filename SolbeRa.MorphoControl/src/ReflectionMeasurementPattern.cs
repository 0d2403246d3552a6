/*
 * Converts raw detector counts into reflectance percentages for one spectrometer by dividing the
 * dark-subtracted sample by the dark-subtracted light-source reference held in that spectrometer's
 * spectrometerInfoList entry. GetSpectrum reads the latest acquired spectrum and keeps a copy in
 * OriginCounts, while GetModeCounts runs the same formula on counts and an integration time passed
 * in. With nonlinearity correction on, base-class coefficients and the ratio of stored integration
 * times replace the division of each term by its own time.
 */
namespace SolbeRa.MorphoControl
{
    class ReflectionMeasurementPattern : MeasurementPattern
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionMeasurementPattern"/> class.
        /// </summary>
        /// <param name="w">The W.</param>
        public ReflectionMeasurementPattern(Wrapper w)
            : base(w)
        {
            type = "ReflectionPattern";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionMeasurementPattern"/> class.
        /// </summary>
        /// <param name="w">The W.</param>
        /// <param name="b">if set to <c>true</c> [b].</param>
        public ReflectionMeasurementPattern(Wrapper w, bool b)
            : base(w,b)
        {
            type = "ReflectionPattern";
        }

        /// <summary>
        /// Gets the spectrum.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override double[] GetSpectrum(int index)
        {
            // These arrays are the live buffers owned by SpectrometerInfo, so the timer thread can
            // overwrite c; the conversion below reads a snapshot of it.
            double[] c = spectrometerInfoList[index].GetSpectrum();
            // The reference arrays and their integration times are whatever SetLS, SetLightBK and
            // SetSampleBK last stored. Each time stays 0 until its setter is called, and the
            // uncorrected branch divides by li, lsi and si.
            double[] l = spectrometerInfoList[index].GetLS();
            double[] lb = spectrometerInfoList[index].GetLightBK();
            double[] sb = spectrometerInfoList[index].GetSampleBK();
            int li = spectrometerInfoList[index].GetLightIntegrationTime();
            int si = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lsi = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int i = spectrometerInfoList[index].GetIntegrationTime();
            int n = c.Length;
            // The copy fixes the values used below and stored in OriginCounts[index], so a later
            // acquisition writing into the shared buffer does not alter them.
            double[] originC = new double[n];

            for (int j = 0; j < n; j++)
            {
                originC[j] = c[j];
            }
            
            OriginCounts[index] = originC;
            c = originC;
            
            // A new array is created per call, and the result field is left pointing at the latest
            // one.
            result = new double[n];

            // Nonlinearity correction
            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                // The sample factor is computed from the sample counts with their background, and
                // the light factor from the light source with its background. The light factor
                // multiplies the dark-subtracted sample and the sample factor divides it, scaled
                // by lsi / si.
                double[] nlc_c = GetNonlinearityCoefficients(index, c, sb);
                double[] nlc_l = GetNonlinearityCoefficients(index, l, lb);
                for (int j = 0; j < n; j++)
                {
                    double dd = l[j] - lb[j];
                    // When the reference equals its background the pixel is set to 0, avoiding a
                    // division by zero.
                    if (dd == 0) result[j] = 0;
                    else result[j] = (c[j] - sb[j]) * nlc_l[j] * lsi / (dd * nlc_c[j] * si) * 100.0;
                }
            }
            else    // No Nonlinearity correction
            {
                for (int j = 0; j < n; j++)
                {
                    // The uncorrected formula compares count rates. Example: l=2400, lsi=200,
                    // lb=400, li=200 gives dd=12-2=10; c=700, i=100, sb=200, si=100 gives 7-2=5;
                    // 5*100/10 = 50 percent reflectance.
                    double dd = l[j] / lsi - lb[j] / li;
                    if (dd == 0) result[j] = 0;
                    else
                    {
                        result[j] = (c[j] / i - sb[j] / si) * 100.0 / dd;
                    }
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
            
            // n is taken from the caller's counts, so they must not be longer than the stored
            // reference and background arrays. OriginCounts is not updated here.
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
                    else result[j] = (counts[j] - sb[j]) * nlc_l[j] * lsi / (dd * nlc_c[j] * si) * 100.0;
                }
            }
            else
            {
                for (int j = 0; j < n; j++)
                {
                    double dd = l[j] / lsi - lb[j] / li;
                    if (dd == 0) result[j] = 0;
                    else
                    {
                        // integrationTime from the caller stands in for the stored integration
                        // time that GetSpectrum divides by.
                        result[j] = (counts[j] / integrationTime - sb[j] / si) * 100.0 / dd;
                    }
                }
            }
            return result;
        }
    }
}
