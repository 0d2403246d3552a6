using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm.CIE_Source
{
    /// <summary>
    /// CIE illuminant D65. Its white point is the observer's StandardIlluminant…D65.
    /// </summary>
    public sealed class CIE_D65 : CIESource
    {
        private static readonly double[] power = CIETables.Table(CIETables.D65);

        public override double[] Power { get { return power; } }

        internal override double[] WhitePoint(CIEStandard standard)
        {
            return new[] { standard.D65WhitePoint.X, standard.D65WhitePoint.Y, standard.D65WhitePoint.Z };
        }
    }
}
