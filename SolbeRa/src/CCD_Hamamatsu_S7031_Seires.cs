using System;
using System.Threading;
using CyUSB;


namespace SolbeRa
{
    /// <summary>
    /// Driver that reads over the NOVA command set. WavelengthCorrection holds four cubic
    /// coefficients.
    /// </summary>
    class CCD_Hamamatsu_S7031_Seires:USBSpectrometer
    {
	   private double temperature;
	   private volatile bool sendSpectrumFlag;
	   private volatile bool readTemperatrueFlag;
	   private readonly object flagLock = new object();

	   public double Temperature{
		        get {return temperature;}
				set {temperature = value;}
            }
	   public bool SendSpectrumFlag{
		   get {return sendSpectrumFlag;}
           set {lock (flagLock) { sendSpectrumFlag = value; Monitor.PulseAll(flagLock); }}
	   }
	   public bool ReadTemperatureFlag{
		   get {return readTemperatrueFlag;}
           set {
               lock (flagLock)
               {
                   while (value && sendSpectrumFlag) Monitor.Wait(flagLock);
                   readTemperatrueFlag = value;
                   Monitor.PulseAll(flagLock);
               }
           }
	   }

	   public CCD_Hamamatsu_S7031_Seires() {
		   WavelengthCorrection = new double[4];

		   SendSpectrumFlag = false;
		   ReadTemperatureFlag = false;
		   Temperature=0;
		}
		/**
		 * open Spectrometer
		 * @param index --> USBDeviceLIst Index
		 */
        public void OpenSpectrometer(int index)
        {
            // The calibration is read before computing wavelengths. This requires NumberOfPixels
            // and Wavelength to be set by the caller first.
            getWavelengthCorrection(index);

            CalWavelength();

              instruction.SpectrometerLock = "";
        }

		/**
		 * read serial number from spectrometer
		 * @return Serial Number
		 */
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber=instruction.ReadNOVASeiresNumber();
            return SerialNumber;
        }
		/**
		 * read temperature Value from spectromter, default unit is Celsius
		 * @return Temperature
		 */
        public override double ReadTemperature()
        {
            return instruction.ReadNOVAPCBTemperature();
        }

        public override bool getSpecReadyFlag()
        {
            return instruction.ReadyReadNOVADataFromSpectrometer();
        }
        public override void SendSpectrum(bool withoutBK)
        {
            lock (flagLock)
            {
                while (readTemperatrueFlag) Monitor.Wait(flagLock);
                sendSpectrumFlag = true;
            }

            while (!instruction.checkData)
            {
                // Polls at one tenth of the integration time. For example, 50 gives a 5 ms sleep.
                // Below 10 the loop only yields with Sleep(0).
                double ms = IntegrationTime/10.0;
                if (ms >= 1)
                {
                    System.Threading.Thread.Sleep((int)ms);
                }
                else
                {
                    
                    System.Threading.Thread.Sleep(0);
                }
                instruction.CheckNOVAData();
            }
            instruction.ReadNOVAData(NumberOfPixels, Counts);

            SendDataToProcessor(withoutBK);
            // The next command is issued only after processors have taken the current counts.
            // After that the ready flag is cleared.
            instruction.WriteNOVACommand();

            instruction.checkData = false;

            // Cleared last so a temperature reader waits through the whole transfer.
            SendSpectrumFlag = false;
        }
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts,withoutBK);
            }
        }

        /**
	  * read wavelength from spectrometer
	  */
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadNOVAWavelengthCalibrationCoefficientsFromSpectrometer(WavelengthCorrection);
            return WavelengthCorrection;
        }

        public override void SendWavelengths()
        {
            instruction.ReadNOVAWavelengthCalibrationCoefficientsFromSpectrometer(WavelengthCorrection);
            CalWavelength();

            foreach (Processor p in ProcessorList)
            {
                p.SetWavelength(Wavelength);
            }
        }

        private void CalWavelength()
        {
            for (int m = 0; m < NumberOfPixels; m++)
            {
                // Cubic in the 1-based pixel number. Coefficients (400, 0.5, 0, 0) map index 0 to
                // 400.5.
                Wavelength[m] = WavelengthCorrection[0]
                            + WavelengthCorrection[1] * (m + 1) + WavelengthCorrection[2]
                            * (Math.Pow((m + 1), 2)) + WavelengthCorrection[3]
                            * (Math.Pow((m + 1), 3));
            }
        }

        /**
	  * read stray light coefficients from spectrometer
	  */
        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant=instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }
        /**
        * read PCB version from spectrometer
        * @return the version of PCB
        */
        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        /**
        * read firmware version from spectrometer
        * @return the version of firmware
        */
        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

        /**
        * read optical bench configuration info from spectrometer
        * @return the configuration info of optical bench
        */
        public override string getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }
        public override string getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }
        public override string getNIRPointReport()
        {
            return instruction.getNIRPointReport();
        }
        /**
        * write Serial Number to the spectrometer
        * @param sn the serial number will be wrote to the memory
        */
        public override void  WriteSerialNumberToSpectrometer(string sn)
        {
           // Uses the same slot layout (0 to 19) as the other drivers.
           instruction.writeInformationString(0, sn);
        }
        /**
        * write wavelength calibration coefficients to the spectrometer
        * @param w1
        * @param w2
        * @param w3
        * @param w4
        */
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
             instruction.writeInformationDouble(1,w1);
             instruction.writeInformationDouble(2, w2);
             instruction.writeInformationDouble(3, w3);
             instruction.writeInformationDouble(4, w4);
        }

        /**
        * write stray light constant to the spectrometer
        * @param staryLightConstant
        */
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }

        /**
        * write nonlinearity correction coefficients to the spectrometer
        * @param nl1
        * @param nl2
        * @param nl3
        * @param nl4
        * @param nl5
        * @param nl6
        * @param nl7
        * @param nl8
        */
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
        /**
        * write polynomial nonlinearity calibration to the spectrometer
        * @param Nonlinearity
        */
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }
        /**
        * write optical bench configuration info to the spectrometer
        * @param OpticalBench
        */
        public override void WriteOpticalBenchConfigurationInfomation(String OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }
        /**
       * write detector serial number to the spectrometer
       * @param DetectorSerialNumber
       */
        public override void  WriteDetectorSerialNumber(String DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }
        /**
        * write PCB Version to the spectrometer
        * @param PCBVersion
        */
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }

        /**
       * write NIR Point Report to the spectrometer
       * @param PointReport
       */
        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }

        /**
       * write Firmware Version to the spectrometer
       * @param FirmWareVersion
       */
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }

    }
}
