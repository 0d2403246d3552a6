/*
 * Measurement mode that subtracts each spectrometer's light-source dark background (GetLightBK)
 * from its counts. When that spectrometer has nonlinearity correction on, it also divides by the
 * per-pixel divisors from the base class. GetSpectrum reads a live spectrum and records the raw
 * copy in OriginCounts; GetModeCounts applies the same correction to counts the caller supplies.
 */
namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// 透射模式类型
    /// </summary>
    class WithoutBKMeasurementPattern : MeasurementPattern
    {
        /// <summary>
        /// 构建WithoutBKMeasurementPattern类
        /// </summary>
        /// <param name="w"></param>
        public WithoutBKMeasurementPattern(Wrapper w)
            : base(w)
        {
            // type is set after the base constructor has opened the devices;
            // GetMeasurementPatternType returns this tag.
            type = "WithoutBKPattern";
        }
        public WithoutBKMeasurementPattern(Wrapper w, bool b)
            : base(w, b)
        {
            type = "WithoutBKPattern";
        }
        /// <summary>
        /// 获取光谱值，与透射模式有关
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override double[] GetSpectrum(int index)
        {
            // The background must be at least as long as the spectrum. Example: counts of 1500
            // with a background of 300 give 1200, or 1000 when the divisor is 1.2.
            double[] spectrum = spectrometerInfoList[index].GetSpectrum();
            double[] background = spectrometerInfoList[index].GetLightBK();
            int num = spectrum.Length;
            double[] temp = new double[num];
            for (int i = 0; i < num; ++i)
            {
                temp[i] = spectrum[i];
            }
            // The raw copy replaces the buffer at this list position, so GetOriginCounts returns
            // the latest reading rather than the array handed out earlier.
            OriginCounts[index] = temp;
            spectrum = temp;
            result = new double[num];
            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                // GetNonlinearityCoefficients switches correction off for this spectrometer when
                // its coefficients start with zero, and then returns all divisors as 1.
                double[] coef = GetNonlinearityCoefficients(index, spectrum, background);
                for (int i = 0; i < num; ++i)
                {
                    result[i] = (spectrum[i] - background[i]) / coef[i];
                }
            }
            else
            {
                for (int i = 0; i < num; ++i)
                {
                    result[i] = spectrum[i] - background[i];
                }
            }
            return result;
        }
        /// <summary>
        /// 剔除背景或者光源暗背景
        /// </summary>
        /// <param name="counts"></param>
        /// <param name="integrationTime"></param>
        /// <returns></returns>
        public override double[] GetModeCounts(int index, double[] counts, int integrationTime)
        {
            // integrationTime is not read: the light-source background is subtracted regardless of
            // the time the counts were taken with.
            double[] background = spectrometerInfoList[index].GetLightBK();
            int nNumOfPixels = counts.Length;
            result = new double[nNumOfPixels];
            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                double[] coef = GetNonlinearityCoefficients(index, counts, background);
                for (int x = 0; x < nNumOfPixels; ++x)
                {
                    result[x] = (counts[x] - background[x]) / coef[x];
                }
            }
            else
            {
                for (int x = 0; x < nNumOfPixels; ++x)
                {
                    result[x] = counts[x] - background[x];
                }
            }
            return result;
        }
    }
}
