/*
 * Provides fan and TEC control by forwarding each OptionalFeatures call to
 * optionalFeaturesInstruction. OpenTECController must run first, because it gives the instruction
 * object the device list and opens the device at index. Setting and reading the temperature each
 * choose one of four instruction calls by a method number from 1 to 4.
 */
using System;
using System.Collections.Generic;
using CyUSB;


namespace SolbeRa
{
	class TECController : OptionalFeatures
    {

		/**
		 * Open TEC Controller
		 * @param usb --> USB Device List
		 * @param index --> Index of USB Device List
		 */
		public void OpenTECController(USBDeviceList usb,int index)
        {
            // The list must be assigned before the open call, which selects the device by index.
            optionalFeaturesInstruction.UsbDevList = usb;
			optionalFeaturesInstruction.OpenOptionalFeaturesInstruction(index);
		}

		public override void SetFanOn()
        {
           optionalFeaturesInstruction.SetFanOn();
		}

		public override void SetFanOff()
        {
           optionalFeaturesInstruction.SetFanOff();

		}

        public override void SetTECOn()
        {
            optionalFeaturesInstruction.SetTECOn();
        }
        public override void SetTECOff()
        {
            optionalFeaturesInstruction.SetTECOff();
            
        }
		/**
		 * Set The Temperature of TEC
		 * @param intTemp --> The Temperature of TEC
         * if TECMethods is NIR-TEC, the interval is 1.
         * if TECMethods is NIR-TEC-V3, the interval is 0.1
		 */
		public override void SetTECTemperature(double intTemp, int TECMethods) {
            // Method numbers outside 1 to 4 send nothing to the device.
            switch (TECMethods)
            {
                case 1:
                    optionalFeaturesInstruction.SetNIRTECTemperature(intTemp);
                    break;
                case 2:
                    optionalFeaturesInstruction.SetNOVATECTemperature(intTemp);
                    break;
                case 3:
                    // The success flag returned here is not passed on to the caller.
                    bool b = optionalFeaturesInstruction.SetNOVAV3Temperature(intTemp);
                    break;
                case 4:
                    optionalFeaturesInstruction.SetNIRV3TECTemperature(intTemp);
                    break;
            }
		}

		/**
		 * Read The Temperature of TEC
		 * @return TEmperature Value
		 */
        public override double getTECTemperature(int Methods)
        {
            switch (Methods)
            {
                case 1:
                    return optionalFeaturesInstruction.ReadNIRTECTemperature();
                case 2:
                    return optionalFeaturesInstruction.ReadNOVATECTemperature();
                case 3:
                    // Starts at 0xFF, which is 255.0. This value is returned unchanged if the call
                    // does not write a reading.
                    double TempTemperature = (double)0xFF;
                    bool bRes=optionalFeaturesInstruction.GetNOVAV3Temperature(ref TempTemperature);
                    return TempTemperature;
                case 4:
                    double tempTemp = (double)0xFF;
                    optionalFeaturesInstruction.GetNIRV3Temperature(ref tempTemp);
                    return tempTemp;
                default:
                    // An unknown method number returns 255.0 without calling the device. This is
                    // the same starting value that cases 3 and 4 use.
                    return (double)0xFF;
            }
        }

	}
}
