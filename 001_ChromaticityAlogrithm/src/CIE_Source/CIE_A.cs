using System;
using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm.CIE_Source
{
    /// <summary>
    /// CIE illuminant A, by its defining formula: a Planckian radiator at 2848 K with
    /// c2 = 1.435e7 nm·K, 100 at 560 nm.
    /// </summary>
    public sealed class CIE_A : CIESource
    {
        internal override double[] Power
        {
            get
            {
                double[] wavelength = CIETables.Wavelength;
                double[] power = new double[wavelength.Length];
                for (int i = 0; i < power.Length; i++)
                {
                    power[i] = 100 * Math.Pow(560 / wavelength[i], 5)
                        * (Math.Exp(1.435e7 / (2848 * 560.0)) - 1) / (Math.Exp(1.435e7 / (2848 * wavelength[i])) - 1);
                }
                return power;
            }
        }
    }
}
