using ChromaticityAlogrithm.Alogrithm.Colorimetry;
using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm.CIE_Source
{
    /// <summary>
    /// A CIE illuminant: its relative spectral power on the wavelengths of CIETables.
    /// </summary>
    public abstract class CIESource
    {
        public abstract double[] Power { get; }

        /// <summary>
        /// Tristimulus values X, Y, Z of the illuminant with Y = 100 for the observer.
        /// </summary>
        internal virtual double[] WhitePoint(CIEStandard standard)
        {
            return Colorimetry.Tristimulus(Power, Power, standard);
        }
    }
}
