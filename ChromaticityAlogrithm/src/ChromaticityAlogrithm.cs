using ChromaticityAlogrithm.Alogrithm.Colorimetry;
using ChromaticityAlogrithm.CIE_Source;
using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm
{
    /// <summary>
    /// Colour of an object: the counts are its reflectance or transmittance (1 = all), lit by the
    /// chosen illuminant. X, Y, Z are scaled so that a perfect white has Y = 100. CCT and the
    /// colour rendering indices are those of the light the object returns.
    /// </summary>
    public class ChromaticityAlogrithm<TStandard> : ChromaticitySelfLuminous<TStandard> where TStandard : CIEStandard, new()
    {
        public ChromaticityAlogrithm(double[] wavelength, double[] counts, CIESource source)
            : base(source, Lit(Colorimetry.Resample(wavelength, counts), source.Power), source.Power)
        {
        }

        private static double[] Lit(double[] factor, double[] power)
        {
            double[] stimulus = new double[power.Length];
            for (int i = 0; i < stimulus.Length; i++) stimulus[i] = factor[i] * power[i];
            return stimulus;
        }
    }
}
