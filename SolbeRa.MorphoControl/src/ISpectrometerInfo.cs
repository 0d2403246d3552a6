/*
 * Describes one spectrometer with no index parameters. It covers stored LS and BK arrays with
 * their integration times, origin counts, wavelength and spectrum, TEC and fan control, irradiance
 * and nonlinearity data, and trigger mode. IMeasurementPattern exposes a list of these and
 * addresses them by spectrometerIndex. It is internal, so it cannot appear in public signatures
 * such as those of IMorphoControl.
 */
using System.Collections.Generic;
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    internal interface ISpectrometerInfo
    {
        /// <summary>
        /// Takes an int index, while none of the object's other members do.
        /// </summary>
        void RefreshSpectrometerIndex(int index);
        
        void StartTimer();

        void StopTimer();

        void SetOriginCounts(double[] counts);

        /// <summary>
        /// SetLS, SetLightBK and SetSampleBK each have a counts-only form and a form that also
        /// takes an integration time. All of these forms return bool.
        /// </summary>
        bool SetLS(double[] counts);

        bool SetLightBK(double[] counts);

        bool SetSampleBK(double[] counts);

        bool SetLS(double[] counts, int lightSourceIntegrationTime);

        bool SetLightBK(double[] counts, int lightIntegrationTime);

        bool SetSampleBK(double[] counts, int sampleIntegrationTime);

        bool IsSetLS();

        bool IsSetLightBK();

        bool IsSetSampleBK();

        double[] GetLS();

        double[] GetLightBK();

        double[] GetSampleBK();

        void ClearLS();

        void ClearLightBK();

        void ClearSampleBK();

        void ClearBK();

        /// <summary>
        /// There are three integration-time getters: light, sample and light source.
        /// </summary>
        int GetLightIntegrationTime();

        int GetSampleIntegrationTime();

        int GetLightSourceIntegrationTime();

        /// <summary>
        /// wavelength info is confirmed when creating spectrometerinfo
        /// so it needn't be set and return directly
        /// </summary>
        double[] GetWavelength();

        double[] GetSpectrum();

        /// <summary>
        /// Returns the coefficients as double[]. SetIrradianceCoefficient takes a string fn and
        /// returns bool, and GetIrradianceFilename returns an IList&lt;string&gt;.
        /// </summary>
        double[] GetIrradianceCoefficient();

        bool SetIrradianceCoefficient(string fn);

        bool IsSupportTEC();

        void SetTECON();

        void SetTECOFF();

        void SetFanON();

        void SetFanOFF();

        bool IsTECON();

        bool IsFanON();

        void SetTECTemperature(double temperature);

        double ReadTECTemperature();
        double GetTECTemperature();
    
        void SetParams(int ave, int bxr, int intTime);

        void SetAverage(int ave);

        void SetWindowsOfBox(int bxr);

        void SetIntegrationTime(int intTime);

        int GetAverage();

        int GetWindowsOfBox();

        int GetIntegrationTime();

        string GetWavelengthStart();

        string GetWavelengthEnd();

        string GetSerialNumber();

        string GetSpectrometerName();

        /// <summary>
        /// GetNonLinearityCorrection returns a double[], while SetNonlinearityState and
        /// GetNonlinearityState handle a separate bool.
        /// </summary>
        double[] GetNonLinearityCorrection();

        IList<string> GetIrradianceFilename();

        void SetNonlinearityState(bool active);

        bool GetNonlinearityState();

        int GetMinimumIntegrationTime();
    
        void SetTriggerMode(TriggerControlMode triggerMode);

        TriggerControlMode GetTriggerMode();

        /// <summary>
        /// Only setSpecOkayFalse is declared as a setter, so through this interface the flag can be
        /// cleared but not set back to true.
        /// </summary>
        bool getSpecOkay();

        void setSpecOkayFalse();
    }
}
