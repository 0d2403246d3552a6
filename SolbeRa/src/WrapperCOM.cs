/*
 * Declares the COM-facing contract: the TriggerMode values, an internal trigger interface, and
 * WrapperCOM. WrapperCOM's members mostly take a spectrometer index and cover naming, acquisition,
 * calibration reads and writes, TEC and fan control, GPIO bits, photometric calculations and
 * strobe and trigger timing. The interface carries a fixed GUID and explicit DispIds, so COM
 * clients bind to those identifiers. With no InterfaceType attribute it is exposed as a dual
 * interface. Nothing here holds state.
 */
using System;
using System.Runtime.InteropServices;

namespace SolbeRa
{
    /// <summary>
    /// Underlying values are set explicitly because callers use the numbers; OLD_PG4000 casts
    /// normal to int 0 for SetTriggerMode.
    /// </summary>
    public enum TriggerMode
    {
        /**
	    * normal trigger mode
	    */
        normal = 0,
        /**
         * level trigger mode
         */
        level = 1,
        /**
         * synchronization trigger mode
         */
        synchronous = 2,
        /**
         * edge trigger model with rising edges
         */
        posedge = 3,
        /**
         * edge trigger model with falling Edges
         */
        negedge = 4,
    }


    /// <summary>
    /// Internal, so it stays outside the COM contract, and it takes the enum itself rather than an
    /// int.
    /// </summary>
    internal interface TriggerModeControl
    {
        void SetTriggerOfMode(TriggerMode trigger);
    }

    /// <summary>
    /// Changing the GUID or any DispId breaks compiled clients bound to them. DispIds run 1 to 39,
    /// then 41 to 57.
    /// </summary>
    [ComVisible(true)]
    [Guid("64616415-E804-40A9-805C-7425B82CE43C")]
    public interface WrapperCOM
    {
        /// <summary>
        /// Open all Spectrometers, a identical interface with openAllSpectrometers() in java layer,
        /// open all of spectrometers that attached on this computer.
        /// </summary>
        [DispId(1)]
        int OpenAllSpectrometers();

        [DispId(2)]
        string getName(int spectrometerIndex);

        [DispId(3)]
        string getSerialNumber(int spectrometerIndex);

        [DispId(4)]
        int getNumberOfPixels(int spectromerterIndex);

        [DispId(5)]
        void setBoxcarWidth(int spectrometerIndex, int numberOfPixelsOnEitherSideOfCenter);

        [DispId(6)]
        void setIntegrationTime(int spectrometerIndex, int time);

        [DispId(7)]
        void setScansToAverage(int spectrometerIndex, int numberOfScansToAverage);

        /// <summary>
        /// Returned double arrays reach COM clients as SAFEARRAYs of doubles.
        /// </summary>
        [DispId(8)]
        double[] getWavelengths(int spectromerterIndex);

        [DispId(9)]
        double[] getSpectrum(int spectrometerIndex);

        [DispId(10)]
        double[] getAllPixels(int spectrometerIndex);

        [DispId(11)]
        double[] getCorrectForDetectorNonlinearity(int spectrometerIndex);

        [DispId(12)]
        double[] getWavelengthCorrection(int spectrometerIndex);

        [DispId(13)]
        double getFeatureControllerBoardTemperature(int spectrometerIndex);

        /// <summary>
        /// The stray light constant is read as a string and written back as a string through
        /// writeStrayLightConstantToSpectrometer.
        /// </summary>
        [DispId(14)]
        String getStrayLightConstant(int spectrometerIndex);

        #region externalTrigger

        /// <summary>
        /// triggerMode is a plain int, while TriggerMode declares values 0 to 4.
        /// </summary>
        [DispId(15)]
        void setExternalTriggerMode(int spectrometerIndex, int triggerMode);

        #endregion externalTrigger

        [DispId(16)]
        bool getSpecReadyFlag(int spectrometerIndex);

        #region NIR add method

        [DispId(17)]
        bool isTECControl(int spectrometerIndex);

        /// <summary>
        /// The set point is a Celsius temperature passed as a double.
        /// </summary>
        [DispId(18)]
        void setDetectorSetPointCelsius(int spectrometerIndex, double Temperature);

        [DispId(19)]
        double getFeatureControllerThermoElectric(int spectrometerIndex);

        [DispId(20)]
        void setFanOn(int spectrometerIndex);

        [DispId(21)]
        void setFanOff(int spectrometerIndex);

        [DispId(22)]
        void setTECOn(int spectrometerIndex);

        [DispId(23)]
        void setTECOff(int spectrometerIndex);

        [DispId(24)]
        String getPCBVersion(int spectrometerIndex);

        [DispId(25)]
        String getFirmWareVersion(int spectrometerIndex);

        /// <summary>
        /// Read back as a double, while writePolynomialNonlinearityCalibration takes a string.
        /// </summary>
        [DispId(26)]
        double getPolynomialNonlinearityCalibration(int spectrometerIndex);

        [DispId(27)]
        string getNIRPointReport(int spectrometerIndex);

        [DispId(28)]
        string getOpticalBenchConfigurationInfoFromSpectrometer(int spectrometerIndex);

        [DispId(29)]
        string getDetectorSerialNumber(int spectrometerIndex);

        [DispId(30)]
        void writeSerialNumberToSpectrometer(int spectrometerIndex, string sn);

        /// <summary>
        /// Exactly four wavelength coefficients are passed as separate doubles rather than as an
        /// array.
        /// </summary>
        [DispId(31)]
        void writeWavelengthCalibrationCoefficientsToSpectrometer(int spectrometerIndex, double w1, double w2,
                                                                  double w3, double w4);

        [DispId(32)]
        void writeStrayLightConstantToSpectrometer(int spectrometerIndex, string staryLightConstant);

        /// <summary>
        /// Exactly eight nonlinearity coefficients are passed as separate doubles.
        /// </summary>
        [DispId(33)]
        void writeNonLinearityCorrectionCoefficientsToSpectrometer(int spectrometerIndex, double nl1, double nl2,
                                                                   double nl3, double nl4,
                                                                   double nl5, double nl6, double nl7, double nl8);

        [DispId(34)]
        void writePolynomialNonlinearityCalibration(int spectrometerIndex, string Nonlinearity);

        [DispId(35)]
        void writeOpticalBenchConfigurationInfomation(int spectrometerIndex, string OpticalBench);

        [DispId(36)]
        void writePCBVersionToSpectrometer(int spectrometerIndex, string PCBVersion);

        [DispId(37)]
        void writeDetectorSerialNumber(int spectrometerIndex, string DetectorSerialNumber);

        [DispId(38)]
        void writeNIRPointReport(int spectrometerIndex, string PointReport);

        [DispId(39)]
        void writeFirmWareVersion(int spectrometerIndex,string FirmWareVersion);


        [DispId(41)]
        string getSpectrometersVersion(int spectrometerIndex);

        #endregion NIR add method

        #region gpio

        #region value pin for EEPROM

        [DispId(42)]
        bool isFeatureSupportedGPIO(int spectrometerIndex);

        /// <summary>
        /// Single-bit and whole-array forms exist for mux, direction and value bits, each addressed
        /// by bitPosition in the single form.
        /// </summary>
        [DispId(43)]
        void setMuxValue(int spectrometerIndex, int bitPosition, bool bitValue);

        [DispId(44)]
        void setMuxValues(int spectrometerIndex, bool[] bitValues);

        [DispId(45)]
        void setDirectionBit(int spectrometerIndex, int bitPosition, bool direction);

        [DispId(46)]
        void setDirectionBits(int spectrometerIndex, bool[] directions);

        [DispId(47)]
        void setValueBit(int spectrometerIndex, int bitPosition, bool bitValue);

        [DispId(48)]
        void setValueBits(int spectrometerIndex, bool[] bitValues);

        /// <summary>
        /// getValueBits returns the bits as a bool array, and getValueBit returns one chosen by
        /// bitPosition.
        /// </summary>
        [DispId(49)]
        bool[] getValueBits(int spectrometerIndex);

        [DispId(50)]
        bool getValueBit(int spectrometerIndex, int bitPosition);

        #endregion value pin for EEPROM

        #endregion gpio

        #region imageFilter


        /// <summary>
        /// These photometric helpers take no spectrometer index.
        /// </summary>
        [DispId(51)]
        double getLuminousFlux(double illuminance, double s);

        [DispId(52)]
        double luminousIntensity(double luminousFlux, double sr);

        /// <summary>
        /// integrationTime is optional with default 1, exported to COM as an optional parameter
        /// with that default.
        /// </summary>
        [DispId(53)]
        double[] getIrradiance(int index, double[] counts, double[] bk, double[] irradianceC, int integrationTime = 1);

        [DispId(54)]
        double getIlluminance(double[] wavelengths, double[] irradiance);

        #endregion imageFilter


        #region ExternEvent

        /// <summary>
        /// The strobe and trigger-delay members report their outcome as a bool.
        /// </summary>
        [DispId(55)]
        bool openContinueStrobe(int spectrometerIndex);

        [DispId(56)]
        bool closeContinueStrobe(int spectrometerIndex);

        [DispId(57)]
        bool setTriggerDelay(int spectrometerIndex, double delayTime, double pulseTime);

        #endregion ExternEvent

    }
}
