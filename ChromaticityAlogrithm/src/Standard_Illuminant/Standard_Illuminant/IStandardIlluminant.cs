namespace ChromaticityAlogrithm.Standard_Illuminant.Standard_Illuminant
{
    /// <summary>
    /// White point of a standard illuminant: tristimulus values with Y = 100, and chromaticity
    /// coordinates.
    /// </summary>
    public interface IStandardIlluminant
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        double x { get; }
        double y { get; }
        double z { get; }
    }
}
