/*
 * Drives a 256-pixel NIR spectrometer with TEC control over USB. It sets the integration time and
 * trigger mode, reads each spectrum, and patches up to seven listed bad pixels by copying or
 * averaging nearby pixels. It then pushes the counts, and wavelengths from a cubic polynomial, to
 * every registered Processor. Spectrum reads and TEC temperature reads share usbLock and two
 * volatile flags. SendSpectrum waits for a running temperature read to finish and then holds the
 * lock for the whole read. getTECTemperature only tries the lock and falls back to the last cached
 * temperature. The bad-pixel list is loaded once, as the last step of construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CyUSB;

namespace SolbeRa
{
    /// <summary>
    /// 光谱仪实体增加波长校准方法
    /// </summary>
    class NIR2150 : USBSpectrometer
    {
        /// <summary>
        /// Set by GetInstance to the most recently constructed instance.
        /// </summary>
        private static NIR2150 m_Singleton;

        //野点索引表
        private List<int> BadPointIndex = new List<int>();

        /// <summary>
        /// Last temperature read from the TEC controller. getTECTemperature returns it whenever the
        /// lock is busy, and it is 0 until the first successful read.
        /// </summary>
        private double temperature;

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        /// <summary>
        /// 说明是否正在发送光谱数据
        /// </summary>
        private volatile bool sendSpectrumFlag = false;

        /// <summary>
        /// Serialises USB traffic between SendSpectrum and getTECTemperature. SendSpectrum holds it
        /// with lock for the whole read and delivery; getTECTemperature only tries it with
        /// Monitor.TryEnter.
        /// </summary>
        private readonly object usbLock = new object();

        /// <summary>
        /// 控制温度查询锁
        /// </summary>
        private volatile bool readTemperatrueFlag = false;

        /// <summary>
        /// 说明是否正在发送光谱数据
        /// </summary>
        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }

        /// <summary>
        /// 控制温度查询锁
        /// </summary>
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }

        protected NIR2150(int index, USBDeviceList usbdl)
        {
            // Four entries, used by CalWavelength as the constant, linear, square and cube
            // coefficients at indexes 0 to 3.
            this.WavelengthCorrection = new double[4];
            this.ProcessorList = new List<Processor>();
            this.ClassName = "NIR20S";
            // Wavelength and Counts are sized from this, and every SendSpectrum read asks the
            // device for this many pixels.
            this.NumberOfPixels = 256;
            this.Wavelength = new double[NumberOfPixels];
            this.Counts = new double[NumberOfPixels];
            this.IsTECControl = true;//设置为True，系统将启用TEC控制
            this.instruction.UsbDevList = usbdl;
            //1.指令部分
            this.instruction.OpenSpectrometerInstruction(index);
            this.instruction.checkData = false;
            this.instruction.SpectrometerLock = "solbera";
            //2.光谱仪初始化
            this.OpenSpectrometer(index);
            //3.TEC初始化
            this.tecController.OpenTECController(usbdl,index);
            // Pauses 500 ms between TEC setup and the first integration-time write.
            Thread.Sleep(500);
            //4.设置积分点数
            this.SetIntegrationTimeToSpectrometer(IntegrationTime);
            //5.设置触发方式，默认为normal SetTriggerMode(0)
            this.SetTriggerMode(0);
            //读取野点索引表
            instruction.ReadNIRV2BadPoints(ref BadPointIndex);
        }

        /// <summary>
        /// 获取实例 
        /// </summary>
        /// <returns></returns>
        public static NIR2150 GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call constructs a new NIR2150, repeating the whole open sequence, and replaces
            // the stored reference.
            m_Singleton = new NIR2150(index, usbdl);
            return m_Singleton;
        }

        //重写打开光谱仪函数
        public void OpenSpectrometer(int index)
        {
            
            // Fills Wavelength with the pixel numbers 0 to 255. CalWavelength overwrites them with
            // calibrated values when SendWavelengths runs.
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }
        }

        //设置积分时间
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            // The device takes intTime*250 as a 32-bit big-endian value after command byte 0x02.
            // Example: 100 gives 25000 = 0x000061A8, sent as 02 00 00 61 A8.
            int intValue = intTime * 250;
            // A negative intTime makes Convert.ToByte throw. The empty catch swallows this, so
            // IntegrationTime stays unchanged and the 10 ms pause is skipped.
            try
            {
                int outLen = 5;
                byte[] buf = new byte[outLen];
                buf[0] = 0x02;
                buf[1] = Convert.ToByte((intValue / 256 / 256 / 256) % 256);
                buf[2] = Convert.ToByte((intValue / 256 / 256) % 256);
                buf[3] = Convert.ToByte((intValue / 256) % 256);
                buf[4] = Convert.ToByte(intValue % 256);
                // IntegrationTime changes only when XferData reports success, so it keeps the last
                // value the device accepted.
                bool wb = instruction.OutEndPoint.XferData(ref buf, ref outLen);
                if (wb)
                {
                    IntegrationTime = intTime;
                }
                // Runs after every write that did not throw, whether or not the device accepted
                // it.
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception)
            {
            }

        }

        //读取序列号
        public override string ReadSerialNumberFromSpectrometer()

        {
            // Caches the value in SerialNumber as well as returning it.
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        /// <summary>
        /// Passes the instruction layer's ready flag straight through, without taking usbLock.
        /// </summary>
        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }

        //发送光谱
        public override void SendSpectrum(bool withoutBK)
        {
            // Spin-waits in 1 ms steps while getTECTemperature has its flag set, so a spectrum
            // read does not start in the middle of a temperature query.
            if (ReadTemperatureFlag)
            {
                while (true)
                {
                    if (!ReadTemperatureFlag)
                    {
                        break;
                    }
                    Thread.Sleep(1);
                }
            }
            // The lock covers the whole try/finally. If a temperature read takes usbLock after the
            // wait above, this line blocks until that read releases it.
            lock (usbLock)
            try
            {
                // Set only once the lock is held. getTECTemperature checks it first and returns
                // the cached temperature while it is true.
                SendSpectrumFlag = true;
                bool flag;
                // Polls until the device reports data ready, sleeping a tenth of IntegrationTime
                // between polls. Example: 100 gives 10 ms, while anything under 10 truncates to 0
                // and uses Sleep(0), which only yields the time slice. Polling has no attempt
                // limit.
                while (true)
                {
                    flag = instruction.ReadyReadDataFromSpectrometer();
                    if (flag)
                    {
                        break;
                    }
                    else
                    {
                        int RequestTimeOut;
                        RequestTimeOut = (int)(IntegrationTime / 10.0);
                        if (RequestTimeOut > 0)
                        {
                            Thread.Sleep(RequestTimeOut);
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                    }
                }
                // A fresh buffer on each read. Counts is later pointed at it, so arrays already
                // handed to processors are never overwritten by this class.
                double[] dataTemp = new double[Counts.Length];
                int rec = instruction.ReadData(NumberOfPixels, dataTemp);

                // Only a return of 1 leads on to correction and delivery; any other value leaves
                // Counts and the processors untouched.
                if (rec == 1)
                {
                    //判断坏点索引表长度是否大于0小于等于7
                    if (BadPointIndex.Count > 0 && BadPointIndex.Count <= 7)
                    {
                        // Reached only for 1 to 7 bad pixels; an empty list or more than seven
                        // lets the raw data through. Fixes are written into dataTemp in list
                        // order, so a later step may read a value an earlier step replaced.
                        int BadPoint;
                        int BadPointFront;
                        int BadPointNext;

                        if (BadPointIndex.Count == 1)
                        {
                            BadPoint = BadPointIndex[0];
                            // Example: bad pixel 10 with neighbours 100 and 120 becomes 110. Pixel
                            // 0 copies pixel 1, and the last pixel, 255, copies 254.
                            if (BadPoint == 0)
                            {
                                dataTemp[BadPoint] = dataTemp[BadPoint + 1];
                            }
                            else if (BadPoint == Counts.Length - 1)
                            {
                                dataTemp[BadPoint] = dataTemp[BadPoint - 1];
                            }
                            else
                            {
                                dataTemp[BadPoint] = (double)(dataTemp[BadPoint - 1] + dataTemp[BadPoint + 1]) / 2;
                            }
                        }

                        if (BadPointIndex.Count == 2)
                        {
                            int BadPointTemp;
                            // Adjacency is tested as second minus first equal to 1, so an adjacent
                            // pair counts as one only when it is listed in ascending order.
                            BadPoint = BadPointIndex[0];
                            BadPointTemp = BadPointIndex[1];
                            // Two adjacent bad pixels are both filled with one value: pixel 2 when
                            // the pair starts at 0, or the pixel before the pair when it ends at
                            // the last index. An adjacent pair that touches neither end takes the
                            // mean of the pixels on either side of the pair.
                            if (BadPointTemp - BadPoint == 1)
                            {
                                if (BadPoint == 0)
                                {
                                    dataTemp[BadPoint] = dataTemp[2];
                                    dataTemp[BadPointTemp] = dataTemp[2];
                                }
                                else if (BadPointTemp == Counts.Length - 1)
                                {
                                    dataTemp[BadPoint] = dataTemp[BadPoint - 1];
                                    dataTemp[BadPointTemp] = dataTemp[BadPoint - 1];
                                }
                                else
                                {
                                    // Example: pair 10,11 with pixel 9 = 100 and pixel 12 = 140
                                    // gives 120 for both.
                                    dataTemp[BadPoint] = (double)(dataTemp[BadPoint - 1] + dataTemp[BadPointTemp + 1]) / 2;
                                    dataTemp[BadPointTemp] = dataTemp[BadPoint];
                                }
                            }
                            else
                            {
                                // Non-adjacent pair: each pixel is fixed on its own with the
                                // single-pixel rule. At either end it copies its one inner
                                // neighbour; elsewhere it averages both neighbours.
                                if (BadPoint == 0)
                                {
                                    dataTemp[BadPoint] = dataTemp[BadPoint + 1];
                                }
                                else if (BadPoint == Counts.Length - 1)
                                {
                                    dataTemp[BadPoint] = dataTemp[BadPoint - 1];
                                }
                                else
                                {
                                    dataTemp[BadPoint] = (double)(dataTemp[BadPoint - 1] + dataTemp[BadPoint + 1]) / 2;
                                }

                                if (BadPointTemp == 0)
                                {
                                    dataTemp[BadPointTemp] = dataTemp[BadPointTemp + 1];
                                }
                                else if (BadPointTemp == Counts.Length - 1)
                                {
                                    dataTemp[BadPointTemp] = dataTemp[BadPointTemp - 1];
                                }
                                else
                                {
                                    dataTemp[BadPointTemp] = (double)(dataTemp[BadPointTemp - 1] + dataTemp[BadPointTemp + 1]) / 2;
                                }

                            }
                        }

                        // For 3 to 7 entries, each interior entry (list positions 1 to Count-2) is
                        // fixed from pixels just outside its run of consecutive bad indexes. The
                        // run is followed at most one entry further each way. The first and last
                        // entries get their own rules below.
                        if (BadPointIndex.Count >= 3)
                        {
                            for (int i = 1; i < BadPointIndex.Count - 1; i++)
                            {
                                int BadPointTemp;
                                BadPointTemp = BadPointIndex[i];
                                BadPointFront = BadPointIndex[i - 1];
                                BadPointNext = BadPointIndex[i + 1];
                                // The previous entry is adjacent. right skips past the next entry
                                // as well when that one is also adjacent, and the left side uses
                                // the pixel before the previous entry. Example: entries 20,21,22
                                // at position 1 give ([19] + [23]) / 2.
                                if (BadPointTemp - BadPointFront == 1)
                                {
                                    int right = (BadPointNext - BadPointTemp == 1) ? BadPointNext + 1 : BadPointTemp + 1;
                                    if (BadPointFront == 0)
                                    {
                                        dataTemp[BadPointTemp] = dataTemp[right];
                                    }
                                    else if (BadPointTemp == dataTemp.Length - 1 || right == dataTemp.Length)
                                    {
                                        // right equal to the array length means the run reaches
                                        // the last pixel, so only the left side is used.
                                        dataTemp[BadPointTemp] = dataTemp[BadPointFront - 1];
                                    }
                                    else
                                    {
                                        dataTemp[BadPointTemp] = (double)(dataTemp[right] + dataTemp[BadPointFront - 1]) / 2;
                                    }
                                }
                                else if (BadPointNext - BadPointTemp == 1)
                                {
                                    // The next entry is adjacent but the previous one is not.
                                    // right lands one past the entry after next when that entry
                                    // continues the run, and otherwise one past the next entry.
                                    // Example: entries 5,30,31,32 fix 30 as ([29] + [33]) / 2.
                                    int right = (i + 2 < BadPointIndex.Count && BadPointIndex[i + 2] - BadPointNext == 1) ? BadPointIndex[i + 2] + 1 : BadPointNext + 1;
                                    if (BadPointTemp == 0)
                                    {
                                        dataTemp[BadPointTemp] = dataTemp[2];
                                    }
                                    else if (BadPointNext == dataTemp.Length - 1 || right == dataTemp.Length)
                                    {
                                        dataTemp[BadPointTemp] = dataTemp[BadPointTemp - 1];
                                    }
                                    else
                                    {
                                        dataTemp[BadPointTemp] = (double)(dataTemp[BadPointTemp - 1] + dataTemp[right]) / 2;
                                    }
                                }
                                else
                                {
                                    // Isolated entry: uses the same rule as the one-entry case.
                                    if (BadPointTemp == 0)
                                    {
                                        dataTemp[BadPointTemp] = dataTemp[BadPointTemp + 1];
                                    }
                                    else if (BadPointTemp == Counts.Length - 1)
                                    {
                                        dataTemp[BadPointTemp] = dataTemp[BadPointTemp - 1];
                                    }
                                    else
                                    {
                                        dataTemp[BadPointTemp] = (double)(dataTemp[BadPointTemp + 1] + dataTemp[BadPointTemp - 1]) / 2;
                                    }
                                }

                                int BadPointTemp1;

                                // The first and last entries are handled inside the loop, so they
                                // are recomputed after every interior entry: once for three
                                // entries, five times for seven.
                                BadPoint = BadPointIndex[0];
                                BadPointTemp = BadPointIndex[1];
                                // The first entry is adjacent to the second. startRight is one
                                // past the third entry when that entry continues the run, and
                                // otherwise one past the second. At pixel 0 the first entry just
                                // copies startRight.
                                if (BadPointTemp - BadPoint == 1)
                                {
                                    int startRight = (BadPointIndex[2] - BadPointTemp == 1) ? BadPointIndex[2] + 1 : BadPointTemp + 1;
                                    if (BadPoint == 0)
                                    {
                                        dataTemp[BadPoint] = dataTemp[startRight];
                                    }
                                    else if (startRight == dataTemp.Length)
                                    {
                                        dataTemp[BadPoint] = dataTemp[BadPoint - 1];
                                    }
                                    else
                                    {
                                        // When the first bad pixel is followed by one or two
                                        // more bad pixels in a row, it averages index-1 and the
                                        // pixel just past them, so those bad values are skipped.
                                        dataTemp[BadPoint] = (double)(dataTemp[BadPoint - 1] + dataTemp[startRight]) / 2;
                                    }
                                }
                                else
                                {
                                    // The first entry is not adjacent. At pixel 0 it copies pixel
                                    // 2 here, not pixel 1 as in the one- and two-entry cases;
                                    // otherwise both neighbours are averaged.
                                    if (BadPoint == 0)
                                    {
                                        dataTemp[BadPoint] = dataTemp[2];
                                    }
                                    else
                                    {
                                        dataTemp[BadPoint] = (double)(dataTemp[BadPoint - 1] + dataTemp[BadPoint + 1]) / 2;
                                    }
                                }

                                BadPointTemp1 = BadPointIndex[BadPointIndex.Count - 1];
                                BadPoint = BadPointIndex[BadPointIndex.Count - 2];
                                // The last entry is adjacent to the one before it. It averages the
                                // pixel two below and the pixel above, skipping the bad neighbour.
                                // Example: entries ending 100,101 give ([99] + [102]) / 2.
                                if (BadPointTemp1 - BadPoint == 1)
                                {
                                    // At the final pixel (255 for 256 pixels) it copies pixel 253,
                                    // the pixel before its bad neighbour.
                                    if (BadPointTemp1 == dataTemp.Length - 1)
                                    {
                                        dataTemp[BadPointTemp1] = dataTemp[dataTemp.Length - 3];
                                    }
                                    else
                                    {
                                        dataTemp[BadPointTemp1] = (double)(dataTemp[BadPointTemp1 - 2] + dataTemp[BadPointTemp1 + 1]) / 2;
                                    }
                                }
                                else
                                {
                                    // Not adjacent: the final pixel still copies length-3, pixel
                                    // 253, rather than 254; elsewhere both neighbours are
                                    // averaged.
                                    if (BadPointTemp1 == dataTemp.Length - 1)
                                    {
                                        dataTemp[BadPointTemp1] = dataTemp[dataTemp.Length - 3];
                                    }
                                    else
                                    {
                                        dataTemp[BadPointTemp1] = (double)(dataTemp[BadPointTemp1 - 1] + dataTemp[BadPointTemp1 + 1]) / 2;
                                    }
                                }
                            }
                        }

                    }
                    Counts = dataTemp;
                    // Processors run while usbLock is still held, so getTECTemperature returns the
                    // cached value during delivery.
                    SendDataToProcessor(withoutBK);
                }
            }
            finally
            {
                // Clears the flag even if reading or a processor throws, so getTECTemperature can
                // take the lock again afterwards.
                SendSpectrumFlag = false;
            }
            
        }

        //发送光谱数据到处理器
        private void SendDataToProcessor(bool withoutBK)
        {
            // Every processor receives the same Counts array reference and the withoutBK flag, in
            // list order.
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }

        //获取光谱校准参数
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {            
            // Fills WavelengthCorrection in place and returns that same array, so callers share it
            // with CalWavelength.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        //发送波长
        public override void SendWavelengths()
        {
            // Coefficients are read from the device again on every call, before the wavelengths
            // are recomputed.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in ProcessorList)
            {
                // All processors get the same Wavelength array instance.
                p.SetWavelength(Wavelength);
            }
        }

        //计算波长
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                // Cubic in the 1-based pixel number n = i + 1. Example: coefficients 900, 2, 0, 0
                // give 902 for pixel 0 and 1412 for pixel 255.
                Wavelength[i] = (double)(WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2]
                      * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow(i + 1, 3));
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            // Caches the constant in StrayLightConstant before returning it.
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }


        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString((int)InformationType.serialNumber, sn);
        }

        /// <summary>
        /// Stores the four coefficients as four separate records, w1 as C0 through w4 as C3, in
        /// that order.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble((int)InformationType.wavelengthC0, w1);
            instruction.writeInformationDouble((int)InformationType.wavelengthC1, w2);
            instruction.writeInformationDouble((int)InformationType.wavelengthC2, w3);
            instruction.writeInformationDouble((int)InformationType.wavelengthC3, w4);
        }

        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString((int)InformationType.strayLightConstant, staryLightConstant);
        }

        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3,
            double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            // nl1 to nl8 go to nonlinearityC0 to C7, one write each, in order.
            instruction.writeInformationDouble((int)InformationType.nonlinearityC0, nl1);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC1, nl2);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC2, nl3);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC3, nl4);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC4, nl5);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC5, nl6);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC6, nl7);
            instruction.writeInformationDouble((int)InformationType.nonlinearityC7, nl8);
        }
        /// <summary>
        /// Polynomial_Nonlinearity_Calibration
        /// </summary>
        /// <param name="Nonlinearity"></param>
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity) 
        {
            instruction.writeInformationString((int)InformationType.polynomial_Nonlinearity_Calibration, Nonlinearity);
        }
        /// <summary>
        /// Optical_Bench_Configuration_Information
        /// </summary>
        /// <param name="OpticalBench"></param>
        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench) 
        {
            instruction.writeInformationString((int)InformationType.optical_Bench_Configuration_Information, OpticalBench);
        }
        /// <summary>
        /// Detector_Serial_Number
        /// </summary>
        /// <param name="DetectorSerialNumber"></param>
        public override void WriteDetectorSerialNumber(string DetectorSerialNumber) 
        {
            instruction.writeInformationString((int)InformationType.detector_Serial_Number, DetectorSerialNumber);
        }
        /// <summary>
        /// PCBVersion
        /// </summary>
        /// <param name="PCBVersion"></param>
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString((int)InformationType.pcbversion, PCBVersion);
        }

        public override void SetTriggerMode(int Mode)
        {
            // Maps 0 to normal, 1 to level, 2 to synchronous and 3 to posedge. Any other value
            // sends nothing, so the device keeps its current mode.
            switch (Mode)
            {
                case 0:
                    {
                        TriggerMode triggerMode = TriggerMode.normal;
                        instruction.SetTriggerOfMode(triggerMode);
                        break;
                    }


                case 1:
                    {
                        TriggerMode triggerMode = TriggerMode.level;
                        instruction.SetTriggerOfMode(triggerMode);
                        break;
                    }

                case 2:
                    {
                        TriggerMode triggerMode = TriggerMode.synchronous;
                        instruction.SetTriggerOfMode(triggerMode);
                        break;
                    }

                case 3:
                    {
                        TriggerMode triggerMode = TriggerMode.posedge;
                        instruction.SetTriggerOfMode(triggerMode);
                        break;
                    }

            }
        }

        /// <summary>
        /// 从光谱仪获取PCBVersion
        /// </summary>
        /// <returns></returns>
        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        /// <summary>
        /// 从光谱仪获取FirmWareVersion
        /// </summary>
        /// <returns></returns>
        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

        /// <summary>
        /// 从光谱仪获取getOpticalBenchConfigurationInfoFromSpectrometer
        /// </summary>
        /// <returns></returns>
        public override string getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }

        /// <summary>
        /// 从光谱仪获取getDetectorSerialNumber
        /// </summary>
        /// <returns></returns>
        public override string getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }

        /// <summary>
        /// 从光谱仪获取PolynomialNonlinearityCalibration
        /// </summary>
        /// <returns></returns>
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }
        /// <summary>
        /// 写NIR野点报告
        /// </summary>
        /// <param name="PointReport"></param>
        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString((int)InformationType.nirpoints, PointReport);
        }
        /// <summary>
        /// 写驱动版本
        /// </summary>
        /// <param name="FirmWareVersion"></param>
        public override void WriteFirmWareVersion(string FirmWareVersion) 
        {
            instruction.writeInformationString((int)InformationType.firmwareversion, FirmWareVersion);
        }


        public override void SetTECTemperature(double intTemp)
        {
            // Forwards the setpoint to tecController with 4 as the second argument, the same value
            // getTECTemperature passes. This call does not take usbLock.
            tecController.SetTECTemperature(intTemp, 4);

        }

        public override double getTECTemperature()
        {
            // Non-blocking: reads the TEC only if no spectrum is in progress and usbLock is free
            // at once. Otherwise it returns the last cached Temperature, which is 0 before any
            // read.
            if (!SendSpectrumFlag && Monitor.TryEnter(usbLock))
            {
                // 说明正在读取温度
                ReadTemperatureFlag = true;
                try
                {
                    // ReadTemperatureFlag stays set for the whole read, which makes SendSpectrum
                    // wait before it locks.
                    Temperature = tecController.getTECTemperature(4);
                    return Temperature;
                }
                finally
                {
                    ReadTemperatureFlag = false;
                    // Matches the successful TryEnter above; the finally runs it even when the
                    // read throws.
                    Monitor.Exit(usbLock);
                }
            }
            else
            {
                return Temperature;
            }
        }

        /// <summary>
        /// The fan and TEC switch calls go straight to tecController, without usbLock or the flags.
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
