/*
 * Computes all colour values of one spectrum once, in the constructor, and keeps them for the
 * getters, which only read the arrays and properties filled there. The public constructor
 * resamples the counts onto the table wavelengths and lets the stimulus normalise itself. A
 * derived class can pass a separate normaliser, such as the illuminant's power. TStandard gives X,
 * Y, Z and x, y, z, and with the source's white point also L*a*b*, dominant wavelength and
 * whiteness.
 */
using ChromaticityAlogrithm.Alogrithm.Colorimetry;
using ChromaticityAlogrithm.CIE_Source;
using ChromaticityAlogrithm.CIE_Standard;

namespace ChromaticityAlogrithm
{
    /// <summary>
    /// Colour of a light source: the counts are the source's spectrum. X, Y, Z are relative
    /// (Y = 100); L*a*b*, the dominant wavelength and the whiteness are taken against the white
    /// point of the chosen illuminant.
    /// </summary>
    public class ChromaticitySelfLuminous<TStandard> : IChromaSelfLuminous where TStandard : CIEStandard, new()
    {
        /// <summary>
        /// Each is assigned once in the constructor. cri holds R1 … R15 at indices 0 … 14 and Ra at
        /// 15.
        /// </summary>
        private readonly double[] xyz, chromaticity, lab, cri;

        /// <summary>
        /// A null normaliser makes the stimulus its own, so Y comes out as 100.
        /// </summary>
        public ChromaticitySelfLuminous(double[] wavelength, double[] counts, CIESource source)
            : this(source, Colorimetry.Resample(wavelength, counts), null)
        {
        }

        /// <summary>
        /// Colour of the stimulus (one value per table wavelength), scaled so that the normaliser
        /// (the stimulus itself when null) has Y = 100.
        /// </summary>
        protected ChromaticitySelfLuminous(CIESource source, double[] stimulus, double[] normaliser)
        {
            TStandard standard = new TStandard();
            xyz = Colorimetry.Tristimulus(stimulus, normaliser ?? stimulus, standard);
            double sum = xyz[0] + xyz[1] + xyz[2];
            chromaticity = new[] { xyz[0] / sum, xyz[1] / sum, xyz[2] / sum };

            // The white point comes from the source, so for D65 it is the observer's fixed white
            // point rather than the sum over the table.
            double[] white = source.WhitePoint(standard);
            double whiteSum = white[0] + white[1] + white[2];
            double xn = white[0] / whiteSum, yn = white[1] / whiteSum;
            lab = Colorimetry.Lab(xyz, white);
            // This must follow the chromaticity assignment, because the x and y getters read that
            // array.
            DW = Colorimetry.DominantWavelength(x, y, xn, yn, standard);
            // When the colour has the white's chromaticity, the result is just Y. For example, it
            // is 100 for a self-normalised stimulus.
            WHITENESS = Y + 800 * (xn - x) + 1700 * (yn - y);

            // Both work on the stimulus as given and use the CIE 1931 observer inside Colorimetry,
            // whatever TStandard is.
            cri = Colorimetry.CRI(stimulus);
            CCT = Colorimetry.CCT(stimulus);
        }

        public double X { get { return xyz[0]; } }
        public double Y { get { return xyz[1]; } }
        public double Z { get { return xyz[2]; } }
        public double x { get { return chromaticity[0]; } }
        public double y { get { return chromaticity[1]; } }
        public double z { get { return chromaticity[2]; } }
        public double L { get { return lab[0]; } }
        public double a { get { return lab[1]; } }
        public double b { get { return lab[2]; } }
        public double DW { get; private set; }
        public double CCT { get; private set; }
        public double WHITENESS { get; private set; }
        public double R1 { get { return cri[0]; } }
        public double R2 { get { return cri[1]; } }
        public double R3 { get { return cri[2]; } }
        public double R4 { get { return cri[3]; } }
        public double R5 { get { return cri[4]; } }
        public double R6 { get { return cri[5]; } }
        public double R7 { get { return cri[6]; } }
        public double R8 { get { return cri[7]; } }
        public double R9 { get { return cri[8]; } }
        public double R10 { get { return cri[9]; } }
        public double R11 { get { return cri[10]; } }
        public double R12 { get { return cri[11]; } }
        public double R13 { get { return cri[12]; } }
        public double R14 { get { return cri[13]; } }
        public double R15 { get { return cri[14]; } }
        public double Ra { get { return cri[15]; } }
    }
}
