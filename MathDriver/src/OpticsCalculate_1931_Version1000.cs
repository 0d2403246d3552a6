using ChromaticityAlogrithm.Alogrithm.Colorimetry;
using ChromaticityAlogrithm.CIE_Standard;
using ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant;

namespace MathDriver
{
    /// <summary>
    /// Colour of a light source with the CIE 1931 observer, through the engine of
    /// ChromaticityAlogrithm. CCD holds one row per pixel: the wavelength in nm at column 0 and the
    /// counts at column 1. X, Y, Z are relative, with Y = 100.
    /// </summary>
    class OpticsCalculate_1931_Version1000 : OpticsCalculateBase
    {
        private readonly CIEStandard standard = new CIE1931Standard();

        /// <summary>X, Y, Z found by the last GetXY.</summary>
        public double[] XYZ
        {
            get { return new[] { X, Y, Z }; }
        }

        public override CIEPoint GetXY(double[,] CCD)
        {
            Clear();
            double[] spectrum = Spectrum(CCD);
            double[] xyz = Colorimetry.Tristimulus(spectrum, spectrum, standard);
            X = xyz[0];
            Y = xyz[1];
            Z = xyz[2];
            CIEPointTemp.X = X / (X + Y + Z);
            CIEPointTemp.Y = Y / (X + Y + Z);
            return CIEPointTemp;
        }

        /// <summary>
        /// Dominant wavelength against the D65 white point; negative, the complementary wavelength,
        /// for purples.
        /// </summary>
        public override double GetDominantWaveLength(CIEPoint xy)
        {
            StandardIlluminant1931D65 white = new StandardIlluminant1931D65();
            return Colorimetry.DominantWavelength(xy.X, xy.Y, white.x, white.y, standard);
        }

        /// <summary>The wavelength of the highest count between the bounds.</summary>
        public override double GetPeakWavelength(double[,] CCD)
        {
            double peak = 0, max = double.MinValue;
            for (int i = 0; i < CCD.GetLength(0); i++)
            {
                if (CCD[i, 0] >= WaveLowerBound && CCD[i, 0] <= WaveUpperBound && CCD[i, 1] > max)
                {
                    max = CCD[i, 1];
                    peak = CCD[i, 0];
                }
            }
            return peak;
        }

        /// <summary>The count-weighted mean wavelength between the bounds.</summary>
        public override double GetCentroidWavelength(double[,] CCD)
        {
            double moment = 0, sum = 0;
            for (int i = 0; i < CCD.GetLength(0); i++)
            {
                if (CCD[i, 0] >= WaveLowerBound && CCD[i, 0] <= WaveUpperBound)
                {
                    moment += CCD[i, 0] * CCD[i, 1];
                    sum += CCD[i, 1];
                }
            }
            return moment / sum;
        }

        public override double GetCCT(CIEPoint xy)
        {
            return Colorimetry.CCT(xy.U, xy.V);
        }

        /// <summary>The general colour rendering index Ra.</summary>
        public override double GetCRI(double[,] CCD)
        {
            return Colorimetry.CRI(Spectrum(CCD))[15];
        }

        /// <summary>The special colour rendering index Ri, i from 1 to 15.</summary>
        public override double GetCRI(double[,] CCD, int i)
        {
            return Colorimetry.CRI(Spectrum(CCD))[i - 1];
        }

        /// <summary>The counts resampled onto the engine's wavelengths.</summary>
        private static double[] Spectrum(double[,] CCD)
        {
            int length = CCD.GetLength(0);
            double[] wavelength = new double[length], counts = new double[length];
            for (int i = 0; i < length; i++)
            {
                wavelength[i] = CCD[i, 0];
                counts[i] = CCD[i, 1];
            }
            return Colorimetry.Resample(wavelength, counts);
        }
    }
}
