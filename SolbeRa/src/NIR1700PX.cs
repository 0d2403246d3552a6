/*
 * Builds the 512-pixel NIR17+Px model on top of NIR2500V2 and turns on neighbour smoothing with a
 * threshold of 3 standard deviations. It opens the device in the base class's order: the command
 * channel, then the TEC controller, a 500 ms pause, the current integration time, normal trigger
 * mode, and last the bad-pixel list.
 */
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
        internal class NIR1700PX : NIR2500V2
        {
            private static NIR1700PX m_Singleton;
            /// <summary>
            /// Chains implicitly to the parameterless base constructor, which opens nothing, so all
            /// device setup is repeated here.
            /// </summary>
            protected NIR1700PX(int index, USBDeviceList usbdl)
            {
                odd_even = true;
                Multiple_Threshold = 3;
                WavelengthCorrection = new double[4];
                ProcessorList = new List<Processor>();
                ClassName = "NIR17+Px";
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
            /// Constructs and opens a new object on every call and overwrites m_Singleton with it.
            /// </summary>
            public static NIR1700PX GetInstance(int index, USBDeviceList usbdl)
            {
                m_Singleton = new NIR1700PX(index, usbdl);
                return m_Singleton;
            }
        }
    
}
