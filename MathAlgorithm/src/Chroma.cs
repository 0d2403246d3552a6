/*
 * Computes chromaticity x and y of a spectrum by handing it, with an illuminant source and an
 * observer standard, to a ChromaticityAlogrithm engine. Getx and Gety each build a fresh engine
 * through Calculate, so no state is kept between calls, and asking for both values runs the
 * calculation twice.
 */
using ChromaticityAlogrithm;
using ChromaticityAlogrithm.Alogrithm.Colorimetry;
using ChromaticityAlogrithm.CIE_Source;
using ChromaticityAlogrithm.CIE_Standard;

namespace MathAlgorithm
{
    /// <summary>
    /// Chromaticity x, y through the engine of ChromaticityAlogrithm; the counts are a reflectance
    /// or transmittance (1 = all) lit by the illuminant.
    /// </summary>
    public class Chroma : IChroma
    {
        public bool IsDataValied(CIEType type, double[] wavelength, double[] intensity)
        {
            // The lengths are compared first, so a mismatched pair is rejected without the
            // coverage test.
            return intensity.Length == wavelength.Length && Colorimetry.Covers(wavelength);
        }

        public double Getx(CIEType type, IlluminantType illuminant, double[] wavelength, double[] counts)
        {
            return Calculate(type, illuminant, wavelength, counts).x;
        }

        public double Gety(CIEType type, IlluminantType illuminant, double[] wavelength, double[] counts)
        {
            return Calculate(type, illuminant, wavelength, counts).y;
        }

        private static IChromaSelfLuminous Calculate(CIEType type, IlluminantType illuminant, double[] wavelength, double[] counts)
        {
            // Any illuminant other than A, which here means D65, gets the D65 source.
            CIESource source = illuminant == IlluminantType.A ? (CIESource)new CIE_A() : new CIE_D65();
            // Only ciex10 selects the CIE 1964 observer; every other value falls through to CIE
            // 1931.
            if (type == CIEType.ciex10)
                return new ChromaticityAlogrithm.ChromaticityAlogrithm<CIE1964Standard>(wavelength, counts, source);
            return new ChromaticityAlogrithm.ChromaticityAlogrithm<CIE1931Standard>(wavelength, counts, source);
        }
    }
}
