namespace MathAlgorithm
{
    /// <summary>
    /// CIE standard observer: 2° (CIE 1931) or 10° (CIE 1964).
    /// </summary>
    public enum CIEType
    {
        ciex2,
        ciex10
    }
}
