/*
 * Drives a 256-pixel USB spectrometer that has a TEC cooler. The constructor opens the device
 * through the inherited instruction object and the TEC controller, sends the integration time and
 * normal trigger mode, and loads a list of bad pixel indices. SendSpectrum waits until the device
 * is ready, reads one frame into a new buffer, patches the bad pixels from nearby good ones,
 * stores the result in Counts and passes it to every registered Processor. Wavelengths come from a
 * cubic polynomial whose coefficients are read from the device. SendSpectrum and getTECTemperature
 * share flagLock and two flags so that a temperature query never runs during an acquisition; a
 * query made during one gets the cached value instead.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Threading;

namespace SolbeRa
{
    class NIR1700V2 : USBSpectrometer
    {
        /// <summary>
        /// Holds the instance most recently built by GetInstance; each call replaces it.
        /// </summary>
        private static NIR1700V2 m_Singleton;
        /// <summary>
        /// Last TEC temperature read by getTECTemperature. It starts at 0 and is returned unchanged
        /// whenever a read is skipped because a spectrum is being acquired.
        /// </summary>
        private double temperature = 0;
        /// <summary>
        /// Raised by SendSpectrum from the moment it claims the device under flagLock until its
        /// finally block; getTECTemperature checks it under the same lock before touching the TEC
        /// controller.
        /// </summary>
        private bool sendSpectrumFlag = false;
        /// <summary>
        /// Raised by getTECTemperature while it queries the TEC controller; SendSpectrum waits in 1
        /// ms steps until it is false before starting.
        /// </summary>
        private bool readTemperatrueFlag = false;
        /// <summary>
        /// Guards the check-and-set of both flags, so acquisition and temperature reading cannot
        /// both claim the device at once.
        /// </summary>
        private readonly object flagLock = new object();
        /// <summary>
        /// Bad pixel indices, filled once in the constructor. SendSpectrum finds runs of
        /// neighbouring bad pixels by checking whether consecutive entries differ by one, so it
        /// relies on ascending order.
        /// </summary>
        private List<int> BadPointIndex = new List<int>();

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// These accessors do no locking of their own; the coordination between acquisition and
        /// temperature reads happens through flagLock in the methods that use them.
        /// </summary>
        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }

        /// <summary>
        /// Order matters here: the device list must be set before
        /// OpenSpectrometerInstruction(index) opens the device, and the later integration-time,
        /// trigger and bad-point calls all go through that channel. NumberOfPixels must be 256
        /// before Wavelength and Counts are allocated from it.
        /// </summary>
        protected NIR1700V2(int index, USBDeviceList usbdl)
            : base()
        {
            WavelengthCorrection = new double[4];
            ProcessorList = new List<Processor>();

            ClassName = "NIR17S";
            NumberOfPixels = 256;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            IsTECControl = true;

            
            instruction.UsbDevList = usbdl;
            
            instruction.OpenSpectrometerInstruction(index);

            instruction.checkData = false;
            instruction.SpectrometerLock = "solbera";
            // Fills Wavelength with raw pixel indices; SendWavelengths later overwrites them with
            // calibrated values.
            OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);
            Thread.Sleep(500);
            // Sends the IntegrationTime value already held by the object; if the transfer fails
            // the field simply keeps that value.
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            // Mode 0 selects TriggerMode.normal.
            SetTriggerMode(0);

            // Loads the bad pixel list that every SendSpectrum call uses; an empty list means no
            // patching.
            instruction.ReadNIRV2BadPoints(ref BadPointIndex);
        }

        /// <summary>
        /// Builds a new device object on every call, even when one already exists, and records it
        /// in m_Singleton. The constructor is protected, so code outside the class hierarchy
        /// creates instances only through here.
        /// </summary>
        public static NIR1700V2 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NIR1700V2(index, usbdl);
            return m_Singleton;
        }

        /// <summary>
        /// Sets Wavelength[i] = i, so before calibration the x axis is just pixel numbers 0 to 255.
        /// </summary>
        public void OpenSpectrometer(int index)
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }
        }

        /// <summary>
        /// Sends a five-byte command: opcode 0x02, then intTime × 250 as a 32-bit big-endian value.
        /// For intTime 100 the value is 25000, giving bytes 0x02, 0, 0, 97, 168, since 97 × 256 +
        /// 168 = 25000. IntegrationTime is updated only when XferData reports success.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int intTimeInt = intTime * 250;
            // Any exception, such as OverflowException from Convert.ToByte when intTime is
            // negative, is caught and discarded, leaving IntegrationTime unchanged.
            try
            {
                int bufLen = 5;
                byte[] buf = new byte[5];
                buf[0] = 0x02;
                buf[1] = Convert.ToByte((intTimeInt / 256 / 256 / 256) % 256);
                buf[2] = Convert.ToByte((intTimeInt / 256 / 256) % 256);
                buf[3] = Convert.ToByte((intTimeInt / 256) % 256);
                buf[4] = Convert.ToByte(intTimeInt % 256);
                bool bResult = ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref buf, ref bufLen);
                if (bResult)
                {
                    IntegrationTime = intTime;
                }
                // Runs after every completed transfer, whether or not it succeeded.
                Thread.Sleep(10);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Caches the serial number in SerialNumber as well as returning it.
        /// </summary>
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }

        /// <summary>
        /// Acquires one frame in three phases: claim the device against getTECTemperature, poll
        /// until data is ready, then read NumberOfPixels values into a fresh buffer, patch bad
        /// pixels and publish. Counts and the processors are updated only when ReadData returns 1.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            // Spins in 1 ms steps until no temperature read is in progress. SendSpectrumFlag is
            // set inside the same lock, so the check and the claim cannot be split by a
            // temperature request.
            while(true)
            {
                lock (flagLock)
                {
                    if (!ReadTemperatureFlag)
                    {
                        SendSpectrumFlag = true;
                        break;
                    }
                }
                Thread.Sleep(1);
            }
            
            // The finally clears SendSpectrumFlag on every exit after the claim, including the
            // early return on a failed read and any exception, so temperature reads can resume.
            try
            {
                bool readyFlag = false;
                while (true)
                {
                    readyFlag = instruction.ReadyReadDataFromSpectrometer();
                    if (readyFlag)//判断是否正式开始读取光谱
                    {
                        break;
                    }
                    // The poll interval is a tenth of IntegrationTime: 100 gives 10, while any
                    // value below 10 gives 0, and Sleep(0) only yields the thread. The loop has no
                    // timeout, so it waits for as long as the device reports not ready.
                    int iTime = (int)(IntegrationTime / 10);
                    if (iTime > 0)
                    {
                        Thread.Sleep(iTime);
                    }
                    else
                    {
                        Thread.Sleep(0);
                    }
                }
                // A separate buffer is filled instead of Counts, so a failed read leaves the
                // previous spectrum in Counts untouched.
                double[] spectrumCounts = new double[Counts.Length];
                int mark = instruction.ReadData(NumberOfPixels, spectrumCounts);
                // Any result other than 1 abandons the frame, and the processors receive nothing
                // from this call.
                if (mark != 1)
                {
                    return;
                }
                // Patching runs only for 1 to 7 bad pixels; an empty list, or one with more than 7
                // entries, leaves the raw data as read. Each case replaces a bad pixel with the
                // mean of the nearest good pixels, or copies a single neighbour at the array ends.
                if (BadPointIndex.Count > 0 && BadPointIndex.Count <= 7)
                {
                    if (BadPointIndex.Count == 1)
                    {
                        // Example: bad pixel 50 becomes (counts[49] + counts[51]) / 2, pixel 0
                        // copies pixel 1, and pixel 255 copies pixel 254.
                        int index = BadPointIndex[0]; ;
                        if (index == 0)
                        {
                            spectrumCounts[index] = spectrumCounts[index + 1];
                        }
                        else if (index == (Counts.Length - 1))
                        {
                            spectrumCounts[Counts.Length - 1] = spectrumCounts[Counts.Length - 2];
                        }
                        else
                        {
                            spectrumCounts[index] = (spectrumCounts[index - 1] + spectrumCounts[index + 1]) / 2;
                        }
                    }
                    if (BadPointIndex.Count == 2)
                    {
                        int index1 = BadPointIndex[0]; ;
                        int index2 = BadPointIndex[1];
                        // Entries one apart form an adjacent pair, so neither can borrow from the
                        // other. At the start, pair (0,1) copies pixel 2 into both; at the end,
                        // pair (254,255) copies pixel 253 into both.
                        if (index2 - index1 == 1)
                        {
                            if (index1 == 0)
                            {
                                spectrumCounts[index1] = spectrumCounts[2];
                                spectrumCounts[index2] = spectrumCounts[2];
                            }
                            else if (index2 == (Counts.Length - 1))
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 - 1];
                                spectrumCounts[index2] = spectrumCounts[index1 - 1];
                            }
                            else
                            {
                                // Interior pair: both take the average of the good pixels on
                                // either side of the pair.
                                spectrumCounts[index1] = (spectrumCounts[index1 - 1] + spectrumCounts[index2 + 1]) / 2;
                                spectrumCounts[index2] = spectrumCounts[index1];
                            }
                        }
                        else
                        {
                            // Two separated pixels are each patched from their own immediate
                            // neighbours, following the single-pixel rule.
                            if (index1 == 0)
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 + 1];
                            }
                            else if (index1 == (Counts.Length - 1))
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 - 1];
                            }
                            else
                            {
                                spectrumCounts[index1] = (spectrumCounts[index1 - 1] + spectrumCounts[index1 + 1]) / 2;
                            }
                            if (index2 == 0)
                            {
                                spectrumCounts[index2] = spectrumCounts[index2 + 1];
                            }
                            else if (index2 == (Counts.Length - 1))
                            {
                                spectrumCounts[index2] = spectrumCounts[index2 - 1];
                            }
                            else
                            {
                                spectrumCounts[index2] = (spectrumCounts[index2 - 1] + spectrumCounts[index2 + 1]) / 2;
                            }
                        }
                    }
                    // The loop visits interior entries 1 to Count − 2 and compares each with its
                    // previous and next entries to see whether it sits inside a run. The first and
                    // last entries are recomputed inside the loop body, so with three entries this
                    // happens once, and with more entries on every pass.
                    if (BadPointIndex.Count >= 3)
                    {
                        for (int i = 1; i < (BadPointIndex.Count - 1); i++)
                        {
                            int indexi = BadPointIndex[i];
                            int indexj = BadPointIndex[i - 1];
                            int indexk = BadPointIndex[i + 1];
                            // When the pixel follows the previous bad pixel, the left source is
                            // indexj − 1. The right source is indexk + 1 when the next entry is
                            // also adjacent, otherwise indexi + 1. Example [10,11,12]: pixel 11
                            // becomes (counts[9] + counts[13]) / 2.
                            if (indexi - indexj == 1)
                            {
                                int right = (indexk - indexi == 1) ? indexk + 1 : indexi + 1;
                                if (indexj == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[right];
                                }
                                else if (indexi == (spectrumCounts.Length - 1) || right == spectrumCounts.Length)
                                {
                                    // Reaching this branch means the run touches the last pixel
                                    // (right equals the array length), so only the left source is
                                    // used.
                                    spectrumCounts[indexi] = spectrumCounts[indexj - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[right] + spectrumCounts[indexj - 1]) / 2;
                                }
                            }
                            else if (indexk - indexi == 1)
                            {
                                // The pixel starts a run. The right source steps past the next
                                // entry, and past entry i + 2 too when that continues the run.
                                // Example [20,40,41,42]: pixel 40 becomes (counts[39] +
                                // counts[43]) / 2.
                                int right = (i + 2 < BadPointIndex.Count && BadPointIndex[i + 2] - indexk == 1) ? BadPointIndex[i + 2] + 1 : indexk + 1;
                                if (indexi == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[2];
                                }
                                else if (indexk == (spectrumCounts.Length - 1) || right == spectrumCounts.Length)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[indexi - 1] + spectrumCounts[right]) / 2;
                                }
                            }
                            else
                            {
                                // An isolated pixel with no bad neighbour follows the single-pixel
                                // rule.
                                if (indexi == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi + 1];
                                }
                                else if (indexi == (Counts.Length - 1))
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[indexi + 1] + spectrumCounts[indexi - 1]) / 2;
                                }
                            }
                            // When the first entry starts a run, its right source lies past the
                            // second entry, or past the third when that continues the run.
                            // Continuing [10,11,12]: pixel 10 becomes (counts[9] + counts[13]) /
                            // 2.
                            int start = BadPointIndex[0];
                            int start1 = BadPointIndex[1];
                            if (start1 - start == 1)
                            {
                                int startRight = (BadPointIndex[2] - start1 == 1) ? BadPointIndex[2] + 1 : start1 + 1;
                                if (start == 0)
                                {
                                    spectrumCounts[start] = spectrumCounts[startRight];
                                }
                                else if (startRight == spectrumCounts.Length)
                                {
                                    spectrumCounts[start] = spectrumCounts[start - 1];
                                }
                                else
                                {
                                    spectrumCounts[start] = (spectrumCounts[start - 1] + spectrumCounts[startRight]) / 2;
                                }
                            }
                            else
                            {
                                // When the first entry stands alone, pixel 0 copies counts[2]; any
                                // other pixel takes the mean of its two neighbours.
                                if (start == 0)
                                {
                                    spectrumCounts[start] = spectrumCounts[2];
                                }
                                else
                                {
                                    spectrumCounts[start] = (spectrumCounts[start - 1] + spectrumCounts[start + 1]) / 2;
                                }
                            }
                            // When the last entry ends a run, it averages counts[end − 2] and
                            // counts[end + 1]; for [10,11,12] that is the already patched
                            // counts[10] and counts[13]. At the final pixel it copies
                            // counts[length − 3], which is pixel 253 for 256 pixels.
                            int end = BadPointIndex[BadPointIndex.Count - 1];
                            int end1 = BadPointIndex[BadPointIndex.Count - 2];
                            if (end - end1 == 1)
                            {
                                if (end == (spectrumCounts.Length - 1))
                                {
                                    spectrumCounts[end] = spectrumCounts[spectrumCounts.Length - 3];
                                }
                                else
                                {
                                    spectrumCounts[end] = (spectrumCounts[end - 2] + spectrumCounts[end + 1]) / 2;
                                }
                            }
                            else
                            {
                                if (end == (spectrumCounts.Length - 1))
                                {
                                    spectrumCounts[end] = spectrumCounts[spectrumCounts.Length - 3];
                                }
                                else
                                {
                                    spectrumCounts[end] = (spectrumCounts[end - 1] + spectrumCounts[end + 1]) / 2;
                                }
                            }
                        }
                    }
                }
                // The patched buffer replaces Counts, and the processors receive that same array.
                Counts = spectrumCounts;
                    SendDataToProcessor(withoutBK);
            }
            finally
            {
                SendSpectrumFlag = false;
            }
        }
        /// <summary>
        /// Sample standard deviation of Counts, dividing the summed squared deviations by n − 1.
        /// Example: counts {1, 3} have mean 2 and squared deviations summing to 2; dividing by 1
        /// and taking the root gives about 1.414.
        /// </summary>
        private double StdCounts()
        {
            double sum = 0;
            for (int i = 0; i < Counts.Length; i++)
            {
                sum += Counts[i];
            }
            double av = sum / Counts.Length;
            sum = 0;
            for (int i = 0; i < Counts.Length;i++ )
            {
                sum += Math.Pow(Counts[i] - av, 2);
            }
            return Math.Sqrt(sum / (Counts.Length - 1));
        }
        /// <summary>
        /// Hands the same Counts array, with the withoutBK flag from SendSpectrum, to each
        /// Processor in list order. With an empty ProcessorList the frame goes nowhere.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor processor in ProcessorList)
            {
                processor.SetCounts(Counts, withoutBK);
            }
        }

        /// <summary>
        /// Refreshes WavelengthCorrection from the device in place and returns that array itself,
        /// which is the same object SendWavelengths computes from.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }
        /// <summary>
        /// Rereads the four coefficients before computing, so each call reflects what is stored on
        /// the device. Every processor receives the same Wavelength array.
        /// </summary>
        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor processor in ProcessorList)
            {
                processor.SetWavelength(Wavelength);
            }
        }
        /// <summary>
        /// Cubic in the one-based pixel number n = i + 1: c0 + c1·n + c2·n² + c3·n³. Example:
        /// coefficients {900, 3, 0, 0} give 903 for pixel 0 and 1668 for pixel 255.
        /// </summary>
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow(i + 1, 2) + WavelengthCorrection[3] * Math.Pow(i + 1, 3);
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }
        /// <summary>
        /// Device information is stored in numbered slots: 0 holds the serial number, 1 to 4 the
        /// wavelength coefficients, 5 the stray-light constant, 6 to 13 the nonlinearity
        /// coefficients, and 14 to 19 the strings written by the methods below.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(0, sn);
        }

        /// <summary>
        /// w1 to w4 go to slots 1 to 4 in argument order.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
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
        /// Maps 0 to 3 onto normal, level, synchronous and posedge; any other value sends nothing
        /// and leaves the current mode in place.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case (0):
                    TriggerMode normal = TriggerMode.normal;
                    instruction.SetTriggerOfMode(normal);
                    break;
                case (1):
                    TriggerMode level = TriggerMode.level;
                    instruction.SetTriggerOfMode(level);
                    break;
                case (2):
                    TriggerMode synchronous = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(synchronous);
                    break;
                case (3):
                    TriggerMode posedge = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(posedge);
                    break;
            }
        }

        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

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

        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }

        /// <summary>
        /// Passes straight through to the TEC controller with a fixed second argument of 4, the
        /// same value getTECTemperature passes.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp, 4);
        }

        /// <summary>
        /// If a spectrum is being acquired, the sensor is not queried and the cached Temperature is
        /// returned, which is 0 before any successful read. Otherwise ReadTemperatureFlag is raised
        /// under the lock, which holds SendSpectrum back until the finally clears it, even if the
        /// TEC call throws.
        /// </summary>
        public override double getTECTemperature()
        {
            bool spectrumBusy;
            lock (flagLock)
            {
                spectrumBusy = SendSpectrumFlag;
                if (!spectrumBusy)
                {
                    ReadTemperatureFlag = true;
                }
            }
            if (spectrumBusy)
            {
                return Temperature;
            }
            else
            {
                try
                {
                    Temperature = tecController.getTECTemperature(4);
                    return Temperature;
                }
                finally
                {
                    ReadTemperatureFlag = false;
                }
            }
        }

        /// <summary>
        /// The fan and TEC switches go straight to the TEC controller without the flag handshake
        /// that temperature reads use.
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

    }
}
