/*
 * Checks the interpolation helpers on polynomials they should reproduce exactly, checks the edge
 * behaviour of each helper, and checks the D65 white points. Lagrange builds one polynomial
 * through all the points. getInteroplation is piecewise linear and clamps to the end values.
 * getSimpleLagrangeInteroplation fits locally and drops to a straight line between the first two
 * or last two points.
 */
using System;
using System.Linq;
using ChromaticityAlogrithm.Alogrithm.Interoplation;
using ChromaticityAlogrithm.Alogrithm.LagrangeInteroplationAlogrithm;
using ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant;
using ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant;
using MathAlgorithm;
using Xunit;

namespace Tests
{
    public class InterpolationTests
    {
        static double Cubic(double v) { return 0.1 * v * v * v - v * v + 2 * v + 5; }

        [Fact]
        public void MathAlgorithmLagrangeIsExactForAQuadratic()
        {
            double[] x = { 380, 385, 390, 395, 400, 405 };
            var lagrange = new Lagrange(x, x.Select(v => 0.01 * v * v - v).ToArray());
            // 375 and 410 lie outside the data, so extrapolation must be exact as well; a single
            // point gives a constant.
            foreach (double v in new[] { 375.0, 381, 392.4, 397.6, 404, 410 })
                Assert.Equal(0.01 * v * v - v, lagrange.GetValue(v), 6);
            Assert.Equal(3, new Lagrange(new double[] { 0, 2 }, new double[] { 1, 5 }).GetValue(1), 9);
            Assert.Equal(7, new Lagrange(new double[] { 1 }, new double[] { 7 }).GetValue(5), 9);
        }

        [Fact]
        public void LinearInterpolationHoldsTheEndValuesOutsideTheData()
        {
            double[] values = Interoplation.getInteroplation(
                new double[] { 400, 410, 420 }, new double[] { 1, 3, 7 }, new double[] { 390, 400, 405, 415, 420, 430 });

            // 390 and 430 take the end values 1 and 7; 405 is halfway from 1 to 3, and 415 is
            // halfway from 3 to 7.
            Assert.Equal(new double[] { 1, 1, 2, 5, 7, 7 }, values);
            Assert.Null(Interoplation.getInteroplation(null, new double[] { 1 }, new double[] { 1 }));
        }

        [Fact]
        public void LagrangeInterpolationsAreExactForACubic()
        {
            double[] x = Enumerable.Range(0, 10).Select(i => (double)i).ToArray();
            double[] f = x.Select(Cubic).ToArray();
            double[] xi = { 2.5, 4.25, 7.75 };

            // The global form passes through all ten points and is checked to 6 places; the local
            // form is checked to 9.
            double[] global = LagrangeInteroplation.getLagrangeInteroplation(x, f, xi);
            double[] local = LagrangeInteroplation.getSimpleLagrangeInteroplation(x, f, xi);

            for (int i = 0; i < xi.Length; i++)
            {
                Assert.Equal(Cubic(xi[i]), global[i], 6);
                Assert.Equal(Cubic(xi[i]), local[i], 9);
            }
        }

        [Fact]
        public void SimpleLagrangeFallsBackToAStraightLineAtTheEnds()
        {
            double[] x = { 0, 1, 2, 3, 4, 5 };
            double[] f = x.Select(Cubic).ToArray();

            // -1 lies before the data and gets f[0]; 0.5 lies in the first interval, where the
            // line through f[0] and f[1] gives their mean; 3.5 is interior, so the result is
            // exact.
            double[] v = LagrangeInteroplation.getSimpleLagrangeInteroplation(x, f, new[] { -1, 0.5, 3.5 });

            Assert.Equal(f[0], v[0], 9);
            Assert.Equal((f[0] + f[1]) / 2, v[1], 9);
            Assert.Equal(Cubic(3.5), v[2], 9);
            // and at the end, whatever the number of points asked for
            Assert.Equal((f[4] + f[5]) / 2, LagrangeInteroplation.getSimpleLagrangeInteroplation(x, f, new[] { 4.5 })[0], 9);
            // When x and f differ in length, the result is null.
            Assert.Null(LagrangeInteroplation.getSimpleLagrangeInteroplation(x, new double[] { 1 }, x));
        }

        [Fact]
        public void D65WhitePointsAgreeWithTheirChromaticity()
        {
            IStandardIlluminant[] whitePoints = { new StandardIlluminant1931D65(), new StandardIlluminant1964D65() };
            // The X values of the D65 white point for the 2° and 10° observers.
            Assert.Equal(new[] { 95.04, 94.81 }, whitePoints.Select(w => w.X));
            foreach (IStandardIlluminant w in whitePoints)
            {
                double sum = w.X + w.Y + w.Z;
                Assert.Equal(100, w.Y);
                Assert.Equal(w.X / sum, w.x, 4);
                Assert.Equal(w.Y / sum, w.y, 4);
                Assert.Equal(w.Z / sum, w.z, 4);
                Assert.Equal(1, w.x + w.y + w.z, 9);
            }
        }
    }
}
