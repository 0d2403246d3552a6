using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// Holds the state of one spectrometer: acquisition parameters, the live spectrum buffer filled
    /// by timers, reference and background scans with the integration times they were taken at, and
    /// cooling control.
    /// </summary>
    class SpectrometerInfo : ISpectrometerInfo
    {
        private Wrapper wrapper; 
        private System.Timers.Timer timer1;
        private Timer timer2;
        private Boolean stopTimer;
        private int   spectrometerIndex;       // index of spectrometer1
        private int   numberOfPixels;          // numbers of pixels
        private string spectrometerName;       // spectrometer name
        private string serialNumber;           // serial number
        private int   average;                 // average number
        private int   windowsOfBox;            // width of Boxingm
        private int   integrationTime;          // integration time
        private int   lightSourceIntegrationTime;
        private int   lightIntegrationTime;
        private int   sampleIntegrationTime;
        private double[] sp;                  // spectrum
        private double[] ls;
        private double[] lightBK;
        private double[] sampleBK;
        private double[] wavelength;          // wavelength for each pixel
        private string waveRangeStart;        // first wavelength
        private string waveRangeEnd;          // last wavelenght
        private bool setLS;
        private bool setLightBK;
        private bool setSampleBK;
        private double TECtemperature;
        private bool isSupportTEC;            // judge the spectrometer support TEC or not
        private double[] irradianceC;         // irradiance coefficients for each pixel
        private bool nonLinearity;            // nonlinearity correction
        private string irradianceFileName;    // name of irradiance file
        private bool isFanON;
        private bool isTECON;

        //External Trigger Control
        private TriggerControlMode triggerCMode;
        /// <summary>
        /// Cleared while a read is in progress and set when it ends; callers can poll it to see
        /// whether sp holds a finished read.
        /// </summary>
        private Boolean getspecOkayFlag;
        public String version { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpectrometerInfo"/> class.
        /// </summary>
        /// <param name="w">The W.</param>
        /// <param name="index">The index.</param>
        public SpectrometerInfo(Wrapper w, int index)
        {
            // wrapper must be assigned before InitParams, which talks to the device through it.
            wrapper = w;
            // Initial each parameters
            InitParams(index);
            stopTimer = false;
            // Initial timer
            InitTimer();
        }

        /// <summary>
        /// Initializes the timer.
        /// </summary>
        private void InitTimer()
        {
            // Interval of 1 ms; AutoReset is off, so each Elapsed fires once and the handler starts
            // the timer again after its read: reads run back to back rather than overlapping.
            // Elapsed runs on a thread-pool thread.
            timer1 = new System.Timers.Timer();
            timer1.Interval = 1;
            timer1.AutoReset = false;
            timer1.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Elapsed);
            
            // Windows Forms timer, ticking on the UI thread; its interval is later set to
            // integrationTime times average.
            timer2 = new Timer();
            timer2.Interval = 100;
            timer2.Tick += new EventHandler(this.timer2_Tick);
        }

        /// <summary>
        /// Gets the spec okay.
        /// </summary>
        /// <returns></returns>
        public Boolean getSpecOkay()
        {
            return getspecOkayFlag;
        }

        /// <summary>
        /// Sets the spec okay false.
        /// </summary>
        public void setSpecOkayFalse()
        {
            getspecOkayFlag = false;
        }

        /// <summary>
        /// Handles the Tick event of the timer2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timer2_Tick(Object sender, EventArgs e)
        {
            // Stopping before the read and restarting only afterwards keeps reads from piling up
            // when one read takes longer than the interval.
            getspecOkayFlag = false;
            timer2.Stop();
            this.GetCounts();
            getspecOkayFlag = true;
            // stopTimer is checked after the read so StopTimer called during a read is not undone
            // by the restart.
            if (!stopTimer)
                timer2.Start();
        }

        /// <summary>
        /// Handles the Elapsed event of the timer1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            getspecOkayFlag = false;
            timer1.Stop();
            this.GetCounts();
            getspecOkayFlag = true;

            if (!stopTimer)
                timer1.Start();
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        public void StartTimer()
        {
                stopTimer = false;
                // PG2000-Pro version "1" is read on the UI-thread timer; every other model,
                // including the listed ones, uses timer1.
                if(spectrometerName == "PG2000-Pro" && version == "1")
                {
                    timer2.Start();
                }
                else if(spectrometerName =="FX4000" || spectrometerName == "E820" || spectrometerName == "PG4000" || spectrometerName == "NOVA")
                {
                    timer1.Start();
                }
                else
                {
                    timer1.Start();
                }
           
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void StopTimer()
        {
            if (timer1.Enabled)
            {
                timer1.Stop();
            }
            if (timer2.Enabled)
            {
                timer2.Stop();
            }
            // stopTimer is set after stopping, so an Elapsed handler still running will see it on
            // return and not restart.
            stopTimer = true;
        }

        /// <summary>
        /// Initializes the params.
        /// </summary>
        /// <param name="index">The index.</param>
        private void InitParams(int index)
        {
            // All spectrometers are opened again for each instance; index must be valid after that
            // open.
            wrapper.OpenAllSpectrometers();
            spectrometerIndex = index;
            serialNumber = wrapper.getSerialNumber(spectrometerIndex);
            spectrometerName = wrapper.getName(spectrometerIndex);
            wavelength = wrapper.getWavelengths(spectrometerIndex);
            numberOfPixels = wrapper.getNumberOfPixels(spectrometerIndex);
            average = 1;
            windowsOfBox = 0;
            integrationTime = 100;
            lightSourceIntegrationTime = 0;
            lightIntegrationTime = 0;
            sampleIntegrationTime = 0;
            // initial parameters
            ls = new double[numberOfPixels];
            lightBK = new double[numberOfPixels];
            sampleBK = new double[numberOfPixels];
            sp = new double[numberOfPixels];
            isSupportTEC = false;

            // An empty wavelength list leaves the range strings null and TEC unsupported.
            if (wavelength.Length > 0)
            {
                waveRangeStart = wavelength[0].ToString("0.00");
                // Uses numberOfPixels, not wavelength.Length, for the last entry; the two must
                // agree.
                waveRangeEnd = wavelength[numberOfPixels - 1].ToString("0.00");

                // check if the spectrometers support TEC controller
                isSupportTEC = wrapper.isTECControl(spectrometerIndex);
            }
            setLS = false;
            setLightBK = false;
            setSampleBK = false;
            // These models get a -20 °C set point; every other model gets -30 °C.
            switch (spectrometerName)
            {
                case "NOVA":
                case "NOVA2S":
                case "NIR1700":
                case "NIR17S":
                case "NIR17+Px":
                    TECtemperature = -20;
                    break;
                default:
                    TECtemperature = -30;
                    break;
            }
            irradianceFileName = "";

            triggerCMode = TriggerControlMode.software;

            // Irradiance coefficients default to 1.0 per pixel, so they have no effect until a
            // file is loaded.
            irradianceC = new double[numberOfPixels];
            for (int i = 0; i < numberOfPixels; i++)
            {
                irradianceC[i] = 1.0;
            }
            
            if (isSupportTEC)
            {
                SetTECTemperature(TECtemperature);
                // The set point is sent first, with a 300 ms pause, before the fan and then the
                // cooler are switched on.
                Thread.Sleep(300);
                SetFanON();
                SetTECON();
            }
            version = wrapper.getSpectrometersVersion(spectrometerIndex);

        }


        /// <summary>
        /// Refreshes the index of the spectrometer.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RefreshSpectrometerIndex(int index)
        {
            spectrometerIndex = index;
        }

        /// <summary>
        /// Sets the origin counts.
        /// </summary>
        /// <param name="counts">The counts.</param>
        public void SetOriginCounts(double[] counts)
        {
            // Locks on sp, while GetCounts locks on this, so these two writers do not exclude each
            // other.
            lock(sp)
            {
                for (int i = 0; i < numberOfPixels; i++)
                {
                    sp[i] = counts[i];
                }
            }
        }

        /// <summary>
        /// Sets the LS.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <returns></returns>
        public Boolean SetLS(double[] counts)
        {
            // The reference keeps the integration time current at capture, so later changes to
            // integrationTime do not alter the stored scan's scaling.
            lightSourceIntegrationTime = integrationTime;
            // counts must have at least numberOfPixels entries or this throws; the array is copied
            // so the caller can reuse its buffer.
            for (int i = 0; i < numberOfPixels; i++) ls[i] = counts[i];
            setLS = true;
            return setLS;
        }

        /// <summary>
        /// Sets the light BK.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <returns></returns>
        public Boolean SetLightBK(double[] counts)
        {
            lightIntegrationTime = integrationTime;
            for (int i = 0; i < numberOfPixels; i++) lightBK[i] = counts[i];
            setLightBK = true;
            return setLightBK;
        }

        /// <summary>
        /// Sets the sample BK.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <returns></returns>
        public Boolean SetSampleBK(double[] counts)
        {
            sampleIntegrationTime = integrationTime;
            for (int i = 0; i < numberOfPixels; i++) sampleBK[i] = counts[i];
            setSampleBK = true;
            return setSampleBK;
        }

        /// <summary>
        /// Sets the LS.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <param name="intTime">The int time.</param>
        /// <returns></returns>
        public Boolean SetLS(double[] counts, int intTime)
        {
            lightSourceIntegrationTime = intTime;
            for (int i = 0; i < numberOfPixels; i++) ls[i] = counts[i];
            setLS = true;
            return setLS;
        }

        /// <summary>
        /// Sets the light BK.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <param name="intTime">The int time.</param>
        /// <returns></returns>
        public Boolean SetLightBK(double[] counts, int intTime)
        {
            lightIntegrationTime = intTime;
            for (int i = 0; i < numberOfPixels; i++) lightBK[i] = counts[i];
            setLightBK = true;
            return setLightBK;
        }

        /// <summary>
        /// Sets the sample BK.
        /// </summary>
        /// <param name="counts">The counts.</param>
        /// <param name="intTime">The int time.</param>
        /// <returns></returns>
        public Boolean SetSampleBK(double[] counts, int intTime)
        {
            sampleIntegrationTime = intTime;
            for (int i = 0; i < numberOfPixels; i++) sampleBK[i] = counts[i];
            setSampleBK = true;
            return setSampleBK;
        }
        
        /// <summary>
        /// Determines whether [is set LS].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is set LS]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsSetLS()
        {
            return setLS;
        }

        /// <summary>
        /// Determines whether [is set light BK].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is set light BK]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsSetLightBK()
        {
            return setLightBK;
        }

        /// <summary>
        /// Determines whether [is set sample BK].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is set sample BK]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsSetSampleBK()
        {
            return setSampleBK;
        }

        /// <summary>
        /// Gets the LS.
        /// </summary>
        /// <returns></returns>
        public double[] GetLS()
        {
            return ls;
        }

        /// <summary>
        /// Gets the light BK.
        /// </summary>
        /// <returns></returns>
        public double[] GetLightBK()
        {
            return lightBK;
        }

        /// <summary>
        /// Gets the sample BK.
        /// </summary>
        /// <returns></returns>
        public double[] GetSampleBK()
        {
            return sampleBK;
        }

        /// <summary>
        /// Clears the LS.
        /// </summary>
        public void ClearLS()
        {
            // Zeroing the reference makes both pattern calculations produce 0 per pixel through
            // their dd == 0 guard, when the light background is also zero.
            for (int i = 0; i < numberOfPixels; i++) ls[i] = 0;
            setLS = false;
        }

        /// <summary>
        /// Clears the light BK.
        /// </summary>
        public void ClearLightBK()
        {
            for (int i = 0; i < numberOfPixels; i++) lightBK[i] = 0;
            setLightBK = false;
        }

        /// <summary>
        /// Clears the sample BK.
        /// </summary>
        public void ClearSampleBK()
        {
            for (int i = 0; i < numberOfPixels; i++) sampleBK[i] = 0;
            setSampleBK = false;
        }

        /// <summary>
        /// Clears the BK.
        /// </summary>
        public void ClearBK()
        {
            for (int i = 0; i < numberOfPixels; i++)
            {
                lightBK[i] = 0;
                sampleBK[i] = 0;
            }
            setLightBK = false;
            setSampleBK = false;
        }

        /// <summary>
        /// Gets the light integration time.
        /// </summary>
        /// <returns></returns>
        public int GetLightIntegrationTime()
        {
            return lightIntegrationTime;
        }

        /// <summary>
        /// Gets the sample integration time.
        /// </summary>
        /// <returns></returns>
        public int GetSampleIntegrationTime()
        {
            return sampleIntegrationTime;
        }

        /// <summary>
        /// Gets the light source integration time.
        /// </summary>
        /// <returns></returns>
        public int GetLightSourceIntegrationTime()
        {
            return lightSourceIntegrationTime;
        }

        /// <summary>
        /// Gets the counts.
        /// </summary>
        private void GetCounts()
        {
            // Any exception from the device read is swallowed and sp keeps its last values.
            try
            {
                double[] c = wrapper.getSpectrum(spectrometerIndex);
                lock (this)
                {
                    // An empty read leaves the previous spectrum in place.
                    if (c.Length == 0) return;
                    for (int i = 0; i < numberOfPixels; i++) sp[i] = c[i];
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Gets the wavelength.
        /// </summary>
        /// <returns></returns>
        public double[] GetWavelength()
        {
            return wavelength;
        }

        /// <summary>
        /// Gets the spectrum.
        /// </summary>
        /// <returns></returns>
        public double[] GetSpectrum()
        {
            // Returns the live buffer, not a copy; the timer may overwrite it while the caller
            // reads.
            return sp;
        }

        /// <summary>
        /// Gets the irradiance coefficient.
        /// </summary>
        /// <returns></returns>
        public double[] GetIrradianceCoefficient()
        {
            return irradianceC;
        }

        /// <summary>
        /// Sets the irradiance coefficient.
        /// </summary>
        /// <param name="fn">The fn.</param>
        /// <returns></returns>
        public bool SetIrradianceCoefficient(string fn)
        {
            // Reads one coefficient per line from the second space-separated field; lines that
            // fail to parse are skipped and do not count.
            int i = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(fn);
            String line = sr.ReadLine();
            while (line != null)
            {
                char[] delimiter = new char[] { ' ' };
                string[] split = line.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    // A file with more valid lines than pixels throws IndexOutOfRange here, which
                    // the catch swallows, so i stops at numberOfPixels and the file is accepted.
                    irradianceC[i] = Convert.ToDouble(split[1]);
                    i++;
                }
                catch
                { }
                line = sr.ReadLine();
            }
            // Coefficients already written stay in irradianceC even when the count does not match
            // and false is returned.
            if (i.Equals(numberOfPixels))
            {
                irradianceFileName = fn;
                return true;
            }
            else
            {
                irradianceFileName = "";
                return false;
            }
        }

        /// <summary>
        /// Gets the irradiance filename.
        /// </summary>
        /// <returns></returns>
        public IList<String> GetIrradianceFilename()
        {
            IList<String> ifList = new List<String>();

            // The first entry tells whether an irradiance file is loaded, as the text "true" or
            // "false"; the second is its name.
            if (!irradianceFileName.Equals("")) ifList.Add("true");
            else ifList.Add("false");

            ifList.Add(irradianceFileName);
            
            return ifList;
        }

        /// <summary>
        /// Determines whether [is support TEC].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is support TEC]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsSupportTEC()
        {
            return isSupportTEC;
        }

        /// <summary>
        /// Sets the TECON.
        /// </summary>
        public void SetTECON()
        {
            // The flag is set before the device call, so it stays set if the call throws.
            isTECON = true;
            wrapper.setTECOn(spectrometerIndex);
        }

        /// <summary>
        /// Sets the TECOFF.
        /// </summary>
        public void SetTECOFF()
        {
            isTECON = false;
            wrapper.setTECOff(spectrometerIndex);
        }

        /// <summary>
        /// Determines whether [is TECON].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is TECON]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsTECON()
        {
            return isTECON;
        }

        /// <summary>
        /// Sets the fan ON.
        /// </summary>
        public void SetFanON()
        {
            isFanON = true;
            wrapper.setFanOn(spectrometerIndex);

        }

        /// <summary>
        /// Sets the fan OFF.
        /// </summary>
        public void SetFanOFF()
        {
            isFanON = false;
            wrapper.setFanOff(spectrometerIndex);

        }


        /// <summary>
        /// Determines whether [is fan ON].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is fan ON]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsFanON()
        {
            return isFanON;
        }


        /// <summary>
        /// Sets the TEC temperature.
        /// </summary>
        /// <param name="temperature">The temperature.</param>
        public void SetTECTemperature(double temperature)
        {
            TECtemperature = temperature;
            wrapper.setDetectorSetPointCelsius(spectrometerIndex, temperature); 
        }

        /// <summary>
        /// Reads the TEC temperature.
        /// </summary>
        /// <returns></returns>
        public double ReadTECTemperature()
        {
            return wrapper.getFeatureControllerThermoElectric(spectrometerIndex); 
        }

        /// <summary>
        /// Gets the TEC temperature.
        /// </summary>
        /// <returns></returns>
        public double GetTECTemperature()
        {
              return TECtemperature;
        }

        /// <summary>
        /// Sets the params.
        /// </summary>
        /// <param name="ave">The ave.</param>
        /// <param name="bxr">The BXR.</param>
        /// <param name="intTime">The int time.</param>
        public void SetParams(int ave, int bxr, int intTime)
        {
            average = ave;
            windowsOfBox = bxr;
            integrationTime = intTime;
            // timer2 waits integrationTime times average between reads, e.g. 100 ms and 3 averages
            // give 300 ms; a zero product makes the Windows Forms timer throw.
            timer2.Interval = integrationTime * average;
            wrapper.setScansToAverage(spectrometerIndex, average);
            wrapper.setBoxcarWidth(spectrometerIndex, windowsOfBox);
            wrapper.setIntegrationTime(spectrometerIndex,integrationTime);
        }

        /// <summary>
        /// Sets the average.
        /// </summary>
        /// <param name="ave">The ave.</param>
        public void SetAverage(int ave)
        {
            average = ave;
            timer2.Interval = integrationTime * average;
            wrapper.setScansToAverage(spectrometerIndex, average);
        }

        /// <summary>
        /// Sets the windows of box.
        /// </summary>
        /// <param name="bxr">The BXR.</param>
        public void SetWindowsOfBox(int bxr)
        {
            windowsOfBox = bxr;
            wrapper.setBoxcarWidth(spectrometerIndex, windowsOfBox);
        }

        /// <summary>
        /// Sets the integration time.
        /// </summary>
        /// <param name="intTime">The int time.</param>
        public void SetIntegrationTime(int intTime)
        {
            integrationTime = intTime;
            timer2.Interval = integrationTime * average;
            wrapper.setIntegrationTime(spectrometerIndex,integrationTime);
        }

        /// <summary>
        /// Gets the average.
        /// </summary>
        /// <returns></returns>
        public int GetAverage()
        {
            return average;
        }

        /// <summary>
        /// Gets the windows of box.
        /// </summary>
        /// <returns></returns>
        public int GetWindowsOfBox()
        {
            return windowsOfBox;
        }

        /// <summary>
        /// Gets the integration time.
        /// </summary>
        /// <returns></returns>
        public int GetIntegrationTime()
        {
            return integrationTime;
        }

        /// <summary>
        /// Gets the minimum integration time.
        /// </summary>
        /// <returns></returns>
        public int GetMinimumIntegrationTime()
        {
            if (spectrometerName == "PG2000-Pro" && version=="1")
            {
                // PG2000-Pro version "1" cannot go below 11 ms; other models allow 1 ms.
                return 11;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the wavelength start.
        /// </summary>
        /// <returns></returns>
        public string GetWavelengthStart()
        {
            return waveRangeStart;
        }

        /// <summary>
        /// Gets the wavelength end.
        /// </summary>
        /// <returns></returns>
        public string GetWavelengthEnd()
        {
            return waveRangeEnd;
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <returns></returns>
        public string GetSerialNumber()
        {
            return serialNumber;
        }

        /// <summary>
        /// Gets the name of the spectrometer.
        /// </summary>
        /// <returns></returns>
        public string GetSpectrometerName()
        {
            return spectrometerName;
        }

        /// <summary>
        /// Gets the nonlinearity correction.
        /// </summary>
        /// <returns></returns>
        public double[] GetNonLinearityCorrection()
        {
            return wrapper.getCorrectForDetectorNonlinearity(spectrometerIndex); 
        }

        /// <summary>
        /// Sets the nonlinearity state.
        /// </summary>
        /// <param name="active">if set to <c>true</c> [active].</param>
        public void SetNonlinearityState(bool active)
        {
            nonLinearity = active;
        }

        /// <summary>
        /// Gets the state of the nonlinearity.
        /// </summary>
        /// <returns></returns>
        public bool GetNonlinearityState()
        {
            return nonLinearity;
        }

        /// <summary>
        /// Sets the trigger mode.
        /// </summary>
        /// <param name="triggerMode">The trigger mode.</param>
        //external trigger control
        public void SetTriggerMode(TriggerControlMode triggerMode) 
        {
            triggerCMode = triggerMode;

            // Device codes: software 0, level 1, synchronous 2, rising edge 3, falling edge 4;
            // these do not follow the enum order.
            switch (triggerMode)
            {
                case TriggerControlMode.software:
                    wrapper.setExternalTriggerMode(spectrometerIndex, 0);   //Normal
                    break;
                case TriggerControlMode.synchronous:
                    wrapper.setExternalTriggerMode(spectrometerIndex, 2);   //Synchronous
                    break;
                case TriggerControlMode.level:
                    wrapper.setExternalTriggerMode(spectrometerIndex, 1);   //Level
                    break;
                case TriggerControlMode.posedge:
                    wrapper.setExternalTriggerMode(spectrometerIndex, 3);   //Edge,PosEdge
                    break;
                case TriggerControlMode.negedge:
                    wrapper.setExternalTriggerMode(spectrometerIndex, 4);   //Edge,NegEdge
                    break;
            }
        }
        /// <summary>
        /// Gets the trigger mode.
        /// </summary>
        /// <returns></returns>
        public TriggerControlMode GetTriggerMode() //External Trigger Control
        {
            return this.triggerCMode;
        }
    }
}
