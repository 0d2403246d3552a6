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
        public override double[] Power
        {
            get { return Array.ConvertAll(CIETables.Wavelength, RelativePower); }
        }

        /// <summary>
        /// The relative spectral power at a wavelength in nm.
        /// </summary>
        public double RelativePower(double wavelength)
        {
            return 100 * Math.Pow(560 / wavelength, 5)
                * (Math.Exp(1.435e7 / (2848 * 560.0)) - 1) / (Math.Exp(1.435e7 / (2848 * wavelength)) - 1);
        }
    }
}
