namespace MathAlgorithm
{
    /// <summary>
    /// Chromaticity of an object's reflectance or transmittance spectrum.
    /// </summary>
    public interface IChroma
    {
        /// <summary>
        /// Whether the spectrum can be used: its wavelengths cover the CIE range of the observer
        /// and there is one intensity per wavelength.
        /// </summary>
        bool IsDataValied(CIEType type, double[] wavelength, double[] intensity);

        double Getx(CIEType type, IlluminantType illuminant, double[] wavelength, double[] counts);

        double Gety(CIEType type, IlluminantType illuminant, double[] wavelength, double[] counts);
    }
}
