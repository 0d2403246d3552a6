/*
 * Checks the numeric helpers against inputs whose answers are known in closed form: peak finding
 * on two Gaussians over a flat offset, Lagrange interpolation of a quadratic, and a least-squares
 * polynomial fit. Each test builds its own data, so nothing is shared and the tests can run in any
 * order.
 */
using System;
using System.Linq;
using SolbeRa.Arithmetic;
using Xunit;

namespace Tests
{
    public class ArithmeticTests
    {
        static double Gauss(double x, double centre, double height, double fwhm)
        {
            // Converts the full width at half maximum to the standard deviation, so the widths the
            // peak finder reports can be compared with fwhm directly.
            double sigma = fwhm / 2.35482;
            return height * Math.Exp(-(x - centre) * (x - centre) / (2 * sigma * sigma));
        }

        [Fact]
        public void FindPeaksReportsBothGaussians()
        {
            // 801 points from 400 to 800 in steps of 0.5; the offset of 1 added to y keeps every
            // value positive.
            double[] x = Enumerable.Range(0, 801).Select(i => 400 + i * 0.5).ToArray();
            double[] y = x.Select(v => 1 + Gauss(v, 500, 1000, 12) + Gauss(v, 650.3, 600, 20)).ToArray();

            var peaks = new FindPeaks().findPeaks(x, y, 0, 100, 5, 9);

            Assert.Equal(2, peaks.Count);
            // Each row holds a running number, the centre, the height and the width; the last
            // assertion shows that the fifth entry is the Gaussian area, height times width times
            // 1.0646.
            Assert.Equal(new double[] { 1, 2 }, peaks.Select(p => p[0]));
            Assert.Equal(500, peaks[0][1], 0.05);
            Assert.Equal(1000, peaks[0][2], 5.0);
            Assert.Equal(12, peaks[0][3], 0.2);
            Assert.Equal(650.3, peaks[1][1], 0.05);
            Assert.Equal(600, peaks[1][2], 5.0);
            Assert.Equal(20, peaks[1][3], 0.2);
            Assert.Equal(1.0646 * peaks[1][2] * peaks[1][3], peaks[1][4], 1e-6);

            // a smoothing width of 0 leaves the derivative unsmoothed
            var unsmoothed = new FindPeaks().findPeaks(x, y, 0, 100, 0, 9);
            // Without smoothing the same peak may be reported more than once, so centres are
            // rounded and duplicates removed before comparing.
            Assert.Equal(new[] { 500, 650.3 }, unsmoothed.Select(p => Math.Round(p[1], 1)).Distinct());
        }

        [Fact]
        public void FindPeaksDropsPeaksBelowTheAmplitudeThreshold()
        {
            double[] x = Enumerable.Range(0, 801).Select(i => 400 + i * 0.5).ToArray();
            // The second peak here is only 60 high, against 1000 for the first, so the amplitude
            // threshold of 100 drops it.
            double[] y = x.Select(v => 1 + Gauss(v, 500, 1000, 12) + Gauss(v, 650, 60, 20)).ToArray();

            var peaks = new FindPeaks().findPeaks(x, y, 0, 100, 5, 9);

            Assert.Single(peaks);
            Assert.Equal(500, peaks[0][1], 0.05);
        }

        [Fact]
        public void LagrangeInterpolationIsExactForAQuadraticAndLinearForTwoPoints()
        {
            double[] x = { 0, 1, 2, 3, 4 };
            var quadratic = new LagrangeInterpolation(x, x.Select(v => v * v - 2 * v + 3).ToArray());
            foreach (double v in new[] { -0.5, 0.3, 2.2, 2.8, 4.5 })
                Assert.Equal(v * v - 2 * v + 3, quadratic.GetValue(v), 9);

            Assert.Equal(3, new LagrangeInterpolation(new double[] { 0, 2 }, new double[] { 1, 5 }).GetValue(1), 9);
        }

        [Fact]
        public void LeastSquareRecoversPolynomialCoefficients()
        {
            double[] x = { -2, -1, 0, 1, 2, 3 };
            double[] y = x.Select(v => 0.5 * v * v - 3 * v + 2).ToArray();

            double[] c = leastSquare.MultiLine(x, y, x.Length, 2);

            Assert.Equal(new[] { 2, -3, 0.5 }, c.Select(v => Math.Round(v, 9)));
        }
    }
}
