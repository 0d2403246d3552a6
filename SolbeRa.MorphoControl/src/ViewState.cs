/*
 * With no explicit values these are 0 to 3 in declaration order.
 */
namespace SolbeRa.MorphoControl
{
    public enum ViewState
    {
        spectrum,
        sequence,
        raman,
        chroma
    }
}
