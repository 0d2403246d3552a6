/*
 * Drives a NIR spectrometer through the shared instruction object: it reads a frame of counts,
 * runs a dead-pixel hook, hands the frame to every registered processor, and reads or writes
 * numbered information slots on the device. A lock with Monitor wait and pulse makes a spectrum
 * read and a temperature read exclude each other. SendSpectrum waits while the temperature flag is
 * set, and setting that flag to true waits while a spectrum read is flagged. Wavelengths are plain
 * pixel indices after OpenSpectrometer and become the calibrated cubic only after SendWavelengths
 * reads the coefficients.
 */
using System;
using System.Threading;

namespace SolbeRa
{
    /// <summary>
    /// NIR model; SendSpectrumFlag and ReadTemperatureFlag keep a spectrum read and a temperature
    /// read from overlapping.
    /// </summary>
    class CCD_Hamamatsu_G9208_Seires : USBSpectrometer
    {
        private double temperature;
        /// <summary>
        /// Volatile so the getters can read the flags without taking flagLock; every write goes
        /// through flagLock so waiters are pulsed.
        /// </summary>
        private volatile bool sendSpectrumFlag;
        private volatile bool readTemperatrueFlag;
        private readonly object flagLock = new object();

        public double Temperature { get => temperature; set => temperature = value; }

        /// <summary>
        /// PulseAll wakes a thread blocked in the ReadTemperatureFlag setter so it rechecks the
        /// spectrum flag.
        /// </summary>
        public bool SendSpectrumFlag { get => sendSpectrumFlag; set { lock (flagLock) { sendSpectrumFlag = value; Monitor.PulseAll(flagLock); } } }

        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set
            {
                // Setting true blocks with no timeout until no spectrum read is flagged; setting
                // false never waits, and its PulseAll releases SendSpectrum.
                lock (flagLock)
                {
                    while (value && sendSpectrumFlag) Monitor.Wait(flagLock);
                    readTemperatrueFlag = value;
                    Monitor.PulseAll(flagLock);
                }
            }
        }

        public CCD_Hamamatsu_G9208_Seires()
        {
            // getWavelengthCorrection returns this same array rather than a copy, and
            // CalWavelength reads only its first four entries.
            WavelengthCorrection = new double[5];//memory not use in open function
            SendSpectrumFlag = false;
            ReadTemperatureFlag = false;
            Temperature = 0;
        }

        public void OpenSpectrometer(int index)
        {
            // Until SendWavelengths runs, each wavelength equals its index, so pixel 3 reports 3.
            for (int i = 0; i < NumberOfPixels; i++) Wavelength[i] = i;
            // Same lock setting as the OLD model.
            instruction.SpectrometerLock = "";
        }

        public override String ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        /// <summary>
        /// Returns a constant without touching the device, and the Temperature property is not
        /// updated.
        /// </summary>
        public override Double ReadTemperature() // not used
        {
            return 25;
        }

        public override void SendSpectrum(Boolean withoutBK)
        {
            // Waits with no timeout while a temperature read is flagged. The flag is set before the
            // command so a temperature reader can see a read is in progress; it stays set if any
            // step below throws.
            lock (flagLock)
            {
                while (readTemperatrueFlag) Monitor.Wait(flagLock);
                sendSpectrumFlag = true;
            }
            instruction.WriteNIRCommand();
            instruction.ReadyReadDataFromNIR();
            while (!instruction.checkData) instruction.ReadyReadDataFromNIR();
            instruction.ReadNIRData(NumberOfPixels, Counts);
            // 10 ms pause after each read, which adds to the time of every frame.
            System.Threading.Thread.Sleep(10);
            // The counts are corrected before processors see them; the default does nothing and
            // subclasses may override it.
            this.DeadPixelsProcessor();
            SendDataToProcessor(withoutBK);
            // Cleared through the property so the pulse lets a pending ReadTemperatureFlag = true
            // proceed; if an earlier step throws, this line is skipped.
            SendSpectrumFlag = false;
        }

        private void SendDataToProcessor(Boolean withoutBK)
        {
            // Every processor gets the same Counts array, so a processor that changes it changes
            // what the later processors see.
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }

        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            // Processors receive the Wavelength array only after CalWavelength has refilled it in
            // place.
            foreach (Processor p in ProcessorList)
            {
                p.SetWavelength(Wavelength);
            }
        }

        private void CalWavelength()
        {
            // Example with coefficients {400, 2, 0.01, 0}: index 0 uses pixel 1, giving 400 + 2 +
            // 0.01 = 402.01, and index 1 uses pixel 2, giving 404.04.
            for (int i = 0; i < NumberOfPixels; i++)
            {
                // Cubic in the 1-based pixel number, the same as the CCD models.
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }


        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        public override String getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        public override String getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

        public override String getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }

        public override String getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }

        public override Double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }

        public override String getNIRPointReport()
        {
            return instruction.getNIRPointReport();
        }

        /// <summary>
        /// SendSpectrum calls this after the counts are read and before any processor gets them.
        /// </summary>
        public virtual void DeadPixelsProcessor() { }

        #region Write

        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            // The write methods share one slot map: 0 serial number, 1 to 4 wavelength
            // coefficients, 5 stray light, 6 to 13 nonlinearity, 14 to 17 and 19 strings, 18
            // bytes.
            instruction.writeInformationString(0, sn);
        }

        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            // The four values are written one slot at a time, so a failure partway leaves the
            // earlier slots already written.
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);
        }

        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }

        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            instruction.writeInformationDouble(6, nl1);
            instruction.writeInformationDouble(7, nl2);
            instruction.writeInformationDouble(8, nl3);
            instruction.writeInformationDouble(9, nl4);
            instruction.writeInformationDouble(10, nl5);
            instruction.writeInformationDouble(11, nl6);
            instruction.writeInformationDouble(12, nl7);
            instruction.writeInformationDouble(13, nl8);
        }

        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }

        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }

        public override void WriteDetectorSerialNumber(string DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }

        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }

        /// <summary>
        /// Slot 18 takes raw bytes: the text is split on single spaces and each part is parsed as a
        /// decimal 0 to 255. Example: "12 200 7" gives {12, 200, 7}. A double space or a value
        /// above 255 throws before anything is written.
        /// </summary>
        public override void WriteNIRPointReport(string PointReport)
        {
            string t = PointReport;
            // Split keeps empty parts, so an empty string or a trailing space also yields an empty
            // part, which Convert.ToByte rejects with FormatException; "-1" throws
            // OverflowException.
            string[] tt = t.Split(' ');
            byte[] tb = new byte[tt.Length];
            for (int i = 0; i < tt.Length; i++)
            {
                tb[i] = Convert.ToByte(tt[i]);
            } 
            // The byte count equals the number of space-separated parts, so "5" writes one byte.
            instruction.writeInformationByteArray(18, tb);
        }

        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            // Firmware text goes to slot 19, after the byte slot 18 used by the point report.
            instruction.writeInformationString(19, FirmWareVersion);
        } 
        #endregion
    }
}
