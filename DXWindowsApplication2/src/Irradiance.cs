using System;
using System.IO;
using ChromaticityAlogrithm.CIE_Source;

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

        private readonly CIE_A lamp = new CIE_A();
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
                        c = lamp.RelativePower(wavelength[i]) * integrationTime / counts[i];
                    sw.WriteLine(wavelength[i].ToString("0.00") + " " + c.ToString());
                }
            }
        }
    }
}
