using ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant;

namespace ChromaticityAlogrithm.Standard_Illuminant.StandardIlluminant {
    /// <summary>
    /// CIE 前两步标准光源相关值计算
    /// </summary>
    public sealed class StandardIlluminant1931D65 : IStandardIlluminant {
        // 1931 光源(独立光源) D65 X
        public double X {
            // White point tristimulus values scaled so that Y is 100. X divided by X+Y+Z gives
            // about 0.3127, which matches x.
            get { return 95.04; }
        }


        // 1931 光源(独立光源) D65 Y
        public double Y {
            get { return 100.00; }
        }


        // 1931 光源(独立光源) D65 Z
        public double Z {
            get { return 108.89; }
        }


        // 1931 光源(独立光源) D65 x
        public double x {
            // The chromaticity coordinates x, y and z sum to exactly 1.0. Keep that true if any of
            // them is changed.
            get { return 0.312704; }
        }


        // 1931 光源(独立光源) D65 y
        public double y {
            get { return 0.329023; }
        }


        // 1931 光源(独立光源) D65 z
        public double z {
            get { return 0.358273; }
        }
    }
}
