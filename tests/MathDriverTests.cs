/*
 * Tests the MathDriver.Math facade on a synthetic spectrum of two Gaussian lines over a dark
 * level. It covers peak search with its widths and ranges, the baseline settings, the second peak
 * search, matching against standards, and the colour values. Counts is shared read-only by all
 * tests, while each test makes its own Math, since SetBaseLine and SetBaseLineGain change later
 * results. The colour test checks the facade against ChromaticitySelfLuminous with the 2°
 * observer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChromaticityAlogrithm;
using ChromaticityAlogrithm.CIE_Source;
using ChromaticityAlogrithm.CIE_Standard;
using Xunit;

namespace Tests
{
    public class MathDriverTests
    {
        // 350 to 750 nm at 0.5 nm: a dark level of 100 counts, a line at 450 nm (40000 counts,
        // sigma 4 nm) and one at 600 nm (20000 counts, sigma 6 nm)
        static readonly double[] Wavelength = Enumerable.Range(0, 801).Select(i => 350 + 0.5 * i).ToArray();
        static readonly double[] Counts = Wavelength.Select(w => 100 + Gauss(w, 450, 40000, 4) + Gauss(w, 600, 20000, 6)).ToArray();
        /// <summary>
        /// The full width at half maximum of a Gaussian with sigma 1; the widths below are checked
        /// against sigma times this value, with up to 1 of slack.
        /// </summary>
        const double Fwhm = 2.3548;

        /// <summary>
        /// Unlike the Gauss in ArithmeticTests, the last argument here is sigma, not the width at
        /// half maximum.
        /// </summary>
        static double Gauss(double w, double centre, double height, double sigma)
        {
            return height * Math.Exp(-(w - centre) * (w - centre) / (2 * sigma * sigma));
        }

        [Fact]
        public void SearchPeaksFindsBothLinesAboveTheBaselineWithTheirWidths()
        {
            MathDriver.Math math = new MathDriver.Math();

            double[] peaks = math.SearchPeaks(Wavelength, Counts);
            Assert.Equal(2, peaks.Length);
            Assert.Equal(450, peaks[0], 3);
            Assert.Equal(600, peaks[1], 3);

            double[] widths = math.GetPWH(Wavelength, Counts);
            // For sigma 4, the accepted band is 9.42 to 10.42.
            Assert.InRange(widths[0], 4 * Fwhm, 4 * Fwhm + 1);
            Assert.InRange(widths[1], 6 * Fwhm, 6 * Fwhm + 1);

            // each line's range lies around it, from where it rises above the baseline
            double[] scope = math.PeaksScope(Wavelength, Counts);
            // Two values per line, a start and an end.
            Assert.Equal(4, scope.Length);
            Assert.True(scope[0] < 440 && scope[1] > 460 && scope[2] > 460 && scope[2] < 585 && scope[3] > 615);

            // a narrow line near 1500 nm on a 0.1 nm grid, whose cubic fit can't be factored: no wavelength
            double[] nir = Enumerable.Range(0, 201).Select(k => 1499.7 + 0.1 * (k - 100)).ToArray();
            // 201 points from 1489.7 to 1509.7; the line is far narrower than the others, and
            // SearchPeaks reports a single 0 for it.
            Assert.Equal(new[] { 0.0 }, math.SearchPeaks(nir, nir.Select(w => 100 + Gauss(w, 1499.95, 40000, 0.07)).ToArray()));
        }

        [Fact]
        public void TheBaselineFloorAndGainHideTheWeakerLine()
        {
            MathDriver.Math math = new MathDriver.Math();

            // With 25000, between the heights of the two lines, only the line at 450 is left.
            math.SetBaseLineGain(25000);
            Assert.Equal(new[] { 450.0 }, math.SearchPeaks(Wavelength, Counts).Select(p => Math.Round(p, 3)));

            // The gain goes back to 0 before the floor is set, which shows that the floor alone
            // hides the weaker line.
            math.SetBaseLineGain(0);
            Assert.Equal(2, math.SearchPeaks(Wavelength, Counts).Length);

            math.SetBaseLine(25000);
            Assert.Equal(new[] { 450.0 }, math.SearchPeaks(Wavelength, Counts).Select(p => Math.Round(p, 3)));
        }

        [Fact]
        public void SearchPeaks2FindsTheLocalMaximaThatRiseMoreThanK()
        {
            MathDriver.Math math = new MathDriver.Math();

            Assert.Equal(new[] { 450.0, 600 }, math.SearchPeaks2(Wavelength, Counts, 10, 10));
            // Pixel indices: (450 − 350) / 0.5 = 200 and (600 − 350) / 0.5 = 500.
            Assert.Equal(new[] { 200, 500 }, math.getPeaksPixel2(Wavelength, Counts, 10, 10));
            double[] widths = math.GetPWH2(Wavelength, Counts, 10, 10);
            Assert.InRange(widths[0], 4 * Fwhm, 4 * Fwhm + 1);
            Assert.InRange(widths[1], 6 * Fwhm, 6 * Fwhm + 1);

            // the flanks of the broader line change by less than 100 counts a pixel at its top
            Assert.Equal(new[] { 450.0 }, math.SearchPeaks2(Wavelength, Counts, 10, 100));
        }

        [Fact]
        public void FitStandardMatchesASampleToTheStandardWithItsRelativeHeights()
        {
            MathDriver.Math math = new MathDriver.Math();
            // The sample rows come from the search itself, so their heights are the Counts at the
            // peak pixels, about 40100 and 20100.
            double[] peaks = math.SearchPeaks2(Wavelength, Counts, 10, 10);
            string list = string.Concat(peaks.Select(p => p + ";"));
            string heights = string.Concat(math.getPeaksPixel2(Wavelength, Counts, 10, 10).Select(p => Counts[p] + ";"));
            // name, number of peaks, peaks, heights, heights to normalise, -, -, the score that passes
            List<string[]> samples = new List<string[]>
            {
                new[] { "sample", "2;", list, heights, heights, "", "", "" },
                new[] { "other", "2;", "450;600;", "9000;41000;", "9000;41000;", "", "", "" },
            };
            List<string[]> standards = new List<string[]>
            {
                new[] { "reversed", "2;", "450;600;", "10000;40000;", "10000;40000;", "", "", "50" },
                new[] { "lines", "2;", "450;600;", "40000;20000;", "40000;20000;", "", "", "50" },
            };

            // The sample's heights are close to 2:1, as in "lines", while "reversed" has 1:4;
            // "other", at 9000:41000, fits "reversed" instead.
            List<string[]> matches = math.FitStandard(samples, standards, 0, 1);

            // Row fields used here: 0 is the best standard, 2 says whether it passes, 3 gives each
            // peak's offset from it, and 5 names the next standard when that one also scores well.
            Assert.Equal("lines", matches[0][0]);
            Assert.Equal("yes", matches[0][2]);
            // the other standard scores far below 80 and is not reported
            Assert.Equal("", matches[0][5]);
            Assert.Equal("0:0:", matches[0][3]);
            // each sample is ranked afresh
            Assert.Equal(new[] { "reversed", "yes", "0:0:", "" }, new[] { matches[1][0], matches[1][2], matches[1][3], matches[1][5] });
        }

        [Fact]
        public void FitStandardMatchesSamplePeaksWithinTheRangeOfTheStandardsPeaks()
        {
            List<string[]> standards = new List<string[]>
            {
                new[] { "shifted", "2;", "452;600;", "40000;20000;", "40000;20000;", "", "", "50" },
                new[] { "lines", "2;", "450;600;", "40000;20000;", "40000;20000;", "", "", "50" },
            };
            List<string[]> samples = new List<string[]>
            {
                new[] { "near", "2;", "450.12;599.93;", "40000;20000;", "40000;20000;", "", "", "" },
                new[] { "off", "2;", "453.5;600;", "40000;20000;", "40000;20000;", "", "", "" },
            };

            List<string[]> matches = new MathDriver.Math().FitStandard(samples, standards, 0, 1);

            // 450.12 lies 1.88 nm from the shifted standard's first peak
            Assert.Equal(new[] { "lines", "100;", "yes", "0.12:-0.07:", "没有匹配样品" }, matches[0].Take(5));
            // 453.5 is 1.5 from the shifted standard and 3.5 from "lines", too far from both, so
            // the row carries the no-match text in place of a name.
            Assert.Equal("没有匹配样品", matches[1][0]);
        }

        [Fact]
        public void ColourValuesAgreeWithTheChromaticityEngineOnD65AndIlluminantA()
        {
            double[] wavelength = Enumerable.Range(380, 401).Select(w => (double)w).ToArray();
            MathDriver.Math math = new MathDriver.Math();
            foreach (CIESource source in new CIESource[] { new CIE_D65(), new CIE_A() })
            {
                // The illuminant's own power is measured as a light source.
                double[] counts = source.Power;
                IChromaSelfLuminous engine = new ChromaticitySelfLuminous<CIE1931Standard>(wavelength, counts, source);

                Assert.Equal(new[] { engine.X, engine.Y, engine.Z }, math.GetCie1931XYZ(wavelength, counts), new Close());
                Assert.Equal(new[] { engine.x, engine.y, engine.z }, math.GetCie1931xyz(wavelength, counts), new Close());
                // The CCT is checked to 2 places only; the other values are checked to 6.
                Assert.Equal(engine.CCT, math.GetCCT(wavelength, counts), 2);
                Assert.Equal(engine.Ra, math.GetGeneralCRI(wavelength, counts), 6);
                Assert.Equal(new[] { engine.R1, engine.R2, engine.R3, engine.R4, engine.R5, engine.R6, engine.R7, engine.R8,
                    engine.R9, engine.R10, engine.R11, engine.R12, engine.R13, engine.R14, engine.R15 },
                    math.GetSpecialCRI(wavelength, counts), new Close());
            }
            // Apart from the engine, the CCTs must also fall at those of D65 and illuminant A.
            Assert.InRange(math.GetCCT(wavelength, new CIE_D65().Power), 6499, 6509);
            Assert.InRange(math.GetCCT(wavelength, new CIE_A().Power), 2854, 2858);
        }

        /// <summary>
        /// Compares doubles within 1e-6 for the sequence assertions. GetHashCode returns the same
        /// value for every double, so only Equals decides, because a tolerance can't be made
        /// consistent with hashing.
        /// </summary>
        class Close : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
            public int GetHashCode(double d) { return 0; }
        }
    }
}
