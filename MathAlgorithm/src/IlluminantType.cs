namespace MathAlgorithm
{
    /// <summary>
    /// CIE illuminant that lights an object.
    /// </summary>
    public enum IlluminantType
    {
        D65,
        A
    }
}
