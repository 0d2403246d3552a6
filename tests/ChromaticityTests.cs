/*
 * Drives the chromaticity engine with synthetic spectra whose colour is known: a flat reflectance
 * under D65, illuminant A as a source, a two-band source, single lines and a purple mixture.
 * ChromaticityAlogrithm<T> treats the values as a reflectance seen under the given illuminant,
 * while ChromaticitySelfLuminous<T> treats them as the light itself, and in both the illuminant is
 * the white for Lab. The generic argument selects the 2° (1931) or 10° (1964) observer. The last
 * test checks that the Chroma facade agrees with the engine.
 */
using System;
using System.Linq;
using ChromaticityAlogrithm;
using ChromaticityAlogrithm.CIE_Source;
using ChromaticityAlogrithm.CIE_Standard;
using MathAlgorithm;
using Xunit;

namespace Tests
{
    public class ChromaticityTests
    {
        // 380 to 780 nm at 1 nm, the range a spectrometer must cover
        static readonly double[] Wavelength = Enumerable.Range(380, 401).Select(w => (double)w).ToArray();

        /// <summary>
        /// Gives the same value at every wavelength of Wavelength; a value of 1 is a perfect
        /// reflector.
        /// </summary>
        static double[] Constant(double value) { return Wavelength.Select(w => value).ToArray(); }

        // CIE illuminant A by its defining formula
        static double IlluminantA(double w)
        {
            // Scaled so that the value at 560 is exactly 100, since both ratios become 1 there.
            return 100 * Math.Pow(560 / w, 5) * (Math.Exp(1.435e7 / (2848 * 560.0)) - 1) / (Math.Exp(1.435e7 / (2848 * w)) - 1);
        }

        [Fact]
        public void PerfectWhiteUnderD65HasD65sChromaticityAndIsTheWhitePoint()
        {
            IChromaSelfLuminous white = new ChromaticityAlogrithm.ChromaticityAlogrithm<CIE1931Standard>(Wavelength, Constant(1), new CIE_D65());

            Assert.InRange(white.x, 0.3124, 0.3130);
            Assert.InRange(white.y, 0.3287, 0.3293);
            Assert.InRange(white.CCT, 6499, 6509);
            Assert.Equal(100, white.Y, 6);
            Assert.Equal(100, white.L, 6);
            Assert.InRange(white.a, -0.1, 0.1);
            Assert.InRange(white.b, -0.1, 0.1);
            // As the white point itself, Y and L are 100, and a, b and whiteness sit at their
            // neutral values.
            Assert.InRange(white.WHITENESS, 99.5, 100.5);
        }

        [Fact]
        public void IlluminantAAsASourceRendersColoursAsItsPlanckianReference()
        {
            IChromaSelfLuminous a = new ChromaticitySelfLuminous<CIE1931Standard>(Wavelength, Wavelength.Select(IlluminantA).ToArray(), new CIE_D65());

            Assert.InRange(a.x, 0.4473, 0.4479);
            Assert.InRange(a.y, 0.4071, 0.4077);
            Assert.InRange(a.CCT, 2854, 2858);
            // Illuminant A is itself a Planckian radiator, so it is its own reference and every
            // rendering index comes out near 100.
            Assert.InRange(a.Ra, 99.5, 100);
            Assert.InRange(new[] { a.R1, a.R8, a.R9, a.R12, a.R15 }.Min(), 99.5, 100);
            // a warm source against the D65 white: red and yellow
            Assert.True(a.a > 10 && a.b > 40);
        }

        [Fact]
        public void ColourRenderingOfABlueAndYellowSourceAgreesWithAnIndependentCalculation()
        {
            // a blue line with a broad yellow band, 5 nm steps; reference values from ArgyllCMS
            double[] wavelength = Enumerable.Range(0, 81).Select(i => 380 + 5.0 * i).ToArray();
            // A narrow band at 450 with 0.45 of the height of a broad band at 580, on a 5 nm grid
            // that is coarser than the 1 nm grid used elsewhere.
            double[] counts = wavelength.Select(w => 0.45 * Math.Exp(-Math.Pow((w - 450) / 12, 2)) + Math.Exp(-Math.Pow((w - 580) / 60, 2))).ToArray();

            IChromaSelfLuminous source = new ChromaticitySelfLuminous<CIE1931Standard>(wavelength, counts, new CIE_D65());

            Assert.InRange(source.x, 0.4328, 0.4334);
            Assert.InRange(source.CCT, 3354, 3362);
            Assert.InRange(source.Ra, 57.3, 58.3);
            Assert.InRange(source.R9, -98.5, -96.5);
        }

        [Fact]
        public void DominantWavelengthOfALineIsTheLineAndOfAPurpleItsNegativeComplement()
        {
            // A single nonzero sample at 550, so the colour is the spectral colour of that
            // wavelength.
            double[] line = Wavelength.Select(w => w == 550 ? 1.0 : 0).ToArray();
            double[] purple = Wavelength.Select(w => w == 420 || w == 680 ? 1.0 : 0).ToArray();

            Assert.InRange(new ChromaticitySelfLuminous<CIE1931Standard>(Wavelength, line, new CIE_D65()).DW, 549.9, 550.1);
            Assert.InRange(new ChromaticitySelfLuminous<CIE1964Standard>(Wavelength, line, new CIE_A()).DW, 549.9, 550.1);
            // A mix of the two ends of the range has no dominant wavelength on the spectrum locus,
            // so the result is given as a negative complementary wavelength.
            Assert.InRange(new ChromaticitySelfLuminous<CIE1931Standard>(Wavelength, purple, new CIE_D65()).DW, -570, -490);
        }

        [Fact]
        public void LabOfAColouredReflectanceFollowsTheCieFormulas()
        {
            // tristimulus values are linear in the reflectance, so those of two bands give the colour's
            Func<double[], IChromaSelfLuminous> measure = r => new ChromaticityAlogrithm.ChromaticityAlogrithm<CIE1931Standard>(Wavelength, r, new CIE_D65());
            IChromaSelfLuminous blue = measure(Wavelength.Select(w => w < 580 ? 1.0 : 0).ToArray());
            IChromaSelfLuminous red = measure(Wavelength.Select(w => w < 580 ? 0 : 1.0).ToArray());
            IChromaSelfLuminous colour = measure(Wavelength.Select(w => w < 580 ? 0.6 : 0.05).ToArray());

            // Expected tristimulus values, formed from the band results scaled by 0.6 and 0.05.
            double[] xyz = { 0.6 * blue.X + 0.05 * red.X, 0.6 * blue.Y + 0.05 * red.Y, 0.6 * blue.Z + 0.05 * red.Z };
            Assert.Equal(xyz[1], colour.Y, 6);
            // the D65 white point of the 2° observer
            double fx = Math.Pow(xyz[0] / 95.04, 1.0 / 3), fy = Math.Pow(xyz[1] / 100, 1.0 / 3), fz = Math.Pow(xyz[2] / 108.89, 1.0 / 3);
            Assert.Equal(116 * fy - 16, colour.L, 6);
            Assert.Equal(500 * (fx - fy), colour.a, 6);
            Assert.Equal(200 * (fy - fz), colour.b, 6);
            Assert.True(colour.a < -10 && colour.b < -10);
        }

        [Fact]
        public void ChromaChecksTheWavelengthRangeAndGivesTheEnginesChromaticity()
        {
            IChroma chroma = new Chroma();
            double[] intensity = new double[Wavelength.Length];

            // Validity depends only on the wavelengths: all-zero intensities pass, while a grid
            // shifted by 5 either way no longer spans 380 to 780.
            Assert.True(chroma.IsDataValied(CIEType.ciex2, Wavelength, intensity));
            Assert.False(chroma.IsDataValied(CIEType.ciex2, Wavelength.Select(w => w + 5).ToArray(), intensity));
            Assert.False(chroma.IsDataValied(CIEType.ciex10, Wavelength.Select(w => w - 5).ToArray(), intensity));

            IChromaSelfLuminous white = new ChromaticityAlogrithm.ChromaticityAlogrithm<CIE1964Standard>(Wavelength, Constant(1), new CIE_A());
            // The facade with ciex10 and IlluminantType.A must match, to 9 places, the engine
            // built with CIE1964Standard and CIE_A.
            Assert.Equal(white.x, chroma.Getx(CIEType.ciex10, IlluminantType.A, Wavelength, Constant(1)), 9);
            Assert.Equal(white.y, chroma.Gety(CIEType.ciex10, IlluminantType.A, Wavelength, Constant(1)), 9);
            Assert.InRange(chroma.Getx(CIEType.ciex2, IlluminantType.D65, Wavelength, Constant(1)), 0.3124, 0.3130);
        }
    }
}
