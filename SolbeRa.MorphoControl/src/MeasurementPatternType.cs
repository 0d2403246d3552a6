/*
 * With no explicit values these are 0 to 6 in declaration order, so reordering changes their
 * integers.
 */
namespace SolbeRa.MorphoControl
{
    public enum MeasurementPatternType
    {
        OriginPattern,
        WithoutBKPattern,
        ReflectionPattern,
        TransmissionPattern,
        AbsorbPattern,
        AbsorbancePattern,
        IrradiancePattern
    }
}
