using System;
using System.IO;

namespace DXWindowsApplication2
{
    /// <summary>
    /// 辐照度定标
    /// Irradiance calibration against a reference lamp whose spectrum is known: the standard
    /// tungsten lamp, CIE illuminant A. The live curve of that lamp gives one coefficient per pixel,
    /// coefficient = lamp power * integration time / counts, so that the irradiance pattern of
    /// SolbeRa.MorphoControl, counts * coefficient / integration time, gives the lamp's spectrum
    /// back (relative, 100 at 560 nm). The file holds one line per pixel, "wavelength coefficient",
    /// as SpectrometerInfo.SetIrradianceCoefficient reads it.
    /// </summary>
    class Irradiance
    {
        // Where illuminant A is tabulated by the CIE (nm).
        private const double KnownStart = 300;
        private const double KnownEnd = 830;

        private double[] wavelength;

        /// <summary>
        /// Whether the spectrometer's wavelengths reach where the lamp's spectrum is known. The
        /// wavelengths are kept for SaveIrradianceC.
        /// </summary>
        public bool IsCanIr(double[] wl)
        {
            wavelength = wl;
            return wl[0] <= KnownEnd && wl[wl.Length - 1] >= KnownStart;
        }

        /// <summary>
        /// Writes the coefficients for the counts measured at the wavelengths of the last IsCanIr.
        /// A pixel outside the lamp's known spectrum, or without a positive count, gets 0.
        /// </summary>
        public void SaveIrradianceC(double[] counts, int integrationTime, string file)
        {
            using (StreamWriter sw = new StreamWriter(file))
            {
                for (int i = 0; i < counts.Length; i++)
                {
                    double c = 0;
                    if (wavelength[i] >= KnownStart && wavelength[i] <= KnownEnd && counts[i] > 0)
                        c = IlluminantA(wavelength[i]) * integrationTime / counts[i];
                    sw.WriteLine(wavelength[i].ToString("0.00") + " " + c.ToString());
                }
            }
        }

        /// <summary>
        /// Relative spectral power of CIE illuminant A: Planck's law at 2856 K (c2 = 1.435e7 nm K,
        /// T = 2848 K in the CIE's definition), 100 at 560 nm.
        /// </summary>
        private double IlluminantA(double wl)
        {
            const double c2T = 1.435e7 / 2848;
            return 100 * Math.Pow(560 / wl, 5) * (Math.Exp(c2T / 560) - 1) / (Math.Exp(c2T / wl) - 1);
        }
    }
}
