/*
 * Drives a 2048-pixel USB spectrometer that has a TEC controller. The constructor opens the device
 * and the controller, sends the integration time and trigger mode, and loads the device's list of
 * bad pixels. A spectrum flows from SendSpectrum through SendSpectrumSingle, which waits until the
 * device is ready and reads one frame. SendSpectrum then drops an all-zero frame, patches the bad
 * pixels, stores the result in Counts and passes it to every Processor. SendSpectrumFlag and
 * ReadTemperatureFlag are checked and set under flagLock, so a spectrum read and a TEC temperature
 * read never both talk to the device; a temperature request made during a spectrum read returns
 * the cached value. Most other overrides forward reads and writes of device-memory fields to the
 * instruction object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CyUSB;

namespace SolbeRa
{
    class NOPXV3_2 : USBSpectrometer
    {
        #region Properties

        /// <summary>
        /// Holds the object most recently built by GetInstance; each GetInstance call replaces it
        /// with a newly constructed device.
        /// </summary>
        private static NOPXV3_2 m_Singleton;
        /// <summary>
        /// Last temperature read from the TEC controller. getTECTemperature returns it unchanged
        /// while a spectrum read is running, and it is 0.0 until the first successful read.
        /// </summary>
        private double temperature;
        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// Set by SendSpectrumSingle from the moment it claims the device until its finally block
        /// runs; getTECTemperature checks it under flagLock and skips the hardware read while it is
        /// set.
        /// </summary>
        private bool sendSpectrumFlag;
        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }
        /// <summary>
        /// Counterpart of SendSpectrumFlag for temperature reads: getTECTemperature sets it under
        /// flagLock, and SendSpectrumSingle polls every 1 ms until it is clear.
        /// </summary>
        private bool readTemperatrueFlag;
        /// <summary>
        /// Makes the check of one flag and the setting of the other a single step, so the two kinds
        /// of read cannot both claim the device; the flags are cleared outside the lock.
        /// </summary>
        private readonly object flagLock = new object();
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }
        
         /// <summary>
         /// Pixel indices the device reports as bad, filled once in the constructor and patched on
         /// every SendSpectrum call.
         /// </summary>
         private List<int> BadPointIndex = new List<int>();
        #endregion

        /// <summary>
        /// Order matters here. The instruction object needs its device list before
        /// OpenSpectrometerInstruction, Wavelength must be allocated before OpenSpectrometer fills
        /// it, and the device commands run only after the 500 ms pause that follows opening.
        /// </summary>
        private NOPXV3_2(int index,USBDeviceList usbdl)
        {
            WavelengthCorrection = new double[4];
            instruction.checkData = false;
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            this.ClassName = "NOVA2+Px";
            this.NumberOfPixels = 2048;
            this.Wavelength = new double[this.NumberOfPixels];
            this.Counts = new double[this.NumberOfPixels];
            this.IsTECControl = true;

            instruction.OpenSpectrometerInstruction(index);
            this.OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);
          
            System.Threading.Thread.Sleep(500);
            
            // Sends the inherited IntegrationTime so the device matches the value the object
            // reports; if the transfer fails, the property simply keeps that value.
            this.SetIntegrationTimeToSpectrometer(IntegrationTime);
            this.SetTriggerMode(0);
            // Fills BadPointIndex by reference; SendSpectrum patches only when the list ends up
            // with 1 to 7 entries.
            instruction.ReadNovaV3_2BadPoints(ref BadPointIndex);
            instruction.SpectrometerLock = "solbera";
           }

        /// <summary>
        /// Builds and opens a new device object on every call and stores it in m_Singleton before
        /// returning it.
        /// </summary>
        public static NOPXV3_2 GetInstance(int index,USBDeviceList usbdl)
        {
            m_Singleton = new NOPXV3_2(index,usbdl);
            return m_Singleton;
        }

        /// <summary>
        /// Sets each Wavelength entry to its own pixel index, 0 to 2047, until SendWavelengths
        /// replaces these with calibrated values.
        /// </summary>
        public void OpenSpectrometer(int index)
        {
            int i;
            for (i = 0; i < this.NumberOfPixels; i++)
            {
                this.Wavelength[i] = i;
            }
        }
        /// <summary>
        /// Sends a five-byte command: byte 0 is 2 and bytes 1 to 4 carry intTime × 250, most
        /// significant byte first. For intTime 100, itTime is 25000 = 97 × 256 + 168, so the bytes
        /// are 2, 0, 0, 97, 168. IntegrationTime changes only when XferData returns true. A
        /// negative product makes Convert.ToByte throw; the empty catch swallows that, so
        /// IntegrationTime keeps its old value.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int itTime = intTime * 250;
            try
            {
                int count = 5;
                byte[] dataSend = new byte[count];
                dataSend[0] = System.Convert.ToByte(2);
                dataSend[1] = System.Convert.ToByte(itTime / (256 * 256 * 256) % 256);
                dataSend[2] = System.Convert.ToByte(itTime / (256 * 256) % 256);
                dataSend[3] = System.Convert.ToByte(itTime / (256) % 256);
                dataSend[4] = System.Convert.ToByte(itTime % 256);
                bool ret = ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref dataSend, ref count);
                if (ret)
                {
                    IntegrationTime = intTime;
                }
                // Waits 10 ms after the transfer whether or not XferData returned true; an
                // exception skips this wait.
                System.Threading.Thread.Sleep(10);
            }
            catch(System.Exception){ }
        }

        /// <summary>
        /// Stores the device's answer in SerialNumber as well as returning it.
        /// </summary>
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        public override double ReadTemperature()
        {
            return instruction.ReadTemperature();
        }

        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }
        /// <summary>
        /// Reads one frame and, unless it is all zero, patches bad pixels, stores it as Counts and
        /// passes it to every processor. An all-zero frame returns early, so Counts and the
        /// processors keep the previous spectrum.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            double[] data = SendSpectrumSingle();
            // Checks pixels 0 and 512 first so the full scan runs only when both are zero; this
            // needs more than 512 pixels, which the 2048-pixel frame has.
            if (data[0] == 0 && data[512] == 0)
            {
                int flag = 1;
                foreach (double v in data)
                {
                    if (v != 0)
                    {
                        flag = 0;
                        break;
                    }
                }
                if (flag == 1)
                {
                    return;
                }
            }
            // An edge pixel copies its neighbour, and an inner pixel takes the mean of its
            // neighbours, or its left one alone if the right one is also bad. Patches are applied in
            // order, so adjacent bad pixels use already-patched values.
            if (this.BadPointIndex.Count > 0 && this.BadPointIndex.Count <= 7)
            {
                // Patching is skipped when the list is empty or has more than 7 entries. Example:
                // with bad pixels 5 and 6 in that order, data[5] becomes data[4] because 6 is also
                // bad, and then data[6] becomes (data[4] + data[7]) / 2.
                foreach (int index in BadPointIndex)
                {

                    if (index == 0)
                    {
                        data[index] = data[index + 1];
                    }
                    else if (index == data.Length - 1)
                    {
                        data[data.Length - 1] = data[data.Length - 2];
                    }
                    else
                    {
                        data[index] = this.BadPointIndex.Contains(index + 1) ? data[index - 1] : (data[index - 1] + data[index + 1]) / 2;
                    }
                }
            }
            // Counts now refers to this newly read array, and each processor receives that same
            // array through SetCounts.
            this.Counts = data;
            SendDataToProcessor(withoutBK);
        }

        /// <summary>
        /// Claims the device by polling every 1 ms until no temperature read is running, then sets
        /// SendSpectrumFlag inside the same lock so getTECTemperature cannot start in between. It
        /// then waits for the ready signal and reads NumberOfPixels values. The finally block
        /// clears the flag even when the ready check or ReadData throws.
        /// </summary>
        private double[] SendSpectrumSingle()
        {
            while (true)
            {
                lock (flagLock)
                {
                    if (!this.ReadTemperatureFlag)
                    {
                        SendSpectrumFlag = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
            try{
            bool comm = false;
            while (true)
            {
                comm = instruction.ReadyReadDataFromSpectrometer();
                if (comm)
                {
                    break;
                }
                // Waits a tenth of IntegrationTime as milliseconds between polls, for example 10
                // ms for 100. Below 10 the quotient is 0, and Sleep(0) only yields the rest of the
                // time slice. The loop ends only when the ready check returns true or throws.
                int sleepTime = (int)(this.IntegrationTime / 10);
                if (sleepTime > 0)
                {
                    System.Threading.Thread.Sleep(sleepTime);
                }
                else
                {
                    System.Threading.Thread.Sleep(0);
                }
            }

            double[] data = new double[NumberOfPixels];
            instruction.ReadData(NumberOfPixels, data);
            return data;
            }
            finally
            {
                SendSpectrumFlag = false;
            }
        }
        /// <summary>
        /// Hands the current Counts array and the caller's withoutBK flag to each processor in list
        /// order.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor p in this.ProcessorList)
            {
                p.SetCounts(this.Counts, withoutBK);
            }
        }

        /// <summary>
        /// Reads the four coefficients from the device into WavelengthCorrection and returns that
        /// same array, which CalWavelength also reads.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }
        /// <summary>
        /// The coefficients must be read first because CalWavelength evaluates from
        /// WavelengthCorrection. Every processor then receives the same Wavelength array instance.
        /// </summary>
        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in this.ProcessorList)
            {
                p.SetWavelength(this.Wavelength);
            }
        }
        /// <summary>
        /// Evaluates c0 + c1·p + c2·p² + c3·p³ at the 1-based pixel number p = i + 1. With
        /// coefficients 400, 0.5, 0 and 0, Wavelength[0] is 400.5 and Wavelength[2047] is 400 + 0.5
        /// × 2048 = 1424.
        /// </summary>
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] =
                    WavelengthCorrection[0] +
                    WavelengthCorrection[1] * (i + 1) +
                    WavelengthCorrection[2] * Math.Pow((i + 1), 2) +
                    WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }


        public override string getStrayLightConstantFromSpectrometer()
        {
            // Stores the value in StrayLightConstant before returning it.
            this.StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        /// <summary>
        /// Each Write method stores one value in the device-memory slot named by an
        /// InSpectrometerMemoryBlock index and updates no local field, so SerialNumber keeps its
        /// old value until ReadSerialNumberFromSpectrometer runs again.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.SerialNumberIndex, sn);
        }
        /// <summary>
        /// Makes four separate writes, coefficient 1 to 4 in order. WavelengthCorrection and
        /// Wavelength change only when getWavelengthCorrection or SendWavelengths reads the
        /// coefficients back.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration1Index, w1);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration2Index, w2);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration3Index, w3);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration4Index, w4);
        }
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.StrayLightConstantIndex, staryLightConstant);
        }
        /// <summary>
        /// Makes eight separate writes, slot 1 to 8 in the order of the arguments.
        /// </summary>
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration1Index, nl1);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration2Index, nl2);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration3Index, nl3);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration4Index, nl4);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration5Index, nl5);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration6Index, nl6);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration7Index, nl7);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration8Index, nl8);
        }
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.PolynomialNonlinearityCalibration, Nonlinearity);
        }
        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.OpticalBenchConfigurationInfomationIndex, OpticalBench);
        }
        public override void WriteDetectorSerialNumber(string DetectorSerialNumber)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.DetectorSerialNumberIndex, DetectorSerialNumber);
        }
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.PCBVersionIndex, PCBVersion);
        }
        /// <summary>
        /// Maps 0 to normal, 1 to level, 2 to synchronous and 3 to posedge. Any other value sends
        /// nothing and leaves the device's trigger mode as it was.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case 0:
                    TriggerMode triggerMode1 = TriggerMode.normal;
                    instruction.SetTriggerOfMode(triggerMode1);
                    break;
                case 1:
                    TriggerMode triggerMode2 = TriggerMode.level;
                    instruction.SetTriggerOfMode(triggerMode2);
                    break;
                case 2:
                    TriggerMode triggerMode3 = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(triggerMode3);
                    break;
                case 3:
                    TriggerMode triggerMode4 = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(triggerMode4);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// These getters forward straight to the instruction object and, unlike
        /// ReadSerialNumberFromSpectrometer, store nothing.
        /// </summary>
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
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }

        public override void WriteNIRPointReport(String PointReport)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.NIRPointReport, PointReport);
        }

        public override void WriteFirmWareVersion(String FirmWareVersion)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.FirmWareVersionIndex, FirmWareVersion);
        }
        #region Function for TECController

        /// <summary>
        /// Forwards to the TEC controller with a fixed second argument of 3, the same value
        /// getTECTemperature passes.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp,3);
        }

        /// <summary>
        /// Under flagLock, reads the hardware only when no spectrum read has SendSpectrumFlag set,
        /// and sets ReadTemperatureFlag so that SendSpectrumSingle waits. Otherwise it returns the
        /// cached Temperature at once. The finally block clears the flag even if the controller
        /// call throws, which lets a waiting spectrum read go ahead.
        /// </summary>
        public override double getTECTemperature()
        {
            bool readNow;
            lock (flagLock)
            {
                readNow = !this.SendSpectrumFlag;
                if (readNow)
                {
                    this.ReadTemperatureFlag = true;
                }
            }
            if (readNow)
            {
                try
                {
                    // Updates the cache before returning, so a later call made during a spectrum
                    // read returns this value.
                    this.Temperature = tecController.getTECTemperature(3);
                    return this.Temperature;
                }
                finally
                {
                    this.ReadTemperatureFlag = false;
                }
            }
            else
            {
                return this.Temperature;
            }
        }

        /// <summary>
        /// The fan and TEC on/off calls go straight to the TEC controller and do not use the
        /// flagLock handshake.
        /// </summary>
        public override void SetFanOn()
        {
            tecController.SetFanOn();
        }

        public override void SetFanOff()
        {
            tecController.SetFanOff();
        }

        public override void SetTECOn()
        {
            tecController.SetTECOn();
        }

        public override void SetTECOff()
        {
            tecController.SetTECOff();
        }

        #endregion
    }
}
