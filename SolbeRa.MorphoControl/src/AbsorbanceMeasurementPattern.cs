/*
 * Converts raw spectrometer counts into absorbance: -log10 of the dark-corrected sample signal
 * over the dark-corrected light-source reference. GetSpectrum reads the current spectrum of the
 * spectrometer at the given index, keeps a copy in OriginCounts and computes absorbance from it.
 * GetModeCounts applies the same formula to counts supplied by the caller, with the caller's
 * integration time. Both write into the inherited result field and return it. Each spectrometer's
 * nonlinearity state picks between a coefficient-corrected formula and one that normalises each
 * signal by its integration time.
 */
using System.Windows.Forms;
using System;
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    class AbsorbanceMeasurementPattern : MeasurementPattern
    {
        /// <summary>
        /// Sets the pattern tag to "AbsorbancePattern"; all other setup is left to the base
        /// constructor.
        /// </summary>
        public AbsorbanceMeasurementPattern(Wrapper w)
            : base(w)
        {
            type = "AbsorbancePattern";

        }

        /// <summary>
        /// Uses the same tag as the one-argument form; the flag goes unchanged to the base
        /// constructor.
        /// </summary>
        public AbsorbanceMeasurementPattern(Wrapper w,bool b)
            : base(w, b)
        {
            type = "AbsorbancePattern";

        }

        public override double[] GetSpectrum(int index)
        {
            
            // The spectrum, the light-source reference, both dark backgrounds and the integration
            // times all come from the same spectrometer entry. Every array is indexed by i up to
            // the length of the spectrum, so the others must be at least that long.
            double[] originCounts = spectrometerInfoList[index].GetSpectrum();
            double[] originLsCounts = spectrometerInfoList[index].GetLS();
            double[] originLightBK = spectrometerInfoList[index].GetLightBK();
            double[] originSampleBK = spectrometerInfoList[index].GetSampleBK();
            int lightI = spectrometerInfoList[index].GetLightIntegrationTime();
            int sampleI = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lightSourceI = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int samplei = spectrometerInfoList[index].GetIntegrationTime();
            int length=originCounts.Length;
            double[] counts = new double[length];

            // The element-by-element copy is what gets stored in OriginCounts and used below, not
            // the array returned by GetSpectrum.
            for (int i = 0; i < length; i++)
                counts[i] = originCounts[i];

            OriginCounts[index] = counts;
            originCounts = counts;
            result = new double[length];
            // With nonlinearity correction on, the dark-subtracted counts are scaled by per-pixel
            // coefficients and by integration times, rather than being divided by their own times.
            if (spectrometerInfoList[index].GetNonlinearityState() == true)
            {
                double[] originNCoef = GetNonlinearityCoefficients(index, originCounts, originSampleBK);
                double[] originLSCoef = GetNonlinearityCoefficients(index, originLsCounts, originLightBK);
                for (int i = 0; i < length; i++)
                {
                    // A zero reference after dark subtraction would divide by zero, so that pixel
                    // reports 0.
                    double ls0=originLsCounts[i] - originLightBK[i];
                    if (ls0 == 0)
                        result[i] = 0;
                    else
                    {
                        // The ratio is (sample - sampleBK) * lsCoef * lightSourceTime over (ls -
                        // lightBK) * sampleCoef * sampleBKTime. A ratio of 1 gives absorbance 0,
                        // and a ratio of 0.1 gives 1.
                        double lvalue = ((originCounts[i] - originSampleBK[i]) * originLSCoef[i] * lightSourceI) /(ls0* originNCoef[i] * sampleI);
                        // Log10 of a zero or negative ratio would give -infinity or NaN, so those
                        // pixels are set to 0 instead.
                        if (lvalue > 0)
                            result[i] = -Math.Log10(lvalue);
                        else
                            result[i] = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i < length; i++)
                {
                    // Without correction, each signal is divided by its own integration time
                    // first. Example: a reference of 2000 at time 100 and a light dark of 200 at
                    // time 100 give 20 - 2 = 18. A sample of 1000 at 100 and a sample dark of 100
                    // at 100 give 10 - 1 = 9. The ratio is 0.5, so the absorbance is about 0.301.
                    double ls0=originLsCounts[i] / lightSourceI - originLightBK[i] / lightI;
                    if (ls0 == 0)
                        result[i] = 0;
                    else
                    {
                        // The sample is normalised by the spectrometer's current integration time,
                        // while its dark background uses the stored sample-background time.
                        double lvalue = (originCounts[i] / samplei - originSampleBK[i] / sampleI) /ls0;
                        if (lvalue > 0)
                            result[i] = -Math.Log10(lvalue);
                        else
                            result[i] = 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same calculation as GetSpectrum, but on the counts passed in, which the
        /// uncorrected branch normalises by the given integrationTime. OriginCounts is left
        /// untouched. The stored reference and background arrays must be at least as long as
        /// counts.
        /// </summary>
        public override double[] GetModeCounts(int index, double[] counts,int integrationTime)
        {
            double[] originLsCounts = spectrometerInfoList[index].GetLS();
            double[] originLightBK = spectrometerInfoList[index].GetLightBK();
            double[] originSampleBK = spectrometerInfoList[index].GetSampleBK();
            int lightI = spectrometerInfoList[index].GetLightIntegrationTime();
            int sampleI = spectrometerInfoList[index].GetSampleIntegrationTime();
            int lightSourceI = spectrometerInfoList[index].GetLightSourceIntegrationTime();
            int length = counts.Length;
            result = new double[length];

            if (spectrometerInfoList[index].GetNonlinearityState())
            {
                // The sample coefficients come from the passed counts, and the reference
                // coefficients from the stored light-source spectrum.
                double[] originNCoef = GetNonlinearityCoefficients(index, counts, originSampleBK);
                double[] originLSCoef = GetNonlinearityCoefficients(index, originLsCounts, originLightBK);
                for (int i = 0; i < length; i++)
                {
                    double ls0 = originLsCounts[i] - originLightBK[i];
                    if (ls0 == 0)
                        result[i] = 0;
                    else
                    {
                        double lvalue = ((counts[i] - originSampleBK[i]) * originLSCoef[i] * lightSourceI) / (ls0 * originNCoef[i] * sampleI);
                        if (lvalue > 0)
                            result[i] = -Math.Log10(lvalue);
                        else
                            result[i] = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i < length; i++)
                {
                    double ls0 = originLsCounts[i] / lightSourceI - originLightBK[i] /lightI;
                    if (ls0 == 0)
                        result[i] = 0;
                    else
                    {
                        double lvalue = (counts[i] / integrationTime - originSampleBK[i] / sampleI) / ls0;
                        if (lvalue > 0)
                            result[i] = -Math.Log10(lvalue);
                        else
                            result[i] = 0;
                    }
                }
            }

            return result;

        }
    }
}
