using System;
using CyUSB;
using SolbeRa;


namespace  SolbeRa
{
    /// <summary>
    /// Driver for this detector family. WavelengthCorrection holds five coefficients, of which
    /// CalWavelength uses the first four.
    /// </summary>
    class CCD_Hamamatsu_S10420_Seires:USBSpectrometer
    {
        public CCD_Hamamatsu_S10420_Seires()
        {
            WavelengthCorrection = new double[5];
        }

        /**
		 * open Spectrometer
		 * @param index --> USBDeviceLIst Index
		 */
        public void OpenSpectrometer(int index)
        {
            // Fills Wavelength with pixel indices so it holds usable values before calibration is
            // read. This needs Wavelength sized to NumberOfPixels already.
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }

            // Only an exact "P2PR" product string triggers the verify call. Strings of seven or
            // more characters starting "P2PR.V2" in any case, and all other strings, return
            // without it.
            string productString = instruction.UsbDevList[index].Product;
            if (productString == "P2PR")
            {
                instruction.getVerifyInformation();
            }
            else if (((productString.Length >= 7) && ((productString.Substring(0, 7).ToUpper() == "P2PR.V2")||(productString.Substring(0,7)== "P2PR.V2"))))
            {
                return;
            }
            else
            {
                return;
            }
        }
		/**
		 * read serial number from spectrometer
		 * @return Serial Number
		 */
		public override string ReadSerialNumberFromSpectrometer() {
			SerialNumber=instruction.ReadSeiresNumber();
			return SerialNumber;
		}
		/**
		 * read temperature Value from spectromter, default unit is Celsius
		 * @return Temperature
		 */
		public override double ReadTemperature() {
			return instruction.ReadTemperature();
		}

        public override bool getSpecReadyFlag()
        {
          return  instruction.specReadyFlag();
        }
        public override void SendSpectrum(bool withoutBK)
        {
			// Polls until the instruction layer raises checkData. There is no timeout, so a device
			// that never signals blocks this thread.
			while (!instruction.checkData)
				instruction.ReadyReadDataFromSpectrometer();
			// The flag is cleared before reading, so the next call waits for a fresh frame.
			instruction.checkData = false;
            instruction.ReadData(NumberOfPixels, Counts);

            // Every processor receives the same Counts array, which the next read overwrites.
            SendDataToProcessor(withoutBK);
        }
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts,withoutBK);
            }
        }

        public  override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }
        /**
	 * read stray light coefficients from spectrometer
	 */
        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant=instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }
        public override void  SendWavelengths()
        {
           // Coefficients are re-read from the device on every call, so processors get wavelengths
           // matching the stored calibration.
           instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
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
                // Cubic in the 1-based pixel number. For example, with coefficients (500, 0.2, 0,
                // 0), pixel index 0 maps to 500.2 and index 9 to 502.
                Wavelength[m] = WavelengthCorrection[0]
                            + WavelengthCorrection[1] * (m + 1) + WavelengthCorrection[2]
                            * (Math.Pow((m + 1), 2)) + WavelengthCorrection[3]
                            * (Math.Pow((m + 1), 3));
            }
        }
         /**
         * Set Trigger Mode
         * @param Mode
         */
        public override void SetTriggerMode(int Mode) {
            // Modes 0 to 3 map to normal, level, synchronous and positive edge. Other values
            // change nothing.
            switch (Mode)
            {
                case 0:
                    {
                        TriggerMode _N = TriggerMode.normal;
                        instruction.SetTriggerOfMode(_N);
                        break;
                    }
                case 1:
                    {
                        TriggerMode _L = TriggerMode.level;
                        instruction.SetTriggerOfMode(_L);
                        break;
                    }
                case 2:
                    {
                        TriggerMode _S = TriggerMode.synchronous;
                        instruction.SetTriggerOfMode(_S);
                        break;
                    }
                    
                case 3:
                    {
                        TriggerMode _P = TriggerMode.posedge;
                        instruction.SetTriggerOfMode(_P);
                        break;
                    }

            }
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
           // Slot numbers 0 to 19 select the information field on the device. Reads elsewhere
           // assume this same layout.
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
             // Slots 1 to 4 hold the first four wavelength coefficients in order. This matches the
             // terms CalWavelength applies.
             instruction.writeInformationDouble(1,w1);
             instruction.writeInformationDouble(2, w2);
             instruction.writeInformationDouble(3, w3);
             instruction.writeInformationDouble(4, w4);
        }

        /**
        * write stray light constant to the spectrometer
        * @param staryLightConstant
        */
        public override void WriteStrayLightConstantToSpectrometer(String staryLightConstant)
        {
            instruction.writeInformationString(5,staryLightConstant);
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
            // Slots 6 to 13 hold the eight nonlinearity coefficients in order.
            instruction.writeInformationDouble(6,nl1);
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
