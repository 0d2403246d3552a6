/*
 * Public entry point that owns the spectrometer wrapper and an ordered list of measurement
 * patterns, and routes each call to the pattern at the given list position. The constructor opens
 * the spectrometers, builds a factory over the same wrapper and adds an OriginPattern at index 0,
 * so one pattern exists before any caller adds one. Nearly every public method is a one-line
 * forward. GetWavelength and GetSpectrum hand back copies. SetMeasurementPattern swaps a pattern's
 * type while keeping its spectrometer state. AddMeasurementPattern and RemoveMeasurementPattern
 * change which index refers to which pattern.
 */
using System.Collections.Generic;
using System;

namespace SolbeRa.MorphoControl
{
    public class MorphoControl : IMorphoControl
    {
        /// <summary>
        /// Raised when the wrapper reports a removed spectrometer; the constructor subscribes an
        /// empty handler, so the delegate is not null when it is forwarded.
        /// </summary>
        public event EventHandler SpectrometerRemoved;

        public event EventHandler SpectrometerAttached;

        private Wrapper wrapper;

        /// <summary>
        /// Position in this list is the measurementPatternIndex every public method takes; an index
        /// outside the list makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private IList<MeasurementPattern> measurementPatternList;

        /// <summary>
        /// Scratch reference to the pattern most recently added or being replaced; the methods that
        /// act on patterns go through the list, not this field.
        /// </summary>
        private MeasurementPattern measurementPattern;

        private IMeasurementPatternFactory measurementPatternFactory;

        /// <summary>
        /// Holds what OpenAllSpectrometers returned and is assigned only in InitWrapper.
        /// </summary>
        private int countsOfSpectrometers;

        /// <summary>
        /// Backing arrays for the copies handed out by GetSpectrum and GetWavelength; each call
        /// replaces them with a new array.
        /// </summary>
        private double[] counts;

        private double[] wavelength;

        public MorphoControl()
        {
            // The wrapper must exist before the factory, which keeps a reference to it, and the
            // factory must exist before the first pattern is added.
            this.InitWrapper(); 
            this.measurementPatternList = new List<MeasurementPattern>();
            this.measurementPatternFactory = new MeasurementPatternFactory(this.wrapper);
            // Right after construction, index 0 is an OriginPattern until a caller changes or
            // removes it.
            this.AddMeasurementPattern(MeasurementPatternType.OriginPattern);
            // These empty handlers keep both events non-null, so the wrapper handlers below can
            // invoke them without a subscriber check.
            this.SpectrometerRemoved += new EventHandler(MorphoControl_SpectrometerRemoved);
            this.SpectrometerAttached += new EventHandler(MorphoControl_SpectrometerAttached);
        }

        private void MorphoControl_SpectrometerAttached(object sender, EventArgs e)
        {
        }

        private void MorphoControl_SpectrometerRemoved(object sender, EventArgs e)
        {
        }

        private void InitWrapper() {
            this.wrapper = new Wrapper();
            this.countsOfSpectrometers = this.wrapper.OpenAllSpectrometers();
            // Attach and remove notifications from the wrapper are relayed through this object's
            // own events, with sender and arguments passed on unchanged.
            this.wrapper.RemovedChanged += new EventHandler(wrapper_RemovedChanged);
            this.wrapper.AttachedChanged += new EventHandler(wrapper_AttachedChanged);
        }

        private void wrapper_AttachedChanged(object sender, EventArgs e)
        {
            SpectrometerAttached(sender, e);
        }

        private void wrapper_RemovedChanged(object sender, EventArgs e) {
            SpectrometerRemoved(sender, e);
        }

        /// <summary>
        /// Passes no spectrometer index, leaving to the pattern which spectrometers to start; the
        /// overload below names one.
        /// </summary>
        public void StartContinueDetect(int measurementPatternIndex) {
            this.measurementPatternList[measurementPatternIndex].StartContinueDetect();
        }

        public void StartContinueDetect(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].StartContinueDetect(spectrometerIndex);
        }

        public void StopContinueDetect(int measurementPatternIndex) {
            this.measurementPatternList[measurementPatternIndex].StopContinueDetect();
        }

        /// <summary>
        /// Copies the pattern's wavelength array element by element into a new array. The caller
        /// can change the returned values without touching the pattern's data, and later calls do
        /// not overwrite an array already returned.
        /// </summary>
        public double[] GetWavelength(int measurementPatternIndex, int spectrometerIndex) {
            double[] r = this.measurementPatternList[measurementPatternIndex].GetWavelength(spectrometerIndex);
            int size = r.Length;
            this.wavelength = new double[size];
            for (int i = 0; i < size; i++) this.wavelength[i] = r[i];
            return this.wavelength;
        }

        /// <summary>
        /// Same copying as GetWavelength. The pattern type decides what the values mean: irradiance
        /// for the irradiance pattern, percent for the transmission pattern. Both of these also
        /// record the raw counts in OriginCounts during the call.
        /// </summary>
        public double[] GetSpectrum(int measurementPatternIndex, int spectrometerIndex) {
            double[] r = this.measurementPatternList[measurementPatternIndex].GetSpectrum(spectrometerIndex);
            int size = r.Length;
            this.counts = new double[size];
            for (int i = 0; i < size; i++) this.counts[i] = r[i];
            return counts;
        }
        
        /// <summary>
        /// Replaces the pattern at an index with a new one of type m while keeping its spectrometer
        /// info list, spectrometer index list and raw counts. These are read from the old pattern
        /// before the slot is overwritten, because afterwards the old object is no longer reachable
        /// through the list. SetOriginCounts runs last, after OriginCounts has been assigned, so it
        /// works on the carried-over counts. The pattern keeps the same index.
        /// </summary>
        public void SetMeasurementPattern(int measurementPatternIndex, MeasurementPatternType m) {
            this.measurementPattern = this.measurementPatternList[measurementPatternIndex];
            IList<ISpectrometerInfo> list = this.measurementPattern.GetSpectrometerInfoList();
            IList<int> pltysniIndexList = this.GetSpectrometerIndexList(measurementPatternIndex);
            IList<double[]> originCounts = this.measurementPattern.OriginCounts;
            this.measurementPatternList[measurementPatternIndex] =
                this.measurementPatternFactory.GetMeasurementPattern(m);
            this.measurementPatternList[measurementPatternIndex].SetSpectrometerInfoList(list);
            this.measurementPatternList[measurementPatternIndex].IndexList = pltysniIndexList;
            this.measurementPatternList[measurementPatternIndex].OriginCounts = originCounts;
            this.measurementPatternList[measurementPatternIndex].SetOriginCounts();
        }

        /// <summary>
        /// Returns the new list count, one more than the index of the pattern just added. After the
        /// constructor the list holds one pattern, so the first call returns 2 and the new pattern
        /// is at index 1.
        /// </summary>
        public int AddMeasurementPattern(MeasurementPatternType m) {
            this.measurementPattern = this.measurementPatternFactory.GetMeasurementPattern(m);
            this.measurementPatternList.Add(this.measurementPattern);
            return measurementPatternList.Count;
        }

        /// <summary>
        /// RemoveAt shifts every later pattern down by one, so an index a caller kept for a later
        /// pattern then refers to the pattern that followed it. Removing index 0 also removes the
        /// default OriginPattern.
        /// </summary>
        public void RemoveMeasurementPattern(int measurementPatternIndex) {
            this.measurementPatternList.RemoveAt(measurementPatternIndex);
        }

        public void SetOriginCounts(int measurementPatternIndex) {
            this.measurementPatternList[measurementPatternIndex].SetOriginCounts();
        }

        /// <summary>
        /// The SetLS, SetLightBK and SetSampleBK overloads without a spectrometer index leave the
        /// choice of readings to the pattern. The overloads further below pass the counts and the
        /// integration time they were taken with.
        /// </summary>
        public bool SetLS(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].SetLS();
        }

        public bool SetLightBK(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].SetLightBK();
        }

        public bool SetSampleBK(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].SetSampleBK();
        }

        public bool SetLS(int measurementPatternIndex, int spectrometerIndex, double[] counts, int intTime) {
            return this.measurementPatternList[measurementPatternIndex].SetLS(spectrometerIndex, counts, intTime);
        }

        public bool SetLightBK(int measurementPatternIndex, int spectrometerIndex, double[] counts, int lightIntegrationTime) {
            return this.measurementPatternList[measurementPatternIndex].SetLightBK(spectrometerIndex, counts, lightIntegrationTime);
        }

        public bool SetSampleBK(int measurementPatternIndex, int spectrometerIndex, double[] counts, int sampleIntegrationTime) {
            return this.measurementPatternList[measurementPatternIndex].SetSampleBK(spectrometerIndex, counts, sampleIntegrationTime);
        }

        public double[] GetLS(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetLS(spectrometerIndex);
        }

        public double[] GetLightBK(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetLightBK(spectrometerIndex);
        }

        public double[] GetSampleBK(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetSampleBK(spectrometerIndex);
        }

        public void ClearLS(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].ClearLS(spectrometerIndex);
        }

        public void ClearLightBK(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].ClearLightBK(spectrometerIndex);
        }

        public void ClearSampleBK(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].ClearSampleBK(spectrometerIndex);
        }

        public void ClearBK(int measurementPatternIndex, int spectrometerIndex)
        {
            this.measurementPatternList[measurementPatternIndex].ClearBK(spectrometerIndex);
        }

        public bool IsSetLS(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].IsSetLS();
        }

        public bool IsSetLightBK(int measurementPatternIndex)
        {
            return this.measurementPatternList[measurementPatternIndex].IsSetLightBK();
        }

        public bool IsSetSampleBK(int measurementPatternIndex)
        {
            return this.measurementPatternList[measurementPatternIndex].IsSetSampleBK();
        }

        /// <summary>
        /// Returns whatever the pattern's IndexList property gives; SetMeasurementPattern reads it
        /// through this method before replacing a pattern.
        /// </summary>
        public IList<int> GetSpectrometerIndexList(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].IndexList;
        }

        /// <summary>
        /// The returned int comes straight from the pattern's AddSpectrometerIndex.
        /// </summary>
        public int AddSpectrometerIndex(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].AddSpectrometerIndex(spectrometerIndex);
        }

        public void RemoveSpectrometerIndex(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].RemoveSpectrometerIndex(spectrometerIndex);
        }

        /// <summary>
        /// The TEC and fan methods take the spectrometer position inside the pattern, named index
        /// here and spectrometerIndex in the neighbouring methods.
        /// </summary>
        public bool IsSupportTEC(int measurementPatternIndex, int index) {
            return this.measurementPatternList[measurementPatternIndex].IsSupportTEC(index);
        }

        public void SetTECON(int measurementPatternIndex, int index) { 
            this.measurementPatternList[measurementPatternIndex].SetTECON(index);
        }

        public void SetTECOFF(int measurementPatternIndex, int index) {
            this.measurementPatternList[measurementPatternIndex].SetTECOFF(index);
        }

        public void SetFanON(int measurementPatternIndex, int index) {
            this.measurementPatternList[measurementPatternIndex].SetFanON(index);
        }

        public void SetFanOFF(int measurementPatternIndex, int index) {
            this.measurementPatternList[measurementPatternIndex].SetFanOFF(index);
        }

        public bool IsTECON(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].IsTECON(spectrometerIndex);
        }

        public bool IsFanON(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].IsFanON(spectrometerIndex);
        }

        public void SetTECTemperature(int measurementPatternIndex, int index, double temperature) {
            this.measurementPatternList[measurementPatternIndex].SetTECTemperature(index, temperature);
        }

        public double ReadTECTemperature(int measurementPatternIndex, int index) {
            return this.measurementPatternList[measurementPatternIndex].ReadTECTemperature(index);
        }

        public double GetTECTemperature(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetTECTemperature(spectrometerIndex);
        }

        public string GetMeasurementPatternType(int measurementPatternIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetMeasurementPatternType();
        }

        /// <summary>
        /// Sets averaging, box width and integration time in one call; the three single-value
        /// setters below change them one at a time.
        /// </summary>
        public void SetParams(int measurementPatternIndex, int spectrometerIndex, int ave, int bxr, int intTime) {
            this.measurementPatternList[measurementPatternIndex].SetParams(spectrometerIndex, ave, bxr, intTime);
        }

        public void SetAverage(int measurementPatternIndex, int spectrometerIndex, int ave) {
            this.measurementPatternList[measurementPatternIndex].SetAverage(spectrometerIndex, ave);
        }

        public void SetWindowsOfBox(int measurementPatternIndex, int spectrometerIndex, int bxr) {
            this.measurementPatternList[measurementPatternIndex].SetWindowsOfBox(spectrometerIndex, bxr);
        }

        public void SetIntegrationTime(int measurementPatternIndex, int spectrometerIndex, int intTime) {
            this.measurementPatternList[measurementPatternIndex].SetIntegrationTime(spectrometerIndex, intTime);
        }

        public int GetAverage(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetAverage(spectrometerIndex);
        }

        public int GetWindowsOfBox(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetWindowsOfBox(spectrometerIndex);
        }

        public int GetIntegrationTime(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetIntegrationTime(spectrometerIndex);
        }

        public int GetMinimumIntegrationTime(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetMinimumIntegrationTime(spectrometerIndex);
        }

        public string GetWavelengthStart(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetWavelengthStart(spectrometerIndex);
        }

        public string GetWavelengthEnd(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetWavelengthEnd(spectrometerIndex);
        }

        public string GetSerialNumber(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetSerialNumber(spectrometerIndex);
        }

        public string GetSpectrometerName(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetSpectrometerName(spectrometerIndex);
        }

        /// <summary>
        /// Takes no index: every pattern in the list is refreshed, in list order.
        /// </summary>
        public void RefreshSpectrometers() {
            int length = this.measurementPatternList.Count;
            for (int i = 0; i < length; i++)
                this.measurementPatternList[i].RefreshSpectrometers();
        }

        /// <summary>
        /// fn is handed to the pattern unchanged, and the bool is whatever the pattern's
        /// SetIrradianceCoefficient returns. The irradiance pattern multiplies each pixel by these
        /// coefficients.
        /// </summary>
        public bool SetIrradianceCoefficient(int measurementPatternIndex, int spectrometerIndex, string fn) {
            return this.measurementPatternList[measurementPatternIndex].SetIrradianceCoefficient(spectrometerIndex, fn);
        }

        public IList<string> GetIrradianceFilename(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetIrradianceFilename(spectrometerIndex);
        }

        /// <summary>
        /// In the irradiance and transmission patterns, the spectrometer info's nonlinearity state
        /// picks between the corrected and uncorrected formula.
        /// </summary>
        public bool GetNonlinearityState(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetNonlinearityState(spectrometerIndex);
        }

        public void SetNonlinearityCorrection(int measurementPatternIndex, int spectrometerIndex, bool active) {
            this.measurementPatternList[measurementPatternIndex].SetNonlinearityCorrection(spectrometerIndex, active);
        }

        /// <summary>
        /// Forwarded without copying, unlike GetSpectrum and GetWavelength.
        /// </summary>
        public double[] GetOriginCounts(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetOriginCounts(spectrometerIndex);
        }

        public void SetTriggerMode(int measurementPatternIndex, int spectrometerIndex, TriggerControlMode triggerMode) {
            this.measurementPatternList[measurementPatternIndex].SetTriggerMode(spectrometerIndex, triggerMode);
        }

        public TriggerControlMode GetTriggerMode(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].GetTriggerMode(spectrometerIndex);
        }

        /// <summary>
        /// In the irradiance and transmission patterns, this converts the given counts with the
        /// given integration time without a new reading. The array is returned without copying.
        /// </summary>
        public double[] GetModeCounts(int measurementPatternIndex, int spectrometerIndex, double[] counts, int integrationTime) {
            return this.measurementPatternList[measurementPatternIndex].GetModeCounts(spectrometerIndex, counts, integrationTime);
        }

        /// <summary>
        /// getSpecOkay and setSpecOkayFalse forward a per-spectrometer flag that can be read or
        /// cleared here but not set to true.
        /// </summary>
        public bool getSpecOkay(int measurementPatternIndex, int spectrometerIndex) {
            return this.measurementPatternList[measurementPatternIndex].getSpecOkay(spectrometerIndex);
        }

        public void setSpecOkayFalse(int measurementPatternIndex, int spectrometerIndex) {
            this.measurementPatternList[measurementPatternIndex].setSpecOkayFalse(spectrometerIndex);
        }
    }
}
