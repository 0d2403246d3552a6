using ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant;

namespace ChromaticityAlogrithm.CIE_Standard
{
    /// <summary>
    /// A CIE standard observer: its colour-matching functions on the wavelengths of CIETables, and
    /// the D65 white point seen by it.
    /// </summary>
    public abstract class CIEStandard
    {
        internal abstract double[] XBar { get; }
        internal abstract double[] YBar { get; }
        internal abstract double[] ZBar { get; }
        internal abstract IStandardIlluminant D65WhitePoint { get; }
    }
}
