/*
 * Turns a raw spectrum into relative absorbance against dark (BK) and light-source (LS) reference
 * spectra that are copied at construction. For each pixel, GetModeCounts computes
 * -100·log10((sample-BK)/(LS-BK)). If either reference is missing, the sample is null, or anything
 * throws, the input array is returned unchanged.
 */
using System;
using System.Linq;
using static System.Math;

namespace ElviTro.OperationModes
{
    /// <summary>
    ///  计算相对吸光度
    /// </summary>
    public class ABMode : OperationMode
    {
        /**
        * LS 为空则 返回sample即可
        */

        //黑体
        private double[] BKCounts;
        //光源
        private double[] LSCounts;

        /// <summary>
        /// Each reference is copied element by element, so later changes to the caller's arrays do
        /// not change results; a null argument leaves that field null, which turns the calculation
        /// off.
        /// </summary>
        public ABMode(double[] BKCounts, double[] LSCounts)
        {
            /**
            * 对当前窗口关键变量初始化
            */
            if (null != BKCounts)
            {
                this.BKCounts = new double[BKCounts.Count()];
                for (int i = 0; i < BKCounts.Count(); i++)
                {
                    this.BKCounts[i] = BKCounts[i];
                }
            }
            if (null != LSCounts)
            {
                this.LSCounts = new double[LSCounts.Count()];
                for (int i = 0; i < LSCounts.Count(); i++)
                {
                    this.LSCounts[i] = LSCounts[i];
                }
            }
        }

        public override double[] GetModeCounts(double[] sample)
        {
            try
            {
                if (null != sample)
                {
                    if (null != BKCounts && null != LSCounts)
                    {
                        // The loop follows the sample's length; a shorter reference array throws
                        // IndexOutOfRangeException, and the catch below then returns the raw
                        // sample.
                        int len = sample.Length;
                        double[] relativeAbsorption = new double[len];
                        for (int i = 0; i < len; i++)
                        {
                            // Pixels where LS does not exceed BK get 0 instead of a division by a
                            // non-positive span. Example: sample 550, BK 100, LS 1000 gives a
                            // ratio of 0.5 and a result of about 30.1.
                            if (LSCounts[i] - BKCounts[i] > 0)
                                relativeAbsorption[i] = -100 * Log10((sample[i] - BKCounts[i]) / (LSCounts[i] - BKCounts[i]));
                            else
                                relativeAbsorption[i] = 0;
                        }
                        return relativeAbsorption;
                    }
                    else
                    {
                        return sample;
                    }
                }
                else
                {
                    return sample;
                }
            }
            catch
            {
                return sample;
            }
        }
    }
}
