/*
 * Finds spectral peaks in three stages that share the instance's baseline. deductBaseLine
 * estimates a baseline from the low end of the counts, stores it, and returns the counts with it
 * subtracted and clipped at zero. peaksScope splits those corrected counts into runs of positive
 * samples and drops edge, saturated and narrow runs. searchPeaks fits each remaining run and
 * returns one peak wavelength per run. peaksScope adds the stored baseline back to test for
 * saturation, so deductBaseLine must run first on the same instance; otherwise the baseline is 0.
 */
using System;
using System.Collections.Generic;

namespace MathDriver
{
    class SearchPeaks
    {
        /// <summary>
        /// Least-squares solver used by searchPeaks; the same instance is reused for every region.
        /// </summary>
        private MLR mlr = new MLR();

        //校正后的基线
        private double baseline = 0.0;
        /// <summary>
        /// Lower limit for the computed baseline: if the estimate falls below this value, this
        /// value is used instead.
        /// </summary>
        public double  SetBaseLine= 0.0;
        /// <summary>
        /// Offset added to the estimated baseline before the lower limit is applied; a negative
        /// value lowers the baseline.
        /// </summary>
        public double SetBaseLineGain = 0.0;

        //去除基线
        public double[] deductBaseLine(double[] Count)
        {
            int length = Count.Length;
            // Count[0] seeds the minimum, so an empty array throws here.
            double minValue = Count[0];
            double maxValue = 0.0;
            double[] correctCounts = new double[length];
            
            for (int i = 0; i < length; i++)
            {
                correctCounts[i] = Count[i];
            }

            for (int i = 0; i < length; i++)
            {
                if (correctCounts[i] < minValue)
                    minValue = correctCounts[i];
            }

            int number = 0;
            double sum = 0.0;
            // Only samples below minimum + 2000 enter the average. The minimum itself always
            // qualifies, so number is at least 1 and the division below is defined.
            maxValue = minValue + 2000;
            for (int i = 0; i < length; i++)
            {
                if (correctCounts[i] < maxValue)
                {
                    sum += correctCounts[i];
                    number++;
                }
            }
            double aver = sum / number;
            // The baseline sits twice as far above the minimum as the low-sample average does.
            // Example: minimum 1000 and average 1200 give 1000 + 2·200 = 1400, plus
            // SetBaseLineGain.
            baseline = (aver - minValue) * 2 + minValue + SetBaseLineGain;
            if (baseline < SetBaseLine)
            {
                baseline = SetBaseLine;
            }
            for (int i = 0; i < length; i++)
            {
                // Subtracts from the original counts and clips negatives to 0, so peaksScope can
                // treat every positive sample as part of a peak.
                correctCounts[i] = Count[i] - baseline;
                if (correctCounts[i] < 0)
                    correctCounts[i] = 0;
            }
            return correctCounts;
        }


        /// <summary>
        /// Returns flat start/end pairs, one per kept region, for counts that are already
        /// baseline-corrected. start is the first positive sample of a run and end is the first
        /// non-positive sample after it, so a region covers [start, end). Example: positives at
        /// samples 2..9 with zeros around them give the pair 2, 10.
        /// </summary>
        public int[] peaksScope(double[] Counts)
        {
            int lastIndex = Counts.Length - 1;
            int length = Counts.Length;
            int[] pScope = new int[length];
            int pScopeIndex = 0;

            // Copies the counts with one zero of padding at each end, so a run touching either
            // edge still produces both a rising and a falling edge.
            double[] length1Counts = new double[length + 2];
            for (int i = 0; i < length; i++)
            {
                length1Counts[i + 1] = Counts[i];
            }
            /*用首尾的相等值 * 延长两头 保证区间范围正确
             * 当出现Counts[0] > 0的时候会出现无效尖峰导致错位 需要手动删除最后一个区间*/


            if (Counts[0] > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    // Rising edge: padded[i+1] is Counts[i] and padded[i] is Counts[i-1], so i is
                    // the first positive sample of a run.
                    if (length1Counts[i + 1] > 0 && length1Counts[i] <= 0)
                    {
                        pScope[pScopeIndex] = i;
                        pScopeIndex++;
                    }
                    // Falling edge: Counts[i] is positive and the next sample is not, or i is the
                    // last sample. i+1 is recorded as the exclusive end, and a lone positive
                    // sample records both edges in one pass.
                    if (length1Counts[i + 1] > 0 && length1Counts[i + 2] <= 0)
                    {
                        pScope[pScopeIndex] = i + 1;
                        pScopeIndex++;
                    }

                }
                // A run starting at sample 0 is cut off by the spectrum edge. Its pair is zeroed
                // and skipped by copying from index 2.
                pScope[0] = 0;
                pScope[1] = 0;//使起始点不是峰值点
                if (Counts[lastIndex] > 0)
                {
                    // A run reaching the last sample is dropped as well. Its pair is the last two
                    // entries, which are left out, so ps2 holds pScope[2] up to
                    // pScope[pScopeIndex-3].
                    pScope[pScopeIndex - 1] = 0;
                    pScope[pScopeIndex - 2] = 0;//使终点不是峰值点
                    int[] ps2 = new int[pScopeIndex - 4];//将原数组去掉前两位和后两位
                    for (int i = 0; i < pScopeIndex - 4; i++)
                    {
                        ps2[i] = pScope[i + 2];
                    }
                    for (int i = 0; i < ps2.Length; i += 2)
                    {
                        for (int k = ps2[i]; k <= ps2[i + 1]; k++)
                        {
                            // Adds the baseline back to compare raw counts. Any sample in the
                            // region, end included, at or above 65530 zeroes the pair. That also
                            // ends this loop, because its upper bound becomes 0.
                            if (Counts[k] + baseline >= 65530)
                            {
                                ps2[i] = 0;
                                ps2[i + 1] = 0;
                            }

                        }
                        // Regions spanning 5 samples or fewer are discarded, so at least 6
                        // positive samples are needed. Example: start 100 and end 105 differ by 5,
                        // so the pair is zeroed.
                        if (ps2[i + 1] - ps2[i] <= 5)
                        {
                            ps2[i] = 0;
                            ps2[i + 1] = 0;
                        }
                    }
                    var list2 = new List<int>();
                    for (int i = 0; i < ps2.Length; i++)
                    {
                        list2.Add(ps2[i]);
                    }
                    // Zero is only a deletion marker here, because kept starts are never 0 (a run
                    // at sample 0 was already dropped). Remove deletes the first 0, which is the
                    // one at i since earlier zeros are gone, and i-- rechecks the shifted element.
                    for (int i = 0; i < list2.Count; i++)
                    {
                        if (list2[i] == 0)
                        {
                            list2.Remove(list2[i]);
                            i--;
                        }

                    }
                    int[] ps3 = new int[list2.Count];//统计出剪枝后的数量
                    for (int i = 0; i < list2.Count; i++)
                    {
                        ps3[i] = list2[i];
                    }
                    return ps3;
                }
                else
                {
                    // Only the leading pair is dropped, because the last sample is not positive
                    // and the final run ends inside the spectrum.
                    int[] ps4 = new int[pScopeIndex - 2];
                    for (int i = 0; i < pScopeIndex - 2; i++)
                    {
                        ps4[i] = pScope[i + 2];
                    }
                    for (int i = 0; i < ps4.Length; i += 2)
                    {
                        for (int k = ps4[i]; k <= ps4[i + 1]; k++)
                        {

                            if (Counts[k] + baseline >= 65530)
                            {
                                ps4[i] = 0;
                                ps4[i + 1] = 0;
                            }

                        }
                        if (ps4[i + 1] - ps4[i] <= 5)
                        {
                            ps4[i] = 0;
                            ps4[i + 1] = 0;
                        }
                    }
                    var list4 = new List<int>();
                    for (int i = 0; i < ps4.Length; i++)
                    {
                        list4.Add(ps4[i]);
                    }
                    for (int i = 0; i < list4.Count; i++)
                    {
                        if (list4[i] == 0)
                        {
                            list4.Remove(list4[i]);
                            i--;
                        }

                    }
                    int[] ps5 = new int[list4.Count];//统计出剪枝后的数量
                    for (int i = 0; i < list4.Count; i++)
                    {
                        ps5[i] = list4[i];
                    }
                    return ps5;
                }


            }
            else
            {

                // Counts[0] is not positive, so the first run starts at sample 1 or later and no
                // leading pair is removed; the same edge detection builds the pairs.
                for (int i = 0; i < length; i++)
                {
                    if (length1Counts[i + 1] > 0 && length1Counts[i] <= 0)
                    {
                        pScope[pScopeIndex] = i;
                        pScopeIndex++;
                    }
                    if (length1Counts[i + 1] > 0 && length1Counts[i + 2] <= 0)
                    {
                        pScope[pScopeIndex] = i + 1;
                        pScopeIndex++;
                    }

                }

                // Only the trailing pair, which touches the last sample, is dropped, so ps2 copies
                // from index 0.
                if (Counts[lastIndex] > 0)
                {
                    pScope[pScopeIndex - 1] = 0;
                    pScope[pScopeIndex - 2] = 0;//使终点不是峰值点
                    int[] ps2 = new int[pScopeIndex - 2];
                    for (int i = 0; i < pScopeIndex - 2; i++)
                    {
                        ps2[i] = pScope[i];
                    }
                    for (int i = 0; i < ps2.Length; i += 2)
                    {
                        for (int k = ps2[i]; k <= ps2[i + 1]; k++)
                        {

                            if (Counts[k] + baseline >= 65530)
                            {
                                ps2[i] = 0;
                                ps2[i + 1] = 0;
                            }

                        }
                        if (ps2[i + 1] - ps2[i] <= 5)
                        {
                            ps2[i] = 0;
                            ps2[i + 1] = 0;
                        }
                    }
                    var list2 = new List<int>();
                    for (int i = 0; i < ps2.Length; i++)
                    {
                        list2.Add(ps2[i]);
                    }
                    for (int i = 0; i < list2.Count; i++)
                    {
                        if (list2[i] == 0)
                        {
                            list2.Remove(list2[i]);
                            i--;
                        }

                    }
                    int[] ps3 = new int[list2.Count];//统计出剪枝后的数量
                    for (int i = 0; i < list2.Count; i++)
                    {
                        ps3[i] = list2[i];
                    }
                    return ps3;
                }
                else
                {
                    // No run touches either edge, so every pair goes on to the saturation and
                    // width filters.
                    int[] ps4 = new int[pScopeIndex];
                    for (int i = 0; i < pScopeIndex; i++)
                    {
                        ps4[i] = pScope[i];
                    }
                    for (int i = 0; i < ps4.Length; i += 2)
                    {
                        for (int k = ps4[i]; k <= ps4[i + 1]; k++)
                        {

                            if (Counts[k] + baseline >= 65530)
                            {
                                ps4[i] = 0;
                                ps4[i + 1] = 0;
                            }

                        }
                        if (ps4[i + 1] - ps4[i] <= 5)
                        {
                            ps4[i] = 0;
                            ps4[i + 1] = 0;
                        }
                    }
                    var list4 = new List<int>();
                    for (int i = 0; i < ps4.Length; i++)
                    {
                        list4.Add(ps4[i]);
                    }
                    for (int i = 0; i < list4.Count; i++)
                    {
                        if (list4[i] == 0)
                        {
                            list4.Remove(list4[i]);
                            i--;
                        }

                    }
                    int[] ps5 = new int[list4.Count];//统计出剪枝后的数量
                    for (int i = 0; i < list4.Count; i++)
                    {
                        ps5[i] = list4[i];
                    }
                    return ps5;
                }

            }





        }











        /// <summary>
        /// Fits each [start, end) region and returns one wavelength per region in the same order.
        /// Each region is fitted on the natural log of its counts against wavelength, so its counts
        /// must be positive. That holds inside peaksScope regions of baseline-corrected counts.
        /// </summary>
        public double[] searchPeaks(double[] Wavelengths, double[] Counts, int[] peaksScope)
        {

            int pSLength = peaksScope.Length;
            double[] peaksWL = new double[pSLength / 2];

            int peaksWLIndex = 0;
            for (int i = 0; i < pSLength; i += 2)
            {
                int scopeLength = peaksScope[i + 1] - peaksScope[i];

                double[] data = new double[scopeLength];
                double[] dataX = new double[scopeLength];

                int peaksIndex = 0;

                for (int k = peaksScope[i]; k < peaksScope[i + 1]; k++)
                {
                    data[peaksIndex] = System.Math.Log(Counts[k]);
                    dataX[peaksIndex] = Wavelengths[k];
                    peaksIndex++;
                }


                // Output buffers for the solver; only a[0] and a[1] are read afterwards.
                double[] a = new double[8];
                double[] b = new double[8];
                double[] s = new double[4];
                int len = dataX.Length;
                double[][] X_Train = new double[3][];
                X_Train[0] = new double[len];
                X_Train[1] = new double[len];
                X_Train[2] = new double[len];
                for (int j = 0, length = len; j < length; j++)
                {
                    X_Train[0][j] = dataX[j];//x
                    X_Train[1][j] = System.Math.Pow(dataX[j], 2);//x^2
                    X_Train[2][j] = System.Math.Pow(dataX[j], 3);//x^3
                }
                mlr.sqt2(X_Train, data, 2, len, a, s, b);
                // Reading a[0] as the linear and a[1] as the quadratic coefficient, -a[0]/(2·a[1])
                // is the vertex of the parabola in log counts, which is the centre of the matching
                // Gaussian. When a[1] is 0 the entry stays 0.0, while the index still advances to
                // keep results aligned with the regions.
                if (a[1] != 0)
                    peaksWL[peaksWLIndex] = -a[0] / (2 * a[1]) ;
                peaksWLIndex++;


            }
            return peaksWL;
        }
    }
}
