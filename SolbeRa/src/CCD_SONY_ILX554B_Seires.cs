/*
 * Drives USB CCD spectrometers that share one command set, with 2048- and 4096-pixel models that
 * add strobe, trigger-delay and GPIO control. Each model's constructor sets the pixel count and
 * allocates Wavelength and Counts. It then opens the device and the GPIO controller, and finally
 * sends the starting integration time and trigger mode 0. Spectra go from instruction.ReadData
 * into Counts and on to every processor in ProcessorList, and wavelengths are computed from
 * device-stored polynomial coefficients. Device information is read through instruction getters
 * and written into numbered information slots, for both strings and doubles.
 */
using System;
using System.Collections.Generic;

namespace SolbeRa
{
    class CCD_SONY_ILX554B_Seires : USBSpectrometer
    {
        public CCD_SONY_ILX554B_Seires()
        {
            // ReadWavelengthCalibrationCoefficients fills these slots; CalWavelength reads only
            // indices 0 to 3.
            WavelengthCorrection = new double[5];//memory not use in open function
        }

        public void OpenSpectrometer(int index)
        {
            // Placeholder wavelengths equal to the pixel index until SendWavelengths computes
            // calibrated ones.
            for (int i = 0; i < NumberOfPixels; i++) Wavelength[i] = i;

            String pName = instruction.UsbDevList[index].Product;
            // Names with at least seven characters are matched on their first seven characters.
            // The first prefix is compared after ToUpper; the second is compared exactly. The
            // length test keeps Substring from throwing on shorter names.
            if (pName.Length >=7 && ((pName.Substring(0, 7).ToUpper() == "FX2K.V2") || (pName.Substring(0, 7) == "PG2K.V2")))
            {
            }
            else if (pName == "FX2K" || pName == "PG2K")
            {
                // Only the two exact four-character names run the verification step; names with
                // the V2 prefixes and all other names do nothing here.
                instruction.getVerifyInformation();
            }
            else
            {
            }
        }

        /// <summary>
        /// The value read is also cached in SerialNumber.
        /// </summary>
        public override String ReadSerialNumberFromSpectrometer()
        { 
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;

        }

        public override Double ReadTemperature() // not used
        {
            return instruction.ReadTemperature();
        }

        public override Boolean getSpecReadyFlag() // not used
        {
            return instruction.specReadyFlag();
        }

        /// <summary>
        /// Keeps polling the device through ReadyReadDataFromSpectrometer until
        /// instruction.checkData is true. It then clears the flag before reading, so the next call
        /// polls again instead of passing straight through.
        /// </summary>
        public override void SendSpectrum(Boolean withoutBK)
        {

            while (!instruction.checkData) instruction.ReadyReadDataFromSpectrometer();
            instruction.checkData = false;       // This must be placed.
            instruction.ReadData(NumberOfPixels, Counts); // Can not make a copy of this function.
            SendDataToProcessor(withoutBK);
        }

        public void SendDataToProcessor(Boolean withoutBK)
        {
            // The same Counts array object goes to each processor and is overwritten by the next
            // read.
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }

        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            // Rereads the coefficients on every call and returns the shared array;
            // spectrometerIndex is not used.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        public override void SendWavelengths()
        {
            // The coefficients must be read first, because CalWavelength builds every wavelength
            // from them.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in ProcessorList)
            {
                p.SetWavelength(Wavelength);
            }
        }

        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                // A cubic in the 1-based pixel number x = i + 1, so pixel 0 gets c0 + c1 + c2 + c3
                // and pixel 2047 uses x = 2048.
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            // The value read is also cached in StrayLightConstant.
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        public override void SetTriggerMode(int Mode)
        {
            // Modes 0 to 3 select normal, level, synchronous and posedge; any other value sends
            // nothing and leaves the device's trigger mode unchanged.
            switch (Mode)
            {
                case 0:
                    TriggerMode tm = TriggerMode.normal;
                    instruction.SetTriggerOfMode(tm);
                    break;
                case 1:
                    TriggerMode tm1 = TriggerMode.level;
                    instruction.SetTriggerOfMode(tm1);
                    break;
                case 2:
                    TriggerMode tm2 = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(tm2);
                    break;
                case 3:
                    TriggerMode tm3 = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(tm3);
                    break;

            }
        }

        public override String getPCBVersionFromSpectrometer()
        {
            // Each information getter passes the device's answer through from instruction
            // unchanged and caches nothing.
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

        #region Write

        /// <summary>
        /// The slot numbers fix where each field is stored: 0 holds the serial number, 1 to 4 the
        /// wavelength coefficients, 5 the stray-light string, 6 to 13 the nonlinearity values, and
        /// 14 to 19 the remaining strings.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(0, sn);
        }

        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            // w1 to w4 go to slots 1 to 4 in order, and each is a separate device write.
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
            // The eight nonlinearity coefficients take slots 6 to 13, directly after the
            // stray-light string in slot 5.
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
            // Slot 14 takes a string even though getPolynomialNonlinearityCalibration returns a
            // Double.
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

        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }

        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }

        #endregion
    }

    /// <summary>
    /// A 2048-pixel model that reads without the base class's ready-wait and writes integration
    /// time straight to the USB out endpoint.
    /// </summary>
    class Sino2020 : CCD_SONY_ILX554B_Seires
    {
        // Process    ////////////////////
        private static Sino2020 singleton;
        private static readonly object syncObject = new object();
        /// <summary>
        /// Order matters: the device list is set before the device and the GPIO controller are
        /// opened, and both are open before OpenSpectrometer reads the product name.
        /// </summary>
        private Sino2020(int index, CyUSB.USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;

            ClassName = "Sino2020";
            NumberOfPixels = 2048;

            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);
            gpio.OpenGPIOController(usbdl, index);
            // Set only after the GPIO controller has been opened on the same device list and
            // index.
            IsFeatureSupportedGPIO = true;
            OpenSpectrometer(index);

            // IntegrationTime still holds its inherited starting value here, and SetTriggerMode(0)
            // sends the normal mode.
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public override void SendSpectrum(Boolean withoutBK)
        {
            // Unlike the base class, there is no polling for checkData; the flag is cleared and
            // the data is read immediately.
            instruction.checkData = false;       // This must be placed.
            instruction.ReadData(NumberOfPixels, Counts); // Can not make a copy of this function.
            SendDataToProcessor(withoutBK);
        }

        public override bool CloseContinueStrobe()
        {
            return instruction.CloseContinueStrobe();
        }

        public override bool OpenContinueStrobe()
        {
            return instruction.OpenContinueStrobe();
        }

        public override bool SetTriggerDelay(double delayTime, double pulseTime)
        {
            return instruction.SetTriggerDelay(delayTime, pulseTime);
        }

        public static Sino2020 GetInstance(int index, CyUSB.USBDeviceList usbdl)
        {
            // Each call builds a new instance and reopens the device and GPIO, replacing the
            // static field.
            singleton = new Sino2020(index, usbdl);
            return singleton;
        }

        // Override for features
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {

            // Values below 1 are sent as 1, while IntegrationTime keeps the original value, so 0
            // stores 0 but the device receives 2500.
            if (intTime < 1)
            {
                IntegrationTime = intTime; //us
                intTime = 1;
                // The time is scaled by 2500 and sent big-endian after command byte 0x02: 10 gives
                // 25000 = 0x000061A8, so the packet is 02 00 00 61 A8.
                intTime = intTime * 2500;
                int bufferSize = 5;
                byte[] buffer = new byte[bufferSize];
                buffer[0] = 0x02;
                buffer[1] = Convert.ToByte(intTime / 256 / 256 / 256 % 256);
                buffer[2] = Convert.ToByte(intTime / 256 / 256 % 256);
                buffer[3] = Convert.ToByte(intTime / 256 % 256);
                buffer[4] = Convert.ToByte(intTime % 256);
                (instruction.OutEndPoint as CyUSB.CyUSBEndPoint).XferData(ref buffer, ref bufferSize); // Reset Integration Time
            }
            else
            {
                IntegrationTime = intTime; //us
                // The product must fit an int, which allows intTime up to 858993; in that range
                // the top byte stays at or below 0x7F.
                intTime = intTime * 2500;
                int bufferSize = 5;
                byte[] buffer = new byte[bufferSize];
                buffer[0] = 0x02;
                buffer[1] = Convert.ToByte(intTime / 256 / 256 / 256 % 256);
                buffer[2] = Convert.ToByte(intTime / 256 / 256 % 256);
                buffer[3] = Convert.ToByte(intTime / 256 % 256);
                buffer[4] = Convert.ToByte(intTime % 256);
                (instruction.OutEndPoint as CyUSB.CyUSBEndPoint).XferData(ref buffer, ref bufferSize); // Reset Integration Time

            }
        }

        // GPIO related following
        public override void SetMuxBit(int bitPosition, bool valueTemp)
        {
            // Each GPIO call goes straight to the gpio controller opened in the constructor; bit
            // positions and array lengths are not checked in this class.
            gpio.setMuxBit(bitPosition, valueTemp);
        }

        public override void SetMuxBits(bool[] values)
        {
            gpio.setMuxBits(values);
        }

        public override void setDirectionBit(int bitPosition, bool valueTemp)
        {
            gpio.setDirectionBit(bitPosition, valueTemp);
        }

        public override void setDirectionBits(bool[] values)
        {
            gpio.setDirectionBits(values);
        }

        public override void setValueBit(int bitPosition, bool valueTemp)
        {
            gpio.setValueBit(bitPosition, valueTemp);
        }

        public override void setValueBits(bool[] values)
        {
            gpio.setValueBits(values);
        }

        public override bool[] getValueBits()
        {
            return gpio.getValueBits();
        }

        public override bool getValueBit(int bitPosition)
        {
            return gpio.getValueBit(bitPosition);
        }
    }

    /// <summary>
    /// A 4096-pixel model built the same way as Sino2020: it has the same immediate read, the same
    /// endpoint packet for integration time, and the same GPIO forwarding.
    /// </summary>
    class Sino2040 : CCD_SONY_ILX554B_Seires
    {
        // Process    ////////////////////
        private static Sino2040 singleton;
        private static readonly object syncObject = new object();
        private Sino2040(int index, CyUSB.USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;

            ClassName = "Sino2040";
            NumberOfPixels = 4096;

            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);
            gpio.OpenGPIOController(usbdl, index);
            IsFeatureSupportedGPIO = true;
            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public override void SendSpectrum(Boolean withoutBK)
        {
           // No wait on checkData; the flag is cleared and ReadData fills all 4096 counts at once.
           instruction.checkData = false;       // This must be placed.
            instruction.ReadData(NumberOfPixels, Counts);

                SendDataToProcessor(withoutBK);

        }
        

        public override bool CloseContinueStrobe()
        {
            return instruction.CloseContinueStrobe();
        }

        public override bool OpenContinueStrobe()
        {
            return instruction.OpenContinueStrobe();
        }

        public override bool SetTriggerDelay(double delayTime, double pulseTime)
        {
            return instruction.SetTriggerDelay(delayTime, pulseTime);
        }

        public static Sino2040 GetInstance(int index, CyUSB.USBDeviceList usbdl)
        {
            // Each call makes a new instance and reopens the device, replacing the static field.
            singleton = new Sino2040(index, usbdl);
            return singleton;
        }

        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {

            // Times below 1 are stored as given but sent as 1, which is 2500 after scaling.
            if (intTime < 1)
            {
                IntegrationTime = intTime; //us
                intTime = 1;
                intTime = intTime * 2500;
                int bufferSize = 5;
                byte[] buffer = new byte[bufferSize];
                buffer[0] = 0x02;
                buffer[1] = Convert.ToByte(intTime / 256 / 256 / 256 % 256);
                buffer[2] = Convert.ToByte(intTime / 256 / 256 % 256);
                buffer[3] = Convert.ToByte(intTime / 256 % 256);
                buffer[4] = Convert.ToByte(intTime % 256);
                (instruction.OutEndPoint as CyUSB.CyUSBEndPoint).XferData(ref buffer, ref bufferSize); // Reset Integration Time
            }
            else
            {
                IntegrationTime = intTime; //us
                // Scaled by 2500 into four big-endian bytes after 0x02, so 100 gives 250000 =
                // 0x0003D090 and the packet 02 00 03 D0 90.
                intTime = intTime * 2500;
                int bufferSize = 5;
                byte[] buffer = new byte[bufferSize];
                buffer[0] = 0x02;
                buffer[1] = Convert.ToByte(intTime / 256 / 256 / 256 % 256);
                buffer[2] = Convert.ToByte(intTime / 256 / 256 % 256);
                buffer[3] = Convert.ToByte(intTime / 256 % 256);
                buffer[4] = Convert.ToByte(intTime % 256);
                (instruction.OutEndPoint as CyUSB.CyUSBEndPoint).XferData(ref buffer, ref bufferSize); // Reset Integration Time

            }
        }

        // GPIO related following
        public override void SetMuxBit(int bitPosition, bool valueTemp)
        {
            // Bit-level calls forward to gpio unchanged and need the GPIO controller that the
            // constructor opened.
            gpio.setMuxBit(bitPosition, valueTemp);
        }

        public override void SetMuxBits(bool[] values)
        {
            gpio.setMuxBits(values);
        }

        public override void setDirectionBit(int bitPosition, bool valueTemp)
        {
            gpio.setDirectionBit(bitPosition, valueTemp);
        }

        public override void setDirectionBits(bool[] values)
        {
            gpio.setDirectionBits(values);
        }

        public override void setValueBit(int bitPosition, bool valueTemp)
        {
            gpio.setValueBit(bitPosition, valueTemp);
        }

        public override void setValueBits(bool[] values)
        {
            gpio.setValueBits(values);
        }

        public override bool[] getValueBits()
        {
            return gpio.getValueBits();
        }

        public override bool getValueBit(int bitPosition)
        {
            return gpio.getValueBit(bitPosition);
        }
    }
}
