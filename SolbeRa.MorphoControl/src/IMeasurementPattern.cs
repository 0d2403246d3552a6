/*
 * Declares the internal contract for one measurement pattern, which exposes a list of
 * ISpectrometerInfo objects and reaches each one by an int spectrometerIndex. Calls without an
 * index act on the pattern as a whole. Indexed calls read or write per-spectrometer arrays such as
 * counts, wavelengths and stored LS and BK data. Being internal, it is not visible outside the
 * assembly.
 */
using System.Collections.Generic;
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    // <summary>
    // The basic interface for all mesurement patterns
    // </summary>
    internal interface IMeasurementPattern
    {
        void RefreshSpectrometers();

        void StartContinueDetect();

        void StopContinueDetect();

        void StartContinueDetect(int spectrometerIndex);

        double[] GetWavelength(int spectrometerIndex);

        double[] GetSpectrum(int spectrometerIndex);

        double[] GetCounts(int spectrometerIndex);

        void SetOriginCounts();

        /// <summary>
        /// The parameterless SetLS, SetLightBK and SetSampleBK return bool and take no data. The
        /// overloads below are each handed a counts array and an integration time for one
        /// spectrometer.
        /// </summary>
        bool SetLS();

        bool SetLightBK();

        bool SetSampleBK();

        bool SetLS(int spectrometerIndex, double[] counts, int lightSourceIntegrationTime);

        bool SetLightBK(int spectrometerIndex, double[] counts, int lightIntegrationTime);

        bool SetSampleBK(int spectrometerIndex, double[] counts, int sampleIntegrationTime);

        double[] GetLS(int spectrometerIndex);

        double[] GetLightBK(int spectrometerIndex);

        double[] GetSampleBK(int spectrometerIndex);

        void ClearLS(int spectrometerIndex);

        void ClearLightBK(int spectrometerIndex);

        void ClearSampleBK(int spectrometerIndex);

        void ClearBK(int spectrometerIndex);

        int GetLightIntegrationTime(int spectrometerIndex);

        int GetSampleIntegrationTime(int spectrometerIndex);

        bool IsSetLS();

        bool IsSetLightBK();

        bool IsSetSampleBK();

        /// <summary>
        /// GetSpectrometerInfoList and SetSpectrometerInfoList are the only members here that pass
        /// the ISpectrometerInfo objects themselves rather than index-based data.
        /// </summary>
        IList<ISpectrometerInfo> GetSpectrometerInfoList();

        void SetSpectrometerInfoList(IList<ISpectrometerInfo> spectrometerInfoList);

        int AddSpectrometerIndex(int spectrometerIndex);

        void RemoveSpectrometerIndex(int spectrometerIndex);

        string GetMeasurementPatternType();

        bool SetIrradianceCoefficient(int spectrometerIndex, string fn);

        void SetNonlinearityCorrection(int spectrometerIndex, bool active);

        IList<string> GetIrradianceFilename(int spectrometerIndex);

        bool GetNonlinearityState(int spectrometerIndex);

        double[] GetOriginCounts(int spectrometerIndex);

        void SetTriggerMode(int spectrometerIndex, TriggerControlMode triggerMode);

        TriggerControlMode GetTriggerMode(int spectrometerIndex);

        /// <summary>
        /// Unlike GetCounts, it receives the counts array and integration time as arguments rather
        /// than only an index.
        /// </summary>
        double[] GetModeCounts(int spectrometerIndex, double[] counts, int integrationTime);
    }
}
