/*
 * Builds the 512-pixel NIR25+Px model on top of NIR2500V2, with neighbour smoothing enabled at a
 * threshold of 5 standard deviations. Device setup runs in the same order as the base class's own
 * constructor.
 */
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
   internal class NIR2500PX : NIR2500V2
    {
        private static NIR2500PX m_Singleton;
        /// <summary>
        /// The implicit base() call opens no device, so this constructor does the whole setup
        /// itself.
        /// </summary>
        protected NIR2500PX(int index, USBDeviceList usbdl)
        {
            odd_even = true;
            Multiple_Threshold = 5;
            WavelengthCorrection = new double[4];
            ProcessorList = new List<Processor>();
            ClassName = "NIR25+Px";
            NumberOfPixels = 512;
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
            instruction.ReadNIRV2BadPoints(ref BadPointIndex);
        }

        /// <summary>
        /// Constructs and opens a fresh device object on each call rather than reusing m_Singleton.
        /// </summary>
        public static NIR2500PX GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NIR2500PX(index, usbdl);
            return m_Singleton;
        }
    }
}
