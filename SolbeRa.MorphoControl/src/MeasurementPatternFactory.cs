/*
 * Creates measurement pattern objects for MorphoControl, a new one on each call, all sharing the
 * Wrapper given to the constructor. The field measurementPattern remembers the last object made.
 * The very first call uses the one-argument constructor, and every later call, for any type,
 * passes true as the second argument. The object returned is the one just built.
 */
namespace SolbeRa.MorphoControl
{
    internal class MeasurementPatternFactory : IMeasurementPatternFactory
    {
        private Wrapper wrapper;

        /// <summary>
        /// Last pattern created; here only whether it is null is read, to choose the constructor.
        /// </summary>
        private MeasurementPattern measurementPattern;

        public MeasurementPatternFactory(Wrapper w) {
            this.wrapper = w;
        }

        public MeasurementPattern GetMeasurementPattern(MeasurementPatternType m) {
            // A value matched by no case leaves the field unchanged, so the call returns the
            // previously created pattern, or null if none has been made yet.
            switch (m) {
                case MeasurementPatternType.OriginPattern:
                    // null only before the first call on this factory; in MorphoControl that first
                    // call is the OriginPattern added by its constructor.
                    if (this.measurementPattern == null)
                        this.measurementPattern = new OriginMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new OriginMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.ReflectionPattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new ReflectionMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new ReflectionMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.TransmissionPattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new TransmissionMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new TransmissionMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.WithoutBKPattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new WithoutBKMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new WithoutBKMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.AbsorbPattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new AbsorbMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new AbsorbMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.AbsorbancePattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new AbsorbanceMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new AbsorbanceMeasurementPattern(wrapper, true);
                    break;
                case MeasurementPatternType.IrradiancePattern:
                    if (this.measurementPattern == null)
                        this.measurementPattern = new IrradianceMeasurementPattern(wrapper);
                    else
                        this.measurementPattern = new IrradianceMeasurementPattern(wrapper, true);
                    break;
            }
            return this.measurementPattern;
        }
    }
}
