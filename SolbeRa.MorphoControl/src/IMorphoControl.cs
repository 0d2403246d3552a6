/*
 * Public entry point addressed by two ints: measurementPatternIndex selects a pattern, and
 * spectrometerIndex selects a spectrometer within it. Patterns are added by
 * MeasurementPatternType, and every other per-pattern call takes an int pattern index. Most
 * methods repeat IMeasurementPattern and ISetParams members with that pattern index placed first.
 * Because this interface is public, changing a signature affects callers outside the assembly, to
 * which the internal interfaces it mirrors are not visible.
 */
using System.Collections.Generic;

namespace SolbeRa.MorphoControl
{
    public interface IMorphoControl
    {
        void StartContinueDetect(int measurementPatternIndex);

        void StopContinueDetect(int measurementPatternIndex);

        void StartContinueDetect(int measurementPatternIndex, int spectrometerIndex);

        double[] GetWavelength(int measurementPatternIndex, int spectrometerIndex);

        double[] GetSpectrum(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// SetMeasurementPattern takes an existing index and a type. AddMeasurementPattern takes
        /// only a type and returns an int, and RemoveMeasurementPattern takes an index.
        /// </summary>
        void SetMeasurementPattern(int measurementPatternIndex, MeasurementPatternType m);

        int AddMeasurementPattern(MeasurementPatternType m);

        void RemoveMeasurementPattern(int measurementPatternIndex);

        void SetOriginCounts(int measurementPatternIndex);

        /// <summary>
        /// The pattern-wide SetLS, SetLightBK and SetSampleBK return bool. The four-argument forms
        /// below take a counts array and an integration time for one spectrometer.
        /// </summary>
        bool SetLS(int measurementPatternIndex);

        bool SetLightBK(int measurementPatternIndex);

        bool SetSampleBK(int measurementPatternIndex);

        bool SetLS(int measurementPatternIndex, int spectrometerIndex, double[] counts, int lightSourceIntegrationTime);

        bool SetLightBK(int measurementPatternIndex, int spectrometerIndex, double[] counts, int lightIntegrationTime);

        bool SetSampleBK(int measurementPatternIndex, int spectrometerIndex, double[] counts, int sampleInregrationTime);

        double[] GetLS(int measurementPatternIndex, int spectrometerIndex);

        double[] GetLightBK(int measurementPatternIndex, int spectrometerIndex);

        double[] GetSampleBK(int measurementPatternIndex, int spectrometerIndex);

        void ClearLS(int measurementPatternIndex, int spectrometerIndex);

        void ClearLightBK(int measurementPatternIndex, int spectrometerIndex);

        void ClearSampleBK(int measurementPatternIndex, int spectrometerIndex);

        void ClearBK(int measurementPatternIndex, int spectrometerIndex);

        bool IsSetLS(int measurementPatternIndex);

        bool IsSetLightBK(int measurementPatternIndex);

        bool IsSetSampleBK(int measurementPatternIndex);


        /// <summary>
        /// ISpectrometerInfo is internal and so cannot appear in this public signature. What comes
        /// back is a list of int indexes rather than the info objects that IMeasurementPattern
        /// exposes.
        /// </summary>
        IList<int> GetSpectrometerIndexList(int measurementPatternIndex);

        int AddSpectrometerIndex(int measurementPatternIndex, int spectrometerIndex);

        void RemoveSpectrometerIndex(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// The TEC and fan members take the pattern index followed by the spectrometer index,
        /// matching ISetParams with the pattern index prepended.
        /// </summary>
        bool IsSupportTEC(int measurementPatternIndex, int spectrometerIndex);

        void SetTECON(int measurementPatternIndex, int spectrometerIndex);

        void SetTECOFF(int measurementPatternIndex, int spectrometerIndex);

        void SetFanON(int measurementPatternIndex, int spectrometerIndex);

        void SetFanOFF(int measurementPatternIndex, int spectrometerIndex);

        bool IsTECON(int measurementPatternIndex, int spectrometerIndex);

        bool IsFanON(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// The target is a double. ReadTECTemperature and GetTECTemperature below both return
        /// double and take the same two indexes.
        /// </summary>
        void SetTECTemperature(int measurementPatterIndex, int spectrometerIndex, double temperature);

        double ReadTECTemperature(int measurementPatternIndex, int spectrometerIndex);

        double GetTECTemperature(int measurementPatternIndex, int spectrometerIndex);

        string GetMeasurementPatternType(int measurementPatternIndex);

        /// <summary>
        /// Takes ave, bxr and intTime in one call. The three single setters below take the same
        /// values one at a time, and bxr is also the parameter name in SetWindowsOfBox.
        /// </summary>
        void SetParams(int measurenmentPatternIndex, int spectrometerIndex, int ave, int bxr, int intTime);

        void SetAverage(int measurementPatternIndex, int spectrometerIndex, int ave);

        void SetWindowsOfBox(int measurementPatternIndex, int spectrometerIndex, int bxr);

        void SetIntegrationTime(int measurementPatternIndex, int spectrometerIndex, int intTime);

        int GetAverage(int measurementPatternIndex, int spectrometerIndex);

        int GetWindowsOfBox(int measurementPatternIndex, int spectrometerIndex);

        int GetIntegrationTime(int measurementPatternIndex, int spectrometerIndex);

        string GetWavelengthStart(int measurementPatternIndex, int spectrometerIndex);

        string GetWavelengthEnd(int measurementPatternIndex, int spectrometerIndex);

        string GetSerialNumber(int measurementPatternIndex, int spectrometerIndex);

        string GetSpectrometerName(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// Takes no arguments, unlike every other member, so it is not tied to one pattern or
        /// spectrometer.
        /// </summary>
        void RefreshSpectrometers();

        /// <summary>
        /// Takes a string fn and returns bool. GetIrradianceFilename below returns an
        /// IList&lt;string&gt; for the same pair of indexes.
        /// </summary>
        bool SetIrradianceCoefficient(int measurementPatternIndex, int spectrometerIndex, string fn);

        IList<string> GetIrradianceFilename(int measurementPatternIndex, int spectrometerIndex);

        void SetNonlinearityCorrection(int measurementPatternIndex, int spectrometerIndex, bool active);

        bool GetNonlinearityState(int measurementPatternIndex, int spectrometerIndex);

        double[] GetOriginCounts(int measurementPatternIndex, int spectrometerIndex);

        int GetMinimumIntegrationTime(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// TriggerControlMode is a public enum, so it can appear in this public signature.
        /// </summary>
        void SetTriggerMode(int measurementPatternIndex, int spectrometerIndex, TriggerControlMode triggerMode);

        TriggerControlMode GetTriggerMode(int measurementPatternIndex, int spectrometerIndex);

        /// <summary>
        /// Like the IMeasurementPattern method of the same name, it is handed a counts array and an
        /// integration time rather than reading them by index.
        /// </summary>
        double[] GetModeCounts(int measurementPatternIndex, int spectrometerIndex, double[] counts, int integrationTime);
    }
}
