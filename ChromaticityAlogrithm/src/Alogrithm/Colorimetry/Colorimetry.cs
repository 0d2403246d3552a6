using System;
using ChromaticityAlogrithm.Alogrithm.LagrangeInteroplationAlogrithm;
using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm.Alogrithm.Colorimetry
{
    /// <summary>
    /// CIE colorimetry on the wavelengths of CIETables (380 to 780 nm, 10 nm). A spectrum here is
    /// one value per table wavelength. Correlated colour temperature and colour rendering use the
    /// CIE 1931 observer and the CIE 1960 UCS, as the CIE defines them.
    /// </summary>
    public static class Colorimetry
    {
        // second radiation constant, nm·K
        private const double C2 = 1.4388e7;

        private static readonly double[] s0 = CIETables.Table(CIETables.S0), s1 = CIETables.Table(CIETables.S1), s2 = CIETables.Table(CIETables.S2);
        private static readonly double[][] samples = new double[15][];

        static Colorimetry()
        {
            double[] sample = new double[CIETables.S0.Length];
            for (int i = 0; i < samples.Length; i++)
            {
                for (int j = 0; j < sample.Length; j++) sample[j] = CIETables.TCS[i, j];
                samples[i] = CIETables.Table(sample);
            }
        }

        /// <summary>
        /// The counts resampled onto the table wavelengths; table wavelengths past the last
        /// measured one get 0.
        /// </summary>
        public static double[] Resample(double[] wavelength, double[] counts)
        {
            return LagrangeInteroplation.getSimpleLagrangeInteroplation(wavelength, counts, CIETables.Wavelength);
        }

        /// <summary>
        /// Whether the wavelengths reach over the whole range of the tables, 380 to 780 nm.
        /// </summary>
        public static bool Covers(double[] wavelength)
        {
            return wavelength.Length > 0 && wavelength[0] <= CIETables.Start && wavelength[wavelength.Length - 1] >= CIETables.End;
        }

        /// <summary>
        /// Tristimulus values X, Y, Z of the stimulus, scaled so that the normaliser has Y = 100.
        /// </summary>
        public static double[] Tristimulus(double[] stimulus, double[] normaliser, CIEStandard standard)
        {
            double k = 100 / Sum(normaliser, standard.YBar);
            return new[] { k * Sum(stimulus, standard.XBar), k * Sum(stimulus, standard.YBar), k * Sum(stimulus, standard.ZBar) };
        }

        /// <summary>
        /// CIE 1960 u, v of a spectrum, with the CIE 1931 observer.
        /// </summary>
        private static double[] UV(double[] spectrum)
        {
            return UCS(Tristimulus(spectrum, spectrum, new CIE1931Standard()));
        }

        /// <summary>Correlated colour temperature in kelvin of a spectrum.</summary>
        public static double CCT(double[] spectrum)
        {
            double[] uv = UV(spectrum);
            return CCT(uv[0], uv[1]);
        }

        /// <summary>
        /// Correlated colour temperature in kelvin: the Planckian radiator nearest to (u, v) in the
        /// CIE 1960 UCS, searched from 1000 K to 100000 K.
        /// </summary>
        public static double CCT(double u, double v)
        {
            Func<double, double> distance = t =>
            {
                double[] p = UV(Planck(t));
                return (p[0] - u) * (p[0] - u) + (p[1] - v) * (p[1] - v);
            };
            // coarse scan in steps of 1 % of the temperature, then golden-section search around
            // the nearest step
            double best = 1000, bestDistance = double.MaxValue;
            for (double t = 1000; t <= 100000; t *= 1.01)
            {
                double d = distance(t);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = t;
                }
            }
            double low = best / 1.01, high = best * 1.01, g = (Math.Sqrt(5) - 1) / 2;
            while (high - low > 1e-3)
            {
                double t1 = high - g * (high - low), t2 = low + g * (high - low);
                if (distance(t1) < distance(t2)) high = t2; else low = t1;
            }
            return (low + high) / 2;
        }

        /// <summary>
        /// CIE colour rendering indices (CIE 13.3) of a light source: R1 … R15 at 0 … 14 and the
        /// general index Ra at 15. The reference is the Planckian radiator below 5000 K and CIE
        /// daylight from 5000 K, at the source's correlated colour temperature; the samples are
        /// adapted by the von Kries transform and compared in the CIE 1964 U*V*W* space.
        /// </summary>
        public static double[] CRI(double[] spectrum)
        {
            double cct = CCT(spectrum);
            double[] reference = cct < 5000 ? Planck(cct) : Daylight(cct);
            double[] uvTest = UV(spectrum), uvReference = UV(reference);
            double[] cdTest = CD(uvTest), cdReference = CD(uvReference);
            CIEStandard standard = new CIE1931Standard();
            double[] r = new double[16];
            for (int i = 0; i < samples.Length; i++)
            {
                double[] sample = samples[i];
                double[] xyzReference = Tristimulus(Multiply(reference, sample), reference, standard);
                double[] uvwReference = UVW(xyzReference[1], UCS(xyzReference), uvReference);

                double[] xyzTest = Tristimulus(Multiply(spectrum, sample), spectrum, standard);
                double[] cd = CD(UCS(xyzTest));
                double c = cdReference[0] / cdTest[0] * cd[0], d = cdReference[1] / cdTest[1] * cd[1];
                double denominator = 16.518 + 1.481 * c - d;
                double[] adapted = { (10.872 + 0.404 * c - 4 * d) / denominator, 5.520 / denominator };
                double[] uvwTest = UVW(xyzTest[1], adapted, uvReference);

                double dE = Math.Sqrt(Square(uvwTest[0] - uvwReference[0]) + Square(uvwTest[1] - uvwReference[1]) + Square(uvwTest[2] - uvwReference[2]));
                r[i] = 100 - 4.6 * dE;
                if (i < 8) r[15] += r[i] / 8;
            }
            return r;
        }

        /// <summary>
        /// Dominant wavelength in nm of the colour (x, y) seen from the white point (xw, yw): where
        /// the line from the white point through the colour meets the spectral locus. For purples
        /// it is the complementary wavelength, negative.
        /// </summary>
        public static double DominantWavelength(double x, double y, double xw, double yw, CIEStandard standard)
        {
            double[] wavelength = CIETables.Wavelength, xBar = standard.XBar, yBar = standard.YBar, zBar = standard.ZBar;

            for (int sign = 1; sign >= -1; sign -= 2)
            {
                double dx = sign * (x - xw), dy = sign * (y - yw);
                for (int i = 0; i + 1 < wavelength.Length; i++)
                {
                    double s0 = xBar[i] + yBar[i] + zBar[i], s1 = xBar[i + 1] + yBar[i + 1] + zBar[i + 1];
                    double x0 = xBar[i] / s0 - xw, y0 = yBar[i] / s0 - yw;
                    double ex = xBar[i + 1] / s1 - xw - x0, ey = yBar[i + 1] / s1 - yw - y0;
                    // white + t·(dx, dy) = locus(i) + s·(ex, ey)
                    double det = ex * dy - dx * ey;
                    if (det == 0) continue;
                    double t = (ex * y0 - x0 * ey) / det, s = (dx * y0 - x0 * dy) / det;
                    if (t > 0 && s >= 0 && s <= 1) return sign * (wavelength[i] + s);
                }
            }
            return 0;
        }

        /// <summary>
        /// CIE 1976 L*, a*, b* of X, Y, Z against the white point Xn, Yn, Zn.
        /// </summary>
        public static double[] Lab(double[] xyz, double[] white)
        {
            double fx = LabF(xyz[0] / white[0]), fy = LabF(xyz[1] / white[1]), fz = LabF(xyz[2] / white[2]);
            return new[] { 116 * fy - 16, 500 * (fx - fy), 200 * (fy - fz) };
        }

        private static double LabF(double t)
        {
            const double delta = 6.0 / 29;
            return t > delta * delta * delta ? Math.Pow(t, 1.0 / 3) : t / (3 * delta * delta) + 4.0 / 29;
        }

        /// <summary>Planckian radiator at temperature t in kelvin.</summary>
        private static double[] Planck(double t)
        {
            double[] wavelength = CIETables.Wavelength;
            double[] power = new double[wavelength.Length];
            for (int i = 0; i < power.Length; i++)
                power[i] = 1e15 / Math.Pow(wavelength[i], 5) / (Math.Exp(C2 / (wavelength[i] * t)) - 1);
            return power;
        }

        /// <summary>CIE daylight of correlated colour temperature t, from S0, S1 and S2.</summary>
        private static double[] Daylight(double t)
        {
            double xD = t <= 7000
                ? -4.6070e9 / (t * t * t) + 2.9678e6 / (t * t) + 0.09911e3 / t + 0.244063
                : -2.0064e9 / (t * t * t) + 1.9018e6 / (t * t) + 0.24748e3 / t + 0.237040;
            double yD = -3.000 * xD * xD + 2.870 * xD - 0.275;
            double m = 0.0241 + 0.2562 * xD - 0.7341 * yD;
            double m1 = (-1.3515 - 1.7703 * xD + 5.9114 * yD) / m, m2 = (0.0300 - 31.4424 * xD + 30.0717 * yD) / m;
            double[] power = new double[s0.Length];
            for (int i = 0; i < power.Length; i++)
                power[i] = s0[i] + m1 * s1[i] + m2 * s2[i];
            return power;
        }

        private static double[] UCS(double[] xyz)
        {
            double d = xyz[0] + 15 * xyz[1] + 3 * xyz[2];
            return new[] { 4 * xyz[0] / d, 6 * xyz[1] / d };
        }

        private static double[] CD(double[] uv)
        {
            return new[] { (4 - uv[0] - 10 * uv[1]) / uv[1], (1.708 * uv[1] + 0.404 - 1.481 * uv[0]) / uv[1] };
        }

        /// <summary>CIE 1964 U*, V*, W* of a colour of luminance factor y at (u, v), white at uvWhite.</summary>
        private static double[] UVW(double y, double[] uv, double[] uvWhite)
        {
            double w = 25 * Math.Pow(y, 1.0 / 3) - 17;
            return new[] { 13 * w * (uv[0] - uvWhite[0]), 13 * w * (uv[1] - uvWhite[1]), w };
        }

        private static double[] Multiply(double[] a, double[] b)
        {
            double[] product = new double[a.Length];
            for (int i = 0; i < a.Length; i++) product[i] = a[i] * b[i];
            return product;
        }

        private static double Sum(double[] a, double[] b)
        {
            double sum = 0;
            for (int i = 0; i < a.Length; i++) sum += a[i] * b[i];
            return sum;
        }

        private static double Square(double v)
        {
            return v * v;
        }
    }
}
