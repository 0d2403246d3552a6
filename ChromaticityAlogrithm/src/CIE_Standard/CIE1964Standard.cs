/*
 * Supplies the 1964 observer's arrays and its own D65 white point through the same four overrides
 * as the 1931 class, using the 1964 tables.
 */
using ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant;
using ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant;

namespace ChromaticityAlogrithm.CIE_Standard
{
    /// <summary>
    /// The CIE 1964 10° standard observer.
    /// </summary>
    public sealed class CIE1964Standard : CIEStandard
    {
        private static readonly double[] xBar = CIETables.Table(CIETables.X1964);
        private static readonly double[] yBar = CIETables.Table(CIETables.Y1964);
        private static readonly double[] zBar = CIETables.Table(CIETables.Z1964);

        internal override double[] XBar { get { return xBar; } }
        internal override double[] YBar { get { return yBar; } }
        internal override double[] ZBar { get { return zBar; } }
        /// <summary>
        /// A new illuminant object is made on every get, unlike the arrays, which are built once
        /// and shared.
        /// </summary>
        internal override IStandardIlluminant D65WhitePoint { get { return new StandardIlluminant1964D65(); } }
    }
}
