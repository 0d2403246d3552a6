/*
 * Enumerates the attached USB devices and builds one spectrometer object for each recognised
 * device. The product ID picks the family, and within some families the product-string prefix or a
 * serial number read straight from the bulk endpoints picks the exact class. Each class's
 * GetInstance opens its device, so building the list also configures every matched spectrometer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CyUSB;

namespace SolbeRa
{
    //This class can be used conviently to get a spectrometer instance, if you don't know the exact type of the spectrometer.
    internal class SpectrometerFactory
    {
        /// <summary>
        /// Shared by the serial-number helpers, which index into it with the same position the loop
        /// uses.
        /// </summary>
        private USBDeviceList usbDevList;
        /// <summary>
        /// Overwritten for each device in the loop. Afterwards it holds the last device's object,
        /// or null when the last device matched nothing.
        /// </summary>
        public USBSpectrometer spectrometer=new USBSpectrometer();
        
        public SpectrometerFactory(USBDeviceList usbDevList)
        {
            this.usbDevList = usbDevList;
        }
        
        /// <summary>
        /// count starts at the total number of devices and drops by one only for unknown product
        /// IDs. The returned list holds only devices that produced an object, which can be fewer,
        /// for example when a NOPXV3 product string matches neither prefix.
        /// </summary>
        public List<USBSpectrometer> GetUSBSpectrometer(ref int count)
        {
            List<USBSpectrometer> list = new List<USBSpectrometer>();
            count = usbDevList.Count;
            byte address = 0x02;
            for (int i = 0; i < usbDevList.Count; i++)
            {
                address = usbDevList[i].USBAddress;
                spectrometer = null;
                switch (usbDevList[i].ProductID)
                {
                    case (int)NAME_PIDS.FX2000:
                        spectrometer = FX2000.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.FX:
                        spectrometer = FX.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.FX_TEC:
                        spectrometer = FX_TEC.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.FX4000:
                        // A successful read decodes all 16 reply bytes, giving 16 characters. A
                        // failed read returns an empty string, and Substring(0, 4) throws on it.
                        string serial1 = getSerialNumbers(i);
                        if (serial1.Substring(0, 4) == "E820")  
                            spectrometer = E820.GetInstance(i, usbDevList);
                        else
                        spectrometer = FX4000.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.PG2000:
                        spectrometer = PG2000_PRO.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.PG2000_PRO:
                        spectrometer = PG2000.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.PG4000:
                        spectrometer = PG4000.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.PG2000_PRO_ES:      //PG2000_PRO_ES 
                        spectrometer = PG2000_PRO_ES.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NOVAV3:
                        // Each prefix test checks Length ≥ 9 first, so Substring cannot throw on a
                        // short product string. Anything that matches no V3.x prefix falls back to
                        // NOVA.
                        string temp = usbDevList[i].Product;
                        if (temp.Length >= 9 && temp.Substring(0, 9) == "NOVA.V3.0")
                        {
                            spectrometer =  NOVAV3.GetInstance(i, usbDevList);
                        }
                        else if (temp.Length >= 9 && temp.Substring(0, 9) == "NOVA.V3.2")
                        {
                            spectrometer =  NOVAV3_2.GetInstance(i, usbDevList);
                        }   
                        else if (temp.Length >= 9 && temp.Substring(0, 9) == "NOVA.V3.1")
                        {
                            spectrometer = NOVAV3_1.GetInstance(i, usbDevList);
                        }
                        else if (temp.Length >= 9 && temp.Substring(0, 9) == "NOVA.V3.3")
                        {
                            spectrometer = NOVAV3_3.GetInstance(i, usbDevList);
                        }
                        else
                        {
                            spectrometer = NOVA.GetInstance(i, usbDevList);
                        }
                        break;

                    case (int)NAME_PIDS.NOPXV3:
                        string temp2 = usbDevList[i].Product;

                        // Both the V3.2 and V3.3 strings create NOPXV3_2. Any other string leaves
                        // spectrometer null, so nothing is added for that device.
                        if (temp2.Length >= 9 && temp2.Substring(0, 9) == "NOPX.V3.2")
                        {
                            spectrometer =  NOPXV3_2.GetInstance(i, usbDevList);
                        }

                        if (temp2.Length >= 9 && temp2.Substring(0, 9) == "NOPX.V3.3")
                        {
                            spectrometer = NOPXV3_2.GetInstance(i, usbDevList);
                        }
                        break;

                    case (int)NAME_PIDS.NIR2500:
                        string temp3 = usbDevList[i].Product;
                        // Only product strings that start with this prefix get the V2 class; all
                        // others, including short strings, get NIR2500.
                        string newNR2 = "NR25.V2";
                        if (temp3.Length >= newNR2.Length && temp3.Substring(0, newNR2.Length) == newNR2)
                        {
                            spectrometer = NIR2500V2.GetInstance(i, usbDevList);
                        }
                        else
                        {
                            spectrometer = NIR2500.GetInstance(i, usbDevList);
                        }
                        break;

                    case (int)NAME_PIDS.NIR1700:
                        string temp4 = usbDevList[i].Product;
                        // Same prefix rule as the NIR2500 case, choosing between NIR1700V2 and
                        // NIR1700.
                        string newNR1 = "NR17.V2";
                        if (temp4.Length >= newNR1.Length && temp4.Substring(0, newNR1.Length) == newNR1)
                        {
                            spectrometer = NIR1700V2.GetInstance(i, usbDevList);
                        }
                        else
                        {
                            spectrometer = NIR1700.GetInstance(i, usbDevList);
                        }
                        break;

                    case (int)NAME_PIDS.NIR1700PX:
                        spectrometer = NIR1700PX.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR2500PX:
                        spectrometer = NIR2500PX.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR1900:
                        spectrometer = NIR1900.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR2150:
                        spectrometer = NIR2150.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR2200:
                        spectrometer = NIR2200.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR2200PX:
                        spectrometer = NIR2200PX.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.NIR1900PX:
                        spectrometer = NIR1900PX.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.Sino2020:
                        spectrometer = Sino2020.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.Sino2040:
                        spectrometer = Sino2040.GetInstance(i, usbDevList);
                        break;

                    case (int)NAME_PIDS.PGPlusGOLD:
                        // The character at index 12 of the serial selects the model: 6, 8 or 5.
                        // Any other character leaves spectrometer null.
                        string serialNumbers1 = getOldpapaSerialNumbers(i);
                        string oldPgnumber1 = serialNumbers1.Substring(12, 1);
                        if (oldPgnumber1 == "6")
                            spectrometer = OLD_PG4000.GetInstance(i, usbDevList);
                        else if (oldPgnumber1 == "8")
                            spectrometer = OLD_PG2000_PRO.GetInstance(i, usbDevList);
                        else if (oldPgnumber1 == "5")
                            spectrometer = OLD_FX4000.GetInstance(i, usbDevList);
                        break;

                    default:
                        // Unrecognised product IDs are left out of both count and the list.
                        count--;
                        break;
                }
                if (spectrometer != null)
                {
                    list.Add(spectrometer);
                }
            }
            return list;
        }

        /// <summary>
        /// Sends a one-byte command on OUT endpoint 0x01 and reads a 16-byte reply from IN endpoint
        /// 0x81, decoding it as ASCII. Bit 7 set in the address marks the IN direction in USB. It
        /// returns an empty string if the device is not a CyUSBDevice or if either transfer fails.
        /// </summary>
        private string getOldpapaSerialNumbers(int spectrometerIndex)
        {
            CyUSBDevice usbDevice = usbDevList[spectrometerIndex] as CyUSBDevice;
            string sn = "";
            if (usbDevice != null)
            {
                CyBulkEndPoint endPointOut = usbDevice.EndPointOf(0x01) as CyBulkEndPoint;
                CyBulkEndPoint endPointIn = usbDevice.EndPointOf(0x81) as CyBulkEndPoint;

                int len = 0x01;
                Byte[] command = new byte[len];
                command[0] = 0x1;//Command Len
                bool readSucess = endPointOut.XferData(ref command, ref len);
                if (readSucess)
                {
                    len = 0x10;
                    Byte[] st = new byte[len];
                    if (endPointIn.XferData(ref st, ref len))
                        sn = System.Text.Encoding.ASCII.GetString(st);
                }
            }
            return sn;
        }

        /// <summary>
        /// Performs the same exchange with a two-byte command. The FX4000 branch uses the result to
        /// tell E820 units apart.
        /// </summary>
        private string getSerialNumbers(int spectrometerIndex)
        {
            CyUSBDevice usbDevice = usbDevList[spectrometerIndex] as CyUSBDevice;
            string sn = "";
            if (usbDevice != null)
            {
                CyBulkEndPoint endPointOut = usbDevice.EndPointOf(0x01) as CyBulkEndPoint;
                CyBulkEndPoint endPointIn = usbDevice.EndPointOf(0x81) as CyBulkEndPoint;

                int len = 0x2;
                Byte[] command = new byte[len];
                command[0] = 0x05;
                command[1] = 0x00;
                bool readSucess = endPointOut.XferData(ref command, ref len);
                if (readSucess)
                {
                    len = 0x10;
                    Byte[] st = new byte[len];
                    if (endPointIn.XferData(ref st, ref len))
                        sn = System.Text.Encoding.ASCII.GetString(st);
                }
            }
            return sn;
        }
    }
}
