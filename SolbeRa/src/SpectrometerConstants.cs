namespace SolbeRa
{
    /// <summary>
    /// USB product ids that SpectrometerFactory switches on (vendor id 0x4658). The values are this
    /// project's own choice; the CyUSB stand-in presents FX and NOVAV3 with the same numbers.
    /// </summary>
    enum NAME_PIDS
    {
        FX2000 = 0x1001,
        FX = 0x1002,
        FX_TEC = 0x1003,
        FX4000 = 0x1004,
        PG2000 = 0x1005,
        PG2000_PRO = 0x1006,
        PG4000 = 0x1007,
        PG2000_PRO_ES = 0x1008,
        NOVAV3 = 0x1009,
        NOPXV3 = 0x100A,
        NIR2500 = 0x100B,
        NIR1700 = 0x100C,
        NIR1700PX = 0x100D,
        NIR2500PX = 0x100E,
        NIR1900 = 0x100F,
        NIR2150 = 0x1010,
        NIR2200 = 0x1011,
        NIR2200PX = 0x1012,
        NIR1900PX = 0x1013,
        Sino2020 = 0x1014,
        Sino2040 = 0x1015,
        PGPlusGOLD = 0x1016,
    }

    /// <summary>
    /// First byte of a bulk command on endpoint 0x01.
    /// </summary>
    enum CommandSet
    {
        INT_TIME = 0x02,
    }

    /// <summary>
    /// The 20 information slots of the spectrometer's memory, read with 05 N and written with 06 N.
    /// </summary>
    enum InformationType
    {
        serialNumber = 0,
        wavelengthC0, wavelengthC1, wavelengthC2, wavelengthC3,
        strayLightConstant,
        nonlinearityC0, nonlinearityC1, nonlinearityC2, nonlinearityC3,
        nonlinearityC4, nonlinearityC5, nonlinearityC6, nonlinearityC7,
        polynomial_Nonlinearity_Calibration,
        optical_Bench_Configuration_Information,
        detector_Serial_Number,
        pcbversion,
        nirpoints,
        firmwareversion,
    }

    /// <summary>
    /// The same slots as InformationType, as int constants.
    /// </summary>
    static class InSpectrometerMemoryBlock
    {
        public const int SerialNumberIndex = (int)InformationType.serialNumber;
        public const int WavelengthCalibration1Index = (int)InformationType.wavelengthC0;
        public const int WavelengthCalibration2Index = (int)InformationType.wavelengthC1;
        public const int WavelengthCalibration3Index = (int)InformationType.wavelengthC2;
        public const int WavelengthCalibration4Index = (int)InformationType.wavelengthC3;
        public const int StrayLightConstantIndex = (int)InformationType.strayLightConstant;
        public const int NonlinearityCalibration1Index = (int)InformationType.nonlinearityC0;
        public const int NonlinearityCalibration2Index = (int)InformationType.nonlinearityC1;
        public const int NonlinearityCalibration3Index = (int)InformationType.nonlinearityC2;
        public const int NonlinearityCalibration4Index = (int)InformationType.nonlinearityC3;
        public const int NonlinearityCalibration5Index = (int)InformationType.nonlinearityC4;
        public const int NonlinearityCalibration6Index = (int)InformationType.nonlinearityC5;
        public const int NonlinearityCalibration7Index = (int)InformationType.nonlinearityC6;
        public const int NonlinearityCalibration8Index = (int)InformationType.nonlinearityC7;
        public const int PolynomialNonlinearityCalibration = (int)InformationType.polynomial_Nonlinearity_Calibration;
        public const int OpticalBenchConfigurationInfomationIndex = (int)InformationType.optical_Bench_Configuration_Information;
        public const int DetectorSerialNumberIndex = (int)InformationType.detector_Serial_Number;
        public const int PCBVersionIndex = (int)InformationType.pcbversion;
        public const int NIRPointReport = (int)InformationType.nirpoints;
        public const int FirmWareVersionIndex = (int)InformationType.firmwareversion;
    }
}
