/*
 * Drives a firmware-V2 NIR spectrometer over USB. It sets integration time and trigger mode, waits
 * for and reads a spectrum, repairs listed bad pixels, optionally smooths neighbouring pixels, and
 * passes counts and calibrated wavelengths to every registered Processor. Spectrum reads and TEC
 * temperature reads share the device, so SendSpectrum and getTECTemperature coordinate through two
 * flags guarded by flagLock. A temperature request that arrives during a spectrum read gets the
 * cached value instead. Calibration and descriptive data go to numbered information slots through
 * instruction, and wavelengths come from a cubic polynomial whose four coefficients are read back
 * from the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyUSB;

namespace SolbeRa
{
    internal class NIR2500V2 : USBSpectrometer
    {
        //----- NIR firmware V2 can read back temperature even during reading spectrum data which speeds up PGP+G V2 spectrometers greatly ---

        private static NIR2500V2 m_Singleton;

        /// <summary>
        /// When true, CaliOddEven averages neighbouring pixels after bad-pixel repair. The base
        /// constructor leaves it false and the PX subclasses set it true.
        /// </summary>
        protected bool odd_even;
        /// <summary>
        /// Multiplier on the whole spectrum's standard deviation. CaliOddEven uses it to decide
        /// whether two neighbouring pixels are close enough to average.
        /// </summary>
        protected double Multiple_Threshold=5;
        /// <summary>
        /// Pixel indices read from the device at construction. SendSpectrum repairs them only when
        /// there are 1 to 7 entries, and its adjacency tests compare consecutive entries, so they
        /// rely on ascending order.
        /// </summary>
        protected List<int> BadPointIndex=new List<int>();
        /// <summary>
        /// The last temperature actually read from the TEC controller. It is returned unchanged
        /// while a spectrum read holds the device and is 0 until the first successful read.
        /// </summary>
        private double temperature;
        public double Temperature
        {
           get { return temperature; }
           set { temperature = value; }
        }

        /// <summary>
        /// Set by SendSpectrum while it owns the device. getTECTemperature checks it under flagLock
        /// before touching the TEC.
        /// </summary>
        private bool sendSpectrumFlag;

        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }

        /// <summary>
        /// Set by getTECTemperature while it reads the TEC. SendSpectrum waits for it to clear
        /// before it starts.
        /// </summary>
        private bool readTemperatrueFlag;
        /// <summary>
        /// Makes checking one flag and setting the other a single step, so a spectrum read and a
        /// temperature read never both start.
        /// </summary>
        private readonly object flagLock = new object();

        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }

        /// <summary>
        /// Chained implicitly by the PX subclass constructors; it opens no device.
        /// </summary>
        protected NIR2500V2()
        {
        }
        /// <summary>
        /// Sets up the 256-pixel NIR25S model without smoothing. Wavelength must be sized before
        /// OpenSpectrometer fills it, and instruction must be opened before the integration-time
        /// write, which goes through its OutEndPoint.
        /// </summary>
        protected NIR2500V2(int index, USBDeviceList usbdl)
        {
            odd_even=false;
            WavelengthCorrection = new double[4];
            ProcessorList = new List<Processor>();
            ClassName = "NIR25S";
            NumberOfPixels = 256;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];
            IsTECControl = true;
            instruction.UsbDevList = usbdl;
            instruction.OpenSpectrometerInstruction(index);
            instruction.checkData = false;
            instruction.SpectrometerLock = "solbera";
            OpenSpectrometer(index);

            tecController.OpenTECController(usbdl, index);

            System.Threading.Thread.Sleep(500);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
           
            SetTriggerMode(0);
            // Fills BadPointIndex, which SendSpectrum reads for every spectrum.
            instruction.ReadNIRV2BadPoints(ref BadPointIndex);
        }

        /// <summary>
        /// Builds and opens a new device object on each call, overwriting m_Singleton rather than
        /// reusing it.
        /// </summary>
        public static NIR2500V2 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NIR2500V2(index, usbdl);
            return m_Singleton;
        }
        /// <summary>
        /// Fills Wavelength with the pixel indices 0 to NumberOfPixels-1 until SendWavelengths
        /// overwrites them with calibrated values. The index argument is not used.
        /// </summary>
        public void OpenSpectrometer(int index)
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = ((double)i);
            }
        }
        /// <summary>
        /// Sends a five-byte command: the command code, then intTime×250 as a 32-bit big-endian
        /// number. For intTime 4, uSecond is 1000, so the bytes after the code are 0, 0, 3 and 232.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            Int32 uSecond = intTime * 250;//一次积分时间是250us
            try
            {
                int len = 5;
                Byte[] command = new byte[len];
                command[0] = (byte)CommandSet.INT_TIME;
                command[1] = Convert.ToByte(uSecond / 256 / 256 / 256 % 256);
                command[2] = Convert.ToByte(uSecond / 256 / 256 % 256);
                command[3] = Convert.ToByte(uSecond / 256 % 256);
                command[4] = Convert.ToByte(uSecond % 256);

                // IntegrationTime changes only when the USB write reports success. A negative
                // intTime gives negative remainders, Convert.ToByte throws, and the catch leaves
                // the old value in place.
                bool writeSucess = instruction.OutEndPoint.XferData(ref command, ref len);
                if (writeSucess)
                {
                    IntegrationTime = intTime;
                }
                // The 10 ms pause follows every completed transfer attempt, whether it succeeded
                // or not.
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception)
            {

            }
        }
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber=instruction.ReadSeiresNumber();
            return SerialNumber;
        }
        public override bool getSpecReadyFlag()
        {

            return instruction.specReadyFlag();
        }

        /// <summary>
        /// Reads one spectrum and hands it to the processors. First it loops in 1 ms steps until no
        /// temperature read is running, then claims the device by setting SendSpectrumFlag under
        /// flagLock. The finally block releases the device on every exit, including the early
        /// return on a read error.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            while (true)
            {
                //wait for Temperature reading
                lock (flagLock)
                {
                    if (!ReadTemperatureFlag)
                    {
                        SendSpectrumFlag = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
            try
            {
                bool ready;
                int sleepTime;
                while (true)
                {
                    // Polls until a spectrum is ready, sleeping a tenth of IntegrationTime in
                    // milliseconds between polls (10 ms for 100). Below 10 the quotient is 0 and
                    // Sleep(0) only yields the thread.
                    ready = instruction.ReadyReadDataFromSpectrometer();
                    if (ready)
                    {
                        break;
                    }

                    sleepTime = (int)(IntegrationTime / 10.0);
                    if (sleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(sleepTime);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(0);
                    }
                }
                double[] readvalue = new double[Counts.Length];
                int result = instruction.ReadData(NumberOfPixels, readvalue);
                // ReadData reports success as 1. Any other value leaves Counts and the processors
                // untouched.
                if (result != 1)
                {
                    return; //error
                }
                // Bad-pixel repair runs only for 1 to 7 listed pixels; an empty list or more than
                // 7 entries skips it. Edge pixels copy a neighbour, and inner ones average values
                // from both sides.
                if ((0 < BadPointIndex.Count)&&(BadPointIndex.Count<=7))
                {
                    int num;

                    // A single bad pixel, for example pixel 100, becomes (v[99]+v[101])/2.
                    if (BadPointIndex.Count == 1)
                    {
                        num = BadPointIndex[0];
                        if (num == 0)
                        {
                            readvalue[num] = readvalue[(num + 1)];
                        }
                        else if (num == (Counts.Length - 1))
                        {
                            readvalue[num] = readvalue[num - 1];
                        }
                        else
                        {
                            readvalue[num] = (readvalue[num - 1] + readvalue[num + 1]) / 2;
                        }
                    }
                    if (BadPointIndex.Count == 2)
                    {
                        num = BadPointIndex[0];
                        int num2 = BadPointIndex[1];
                        // Two adjacent bad pixels at either end of the array copy the nearest good
                        // pixel; an adjacent pair in the middle takes the mean of its good neighbours.
                        if ((num2 - num) == 1) //两个坏点是相邻两个点
                        {
                            if (num == 0)
                            {
                                readvalue[num] = readvalue[2];
                                readvalue[num2] = readvalue[2];
                            }
                            else if (num2 == (Counts.Length - 1))
                            {
                                readvalue[num] = readvalue[(num - 1)];
                                readvalue[num2] = readvalue[(num - 1)];
                            }
                            else
                            {
                                readvalue[num] = (readvalue[num - 1] + readvalue[num2 + 1]) / 2;
                                readvalue[num2] = readvalue[num];
                            }
                        }
                        else  //两个坏点不是相邻两个点		
                        {
                            // Two separate bad pixels are repaired independently, each from its
                            // own neighbours. For example, pixels 10 and 20 become (v[9]+v[11])/2
                            // and (v[19]+v[21])/2.
                            if (num == 0)
                            {
                                readvalue[num] = readvalue[num + 1];
                            }
                            else if (num == (Counts.Length - 1))
                            {
                                readvalue[num] = readvalue[num - 1];
                            }
                            else
                            {
                                readvalue[num] = (readvalue[num - 1] + readvalue[num + 1]) / 2;
                            }

                            if (num2 == 0)
                            {
                                readvalue[num2] = readvalue[num2 + 1];
                            }
                            else if (num2 == (Counts.Length - 1))
                            {
                                readvalue[num2] = readvalue[num2 - 1];
                            }
                            else
                            {
                                readvalue[num2] = (readvalue[num2 - 1] + readvalue[num2 + 1]) / 2;
                            }

                        }
                    }

                    // With three or more entries, the loop repairs each interior entry k using its
                    // list neighbours a and b, and the average reaches past a or b when that
                    // neighbour is an adjacent bad pixel. The first and last entries are handled
                    // by the blocks after this branch, which run on every pass of the loop.
                    if (BadPointIndex.Count >= 3)
                    {
                        for (int i=1;i<BadPointIndex.Count-1;i++)
                        {
                            int k = BadPointIndex[i];
                            int a = BadPointIndex[i - 1];
                            int b = BadPointIndex[i + 1];
                            if ((k - a) == 1) //zeroout points are next to each other
                            {
                                // When b is also adjacent, right skips it too: bad pixels 10, 11
                                // and 12 give pixel 11 = (v[9]+v[13])/2.
                                int right = ((b - k) == 1) ? b + 1 : k + 1;
                                if (a == 0)
                                {
                                    readvalue[k] = readvalue[right];
                                }
                                else if (k == (readvalue.Length - 1) || right == readvalue.Length)
                                {
                                    readvalue[k] = readvalue[a - 1];
                                }
                                else
                                {
                                    // Uses right and a-1 because a is also bad, e.g. bad pixels 10
                                    // and 11 give pixel 11 = (v[12]+v[9])/2.
                                    readvalue[k] = (readvalue[right] + readvalue[a - 1]) / 2;
                                }
                            }
                            else if ((b - k) == 1)  //the zeroout point is next to the right point
                            {
                                // right skips b, and also skips the entry after b when that one is
                                // adjacent too. For example, bad pixels 5, 10 and 11 give pixel 10
                                // = (v[9]+v[12])/2.
                                int right = (i + 2 < BadPointIndex.Count && BadPointIndex[i + 2] - b == 1) ? BadPointIndex[i + 2] + 1 : b + 1;
                                if (k == 0)
                                {
                                    readvalue[k] = readvalue[2];
                                }
                                else if (b == (readvalue.Length - 1) || right == readvalue.Length)
                                {
                                    readvalue[k] = readvalue[k - 1];
                                }
                                else
                                {
                                    readvalue[k] = (readvalue[k - 1] + readvalue[right]) / 2;
                                }
                            }
                            else //zeroout points are n't next to each other
                            {
                                // An isolated bad pixel averages its two immediate neighbours.
                                if (k == 0)
                                {
                                    readvalue[k] = readvalue[k + 1];
                                }
                                else if (k == (Counts.Length - 1))
                                {
                                    readvalue[k] = readvalue[k - 1];
                                }
                                else
                                {
                                    readvalue[k] = (readvalue[k + 1] + readvalue[k - 1]) / 2;
                                }
                            }

                            //left point
                            int p = BadPointIndex[0];
                            // The first listed pixel p: when it starts an adjacent run, startRight
                            // is the first pixel after up to two more bad ones. When p stands
                            // alone, pixel 0 copies v[2] and any other p averages p-1 and p+1.
                            int q = BadPointIndex[1];
                            if ((q - p) == 1) //zeroout points are next to each other
                            {
                                int startRight = ((BadPointIndex[2] - q) == 1) ? BadPointIndex[2] + 1 : q + 1;
                                if(p==0)
                                {
                                   readvalue[p] = readvalue[startRight];
                                }
                                else if (startRight == readvalue.Length)
                                {
                                   readvalue[p] = readvalue[p - 1];
                                }
                                else
                                {
                                   // Skips p+1 because it is also bad (and p+2 when that is bad too),
                                   // e.g. bad pixels 4 and 5 give pixel 4 = (v[3]+v[6])/2.
                                   readvalue[p] =(readvalue[p - 1] + readvalue[startRight]) / 2;
                                }

                            }
                            else
                            {
                                 if(p==0)
                                {
                                   readvalue[p] = readvalue[2];
                                 }
                                 else
                                 {
                                    readvalue[p] = (readvalue[p-1] + readvalue[p + 1]) / 2;
                                 }
                      
                            }

                            //right point
                            int x = BadPointIndex[BadPointIndex.Count - 1];
                            // The last listed pixel x copies v[Length-3] when it is the final
                            // pixel of the array. After an adjacent bad y it averages x-2 and x+1,
                            // so bad pixels 99 and 100 give pixel 100 = (v[98]+v[101])/2;
                            // otherwise it averages x-1 and x+1.
                            int y = BadPointIndex[BadPointIndex.Count - 2];
                            if ((x - y) == 1)  //zeroout points are next to each other
                            {
                                if (x == (readvalue.Length - 1))
                                {
                                    readvalue[x] = readvalue[readvalue.Length - 3];
                                }
                                else
                                {
                                    readvalue[x] = (readvalue[x - 2] + readvalue[x + 1]) / 2;
                                }

                            }
                            else
                            {
                                if (x == (readvalue.Length - 1))
                                {
                                    readvalue[x] = readvalue[readvalue.Length - 3];
                                }
                                else
                                {
                                    readvalue[x] = (readvalue[x-1] + readvalue[x+1]) / 2;
                                }
                            }

                        }
                    }
               }
                // Counts is replaced by the newly allocated repaired array, so processors receive
                // a fresh array for each spectrum.
                Counts = readvalue;
                // Smoothing runs after repair, so the repaired values feed both the standard
                // deviation and the averages.
                CaliOddEven();
                SendDataToProcessor(withoutBK);

            }
            finally
            {
                SendSpectrumFlag = false;  //读值之后,设置标志位
            }

            
        }
        /// <summary>
        /// When odd_even is set, each pixel except the last becomes the mean of itself and the next
        /// pixel if they differ by at most Multiple_Threshold standard deviations; larger jumps are
        /// kept as they are. With threshold 3 and std 10, neighbours 100 and 120 differ by 20,
        /// which is at most 30, so the pixel becomes 110.
        /// </summary>
        private void CaliOddEven()
        {
            double[] readvalue = new double[Counts.Length];
            if (odd_even)
            {
                double std = StdCounts();
                for (int i = 0; i < Counts.Length - 1; i++)
                {
                    if (System.Math.Abs(Counts[i] - Counts[i + 1]) <= (Multiple_Threshold * StdCounts()))
                    {
                        readvalue[i] = (Counts[i] + Counts[i + 1]) / 2;
                    }
                    else
                    {
                        readvalue[i] = Counts[i];
                    }
                }
                // The last pixel has no right neighbour and is copied unchanged.
                readvalue[Counts.Length - 1] = Counts[Counts.Length - 1];
                Counts = readvalue;
            }
        }

        /// <summary>
        /// Sample standard deviation of Counts, dividing by n-1. Counts 1 and 3 give mean 2,
        /// squared deviations summing to 2, and sqrt(2/1) ≈ 1.414.
        /// </summary>
        private double StdCounts()
        {
            double sum = 0;
            for (int i = 0; i < Counts.Length; i++)
            {
                sum = sum + Counts[i];
            }
            double average = sum / Counts.Length;
            sum = 0;
            for (int i = 0; i < Counts.Length; i++)
            {
                sum = sum + System.Math.Pow((Counts[i] - average), 2);
            }
            double Std = System.Math.Sqrt(sum / (Counts.Length - 1));
            return Std;
        }
        /// <summary>
        /// Passes the same Counts array to each processor in list order.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor P in ProcessorList)
            {
                P.SetCounts(Counts,withoutBK);
            }
        }
        /// <summary>
        /// Reads the four coefficients from the device into WavelengthCorrection and returns that
        /// same array. spectrometerIndex is not used.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        /// <summary>
        /// The coefficients are read first because CalWavelength uses them. All processors then
        /// receive the same Wavelength array.
        /// </summary>
        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor P in ProcessorList)
            {
                P.SetWavelength(Wavelength);
            }
        }

        /// <summary>
        /// Uses the 1-based pixel number, so pixel 0 gets P0+P1+P2+P3 and pixel 511 is evaluated at
        /// 512.
        /// </summary>
        private void CalWavelength()
        {
            //λ[i] = P0 + P1*(i+1) + P2*(i+1)^2 + P3*(i+1)^3
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = WavelengthCorrection[0]
                                + WavelengthCorrection[1] * (i + 1)
                                + WavelengthCorrection[2] * Math.Pow((i + 1), 2)
                                + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }
        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        /// <summary>
        /// Slot indices across this class run from 0 to 19, and no two writers share one: 0 serial
        /// number, 1 to 4 wavelength coefficients, 5 stray-light constant, 6 to 13 nonlinearity
        /// coefficients, and 14 to 19 descriptive strings.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(0,sn);
        }
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);
        }
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5,staryLightConstant);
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
        /// Modes 0 to 3 select normal, level, synchronous and positive-edge triggering. Any other
        /// value sends nothing to the device.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case 0:
                    TriggerMode normalMode = TriggerMode.normal;
                    instruction.SetTriggerOfMode(normalMode);
                    break;

                case 1:
                    TriggerMode leveltMode = TriggerMode.level;
                    instruction.SetTriggerOfMode(leveltMode);
                    break;

                case 2:
                    TriggerMode syncMode = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(syncMode);
                    break;

                case 3:
                    TriggerMode posedgeMode = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(posedgeMode);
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
            instruction.writeInformationString(18,PointReport);
        }
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }


        /// <summary>
        /// Setting and reading the temperature both pass the same second argument, 4, to the TEC
        /// controller.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp, 4);
        }
        /// <summary>
        /// Claims the device under flagLock only when no spectrum read is running, and clears the
        /// flag in finally even if the read throws. During a spectrum read it returns the cached
        /// reading without touching the device.
        /// </summary>
        public override double getTECTemperature()
        {
            bool readNow;
            lock (flagLock)
            {
                readNow = !SendSpectrumFlag;
                if (readNow)
                {
                    ReadTemperatureFlag = true;
                }
            }
            if (readNow)//If we are not sending the spectrum data to processor, we can read temperature from spectrometer; else return the cached data.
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
            else  // use cached temperature because we are reading the spectrum
            {
                return Temperature;
            }

        }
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
