/*
 * Drives a 3648-pixel CCD spectrometer. The constructor sizes the wavelength and count arrays,
 * opens the instruction channel and spectrometer for the index, then applies the inherited
 * integration time and normal trigger mode.
 */
using CyUSB;

namespace SolbeRa
{
    internal class OLD_PG4000 : CCD_OLDSpectrometer
    {
        private static readonly object syncObject = new object();
        private static OLD_PG4000 singleton;

        private OLD_PG4000(int index, USBDeviceList usbdl)
        {
            ProcessorList = new System.Collections.Generic.List<Processor>();

            instruction.UsbDevList = usbdl;

            ClassName = "PG4000";

            NumberOfPixels = 3648;

            Wavelength = new double[NumberOfPixels];

            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode((int)TriggerMode.normal);
        }


        public static OLD_PG4000 GetInstance(int index, USBDeviceList usbdl)
        {
            // Every call builds and opens a new device object and replaces the stored one.
            singleton = new OLD_PG4000(index, usbdl);
            return singleton;
        }

        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            IntegrationTime = intTime;
            // IntegrationTime keeps the requested value, while only the count converted by
            // GetActuralIntegrationTime is sent to the device.
            var integrationTimeCount = GetActuralIntegrationTime(intTime);
            instruction.OLD_SetIntegrationTimeToSpectrometer(integrationTimeCount);
        }

    }
}
