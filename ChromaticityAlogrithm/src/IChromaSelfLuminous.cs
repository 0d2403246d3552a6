namespace ChromaticityAlogrithm
{
    /// <summary>
    /// The colour values of one spectrum: tristimulus X, Y, Z, chromaticity x, y, z, CIE L*a*b*,
    /// dominant wavelength DW (nm), correlated colour temperature CCT (K), CIE whiteness, and the
    /// colour rendering indices R1 … R15 with the general index Ra.
    /// </summary>
    public interface IChromaSelfLuminous
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        double x { get; }
        double y { get; }
        double z { get; }
        double L { get; }
        double a { get; }
        double b { get; }
        double DW { get; }
        double CCT { get; }
        double WHITENESS { get; }
        double R1 { get; }
        double R2 { get; }
        double R3 { get; }
        double R4 { get; }
        double R5 { get; }
        double R6 { get; }
        double R7 { get; }
        double R8 { get; }
        double R9 { get; }
        double R10 { get; }
        double R11 { get; }
        double R12 { get; }
        double R13 { get; }
        double R14 { get; }
        double R15 { get; }
        double Ra { get; }
    }
}
