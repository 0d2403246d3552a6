/*
 * Turns a raw spectrum into relative transmittance in percent against dark (BK) and light-source
 * (LS) reference spectra copied at construction. For each pixel it takes the sample's share of the
 * LS-BK span. Missing references, a null sample or any exception return the input unchanged.
 * Unlike ABMode, only a zero span is guarded here, so a negative span is still divided through.
 */
using System;
using System.Linq;
using static System.Math;

namespace ElviTro.OperationModes
{
    /// <summary>
    /// RT的窗口 是3个文件各选一个
    /// </summary>
    public class RTMode : OperationMode
    {
        /**
        * LS 为空则 返回sample即可
        */

        //黑体
        private double[] BKCounts;
        //光源
        private double[] LSCounts;

        /// <summary>
        /// Element-wise copies keep the references independent of the caller's arrays; a null
        /// argument leaves that field null, which makes GetModeCounts return its input.
        /// </summary>
        public RTMode(double[] BKCounts, double[] LSCounts)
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
                        // The length comes from the sample; a shorter reference array throws, and
                        // the catch returns the raw sample.
                        int len = sample.Length;
                        double[] relativeTransmittance = new double[len];

                        for (int i = 0; i < len; i++)
                        {
                            // Example: sample 550, BK 100, LS 1000 gives 100·450/900 = 50; a span
                            // of exactly zero gives 0.
                            if (LSCounts[i] - BKCounts[i] != 0)
                            {
                                relativeTransmittance[i] = 100 * (sample[i] - BKCounts[i]) / (LSCounts[i] - BKCounts[i]);
                            }
                            else
                            {
                                relativeTransmittance[i] = 0;
                            }
                        }
                        return relativeTransmittance;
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
