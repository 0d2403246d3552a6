/*
 * Declares callback signatures for setting spectrometer options: integers for averaging,
 * integration time and WindowsOfBox, a double for TEC temperature, and booleans for the TEC and
 * fan switches.
 */
namespace ElviTro.SpectrometerController
{
    public delegate void SetSpectrometerAverage_Delegate(int Average);
    public delegate void SetSpectrometerIntegrationTime_Delegate(int IntegrationTime);
    public delegate void SetSpectrometerTECtemperature_Delegate(double TECtemperature);
    public delegate void SetSpectrometerWindowsOfBox_Delegate(int WindowsOfBox);
    public delegate void SetSpectrometerIsTEC(bool IsTEC);
    public delegate void SetSpectrometerIsFan(bool IsFan);
}
