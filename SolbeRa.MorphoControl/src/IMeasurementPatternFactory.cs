/*
 * Maps a MeasurementPatternType value to a MeasurementPattern through a single internal factory
 * method.
 */
namespace SolbeRa.MorphoControl
{
    internal interface IMeasurementPatternFactory
    {
        MeasurementPattern GetMeasurementPattern(MeasurementPatternType m);
    }
}
