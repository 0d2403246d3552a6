/*
 * Provides a window-based peak finder, half-height widths and matching against a library of
 * standards. searchPeaks2 and searchPeaksPixel2 pick samples that are the maximum of a window
 * around them and step up and down by more than k, returning wavelengths or pixel indices. getPWH2
 * turns pixel indices into half-height widths. FitStandard takes sample and standard rows of
 * ';'-terminated number lists and keeps the sample peaks near any standard peak. It then ranks the
 * three closest standards by squared difference of normalised intensities, with a percentage score
 * per match. The private helpers parse lists, normalise and find maxima, and comparePeaks scores
 * two peaks through parabolic profiles.
 */
using System;
using System.Collections.Generic;


namespace MathDriver
{
    class SearchPeaks2
    {
        /// <summary>
        /// Returns the wavelengths of peaks found by a local-maximum test followed by a step test
        /// against the neighbours on both sides.
        /// </summary>
        public double[] searchPeaks2(double[] Wavelength, double[] Counts, int scope, int k)
        {
            List<int> peaksPixelList = new List<int>();
            List<int> peaksPixelListN = new List<int>();
            int lengthOfCounts = Counts.Length;
            double[] nowCounts = new double[2 * scope];
            // Candidate i must equal the maximum of the 2·scope samples from i-scope to i+scope-1,
            // so the window reaches one sample less on the right. Peaks within scope samples of
            // either end are never reported. Example: scope 3 and i 10 compare against samples
            // 7..12.
            for (int i = scope; i < lengthOfCounts - scope; i++)//找最大值
            {
                for (int j = 0; j < 2 * scope; j++)
                {
                    nowCounts[j] = Counts[i - scope + j];
                }
                if (Counts[i] == findArrayMax(nowCounts))
                {
                    peaksPixelList.Add(i);

                }
            }



            for (int i = 0; i < peaksPixelList.Count; i++)//剔除波动
            {
                // Keeps a candidate only if it rises by more than k from its left neighbour and
                // falls by more than k to its right neighbour. With k ≥ 0, a flat top of two equal
                // samples fails, because one of its steps is 0. For scope ≥ 1 both neighbours
                // exist, because i stays scope samples away from each end.
                if ((Counts[peaksPixelList[i]] - Counts[peaksPixelList[i] - 1] > k) && (Counts[peaksPixelList[i] + 1] - Counts[peaksPixelList[i]] < -k))
                {
                    peaksPixelListN.Add(peaksPixelList[i]);



                }

            }
            double[] peaksWavelengths = new double[peaksPixelListN.Count];//用像素点反查其对应的波长
            for (int i = 0; i < peaksPixelListN.Count; i++)
            {
                // Maps pixel indices to wavelengths, so Wavelength must be at least as long as
                // Counts.
                peaksWavelengths[i] = Wavelength[peaksPixelListN[i]];
            }

            return peaksWavelengths;

        }

        /// <summary>
        /// Applies the same window and step tests as searchPeaks2 but returns pixel indices, the
        /// form getPWH2 expects.
        /// </summary>
        public int[] searchPeaksPixel2(double[] Wavelength, double[] Counts, int scope, int k)
        {
            List<int> peaksPixelList = new List<int>();
            List<int> peaksPixelListN = new List<int>();
            int lengthOfCounts = Counts.Length;
            double[] nowCounts = new double[2 * scope];
            for (int i = scope; i < lengthOfCounts - scope; i++)//找最大值
            {
                for (int j = 0; j < 2 * scope; j++)
                {
                    nowCounts[j] = Counts[i - scope + j];
                }
                if (Counts[i] == findArrayMax(nowCounts))
                {
                    peaksPixelList.Add(i);

                }
            }



            for (int i = 0; i < peaksPixelList.Count; i++)//剔除波动
            {
                if ((Counts[peaksPixelList[i]] - Counts[peaksPixelList[i] - 1] > k) && (Counts[peaksPixelList[i] + 1] - Counts[peaksPixelList[i]] < -k))
                {
                    peaksPixelListN.Add(peaksPixelList[i]);



                }

            }
            int[] peaksWavelengths = new int[peaksPixelListN.Count];//峰值对应的像素点
            for (int i = 0; i < peaksPixelListN.Count; i++)
            {
                peaksWavelengths[i] = peaksPixelListN[i];
            }

            return peaksWavelengths;

        }


        /// <summary>
        /// Returns, per peak pixel, the wavelength span between the first sample below half the
        /// peak count on each side. There is no interpolation, so the span includes the sample just
        /// outside half height on both sides. Example: peak count 1000 at pixel 100, with first
        /// samples below 500 at 96 and 105, gives Wavelength[105] - Wavelength[96].
        /// </summary>
        public double[] getPWH2(int[] peaksPixel, double[] Wavelength, double[] Counts)
        {
            int[] PWPixelList = new int[peaksPixel.Length * 2];
            double HalfHeight;
            double[] PWResult = new double[peaksPixel.Length];
            for (int i = 0; i < peaksPixel.Length; i++)//找高度半辉处像素对应
            {
                HalfHeight = Counts[peaksPixel[i]] / 2;
                for (int j = peaksPixel[i]; j > 0; j--)
                {
                    if (Counts[j] < HalfHeight)
                    {
                        PWPixelList[2 * i] = j;
                        break;
                    }
                    // Keeps the last visited pixel, so without a drop below half height the left
                    // edge ends at pixel 1. Sample 0 is never examined, and a peak at pixel 0
                    // leaves the edge at 0.
                    PWPixelList[2 * i] = j;


                }
                //然后往右找
                for (int j = peaksPixel[i]; j < Counts.Length; j++)
                {
                    if (Counts[j] < HalfHeight)
                    {
                        PWPixelList[2 * i + 1] = j;
                        break;
                    }
                    // Without a drop below half height on the right, the edge ends at the last
                    // sample.
                    PWPixelList[2 * i + 1] = j;

                }

            }
            for (int i = 0; i < peaksPixel.Length; i++)
            {
                PWResult[i] = Wavelength[PWPixelList[2 * i + 1]] - Wavelength[PWPixelList[2 * i]];//返回高度半峰宽

            }
            return PWResult;
        }

        /// <summary>
        /// 频谱对比
        /// </summary>
        /// <param name="Sample">sumpleinit峰值位置 峰值强度 半辉宽 归一化强度</param>
        /// <returns></returns>
        public List<string[]> FitStandard(List<string[]> Sample, List<string[]> Standard, int peaksnumRange, double peaksRange)
        {
            // Column layout as read below: Standard rows hold the name at 0, the peak count at 1,
            // peak wavelengths at 2, a list at 3, intensities at 4 and the score threshold at 7.
            // Sample rows hold peak wavelengths at 2 and intensities at 4, with column 3 read
            // alongside. All lists are ';'-terminated.
            List<double> peaksWLList = new List<double>();
            List<string[]> MachedList = new List<string[]>();
            double[] currentPeaksWL;
            int sampleLength;//如果没匹配, 无样品可查
            double[] sapleWL;
            double[] sampleIntensity;
            double[] standardWL;
            double[] standardIntensity;
            double[] standardIntensityNormalized;
            double CurrentStDiff = 0.0;
            double[] sampleResIntensity;
            double[] sampleResIntensity2;
            double[] sampleResIntensity3;
            double[] sampleResWL;
            double[] sampleResWL2;
            double[] sampleResWL3;
            string[] MachedArrayByOneSample;
            // Pools every standard's peak wavelengths into one fingerprint list. Duplicates make
            // no difference, because the search below stops at the first hit.
            for (int i = 0; i < Standard.Count; i++)//遍历标准集
            {
                foreach (double k in string2DoubleArray(Standard[i][2]))
                {

                    peaksWLList.Add(k);//获取增光集光谱

                }
            }




            for (int j = 0; j < Sample.Count; j++)
            {
                List<int> peaksIndexList = new List<int>();
                int standMachedIndex = -1;
                // The three best standards are tracked as index, difference and score in slots 1
                // to 3. 1e15 marks an empty slot, so any real difference beats it.
                double CurrenDiffStand = 1e15;
                int standMachedIndex2 = -1;
                double CurrenDiffStand2 = 1e15;
                int standMachedIndex3 = -1;
                double CurrenDiffStand3 = 1e15;
                double MachedStandR2 = 0;
                double MachedStandR2_2 = 0;
                double MachedStandR2_3 = 0;
                string MachedStandPeaksRes = "";
                string MachedStandWLRes = "";
                string MachedStandPeaksRes2 = "";
                string MachedStandWLRes2 = "";
                string MachedStandPeaksRes3 = "";
                string MachedStandWLRes3 = "";
                currentPeaksWL = string2DoubleArray(Sample[j][2]);//获取当前样片光谱
                for (int i = 0; i < currentPeaksWL.Length; i++)
                {

                    foreach (double k in peaksWLList)//匹配当前样片光谱中的指纹峰 
                    {

                        // A sample peak is kept if it lies within ±peaksRange of any pooled
                        // standard peak. Example: peaksRange 2 keeps 501.5 when some standard has
                        // 500. peaksIndexList records positions so the other columns are filtered
                        // the same way.
                        if (currentPeaksWL[i] <= k + peaksRange && currentPeaksWL[i] >= k - peaksRange)
                        {
                            peaksIndexList.Add(i);
                            break;
                        }
                    }
                }

                sampleLength = peaksIndexList.Count;
                currentPeaksWL = new double[sampleLength];
                sapleWL = new double[sampleLength];
                sampleIntensity = new double[sampleLength];
                for (int i = 0; i < sampleLength; i++)//使匹配的结果只剩下峰值的位置 强度 和 归一化强度
                {
                    currentPeaksWL[i] = string2DoubleArray(Sample[j][2])[peaksIndexList[i]];
                    sapleWL[i] = string2DoubleArray(Sample[j][3])[peaksIndexList[i]];
                    // Intensities are normalised over all of the sample's peaks before filtering,
                    // so kept values are fractions of the sample's overall strongest peak.
                    sampleIntensity[i] = normalized(string2DoubleArray(Sample[j][4]))[peaksIndexList[i]];
                }

                sampleResIntensity = new double[sampleLength];//用于存储最终的向量残差 可见光
                sampleResIntensity2 = new double[sampleLength];//用于存储最终的向量残差 近红外
                sampleResIntensity3 = new double[sampleLength];//用于存储最终的向量残差 红外
                sampleResWL = new double[sampleLength];
                sampleResWL2 = new double[sampleLength];
                sampleResWL3 = new double[sampleLength];
                for (int i = 0; i < Standard.Count; i++)
                {
                    // Only the first value of the standard's column 1 is used, as its peak count.
                    int standLength = string2IntArray(Standard[i][1])[0];
                    standardWL = string2DoubleArray(Standard[i][2]);
                    standardIntensity = string2DoubleArray(Standard[i][3]);
                    standardIntensityNormalized = normalized(string2DoubleArray(Standard[i][4]));
                    // Peak counts must agree within ±peaksnumRange. Example: a standard with 6
                    // peaks and range 1 accepts a filtered sample with 5 to 7 peaks.
                    if (sampleLength <= standLength + peaksnumRange && sampleLength >= standLength - peaksnumRange)//匹配峰一样范围内的峰值数量误差
                    {
                        // Every kept sample peak must lie within ±peaksRange of some peak of this
                        // standard; one unmatched peak skips the standard.
                        bool PeakMatch = true;
                        //匹配完备性 指定区域指纹峰要完全匹配在样品光谱中保证比对成功率
                        foreach (double CurrWL in currentPeaksWL)
                        {
                            bool CurrMatch = false;
                            foreach (double setwl in standardWL)
                            {
                                if (CurrWL <= setwl + peaksRange && CurrWL >= setwl - peaksRange)
                                {
                                    CurrMatch = true;
                                }
                            }
                            PeakMatch = PeakMatch && CurrMatch;
                        }
                        if (!PeakMatch)
                            continue;//如果匹配失败 则开始对比下一个标样

                        // Peaks are compared by position in the two lists, so both lists must be
                        // in the same order and aligned peak for peak.
                        CurrentStDiff = calcDiffOfStandard(currentPeaksWL, sapleWL, sampleIntensity, standardWL, standardIntensity, standardIntensityNormalized);
                        // Inserts into the top three: a new best shifts slots 1 and 2 down; a
                        // value strictly between slots 1 and 2 shifts slot 2 down; a value
                        // strictly between slots 2 and 3 replaces slot 3. A difference exactly
                        // equal to a ranked one is not inserted.
                        if (CurrenDiffStand > CurrentStDiff)
                        {
                            standMachedIndex3 = standMachedIndex2;
                            standMachedIndex2 = standMachedIndex;
                            CurrenDiffStand3 = CurrenDiffStand2;
                            CurrenDiffStand2 = CurrenDiffStand;
                            standMachedIndex = i;
                            CurrenDiffStand = CurrentStDiff;

                            MachedStandR2_3 = MachedStandR2_2;
                            MachedStandR2_2 = MachedStandR2;
                            // The score is calcR2 as a percentage rounded to 2 decimals. Example:
                            // difference 0.04 with squared standard intensities summing to 4 gives
                            // 1 - sqrt(0.01) = 0.9, stored as 90.
                            MachedStandR2 = System.Math.Round(calcR2(CurrenDiffStand, standardWL, standardIntensity, standardIntensityNormalized) * 100, 2);

                            sampleResIntensity3 = sampleResIntensity2;
                            sampleResWL3 = sampleResWL2;
                            sampleResIntensity2 = sampleResIntensity;
                            sampleResWL2 = sampleResWL;
                            sampleResIntensity = new double[sampleLength];
                            sampleResWL = new double[sampleLength];
                            for (int index = 0; index < sampleLength; index++)
                            {
                                // Per-peak residuals: the sample-to-standard ratio of normalised
                                // intensities, and the positional difference between the two
                                // column-2 wavelength lists, both rounded to 2 decimals. The
                                // residual arrays of displaced ranks move down with their slots.
                                sampleResIntensity[index] = System.Math.Round(sampleIntensity[index] / standardIntensityNormalized[index], 2);
                                sampleResWL[index] = System.Math.Round(string2DoubleArray(Sample[j][2])[index] - string2DoubleArray(Standard[i][2])[index], 2);
                            }

                        }
                        else if ((CurrenDiffStand < CurrentStDiff) && (CurrenDiffStand2 > CurrentStDiff))
                        {

                            standMachedIndex3 = standMachedIndex2;
                            standMachedIndex2 = i;
                            CurrenDiffStand3 = CurrenDiffStand2;
                            CurrenDiffStand2 = CurrentStDiff;
                            MachedStandR2_3 = MachedStandR2_2;
                            MachedStandR2_2 = System.Math.Round(calcR2(CurrenDiffStand2, standardWL, standardIntensity, standardIntensityNormalized) * 100, 2);

                            sampleResIntensity3 = sampleResIntensity2;
                            sampleResWL3 = sampleResWL2;
                            sampleResIntensity2 = new double[sampleLength];
                            sampleResWL2 = new double[sampleLength];
                            for (int index = 0; index < sampleLength; index++)
                            {
                                sampleResIntensity2[index] = System.Math.Round(sampleIntensity[index] / standardIntensityNormalized[index], 2);
                                sampleResWL2[index] = System.Math.Round(string2DoubleArray(Sample[j][2])[index] - string2DoubleArray(Standard[i][2])[index], 2);
                            }

                        }
                        else if ((CurrenDiffStand2 < CurrentStDiff) && (CurrenDiffStand3 > CurrentStDiff)) //记录第三个样品
                        {

                            standMachedIndex3 = i;
                            CurrenDiffStand3 = CurrentStDiff;
                            MachedStandR2_3 = System.Math.Round(calcR2(CurrenDiffStand3, standardWL, standardIntensity, standardIntensityNormalized) * 100, 2);
                            for (int index = 0; index < sampleLength; index++)
                            {

                                sampleResIntensity3[index] = System.Math.Round(sampleIntensity[index] / standardIntensityNormalized[index], 2);

                                sampleResWL3[index] = System.Math.Round(string2DoubleArray(Sample[j][2])[index] - string2DoubleArray(Standard[i][2])[index], 2);


                            }

                        }



                    }
                }


                // Twelve fields, three blocks of four per rank: standard name, score followed by
                // ';', yes/no against the standard's threshold, and ':'-joined wavelength
                // residuals. A block keeps these placeholder values when no standard fills its
                // rank.
                MachedArrayByOneSample = new string[] { "没有匹配样品", "", "no", "", "没有匹配样品", "", "no", "", "没有匹配样品", "", "no", "" };

                if (standMachedIndex != -1)
                {

                    for (int i = 0; i < sampleResIntensity.Length; i++)
                    {
                        MachedStandPeaksRes += sampleResIntensity[i].ToString() + ":";
                        MachedStandWLRes += sampleResWL[i].ToString() + ":";

                    }
                    MachedArrayByOneSample[0] = Standard[standMachedIndex][0];
                    MachedArrayByOneSample[1] = MachedStandR2.ToString() + ";";
                    // The column-7 threshold is compared with the percentage score, so it must be
                    // on the same 0 to 100 scale and parse as a double under the current culture.
                    if (MachedStandR2 > double.Parse(Standard[standMachedIndex][7]))
                    {
                        MachedArrayByOneSample[2] = "yes";

                    }
                    MachedArrayByOneSample[3] = MachedStandWLRes;


                }

                // The second and third ranks are reported only when their score exceeds 80, while
                // the best rank is reported whatever its score.
                if ((standMachedIndex2 != -1) && (MachedStandR2_2 > 80))
                {
                    for (int i = 0; i < sampleResIntensity2.Length; i++)
                    {
                        MachedStandPeaksRes2 += sampleResIntensity2[i].ToString() + ":";
                        MachedStandWLRes2 += sampleResWL2[i].ToString() + ":";

                    }
                    MachedArrayByOneSample[4] = Standard[standMachedIndex2][0];
                    MachedArrayByOneSample[5] = MachedStandR2_2.ToString()+";";
                    if (MachedStandR2_2 > double.Parse(Standard[standMachedIndex2][7]))
                    {
                        MachedArrayByOneSample[6] = "yes";
                      
                    }
                    MachedArrayByOneSample[7] = MachedStandWLRes2;


                }

                if ((standMachedIndex3 != -1) && (MachedStandR2_3 > 80))
                {
                    for (int i = 0; i < sampleResIntensity3.Length; i++)
                    {
                        MachedStandPeaksRes3 += sampleResIntensity3[i].ToString() + ":";
                        MachedStandWLRes3 += sampleResWL3[i].ToString() + ":";

                    }
                    MachedArrayByOneSample[8] = Standard[standMachedIndex3][0];
                    MachedArrayByOneSample[9] = MachedStandR2_3.ToString() + ";";
                    if (MachedStandR2_3 > double.Parse(Standard[standMachedIndex3][7]))
                    {
                        MachedArrayByOneSample[10] = "yes";
                       
                    }
                    MachedArrayByOneSample[11] = MachedStandWLRes3;

                }
                // One result row per sample, in sample order, whether matched or not.
                MachedList.Add(MachedArrayByOneSample);


            }
            return MachedList;

        }

        /// <summary>
        /// Returns the sum of squared differences between the sample and standard intensities over
        /// the shorter of the two peak lists. The sample values are first rescaled by their own
        /// maximum, so the strongest kept sample peak becomes 1. Example: sample 1, 0.5 against
        /// standard 1, 0.4 gives 0.01.
        /// </summary>
        private double calcDiffOfStandard(double[] sample_Peaks, double[] sample_PWH, double[] sample_Intensity, double[] standard_Peaks, double[] standard_PWH, double[] standard_Intensity)
        {//此处用数组长度更短进行计算

            int lengthOfarrayToCalcu;
            if (sample_Peaks.Length < standard_Peaks.Length)
            {
                lengthOfarrayToCalcu = sample_Peaks.Length;
            }
            else
            {
                lengthOfarrayToCalcu = standard_Peaks.Length;
            }
            sample_Intensity = normalized(sample_Intensity);


            double diff = 0;
            for (int i = 0; i < lengthOfarrayToCalcu; i++)
            {
                if (sample_Peaks[i] > standard_Peaks[i] + 5 && sample_Peaks[i] < standard_Peaks[i] - 5)
                {
                    diff = lengthOfarrayToCalcu;
                    return diff;
                }
                diff += (sample_Intensity[i] - standard_Intensity[i]) * (sample_Intensity[i] - standard_Intensity[i]);

            }

            return diff;
        }
        /// <summary>
        /// Scores a difference as 1 minus the square root of the difference over the sum of squared
        /// standard intensities. Zero difference gives 1, and the result turns negative once the
        /// difference exceeds that sum.
        /// </summary>
        private double calcR2(double diffOfStandard, double[] standard_Peaks, double[] standard_PWH, double[] standard_Intensity)
        {
            double a = 0;
            for (int i = 0; i < standard_Peaks.Length; i++)
            {
                a += (standard_Intensity[i]) * (standard_Intensity[i]);
            }
            return 1 - System.Math.Sqrt((diffOfStandard) / a);
        }



        /// <summary>
        /// Divides each value by the array maximum with the minimum fixed at 0, so the maximum maps
        /// to 1 and signs are kept. Example: 2, 4, 8 become 0.25, 0.5, 1.
        /// </summary>
        private double[] normalized(double[] array)
        {
            double[] array2 = new double[array.Length];
            double max = findArrayMax(array);
            double min = 0;//当出现一条直线时 max 和 min 相同

            for (int j = 0; j < array.Length; j++)
            {
                array2[j] = (array[j] - min) / (max - min);
            }
            return array2;
        }

        private double[] string2DoubleArray(string Array)
        {
            string[] PeaksWLStr = Array.Split(';');
            double[] PeaksWLNum = new double[PeaksWLStr.Length - 1];//最后一个去掉 总是少一个 而且是0 所以去掉
            for (int j = 0; j < PeaksWLStr.Length - 1; j++)
            {
                PeaksWLNum[j] = Convert.ToDouble(PeaksWLStr[j]);
            }
            return PeaksWLNum;
        }

        /// <summary>
        /// Integer version of the same parser; FitStandard reads only its first value.
        /// </summary>
        private int[] string2IntArray(string Array)
        {
            string[] PeaksWLStr = Array.Split(';');
            int[] PeaksWLNum = new int[PeaksWLStr.Length - 1];//最后一个去掉 总是少一个 而且是0 所以去掉
            for (int j = 0; j < PeaksWLStr.Length - 1; j++)
            {
                PeaksWLNum[j] = Convert.ToInt32(PeaksWLStr[j]);
            }
            return PeaksWLNum;
        }

        /// <summary>
        /// Scores two peaks, each given as centre, width and height, through their parabolic
        /// profiles. The range runs over integer x from (int)(centre - width/2) up to, but not
        /// including, (int)(centre + width/2) of the sample. Over it, the method sums the squared
        /// profile difference and the squared standard profile, then returns 1 minus their ratio.
        /// </summary>
        private double comparePeaks(double[] Sample, double[] Standard)
        {
            double[] fitedSample = fitSpectrum(Sample);
            double[] fitedStandard = fitSpectrum(Standard);


            double final;
            int lb = (int)(Sample[0] - Sample[1] / 2);
            int ub = (int)(Sample[0] + Sample[1] / 2);
            double sumOfOriArea = 0;
            double sumOfDiffArea = 0;
            for (int i = lb; i < ub; i++)
            {

                sumOfDiffArea += (getYValue(i, fitedSample) - getYValue(i, fitedStandard)) * (getYValue(i, fitedSample) - getYValue(i, fitedStandard));
                sumOfOriArea += getYValue(i, fitedStandard) * getYValue(i, fitedStandard);



            }
            final = 1 - sumOfDiffArea / sumOfOriArea;

            return final;


        }
        /// <summary>
        /// Builds the coefficients of f(x) = h - 2h(x - c)²/w² for centre c, width w and height h:
        /// a parabola that peaks at h at c and falls to h/2 at c ± w/2. Example: c 500, w 10, h 100
        /// gives f(505) = 100 - 2·100·25/100 = 50.
        /// </summary>
        private double[] fitSpectrum(double[] Sample)//f(x) = kx * x + hx + c;返回 f(x)
        {

            double[] fStandard = new double[3];
            fStandard[0] = -2 * Sample[2] / (Sample[1] * Sample[1]);
            fStandard[1] = 4 * Sample[2] * Sample[0] / (Sample[1] * Sample[1]);
            fStandard[2] = -2 * Sample[2] * Sample[0] * Sample[0] / (Sample[1] * Sample[1]) + Sample[2];
            return fStandard;
        }
        /// <summary>
        /// Evaluates the parabola with R[0] as the x² coefficient, R[1] as the x coefficient and
        /// R[2] as the constant.
        /// </summary>
        private double getYValue(int x, double[] R)//f(x) = kx * x + hx + c;
        {

            double res = x * x * R[0] + x * R[1] + R[2];

            return res;

        }

        /// <summary>
        /// 寻找数组的最大值
        /// </summary>
        /// <param name="Counts"></param>
        /// <returns></returns>
        private double findArrayMax(double[] Counts)
        {
            // Starts at -1E16, which is what an empty array returns, for example the window in
            // searchPeaks2 when scope is 0.
            double max = -1E16;
            int len = Counts.Length;
            for (int i = 0; i < len; i++)
            {
                if (Counts[i] > max)
                    max = Counts[i];

            }
            return max;
        }

        private double findArrayMin(double[] Counts)
        {
            // Mirror of findArrayMax: starts at 1E16, which an empty array returns.
            double min = 1E16;
            int len = Counts.Length;
            for (int i = 0; i < len; i++)
            {
                if (Counts[i] < min)
                    min = Counts[i];

            }
            return min;
        }
    }
}
