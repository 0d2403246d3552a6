/*
 * Declares the internal per-spectrometer settings contract: averaging, bxr, integration time, TEC
 * and fan control, and read-only device strings, each addressed by spectrometerIndex. Every member
 * matches an ISpectrometerInfo member of the same name with the index added in front.
 * IMorphoControl repeats each member with a pattern index placed ahead of that.
 */
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    internal interface ISetParams
    {
        /// <summary>
        /// Sets ave, bxr and intTime in one call; the three setters below change them singly.
        /// </summary>
        void SetParams(int spectrometerIndex, int ave, int bxr, int intTime);

        void SetAverage(int spectrometerIndex, int ave);

        void SetWindowsOfBox(int spectrometerIndex, int bxr);

        void SetIntegrationTime(int spectrometerIndex, int intTime);

        int GetAverage(int spectrometerIndex);

        int GetWindowsOfBox(int spectrometerIndex);

        int GetIntegrationTime(int spectrometerIndex);

        string GetWavelengthStart(int spectrometerIndex);

        string GetWavelengthEnd(int spectrometerIndex);

        string GetSerialNumber(int spectrometerIndex);

        string GetSpectrometerName(int spectrometerIndex);

        bool IsSupportTEC(int spectrometerIndex);

        void SetTECON(int spectrometerIndex);

        void SetTECOFF(int spectrometerIndex);

        void SetFanON(int spectrometerIndex);

        void SetFanOFF(int spectrometerIndex);

        bool IsTECON(int spectrometerIndex);

        bool IsFanON(int spectrometerIndex);

        /// <summary>
        /// Temperature is a double in both directions. ReadTECTemperature and GetTECTemperature
        /// share the same return type.
        /// </summary>
        void SetTECTemperature(int spectrometerIndex, double temperature);

        double ReadTECTemperature(int spectrometerIndex);

        double GetTECTemperature(int index);

        int GetMinimumIntegrationTime(int spectrometerIndex);
    }
}
