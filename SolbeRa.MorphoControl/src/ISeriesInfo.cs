/*
 * Holds a series' name, state, index, display settings, spectrometer details and data arrays
 * through paired Set and Get methods. The interface is public, unlike ISpectrometerInfo.
 * Spectrometer details arrive here as plain strings and ints.
 */
using System;
using System.Collections.Generic;
using SolbeRa;

namespace SolbeRa.MorphoControl
{
    public interface ISeriesInfo
    {
        /// <summary>
        /// Takes name, state and index together. SetSeriesName, SetSeriesState and SetSeriesIndex
        /// below take the same values one at a time.
        /// </summary>
        void SetSeriesParaInfo(string seriesName, string state, int index);

        void SetSpectrometerIndex(int index);

        void SetSpectrometerInfos(string spectrometerName, string serialNumber, string wavelengthStart, string wavelengthEnd);
        
        /// <summary>
        /// Takes average, bxr, integration time and its unit string in one call, and the setters
        /// below take them singly. In this interface the integration time is always passed together
        /// with its unit.
        /// </summary>
        void SetSpectrometerParas(int average, int bxr, int integrationTime, string integrationTimeUnit);
        void SetSpectrometerAverage(int ave);
        
        void SetSpectrometerBXR(int bxr);

        void SetSpectrometerIntegratioTime(int intTime, string intTimeUnit);

        void SetSeriesIndex(int index);

        void SetSeriesName(String seriesName);

        void SetSeriesState(string seriesState);

        void SetSeriesWidth(int width);

        void SetSeriesColor(uint seriesColor);

        void SetSeriesMode(string mode);

        void SetSeriesChannel(string channel);

        void SetIsAntiStocks(bool isAntiStocks);

        void SetIsNonlinear(bool isNonlinear);

        void SetChromaInfo(IList<double> chromaList);

////GetInfo
        string GetSeriesState();

        int GetAverage();

        int GetWindowsOfBox();

        /// <summary>
        /// The number and its unit string come back from separate getters.
        /// </summary>
        int GetIntegrationTime();
        string GetIntegrationTimeUnit();

        int GetSpectrometerIndex();

        string GetSpectrometerName();

        string GetSpectrometerSeiralNumber();

        string GetSeriesName();

        int GetSeriesIndex();

        bool IsNonlinear();

        IList<double> GetChromaInfo();

        bool IsAntiStocks();

        int GetSeriesWidth();

        uint GetSeriesColor();

        string GetSeriesMode();

        string GetSeriesChannel();

        /// <summary>
        /// SetXYValues takes the wavelength and value arrays together, and SetYValues takes only
        /// the value array. SetOriginValues takes a third array, and the getters below return
        /// wavelength, counts and origin counts.
        /// </summary>
        void SetXYValues(double[] wavelength, double[] value);

        void SetYValues(double[] value);

        void SetOriginValues(double[] c);

        double[] GetWavelength();

        double[] GetCounts();

        double[] GetOriginCounts();

        string GetWavelengthRangeStart();

        string GetWavelengthRangeEnd();

    }
}
