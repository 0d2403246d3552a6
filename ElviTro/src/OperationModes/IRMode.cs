/*
 * Scales a raw spectrum pixel by pixel by an irradiance calibration array copied at construction,
 * giving an intensity per wavelength. With no calibration, a null sample, or any exception, the
 * sample is returned as it is.
 */
using System;
using System.Linq;
using static System.Math;

namespace ElviTro.OperationModes
{
    /// <summary>
    /// IR模式
    /// </summary>
    public class IRMode : OperationMode
    {
        /**
        *  绝对辐射测量：每个波长计算相对辐射强度）
        *  Irradiance ：这个参数来自spectrometer Controller（main form）
        */

        //光通量
        private double[] Irradiance;  

        /// <summary>
        /// The copy keeps the stored calibration separate from the caller's array; passing null
        /// leaves the field null, so GetModeCounts just returns its input.
        /// </summary>
        public IRMode(double[] Irradiance)
        {
            /**
            * 对当前窗口关键变量初始化
            */
            if (null != Irradiance)
            {
                this.Irradiance = new double[Irradiance.Count()];
                for (int i = 0; i < Irradiance.Count(); i++)
                {
                    this.Irradiance[i] = Irradiance[i];
                }
            }
        }
        public override double[] GetModeCounts(double[] sample)
        {
            try
            {
                if (null != sample)
                {
                    if (null != Irradiance)
                    {
                        int len = sample.Length;
                        double[] Intensity = new double[len];
                        for (int i = 0; i < len; i++)
                        {
                            // Example: a count of 2000 with a calibration factor of 0.005 gives
                            // 10; a calibration shorter than the sample throws, and the catch
                            // returns the unscaled sample.
                            Intensity[i] = sample[i] * Irradiance[i];
                        }
                        return Intensity;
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
