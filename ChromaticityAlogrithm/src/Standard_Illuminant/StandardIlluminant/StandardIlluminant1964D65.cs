/*
 * Supplies fixed D65 tristimulus values scaled to Y = 100, with their chromaticity coordinates,
 * through the IStandardIlluminant properties.
 */
using ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant;

namespace ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant
{
    public sealed class StandardIlluminant1964D65 : IStandardIlluminant
    {
        public double X
        {
            get { return 94.810; }
        }

        public double Y
        {
            get { return 100; }
        }

        public double Z
        {
            get { return 107.310; }
        }

        /// <summary>
        /// Each lowercase value is its tristimulus value over X+Y+Z; for example, 94.810/302.12 ≈
        /// 0.3138, and the three sum to 1.
        /// </summary>
        public double x
        {
            get { return 0.313816; }
        }

        public double y
        {
            get { return 0.330994; }
        }

        public double z
        {
            get { return 0.355190; }
        }
    }
}
