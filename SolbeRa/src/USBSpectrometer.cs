/*
 * Base spectrometer model that holds device state in plain properties and gives every device
 * operation a virtual default that a subclass can override. Most defaults do nothing or return a
 * fixed value such as false, 0, 255 or an empty string. The readers for the serial number,
 * temperature, wavelength correction and stray-light constant return the cached backing fields
 * instead, so values set through the properties are what they report. Only getVerifyInformation
 * and ReadNonLinearityCorrectionCoefficientFromSpectrometer delegate to the shared instruction
 * object, and neither is virtual.
 */
using System;
using System.Collections.Generic;

namespace SolbeRa {
    class USBSpectrometer {
        /// <summary>
        /// No initializer or constructor assigns this list, so it stays null until a caller sets
        /// it.
        /// </summary>
        public List<Processor> ProcessorList;
        /// <summary>
        /// Each instance creates its own instruction object, which the two non-virtual delegating
        /// methods below read from.
        /// </summary>
        public SpectrometerInstruction instruction = new SpectrometerInstruction();
        
	    public TECController tecController = new TECController();

	    public GPIO gpio = new GPIO();
        
        private int integrationTime;
        private double pCBTemperature;
        private string className;
        private string serialNumber;
        private string strayLightConstant;
        private int numberOfPixels;
        private double[] wavelength;
        private double[] wavelengthCorrection;
        private double[] counts;

	
	    private bool isTECControl;
	    private bool isFeatureSupportedGPIO;
	    private string version;

        /// <summary>
        /// None of these accessors validate input, and none of them talk to the device.
        /// </summary>
        public int IntegrationTime
        {
            get { return integrationTime; }
            set { integrationTime = value; }
        }

        public double PCBTemperature
        {
            get { return pCBTemperature; }
            set { pCBTemperature = value; }
        }

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public string StrayLightConstant
        {
            get { return strayLightConstant; }
            set { strayLightConstant = value; }
        }

        public int NumberOfPixels
        {
            get { return numberOfPixels; }
            set { numberOfPixels = value; }
        }

        public double[] Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        public double[] WavelengthCorrection
        {
            get { return wavelengthCorrection; }
            set { wavelengthCorrection = value; }
        }

        public double[] Counts
        {
            get { return counts; }
            set { counts = value; }
        }

	    public bool IsTECControl
        {
            get { return isTECControl; }
            set { isTECControl = value; }
        }

	    public bool IsFeatureSupportedGPIO
        {
            get { return isFeatureSupportedGPIO; }
            set { isFeatureSupportedGPIO = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
	    /// <summary>
	    /// Adds to ProcessorList without a null check, so ProcessorList must be assigned before
	    /// this is called.
	    /// </summary>
	    public void RegisterInProcessorList(Processor s) 
	    {
		    ProcessorList.Add(s);
	    }

    /// <summary>
    /// Sets integrationTime to 100 and serialNumber and version to empty strings. The wavelength,
    /// correction and count arrays, the class name and the stray-light constant stay null, so
    /// getStrayLightConstantFromSpectrometer returns null on a new instance.
    /// </summary>
    public USBSpectrometer() {
        integrationTime = 100;
	    serialNumber="";
	    IsTECControl=false;
	    IsFeatureSupportedGPIO=false;
	    Version="";
        }

        /// <summary>
        /// Not virtual, so subclasses cannot change it; it returns instruction.SpectrometerLock as
        /// is.
        /// </summary>
        public String getVerifyInformation()
        {
		    return instruction.SpectrometerLock;
	    }

	    /// <summary>
	    /// The strobe and trigger-delay defaults return false to tell the caller nothing was done.
	    /// </summary>
	    public virtual bool CloseContinueStrobe()
        {
		    return false;
	    }
	
	    public virtual bool OpenContinueStrobe() {
		    return false;
	    }

	    public virtual bool SetTriggerDelay(double delayTime,double pulseTime)
        {
		    return false;
	    }


	    public  double[] ReadNonLinearityCorrectionCoefficientFromSpectrometer() {
		    return instruction.ReadNonLinearityCorrectionCoefficientFromSpectrometer();
	    }
	
	    /// <summary>
	    /// Returns the cached field, which is "" on a new instance, without reading the device.
	    /// </summary>
	    public virtual String ReadSerialNumberFromSpectrometer() {
		    return serialNumber;
	    }


	    /// <summary>
	    /// Stays false, and the default GetSpectrumFromSpectrometer leaves Counts untouched.
	    /// </summary>
	    public  virtual bool getSpecReadyFlag(){
		    return false;
	    }
	    
	    public virtual void GetSpectrumFromSpectrometer(){
	    }
	
	    /// <summary>
	    /// Returns the cached PCBTemperature, which is 0 unless it has been set.
	    /// </summary>
	    public virtual double ReadTemperature() {
		    return PCBTemperature;
	    }

	    /// <summary>
	    /// Ignores spectrometerIndex: every index gets the same WavelengthCorrection array,
	    /// possibly null.
	    /// </summary>
	    public virtual double[] getWavelengthCorrection(int spectrometerIndex){
		    return WavelengthCorrection;
	    }

	    public virtual void SendWavelengths() {	
	    }

	    public virtual void SendSpectrum(bool withoutBK) {
	    }
	    public virtual void SendSpectrum1044(bool withoutBK) {
	    }
	
	
	    /// <summary>
	    /// Returns 255 for any intTime, for example 10.0 or 5000.0, and leaves IntegrationTime
	    /// unchanged.
	    /// </summary>
	    public virtual int GetActuralIntegrationTime(double intTime){
		    return 255;
	    }
	
	    public virtual String getStrayLightConstantFromSpectrometer() {
		    return StrayLightConstant;
	    }

	    public virtual double getPolynomialNonlinearityCalibration(){
        return 0;
	    }

	    /// <summary>
	    /// The information getters return "" rather than null.
	    /// </summary>
	    public virtual String getNIRPointReport(){
		    return "";
	    }
	
	    public virtual String getPCBVersionFromSpectrometer(){
		    return "";
	    }
	
	    public virtual String getFirmWareVersionFromSpectrometer(){
		    return "";
	    }
	
	    public virtual String getOpticalBenchConfigurationInfoFromSpectrometer(){
		    return "";
	    }
	
	    public virtual String getDetectorSerialNumber(){
		    return "";
	    }

	    /// <summary>
	    /// Does nothing here, so IntegrationTime keeps its previous value unless it is set
	    /// directly.
	    /// </summary>
	    public virtual void SetIntegrationTimeToSpectrometer(int intTime){
	    }

	    public virtual void SetTriggerMode(int triggermode){
	    }
	
	    public virtual void SetFanOn(){
	    }
	
	    public virtual void SetFanOff(){
	    }

	    public virtual void SetTECOn(){
	    }
	 
	    public virtual void SetTECOff(){
	    }

	    public virtual void SetTECTemperature(double intTemp){
	    }

	    /// <summary>
	    /// Returns 0.0 whatever SetTECTemperature was given.
	    /// </summary>
	    public virtual double getTECTemperature(){
	    return 0.0;
	    }

	    /// <summary>
	    /// The write methods do nothing in this class and leave the cached fields as they were, so
	    /// ReadSerialNumberFromSpectrometer still returns the old serial.
	    /// </summary>
	    public virtual void WriteSerialNumberToSpectrometer(String sn){
	    }
	
	    public virtual void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1,double w2,double w3,double w4){
	    }
	
	    public virtual void WriteStrayLightConstantToSpectrometer(String staryLightConstant) {
	    }

	    public virtual void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1,double nl2,double nl3,
			    double nl4,double nl5,double nl6,double nl7,double nl8)
	    {
	    }
	    
	    public virtual void WritePolynomialNonlinearityCalibration(String Nonlinearity)
	    {
	    }
	
	    public virtual void WriteOpticalBenchConfigurationInfomation(String OpticalBench)
	    {
	    }
	    
	    public virtual void WritePCBVersionToSpectrometer(String PCBVersion)
	    {
	    }

	    public virtual void WriteDetectorSerialNumber(String DetectorSerialNumber)
	    {
	    }

	    public virtual void WriteNIRPointReport(String PointReport)
	    {
	    }

	    public virtual void WriteFirmWareVersion(String FirmWareVersion)
	    {
	    }

	    /// <summary>
	    /// The mux, direction and value bit setters do nothing, and none of them check bitPosition
	    /// against a range.
	    /// </summary>
	    public virtual void SetMuxBit(int bitPosition,bool bitValue)
	    {
	    }

	    public virtual void SetMuxBits(bool[] values)
	    {
	    }

	    public virtual void setDirectionBit(int bitPosition,bool valueTemp)
	    {
	    }

	    public virtual void setDirectionBits(bool[] values)
	    {
	    }

	    public virtual void setValueBit(int bitPosition,bool valueTemp)
	    {
	    }

	    public virtual void setValueBits(bool[] values)
	    {
	    }

	    public virtual bool[] getValueBits()
	    {
	        // Builds a new array of ten false values on every call, so callers can change it
	        // without affecting later calls.
	        return new bool[10];
	    }

	    public virtual bool getValueBit(int bitPosition)
	    {
	    // Returns false for any bitPosition, including negative ones or ones past 9.
	    return false;
	    }
    }
}
