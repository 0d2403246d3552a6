/*
 * Exposes every spectrometer found on the CyUSB device list to COM clients, addressed by a
 * zero-based index into two parallel lists: the spectrometers, and one Spectrum processor per
 * spectrometer. OpenAllSpectrometers fills both lists, and it sets the count that the guarded
 * methods compare indexes against. Acquisition calls make a spectrometer send data and then read
 * the result from its paired processor. Attach and removal notifications from CyUSB are filtered
 * by vendor ID and re-raised as this class's own events. The remaining methods are pass-throughs
 * to a spectrometer plus photometric arithmetic: irradiance from counts with an optional
 * polynomial nonlinearity correction, and illuminance as a weighted sum over an interpolated
 * table.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using CyUSB;
namespace SolbeRa
{
    /// <summary>
    /// COM identity of the class: no generated class interface, and wrapper_Events as the source
    /// interface for events raised to COM clients.
    /// </summary>
    [Guid("C73C48D9-9038-4A83-AAE9-73ADCF80A196")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(wrapper_Events))]
    public class Wrapper : WrapperCOM
    {
        ///设备厂家ID
        private const UInt16 SOLBERA_VENDOR_ID = 0x4658;
        /// <summary>
        /// One flag shared by all spectrometers. It is cleared when a multi-scan acquisition starts
        /// and set when that acquisition ends or when setScansToAverage runs. getSpecReadyFlag
        /// reports it whenever averaging is above 1.
        /// </summary>
        private bool averageFinishedFlag = false;
        /// <summary>
        /// Index-aligned with ProcessorListOfSpectrum: entry i of each belongs to the same device,
        /// because OpenAllSpectrometers adds both entries in one loop pass.
        /// </summary>
        private List<USBSpectrometer> USBSpectrometerList;
        private List<Processor> ProcessorListOfSpectrum;
        private USBDeviceList usbDevList;
        private Processor processorOfSpectrum;
        /// <summary>
        /// Working copy of the last scan count read from or written to a processor, shared across
        /// all spectrometers.
        /// </summary>
        private Int32 average;
        /// <summary>
        /// Device count set by the factory through ref. The index guards compare against this
        /// value, not against the list lengths.
        /// </summary>
        private Int32 count;
        /// <summary>
        /// Read only by getLumenInRange, where entry i serves wavelengths from 361 + i up to, but
        /// not including, 362 + i.
        /// </summary>
        private double[] Lumen = {0.00300,0.00337,0.00378,0.00424,0.00476,0.00533,
            0.00599,0.00672,0.00751,0.00847,0.00949,0.01070,0.01190,0.01340,0.01500,
            0.01690,0.01910,0.02150,0.02400,0.02660,0.02920,0.03200,0.03520,0.03910,
            0.04370,0.04940,0.05610,0.06390,0.07240,0.08200,0.09220,0.10300,0.11600,
            0.13100,0.14800,0.16900,0.19200,0.21800,0.24400,0.27000,0.29600,0.32300,
            0.35400,0.39100,0.43700,0.49500,0.56400,0.64300,0.73100,0.82600,0.93000,
            1.05000,1.17000,1.32000,1.49000,1.68000,1.89000,2.13000,2.41000,2.73000,
            3.10000,3.52000,3.98000,4.47000,4.99000,5.52000,6.08000,6.67000,7.28000,
            7.92000,8.59000,9.28000,9.99000,10.70000,11.50000,12.30000,13.10000,14.00000,
            14.80000,15.70000,16.60000,17.50000,18.40000,19.40000,20.40000,21.40000,22.50000,
            23.60000,24.70000,26.00000,27.20000,28.50000,29.90000,31.30000,32.80000,34.30000,
            35.90000,37.60000,39.20000,41.00000,42.80000,44.60000,46.50000,48.40000,50.50000,
            52.60000,54.80000,57.10000,59.60000,62.10000,64.80000,67.60000,70.60000,73.70000,
            76.90000,80.30000,83.80000,87.40000,91.10000,95.00000,98.80000,103.00000,107.00000,
            111.00000,116.00000,120.00000,125.00000,131.00000,136.00000,142.00000,148.00000,155.00000,
            162.00000,169.00000,177.00000,185.00000,193.00000,202.00000,211.00000,221.00000,231.00000,
            242.00000,254.00000,266.00000,278.00000,291.00000,303.00000,316.00000,330.00000,344.00000,
            358.00000,372.00000,386.00000,401.00000,415.00000,430.00000,444.00000,458.00000,472.00000,
            485.00000,497.00000,509.00000,520.00000,531.00000,542.00000,552.00000,562.00000,571.00000,
            580.00000,589.00000,597.00000,604.00000,612.00000,618.00000,625.00000,631.00000,637.00000,
            642.00000,647.00000,652.00000,656.00000,660.00000,663.00000,667.00000,670.00000,672.00000,
            674.00000,676.00000,678.00000,680.00000,681.00000,682.00000,682.00000,683.00000,683.00000,
            683.00000,683.00000,682.00000,681.00000,680.00000,678.00000,676.00000,674.00000,671.00000,
            668.00000,665.00000,662.00000,658.00000,654.00000,650.00000,646.00000,641.00000,636.00000,
            631.00000,625.00000,619.00000,614.00000,607.00000,601.00000,594.00000,587.00000,580.00000,
            573.00000,565.00000,558.00000,550.00000,542.00000,534.00000,525.00000,517.00000,509.00000,
            500.00000,492.00000,483.00000,475.00000,466.00000,457.00000,449.00000,440.00000,431.00000,
            422.00000,413.00000,405.00000,396.00000,387.00000,378.00000,370.00000,361.00000,352.00000,
            344.00000,335.00000,326.00000,318.00000,310.00000,301.00000,293.00000,285.00000,277.00000,
            268.00000,260.00000,252.00000,244.00000,235.00000,227.00000,219.00000,211.00000,203.00000,
            196.00000,188.00000,181.00000,174.00000,167.00000,161.00000,154.00000,148.00000,142.00000,
            136.00000,131.00000,125.00000,120.00000,114.00000,109.00000,104.00000,99.10000,94.40000,
            89.80000,85.40000,81.10000,77.00000,73.10000,69.30000,65.70000,62.20000,58.90000,
            55.70000,52.70000,49.70000,46.90000,44.20000,41.70000,39.20000,36.90000,34.60000,
            32.50000,30.40000,28.50000,26.70000,25.00000,23.40000,21.90000,20.50000,19.20000,
            18.00000,16.90000,15.80000,14.90000,14.00000,13.20000,12.40000,11.60000,10.90000,
            10.10000,9.43000,8.77000,8.14000,7.56000,7.02000,6.51000,6.04000,5.61000,
            5.21000,4.84000,4.50000,4.19000,3.91000,3.65000,3.41000,3.19000,2.99000,
            2.80000,2.62000,2.45000,2.29000,2.14000,2.00000,1.87000,1.75000,1.63000,
            1.53000,1.43000,1.33000,1.25000,1.16000,1.09000,1.01000,0.94500,0.88200,
            0.82200,0.76700,0.71500,0.66700,0.62200,0.58100,0.54200,0.50500,0.47100,
            0.43900,0.40900,0.38100,0.35500,0.33100,0.30700,0.28500,0.26600,0.24700,
            0.22900,0.21200,0.19700,0.18300,0.17000,0.15800,0.14700,0.13600,0.12600,
            0.11700,0.10900,0.10200,0.09430,0.08810,0.08200,0.07650,0.07100,0.06650,
            0.06200,0.05790,0.05400,0.05050,0.04710,0.04390,0.04100,0.03820,0.03570,
            0.03330,0.03100,0.02900,0.02700,0.02520,0.02350,0.02190,0.02050,0.01910,
            0.01780,0.01670,0.01550,0.01450,0.01350,0.01260,0.01170,0.01100,0.01020,
            0.00956,0.00895,0.00833,0.00779,0.00724,0.00675,0.00630,0.00587,0.00547,
            0.00510,0.00475,0.00443,0.00413,0.00385,0.00359,0.00335,0.00312,0.00291,
            0.00271,0.00253,0.00236,0.00220,0.00205,0.00191,0.00178,0.00166,0.00155,
            0.00144,0.00135,0.00126,0.00117,0.00109,0.00102,0.000949,0.000881,0.000826,
            0.000765,0.000717,0.000667,0.000622,0.000580,0.000541,0.000504,0.000470,0.000438,
            0.000408,0.000381,0.000355,0.000331,0.000309};
        /// <summary>
        /// Holds the empty arrays returned for invalid indexes.
        /// </summary>
        private double[] counts;

        /// <summary>
        /// Subscribing the empty Wrapper_* handlers means AttachedChanged and RemovedChanged are
        /// never null after construction, so the null checks before raising them pass.
        /// </summary>
        public Wrapper()
        {
            average = 1;
            USBSpectrometerList = new List<USBSpectrometer>();
            ProcessorListOfSpectrum = new List<Processor>();
            // Enumerates devices bound to the CyUSB driver; its attach and remove events drive the
            // two handlers below.
            usbDevList = new USBDeviceList((byte)CyConst.DEVICES_CYUSB);
            usbDevList.DeviceAttached += new EventHandler(usbDevList_DeviceAttached);
            usbDevList.DeviceRemoved += new EventHandler(usbDevList_DeviceRemoved);
            AttachedChanged += new EventHandler(Wrapper_AttachedChanged);
            RemovedChanged += new EventHandler(Wrapper_RemovedChanged);
        }
        private void Wrapper_AttachedChanged(Object sender, System.EventArgs e)
        {
        }
        private void Wrapper_RemovedChanged(Object sender, System.EventArgs e)
        {
        }
        //按顺序添加返回的列表到USBSpectrometerList中,使每个光谱仪都有自己的光谱处理器
        private void AddSpectrometerInUSBSpectrometerList(USBSpectrometer s)
        {
            USBSpectrometerList.Add(s);
        }

        private void AddProcessorInProcessorList(Processor s)
        {
            ProcessorListOfSpectrum.Add(s);
        }
        private void usbDevList_DeviceAttached(Object sender, System.EventArgs e)
        {
            // The exact-type check rejects any other EventArgs, including subclasses of
            // USBEventArgs, before the cast.
            if (e.GetType() != typeof(USBEventArgs))
                return;

            USBEventArgs evt = e as USBEventArgs;

            // Only raise Attached event if VendorID matches
            if (evt.VendorID != SOLBERA_VENDOR_ID)
                return;

            if (AttachedChanged != null)
            {
                AttachedChanged(this, evt);
            }
        }
        //断开光谱
        private void usbDevList_DeviceRemoved(Object sender, System.EventArgs e)
        {
            // Uses the same filter as attach, plus a null check and the PID 0 exclusion below.
            if (e == null || e.GetType() != typeof(USBEventArgs))
                return;

            USBEventArgs evt = e as USBEventArgs;
            UInt16 pid = evt.ProductID;
            UInt16 vid = evt.VendorID;

            // Only raise Removed event if VendorID matches
            if (vid != SOLBERA_VENDOR_ID)
                return;

            switch (pid)
            {
                case 0:		// Should not see PID 0, but ignore it if it happens
                    return;
                default:
                    break;
            }
            if (RemovedChanged != null)
            {
                RemovedChanged(this, evt);
            }
        }
        public event EventHandler AttachedChanged;
        public event EventHandler RemovedChanged;
        /// <summary>
        /// Like every method here without the count guard, an invalid index throws
        /// ArgumentOutOfRangeException from the List&lt;T&gt; indexer.
        /// </summary>
        public Boolean closeContinueStrobe(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].CloseContinueStrobe();
        }
        public Boolean openContinueStrobe(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].OpenContinueStrobe();
        }
        public Boolean setTriggerDelay(Int32 spectrometerIndex, Double delayTime, Double pulseTime)
        {
            return USBSpectrometerList[spectrometerIndex].SetTriggerDelay(delayTime, pulseTime);
        }
        /// <summary>
        /// Rebuilds both lists from scratch and discards earlier entries, so an index is only valid
        /// until the next call.
        /// </summary>
        public Int32 OpenAllSpectrometers()
        {
            USBSpectrometerList.Clear();
            ProcessorListOfSpectrum.Clear();
            List<USBSpectrometer> UsbSpectrometerList = new List<USBSpectrometer>();
            SpectrometerFactory factory = new SpectrometerFactory(usbDevList);
            // The factory also sets count through ref. The method returns that count, not the list
            // length.
            UsbSpectrometerList = factory.GetUSBSpectrometer(ref count);
            for (Int32 i = 0; i < UsbSpectrometerList.Count; i++)
            {
                AddSpectrometerInUSBSpectrometerList(UsbSpectrometerList[i]);
                // Each processor is sized to its own spectrometer's pixel count and registered
                // with that spectrometer before being stored at the same index. The field keeps
                // only the last processor created.
                processorOfSpectrum = new Spectrum(UsbSpectrometerList[i].NumberOfPixels);
                UsbSpectrometerList[i].RegisterInProcessorList(processorOfSpectrum);
                AddProcessorInProcessorList(processorOfSpectrum);
            }
            return count;
        }
        public String getSpectrometersVersion(Int32 spectrometerIndex)
        {

            // Reported version: "2" for devices that verify as solbera, "0" for the three OLD_
            // class types, and "1" for everything else.
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                // The OLD_ check below compares ToString(), which gives the namespace-qualified
                // type name for classes that do not override it.
                if (USBSpectrometerList[spectrometerIndex].getVerifyInformation().Equals("solbera"))
                {
                    return "2";
                }
                else if (USBSpectrometerList[spectrometerIndex].ToString() == "SolbeRa.OLD_PG4000" || USBSpectrometerList[spectrometerIndex].ToString() == "SolbeRa.OLD_FX4000" || USBSpectrometerList[spectrometerIndex].ToString() == "SolbeRa.OLD_PG2000_PRO")
                    return "0";
                else
                    return "1";
            }
            else
                return "未检测到光谱仪";
        }

        public String getName(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                return  USBSpectrometerList[spectrometerIndex].ClassName;
            }
            else
                return "未检测到光谱仪";
        }

        /// <summary>
        /// Reads from the device on each call. An out-of-range index returns "error!" rather than
        /// the error text the other getters use.
        /// </summary>
        public String getSerialNumber(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                return USBSpectrometerList[spectrometerIndex].ReadSerialNumberFromSpectrometer();
            }
            else
                return "error!";
        }

        public Int32 getNumberOfPixels(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                return USBSpectrometerList[spectrometerIndex].NumberOfPixels;
            }
            else
                return 0;
        }

        /// <summary>
        /// With averaging at 1, the device's own ready flag is reported. With more scans, the
        /// shared averageFinishedFlag is reported, and it is false only while getSpectrum or
        /// getAllPixels is looping.
        /// </summary>
        public Boolean getSpecReadyFlag(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
                if (ProcessorListOfSpectrum[spectrometerIndex].Average == 1)
                    return USBSpectrometerList[spectrometerIndex].getSpecReadyFlag();
                else
                    return averageFinishedFlag;
            else
                return false;
        }

        public double[] getSpectrum(Int32 spectrometerIndex) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                // Example: with Average 3, the loop sends three spectra before the processor is
                // read. The flag check breaks early only if another call, such as
                // setScansToAverage, sets averageFinishedFlag meanwhile. With Average 0 or less,
                // nothing is sent and the processor's current result is returned.
                average = ProcessorListOfSpectrum[spectrometerIndex].Average;
                averageFinishedFlag = false;
                for (Int32 i = 0; i < average; i++)
                    if (!averageFinishedFlag)
                        USBSpectrometerList[spectrometerIndex].SendSpectrum(false);
                    else
                        break;
                // Marks the acquisition finished before reading, so from here on getSpecReadyFlag
                // reports true for averaged scans.
                averageFinishedFlag = true;
                return ProcessorListOfSpectrum[spectrometerIndex].GetSpectrum();
            }
            else 
            {
                counts = new Double[0];
                return counts;
            }
        }

        /// <summary>
        /// Same flow as getSpectrum, but the spectrometer sends through SendSpectrum1044 instead.
        /// </summary>
        public double[] getAllPixels(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                average = ProcessorListOfSpectrum[spectrometerIndex].Average;
                averageFinishedFlag = false;
                for (Int32 i = 0; i < average; i++)
                    if (!averageFinishedFlag)
                        USBSpectrometerList[spectrometerIndex].SendSpectrum1044(false);
                    else
                        break;
                averageFinishedFlag = true;
                return ProcessorListOfSpectrum[spectrometerIndex].GetSpectrum();
            }
            else
            {
                counts = new Double[0];
                return counts;
            }
        }

        /// <summary>
        /// Passes true to SendSpectrum and leaves averageFinishedFlag untouched, so
        /// getSpecReadyFlag does not track this path.
        /// </summary>
        public double[] getSpectrumWithOutBK(Int32 spectrometerIndex) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                average = ProcessorListOfSpectrum[spectrometerIndex].Average;
                for (Int32 i = 0; i < average; i++)
                    USBSpectrometerList[spectrometerIndex].SendSpectrum(true);
                return ProcessorListOfSpectrum[spectrometerIndex].GetSpectrum(); 
            }
            else
            {
                counts = new Double[0];
                return counts;
            }
        }

        /// <summary>
        /// The index is forwarded to the spectrometer as well as used for the lookup.
        /// </summary>
        public double[] getWavelengthCorrection(Int32 spectrometerIndex)
        { 
            return USBSpectrometerList[spectrometerIndex].getWavelengthCorrection(spectrometerIndex);
         }

        /// <summary>
        /// The spectrometer pushes its wavelengths first, and then they are read back from the
        /// paired processor.
        /// </summary>
        public double[] getWavelengths(Int32 spectrometerIndex)
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                USBSpectrometerList[spectrometerIndex].SendWavelengths();
                return ProcessorListOfSpectrum[spectrometerIndex].GetWavelength();
            }
            else
            {
                Double[] bytes = new Double[0];
                return bytes;
            }
        }

        /// <summary>
        /// Feeds GetNonlinearityCoefficients. An out-of-range index yields an empty array.
        /// </summary>
        public double[] getCorrectForDetectorNonlinearity(Int32 spectrometerIndex) 
        {
           if ((spectrometerIndex > -1) & spectrometerIndex < count)
            { 
                 return USBSpectrometerList[spectrometerIndex].ReadNonLinearityCorrectionCoefficientFromSpectrometer();
            }
            else
            {
                counts = new Double[0];
                return counts;
            }
        }
        public String getStrayLightConstant(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getStrayLightConstantFromSpectrometer();
        }

        public String getPCBVersion(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getPCBVersionFromSpectrometer();
        }

        public String getFirmWareVersion(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getFirmWareVersionFromSpectrometer();
        }

        public Double getPolynomialNonlinearityCalibration(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getPolynomialNonlinearityCalibration();
        }

        public String getNIRPointReport(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getNIRPointReport();
        }
        public String getOpticalBenchConfigurationInfoFromSpectrometer(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getOpticalBenchConfigurationInfoFromSpectrometer();
        }
        public String getDetectorSerialNumber(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].getDetectorSerialNumber();
        }

        /// <summary>
        /// Guarded by count. For an NIR2500, the value is scaled by 50000 and sent as four bytes.
        /// </summary>
        public void setIntegrationTime(Int32 spectrometerIndex, Int32 time) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
                USBSpectrometerList[spectrometerIndex].SetIntegrationTimeToSpectrometer(time);
        }

        /// <summary>
        /// The boxcar width goes to the processor at that index, not to the spectrometer.
        /// </summary>
        public void setBoxcarWidth(Int32 spectrometerIndex, Int32 numberOfPixelsOnEitherSideOfCenter) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
                ProcessorListOfSpectrum[spectrometerIndex].SetWindowsOfBox(numberOfPixelsOnEitherSideOfCenter);
        }

        /// <summary>
        /// Updates the processor's average and raises averageFinishedFlag, so getSpecReadyFlag
        /// reads true until the next averaged acquisition starts.
        /// </summary>
        public void setScansToAverage(Int32 spectrometerIndex, Int32 numberOfScansToAverage) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                average = numberOfScansToAverage;
                averageFinishedFlag = true;
                ProcessorListOfSpectrum[spectrometerIndex].SetAverage(average);
            }
        }

        public Double getFeatureControllerBoardTemperature(Int32 spectrometerIndex) 
        {
            return USBSpectrometerList[spectrometerIndex].ReadTemperature();
        }

        public void setExternalTriggerMode(Int32 spectrometerIndex, Int32 triggerMode) 
        {
            if ((spectrometerIndex > -1) & spectrometerIndex < count)
            {
                USBSpectrometerList[spectrometerIndex].SetTriggerMode(triggerMode);
            }
        }

        public Boolean isTECControl(Int32 spectrometerIndex) 
        {
            return USBSpectrometerList[spectrometerIndex].IsTECControl; 
        }

        /// <summary>
        /// For a spectrometer without TEC control, this and the fan and TEC switches below do
        /// nothing and report nothing back.
        /// </summary>
        public void setDetectorSetPointCelsius(Int32 spectrometerIndex, Double Temperature)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                USBSpectrometerList[spectrometerIndex].SetTECTemperature(Temperature);
            }
        }

        public Double getFeatureControllerThermoElectric(Int32 spectrometerIndex)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                return USBSpectrometerList[spectrometerIndex].getTECTemperature();
            }
            // Value returned for a spectrometer without TEC control.
            return 255;
        }

        public void setFanOn(Int32 spectrometerIndex)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                USBSpectrometerList[spectrometerIndex].SetFanOn();
            }
        }

        public void setFanOff(Int32 spectrometerIndex)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                USBSpectrometerList[spectrometerIndex].SetFanOff();
            }
        }

        public void setTECOn(Int32 spectrometerIndex)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                USBSpectrometerList[spectrometerIndex].SetTECOn();
            }
        }

        public void setTECOff(Int32 spectrometerIndex)
        {
            if (USBSpectrometerList[spectrometerIndex].IsTECControl)
            {
                USBSpectrometerList[spectrometerIndex].SetTECOff();
            }
        }

        /// <summary>
        /// The write methods return nothing, so callers cannot tell from here whether the device
        /// accepted the value.
        /// </summary>
        public void writeSerialNumberToSpectrometer(Int32 spectrometerIndex, String sn)
        {
            USBSpectrometerList[spectrometerIndex].WriteSerialNumberToSpectrometer(sn);
        }

        public void writeWavelengthCalibrationCoefficientsToSpectrometer(Int32 spectrometerIndex, Double w1, Double w2, Double w3, Double w4) 
        {
            USBSpectrometerList[spectrometerIndex].WriteWavelengthCalibrationCoefficientsToSpectrometer(w1, w2, w3, w4);
        }
        public void writeStrayLightConstantToSpectrometer(Int32 spectrometerIndex, String staryLightConstant) 
        {
            USBSpectrometerList[spectrometerIndex].WriteStrayLightConstantToSpectrometer(staryLightConstant);
        }

        public void writeNonLinearityCorrectionCoefficientsToSpectrometer(Int32 spectrometerIndex, Double nl1, Double nl2, Double nl3, Double nl4, Double nl5, Double nl6, Double nl7, Double nl8) 
        {
            USBSpectrometerList[spectrometerIndex].WriteNonLinearityCorrectionCoefficientsToSpectrometer(nl1, nl2, nl3, nl4, nl5, nl6, nl7, nl8);
        }

        public void writePolynomialNonlinearityCalibration(Int32 spectrometerIndex, String Nonlinearity) 
        {
            USBSpectrometerList[spectrometerIndex].WritePolynomialNonlinearityCalibration(Nonlinearity);
        }
        public void writeOpticalBenchConfigurationInfomation(Int32 spectrometerIndex, String OpticalBench)
        {
            USBSpectrometerList[spectrometerIndex].WriteOpticalBenchConfigurationInfomation(OpticalBench);
        }

        public void writePCBVersionToSpectrometer(Int32 spectrometerIndex, String PCBVersion) 
        {
            USBSpectrometerList[spectrometerIndex].WritePCBVersionToSpectrometer(PCBVersion);
        }
        public void writeDetectorSerialNumber(Int32 spectrometerIndex, String DetectorSerialNumber)
        {
            USBSpectrometerList[spectrometerIndex].WriteDetectorSerialNumber(DetectorSerialNumber);
        }

        public void writeNIRPointReport(Int32 spectrometerIndex, String PointReport) 
        {
            USBSpectrometerList[spectrometerIndex].WriteNIRPointReport(PointReport);
        }

        public void writeFirmWareVersion(Int32 spectrometerIndex, String FirmWareVersion) 
        {
            USBSpectrometerList[spectrometerIndex].WriteFirmWareVersion(FirmWareVersion);
        }

        /// <summary>
        /// The bit-level GPIO calls below forward without checking this flag first.
        /// </summary>
        public Boolean isFeatureSupportedGPIO(Int32 spectrometerIndex)
        {
            return USBSpectrometerList[spectrometerIndex].IsFeatureSupportedGPIO;
        }
        public void setMuxValue(Int32 spectrometerIndex, Int32 bitPosition, Boolean bitValue)
        {
             USBSpectrometerList[spectrometerIndex].SetMuxBit(bitPosition, bitValue);
        }
        public void setMuxValues(Int32 spectrometerIndex, Boolean[] bitValues) 
        {
             USBSpectrometerList[spectrometerIndex].SetMuxBits(bitValues);
        }
        public void setDirectionBit(Int32 spectrometerIndex, Int32 bitPosition, Boolean direction) 
        {
             USBSpectrometerList[spectrometerIndex].setDirectionBit(bitPosition, direction);
        }
        public void setDirectionBits(Int32 spectrometerIndex, Boolean[] directions) 
        {
             USBSpectrometerList[spectrometerIndex].setDirectionBits(directions);
        }
        public void setValueBit(Int32 spectrometerIndex, Int32 bitPosition, Boolean bitValue) 
        {
             USBSpectrometerList[spectrometerIndex].setValueBit(bitPosition, bitValue);
        }
        public void setValueBits(Int32 spectrometerIndex, Boolean[] bitValues) 
        {
             USBSpectrometerList[spectrometerIndex].setValueBits(bitValues);
        }
        public Boolean[] getValueBits(Int32 spectrometerIndex) 
        {
             return USBSpectrometerList[spectrometerIndex].getValueBits();
        }
        public Boolean getValueBit(Int32 spectrometerIndex, Int32 bitPosition) 
        {
            return USBSpectrometerList[spectrometerIndex].getValueBit(bitPosition);
        }
        /// <summary>
        /// Plain product. Example: illuminance 200 with s 0.5 gives 100.
        /// </summary>
        public double getLuminousFlux(double illuminance, double s)
        {
            return illuminance * s;
        }
        public double luminousIntensity(double luminousFlux, double sr)
        {
            // A zero divisor returns 0 rather than the infinity or NaN that double division would
            // give.
            if (sr == 0)
                return 0;
            else
                return luminousFlux / sr;
        }
        /// <summary>
        /// If the first coefficient is 0, no correction is applied and every factor is 1.0.
        /// Otherwise each pixel gets a seventh-degree polynomial in the net count counts[j] -
        /// bk[j], using coefficients 0 to 7. Example: coefficients 1, 0.001, then zeros, with a net
        /// count of 100, give 1.1. An invalid index returns an empty array, so temp[0] throws
        /// IndexOutOfRangeException, and bk must be at least as long as counts.
        /// </summary>
        private double[] GetNonlinearityCoefficients(int index, double[] counts, double[] bk)
        {
            int num = counts.Length;
            double[] a = new double[num];
            double[] temp=getCorrectForDetectorNonlinearity(index);
            if (temp[0].Equals(0))
            {
                for (int j = 0; j < num; j++)
                {
                    a[j] = 1.0;
                }
            }
            else
            {
                for (int j = 0; j < num; j++)
                {
                    a[j] = temp[0] + temp[1] * (counts[j] - bk[j]) + temp[2] * Math.Pow((counts[j] - bk[j]), 2) + temp[3] * Math.Pow((counts[j] - bk[j]), 3) + temp[4] * Math.Pow((counts[j] - bk[j]), 4) + temp[5] * Math.Pow((counts[j] - bk[j]), 5) + temp[6] * Math.Pow((counts[j] - bk[j]), 6) + temp[7] * Math.Pow((counts[j] - bk[j]), 7);
                }
            }
            return a;
        }

        /// <summary>
        /// Per pixel, the result is the net count times the calibration value, divided by the
        /// integration time and by the nonlinearity factor. Example: counts 1100, bk 100,
        /// irradianceC 0.002, integrationTime 10 and factor 1 give 1000 * 0.002 / 10 = 0.2. The
        /// arithmetic is in double, so integrationTime 0 gives infinity or NaN instead of throwing.
        /// </summary>
        public double[] getIrradiance(int index, double[] counts, double[] bk,double[] irradianceC, int integrationTime = 1) 
        {
            double[] result = new double[counts.Length];
            double[] a = GetNonlinearityCoefficients(index, counts, bk);
            for (int i = 0; i < counts.Length; i++)
                result[i] = (counts[i] - bk[i]) * irradianceC[i] / integrationTime / a[i];          
            return result;
        }

        /// <summary>
        /// Weights each irradiance by the interpolated table value and sums with one uniform step,
        /// a rectangle rule that assumes evenly spaced wavelengths. Example: 401 points from 400 to
        /// 800 give a step of 1.0. The irradiance array must be at least as long as wavelengths,
        /// and fewer than two points return 0.
        /// </summary>
        public double getIlluminance(double[] wavelengths, double[] irradiance)
        {
            double result = 0;
            if (wavelengths.Length < 2)
                return result;
            double[] tempArray = new double[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                tempArray[i] = irradiance[i] * getLumenInRange(wavelengths[i]);
            }
            double tempStep = (wavelengths[wavelengths.Length - 1] - wavelengths[0]) / (wavelengths.Length-1);
            foreach (double data in tempArray)
            {
                result += data * tempStep;
            }
            return result;
        }
        private double getLumenInRange(double w)
        {
            double result = 0;
            // Outside 361 to 830 inclusive, the weight is 0.
            if ((w < 361) || (w > 830))
                return result;
            // The first i with w < i + 362 is floor(w) - 361, and the value is then interpolated
            // linearly toward the next entry by the fractional part. Example: w 500.25 selects i
            // 139 and returns Lumen[139] + 0.25 * (Lumen[140] - Lumen[139]). The last entry has no
            // successor, so its step is 0.
            for (int i = 0; i < Lumen.Length; i++)
            {
                if (w < i + 362)
                {
                    double tempStep = (i + 1 < Lumen.Length) ? Lumen[i + 1] - Lumen[i] : 0;
                    double tempWavelength = w - (int)w;
                    result = Lumen[i] + tempStep * tempWavelength;
                    break;
                }
            }
            return result;
        }
    }
}
