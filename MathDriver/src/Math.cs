/*
 * Exposes colour and peak calculations on a spectrum given as parallel wavelength and count
 * arrays. Colour methods pack the arrays into a two-column table with CCD and pass it to one
 * shared opticsCalculate_1931_Version1000 instance, whose state, such as XYZ, persists between
 * calls. Peak methods subtract the baseline through searchPeaks, whose baseline settings from
 * SetBaseLine and SetBaseLineGain apply to every later call, or delegate to searchPeaks2. GetPWH
 * links the two by mapping peak wavelengths back to pixel indices with CalcVal before searchPeaks2
 * measures widths.
 */
using System;
using System.Collections.Generic;

namespace MathDriver
{
    public partial class Math : MathCOM
    {
        OpticsCalculate_1931_Version1000 opticsCalculate_1931_Version1000 = new OpticsCalculate_1931_Version1000();
        SearchPeaks searchPeaks = new SearchPeaks();
        SearchPeaks2 searchPeaks2 = new SearchPeaks2();

        public double[] GetCie1931XYZ(double[] WaveLengths, double[] Counts)
        {
            // XYZ is read from the shared instance after GetXY, so it reflects this spectrum only
            // because GetXY runs first; the returned point is discarded.
            opticsCalculate_1931_Version1000.GetXY(CCD(WaveLengths, Counts));
            return opticsCalculate_1931_Version1000.XYZ;
        }

        public double[] GetCie1931xyz(double[] WaveLengths, double[] Counts)
        {
            CIEPoint xy = opticsCalculate_1931_Version1000.GetXY(CCD(WaveLengths, Counts));
            // Chromaticity coordinates sum to 1, so z = 1 − x − y; x=0.3127, y=0.3290 gives
            // z=0.3583.
            return new[] { xy.X, xy.Y, 1 - xy.X - xy.Y };
        }

        public double GetCCT(double[] WaveLengths, double[] Counts)
        {
            return opticsCalculate_1931_Version1000.GetCCT(opticsCalculate_1931_Version1000.GetXY(CCD(WaveLengths, Counts)));
        }

        public double GetGeneralCRI(double[] WaveLengths, double[] Counts)
        {
            return opticsCalculate_1931_Version1000.GetCRI(CCD(WaveLengths, Counts));
        }

        /// <summary>
        /// R1 to R15.
        /// </summary>
        public double[] GetSpecialCRI(double[] WaveLengths, double[] Counts)
        {
            // Table is built once for all 15 indices, and GetCRI receives 1..15, not 0..14.
            double[,] ccd = CCD(WaveLengths, Counts);
            double[] cri = new double[15];
            for (int i = 0; i < cri.Length; i++)
            {
                cri[i] = opticsCalculate_1931_Version1000.GetCRI(ccd, i + 1);
            }
            return cri;
        }

        /// <summary>
        /// Wavelengths of the peaks that stand above the baseline.
        /// </summary>
        public double[] SearchPeaks(double[] Wavelengths, double[] Counts)
        {
            // peaksScope and searchPeaks both take the baseline-corrected counts, not Counts.
            double[] corrected = searchPeaks.deductBaseLine(Counts);
            return searchPeaks.searchPeaks(Wavelengths, corrected, searchPeaks.peaksScope(corrected));
        }

        /// <summary>
        /// Full width at half height above the baseline of each peak that SearchPeaks finds, at
        /// the pixel nearest to it.
        /// </summary>
        public double[] GetPWH(double[] Wavelengths, double[] Counts)
        {
            List<int> index = new List<int>();
            List<double> closestval = new List<double>();
            // A tie between two pixels adds both, so index can hold more entries than there are
            // peaks.
            foreach (double peak in SearchPeaks(Wavelengths, Counts))
            {
                CalcVal(Wavelengths, peak, ref index, ref closestval);
            }
            // Baseline is subtracted again, matching the counts the peaks were found on as long as
            // the baseline settings have not changed in between.
            return searchPeaks2.getPWH2(index.ToArray(), Wavelengths, searchPeaks.deductBaseLine(Counts));
        }

        /// <summary>
        /// Pairs of wavelengths: the first pixel of each peak above the baseline and the first
        /// pixel after it.
        /// </summary>
        public double[] PeaksScope(double[] Wavelengths, double[] Counts)
        {
            int[] scope = searchPeaks.peaksScope(searchPeaks.deductBaseLine(Counts));
            double[] wavelengths = new double[scope.Length];
            for (int i = 0; i < scope.Length; i++)
            {
                // Each scope entry is a pixel index and must lie within Wavelengths.
                wavelengths[i] = Wavelengths[scope[i]];
            }
            return wavelengths;
        }

        public void SetBaseLineGain(double value)
        {
            searchPeaks.SetBaseLineGain = value;
        }

        public void SetBaseLine(double value)
        {
            searchPeaks.SetBaseLine = value;
        }

        public double[] SearchPeaks2(double[] Wavelengths, double[] Counts, int scope, int k)
        {
            return searchPeaks2.searchPeaks2(Wavelengths, Counts, scope, k);
        }

        public double[] GetPWH2(double[] Wavelengths, double[] Counts, int scope, int k)
        {
            // Unlike GetPWH, no baseline is subtracted before widths are measured.
            return searchPeaks2.getPWH2(searchPeaks2.searchPeaksPixel2(Wavelengths, Counts, scope, k), Wavelengths, Counts);
        }

        public List<string[]> FitStandard(List<string[]> Sample, List<string[]> Standard, int PeaksNumRange, double PeaksRange)
        {
            return searchPeaks2.FitStandard(Sample, Standard, PeaksNumRange, PeaksRange);
        }

        public int[] getPeaksPixel2(double[] Wavelengths, double[] Counts, int scope, int k)
        {
            return searchPeaks2.searchPeaksPixel2(Wavelengths, Counts, scope, k);
        }

        /// <summary>
        /// One row per pixel: the wavelength, then the count.
        /// </summary>
        private static double[,] CCD(double[] WaveLengths, double[] Counts)
        {
            // Row count comes from WaveLengths, so Counts needs at least as many entries.
            double[,] ccd = new double[WaveLengths.Length, 2];
            for (int i = 0; i < WaveLengths.Length; i++)
            {
                ccd[i, 0] = WaveLengths[i];
                ccd[i, 1] = Counts[i];
            }
            return ccd;
        }
        /// <summary>
        /// Adds every position whose distance to val equals the minimum. Example: x={500,501,502},
        /// val=501.4 gives distances {1.4,0.4,0.6}, adding only 1; val=500.5 ties 0 and 1 and adds
        /// both. Empty x adds nothing.
        /// </summary>
        private void CalcVal(double[] x, double val, ref List<int> index,ref List<double> closestval)
        {
            int i;
            int Num = x.Length;
            double[] CounterParts_temp = new double[Num];
            for (i = 0;i < Num; i++)
            {
                CounterParts_temp[i] = System.Math.Abs(x[i] - val);
            }
            for (i = 0;i < Num;i++)
            {
                // Exact equality holds because the minimum is one of these same stored distances.
                if (CounterParts_temp[i] - findArrayMin(CounterParts_temp)==0)
                {
                    index.Add(i);
                    closestval.Add(x[i]);
                }
            }
        }
        private double findArrayMin(double[] Counts)
        {
            // If the array is empty or every entry is at least this start value, this value is
            // returned.
            double minNum = 10000000000000000.0;
            int length = Counts.Length;
            for (int i = 0; i < length; i++)
            {
                if (Counts[i] < minNum)
                {
                    minNum = Counts[i];
                }
            }

            return minNum;
        }
    }
}
