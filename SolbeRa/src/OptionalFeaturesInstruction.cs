/*
 * Builds and sends raw command packets for a spectrometer's optional features: fan, thermoelectric
 * cooler (TEC), cooler temperature and ten GPIO lines. OpenOptionalFeaturesInstruction must be
 * called first, because it picks the device from UsbDevList, binds bulk endpoints 0x01 (out) and
 * 0x81 (in), and allocates the three ten-entry shadow arrays that the GPIO methods read and write.
 * Temperatures use device-specific encodings: 8.8 fixed-point two's complement for NIR, signed
 * tenths little-endian for NOVA, and sign-magnitude tenths big-endian for the V3 variants. GPIO
 * setters update a shadow array and then resend the whole ten-bit word in a 64-byte packet.
 */
using System;
using CyUSB;

namespace SolbeRa
{
    class OptionalFeaturesInstruction
    {
        private USBDeviceList usbDevList;
        public USBDeviceList UsbDevList
        {
            get { return usbDevList; }
            set { usbDevList = value; }
        }
        private CyUSBDevice mySpectrometers;
        public CyUSBDevice MySpectrometers
        {
            get { return mySpectrometers; }
            set { mySpectrometers = value; }
        }
        private CyBulkEndPoint outEndPoint;
        public CyBulkEndPoint OutEndPoints
        {
            get { return outEndPoint; }
            set { outEndPoint = value; }
        }
        private CyBulkEndPoint inEndPoint1;
        public CyBulkEndPoint InEndPoint1
        {
            get { return inEndPoint1; }
            set { inEndPoint1 = value; }
        }
        private int[] muxBitState;
        public int[] MuxBitState
        {
            get { return muxBitState; }
            set { muxBitState = value; }
        }
        private int[] valueBitState;
        public int[] ValueBitState
        {
            get { return valueBitState; }
            set { valueBitState = value; }
        }
        private int[] directionBitState;
        public int[] DirectionBitState
        {
            get { return directionBitState; }
            set { directionBitState = value; }
        }
        /// <summary>
        /// Resets all three shadow arrays to zero, so reopening forgets earlier GPIO settings. If
        /// the entry at index is not a CyUSBDevice, the as-cast yields null and EndPointOf throws a
        /// NullReferenceException.
        /// </summary>
        public void OpenOptionalFeaturesInstruction(int index)
        {
            MySpectrometers = UsbDevList[index] as CyUSBDevice;
            OutEndPoints = MySpectrometers.EndPointOf(0x01) as CyBulkEndPoint;
            InEndPoint1 = MySpectrometers.EndPointOf(0x81) as CyBulkEndPoint;
            MuxBitState = new int[10];
            ValueBitState = new int[10];
            DirectionBitState = new int[10];
        }

        /// <summary>
        /// Command 0x70 with a second byte of 1 turns the fan on. Each of these 3-byte commands is
        /// followed by a 10 ms pause, and the transfer result is not checked.
        /// </summary>
        public void SetFanOn()
        {
            int lgth = 3;
            byte[] bytes = new byte[lgth];
            bytes[0] = 0x70;
            bytes[1] = 0x01;
            bytes[2] = 0x00;
            OutEndPoints.XferData(ref bytes, ref lgth);
            System.Threading.Thread.Sleep(10);
        }

        public void SetFanOff()
        {
            // Turns the TEC off before stopping the fan, so the fan is never commanded off while
            // the cooler is still commanded on. SetTECOn mirrors this by starting the fan first.
            SetTECOff();
            int lgth = 3;
            byte[] bytes = new byte[lgth];
            bytes[0] = 0x70;
            bytes[1] = 0x00;
            bytes[2] = 0x00;
            OutEndPoints.XferData(ref bytes, ref lgth);
            System.Threading.Thread.Sleep(10);
        }

        public void SetTECOn()
        {
            SetFanOn();

            int lgth = 3;
            byte[] bytes = new byte[lgth];
            bytes[0] = 0x71;
            bytes[1] = 0x01;
            bytes[2] = 0x00;
            OutEndPoints.XferData(ref bytes, ref lgth);
            System.Threading.Thread.Sleep(10);
        }

        public void SetTECOff()
        {
            int lgth = 3;
            byte[] bytes = new byte[lgth];
            bytes[0] = 0x71;
            bytes[1] = 0x00;
            bytes[2] = 0x00;
            OutEndPoints.XferData(ref bytes, ref lgth);
            System.Threading.Thread.Sleep(10);
        }

        /// <summary>
        /// Sends the 8.8 fixed-point pattern from GetBytes_T with the fraction byte first. For
        /// example, 25.5 gives bytes {25, 128} and the packet 0x73, 128, 25. No range check is made
        /// here, unlike in the V3 setter.
        /// </summary>
        public void SetNIRTECTemperature(double Temperature)
        {
            byte[] bytes = GetBytes_T(Temperature);

            int lgth = 3;
            byte[] temps = new byte[lgth];
            temps[0] = 0x73;
            temps[1] = bytes[1];
            temps[2] = bytes[0];
            OutEndPoints.XferData(ref temps, ref lgth);
            System.Threading.Thread.Sleep(10);
        }

        public bool SetNIRV3TECTemperature(double Temperature)
        {
            // Temperatures outside -40 to 40 return false without sending anything.
            if ((Temperature < -40) || (Temperature > 40))
                return false;

            // Encodes sign-magnitude tenths: the magnitude is truncated to whole tenths and split
            // high byte first, and the sign goes in the top bit of the high byte. For example,
            // -12.5 gives 125, so hv is 0x80 and lv is 0x7D; 40 gives 400, so hv is 0x01 and lv is
            // 0x90.
            int tmp = (int)Math.Abs(Temperature * 10);

            byte hv = (byte)(tmp / 256);
            byte lv = (byte)(tmp % 256);

            if (Temperature < 0)
            {
                hv += 0x80;
            }

            byte[] temps = new byte[3] { 0x73, hv, lv };
            int len = 3;
            bool flg = OutEndPoints.XferData(ref temps,ref len);

            return flg;
        }

        /// <summary>
        /// Converts a temperature to a 16-bit 8.8 fixed-point pattern returned as {integer byte,
        /// fraction byte}; an input of zero skips everything and returns two zero bytes. The
        /// fraction is built bit by bit through repeated doubling, so it is truncated to 1/256
        /// steps, and the integer part is left-padded to 8 binary digits.
        /// </summary>
        private byte[] GetBytes_T(double x)
        {
            byte[] bytes = new byte[2];
            if (x != 0)
            {
                double temp = 0;
                if (x < 0)
                {
                    temp = -x;
                }
                else if (x > 0)
                {
                    temp = x;
                }

                int[] floatCode = new int[16];
                string floatPoint = "";
                string integerPoint = "";

                int intPoint = (int)temp;
                double floatpoint = temp - intPoint;
                for (int i = 0; i < 8; i++)
                {
                    floatpoint *= 2;
                    floatCode[i] = (int)floatpoint;
                    floatpoint -= floatCode[i];
                    floatPoint += floatCode[i];
                }
                integerPoint = Convert.ToString(intPoint, 2);
                int len = integerPoint.Length;
                for (int i = 0; i < 8 - len; i++)
                {
                    integerPoint = "0" + integerPoint;
                }
                int[] total = new int[16];
                string value = integerPoint + floatPoint;
                // Negates the magnitude in two's complement: bits to the left of the lowest 1 are
                // inverted, and bit 0, which is 0 for any magnitude below 128, is forced to 1. For
                // example, -0.5 is 00000000 10000000 with its lowest 1 at position 8; bits 1 to 7
                // flip, giving 0xFF 0x80.
                if (x < 0)
                {
                    int zeroPosition = 0;
                    for (int i = 0; i < 16; i++)
                    {
                        total[i] = Convert.ToInt32(value.Substring(i, 1));
                        if (total[i] == 1)
                            zeroPosition = i;
                    }
                    total[0] = 1;
                    for (int i = 1; i < zeroPosition; i++)
                    {
                        if (total[i] == 0)
                            total[i] = 1;
                        else if (total[i] == 1)
                            total[i] = 0;
                    }
                }
                else
                {
                    for (int i = 0; i < 16; i++)
                    {
                        total[i] = Convert.ToInt32(value.Substring(i, 1));
                    }
                }
                double result1 = 0;
                double result2 = 0;
                for (int i = 0; i < 8; i++)
                {
                    result1 += total[i] * Math.Pow(2, 7 - i);
                    result2 += total[i + 8] * Math.Pow(2, 7 - i);
                }
                bytes[0] = Convert.ToByte(result1);
                bytes[1] = Convert.ToByte(result2);
            }
            return bytes;
        }

        /// <summary>
        /// Sends the temperature as signed tenths, low byte first. The product is truncated into a
        /// short and formatted as 4 hex digits, which for negatives is the two's-complement
        /// pattern. For example, -5.0 gives -50 and "FFCE", so the low byte is 0xCE and the high
        /// byte 0xFF; 25.5 gives "FF", padded to "00FF".
        /// </summary>
        public void SetNOVATECTemperature(double intTemp)
        {
            short tempTime = (short)(intTemp * 10);
            string temp = tempTime.ToString("X");
            int len = temp.Length;
            for (int i = 0; i < 4 - len; i++)
                temp = "0" + temp;
            int Lowbyte = Convert.ToInt32(temp.Substring(2, 2), 16);
            int Highbyte = Convert.ToInt32(temp.Substring(0, 2), 16);
            int lgth = 3;
            byte[] scopeInfoCommand = new byte[lgth];
            scopeInfoCommand[0] = 0x73;
            scopeInfoCommand[1] = Convert.ToByte(Lowbyte);
            scopeInfoCommand[2] = Convert.ToByte(Highbyte);
            OutEndPoints.XferData(ref scopeInfoCommand, ref lgth);
            System.Threading.Thread.Sleep(10);

        }

        /// <summary>
        /// 255 doubles as the failure value when the 2-byte read fails. The lock on this instance
        /// keeps one request's write and read together against another caller that locks the same
        /// object.
        /// </summary>
        public double ReadNOVATECTemperature()
        {
            double tempValue = 255;
            lock (this)
            {
                int lgth = 1;
                byte[] scopeInfoCommand = new byte[lgth];
                scopeInfoCommand[0] = 0x72;
                OutEndPoints.XferData(ref scopeInfoCommand, ref lgth);
                System.Threading.Thread.Sleep(10);

                lgth = 2;
                byte[] temp = new byte[lgth];
                if (InEndPoint1.XferData(ref temp, ref lgth))
                {
                    System.Threading.Thread.Sleep(10);
                    int low = temp[0];
                    int High = temp[1];

                    // Decodes a little-endian signed 16-bit count of tenths. For example, bytes
                    // 0xCE, 0xFF give 65486, which exceeds 32767, so the result is (65486 - 65536)
                    // / 10 = -5.0.
                    double t = low + (High * 256);
                    if (t > 32767)
                        tempValue = (t - 65536) / 10;
                    else
                        tempValue = t / 10;
                }
            }
            return tempValue;
        }

        /// <summary>
        /// Uses the same range check and sign-magnitude encoding as SetNIRV3TECTemperature.
        /// </summary>
        public bool SetNOVAV3Temperature(double temp)
        {
            if ((temp < -40) || (temp > 40))
                return false;

            int tmp = (int)Math.Abs(temp * 10);

            byte hv = (byte)(tmp / 256);
            byte lv = (byte)(tmp % 256);

            if (temp < 0)
            {
                hv += 0x80;
            }

            byte[] temps = new byte[3] { 0x73, hv, lv };
            int len = 3;
            bool flg = OutEndPoints.XferData(ref temps, ref len);

            return flg;
        }

        /// <summary>
        /// Returns false and leaves temp unchanged when either transfer fails or the reply does not
        /// start with 0x72, 0x00. The reply carries sign-magnitude tenths big-endian in bytes 2 and
        /// 3, which are swapped so that BitConverter on a little-endian host reads byte 2 as the
        /// high byte. For example, 0x80, 0x7D gives 0x807D, so temp = -125 / 10 = -12.5.
        /// </summary>
        public bool GetNOVAV3Temperature(ref double temp)
        {
            int lgth = 3;
            byte[] bytes = new byte[3] { 0x72, 0x00, 0x00 };  //0x72是命令特征中的读取TEC温度指令
            bool flg = OutEndPoints.XferData(ref bytes, ref lgth/*写入三字节指令0x72,0x00,0x00*/);
            if (!flg)
                return false;

            lgth = 10;
            byte[] bytesRtn = new byte[10];//读取回来数据为十个字节
            flg = InEndPoint1.XferData(ref bytesRtn, ref lgth);
            if (!flg)
                return false;

            if (bytesRtn.Length < 4)
                return false;

            //解析
            if ((bytesRtn[0] != 0x72) || (bytesRtn[1] != 0x00))
                return false;
   
            byte[] bytes1 = new byte[2] { bytesRtn[3], bytesRtn[2] };
            ushort value = BitConverter.ToUInt16(bytes1, 0);
            if (value >= 0x8000)
            {
                temp = -(value - 0x8000) / (double)10;
            }
            else
            {
                temp = value / (double)10;
            }
            return true;
        }
        /// <summary>
        /// Identical to GetNOVAV3Temperature, except that the request is the two bytes 0x72 0x00
        /// instead of three.
        /// </summary>
        public bool GetNIRV3Temperature(ref double temp)
        {
            int lgth = 2;
            byte[] bytes = new byte[2] { 0x72, 0x00};  //0x72是命令特征中的读取TEC温度指令
            bool flg = OutEndPoints.XferData(ref bytes, ref lgth/*写入二字节指令0x72,0x00*/);
            if (!flg)
                return false;

            lgth = 10;
            byte[] bytesRtn = new byte[10];
            flg = InEndPoint1.XferData(ref bytesRtn, ref lgth);
            if (!flg)
                return false;

            if (bytesRtn.Length < 4)
                return false;

            //解析
            if ((bytesRtn[0] != 0x72) || (bytesRtn[1] != 0x00))
                return false;

            byte[] bytes1 = new byte[2] { bytesRtn[3], bytesRtn[2] };
            ushort value = BitConverter.ToUInt16(bytes1, 0);
            if (value >= 0x8000)
            {
                temp = -(value - 0x8000) / (double)10;
            }
            else
            {
                temp = value / (double)10;
            }
            return true;
        }

        /// <summary>
        /// Uses the same request, lock and 255 failure value as ReadNOVATECTemperature, but
        /// GetNIRByteDouble_T decodes the two reply bytes as 8.8 fixed point.
        /// </summary>
        public double ReadNIRTECTemperature()
        {
            double tempValue;
            lock (this)
            {
                int lgth = 1;
                byte[] scopeInfoCommand = new byte[lgth];
                scopeInfoCommand[0] = 0x72;
                OutEndPoints.XferData(ref scopeInfoCommand, ref lgth);
                System.Threading.Thread.Sleep(10);

                lgth = 2;
                byte[] temp = new byte[lgth];
                if (InEndPoint1.XferData(ref temp, ref lgth))
                {
                    System.Threading.Thread.Sleep(10);
                    tempValue = GetNIRByteDouble_T(temp);

                }
                else
                    tempValue = 255;
            }
            return tempValue;
        }

        /// <summary>
        /// Decodes b[1] as the integer byte and b[0] as the fraction byte of a 16-bit
        /// two's-complement 8.8 value, which is the byte order SetNIRTECTemperature sends. Both
        /// bytes are written as 8-digit binary strings and joined high byte first. For example,
        /// b[0] = 0x80 and b[1] = 0x19 give 25 + 0.5 = 25.5.
        /// </summary>
        private double GetNIRByteDouble_T(byte[] b)
        {
            double returnValue = 0;

            string leftLower = Convert.ToString(b[0], 2);
            if (leftLower.Length < 8)
            {
                string temp = "";
                for (int i = 0; i < 8 - leftLower.Length; i++)
                    temp += "0";
                leftLower = temp + leftLower;
            }

            string rightLower = Convert.ToString(b[1], 2);
            if (rightLower.Length < 8)
            {
                string temp = "";
                for (int i = 0; i < 8 - rightLower.Length; i++)
                    temp += "0";
                rightLower = temp + rightLower;
            }

            int flag = Convert.ToInt32(rightLower.Substring(0, 1));
            string value = rightLower + leftLower;
            int[] total = new int[16];

            // For a negative pattern, inverting every bit left of the lowest 1 yields the
            // magnitude; the sign bit is then cleared and the sum negated. For example, 0xFF 0x80
            // (high, low) has its lowest 1 at position 8, so bits 0 to 7 flip to zero, the
            // magnitude is 0.5 and the result is -0.5.
            if (flag == 1)
            {
                int zeroPosition = 0;

                for (int i = 0; i < 16; i++)
                {
                    total[i] = Convert.ToInt32(value.Substring(i, 1));
                    if (total[i] == 1)
                        zeroPosition = i;
                }

                for (int i = 0; i < zeroPosition; i++)
                {
                    if (total[i] == 0)
                        total[i] = 1;
                    else if (total[i] == 1)
                        total[i] = 0;
                }

                total[0] = 0;
                for (int i = 0; i < 8; i++)
                {
                    returnValue += total[i] * Math.Pow(2, 7 - i);
                }
                for (int i = 0; i < 8; i++)
                {
                    returnValue += total[i + 8] * Math.Pow(2, -1 - i);
                }
                returnValue = -returnValue;
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    total[i] = Convert.ToInt32(value.Substring(i, 1));
                }
                for (int i = 0; i < 8; i++)
                {
                    returnValue += total[i] * Math.Pow(2, 7 - i);
                }
                for (int i = 0; i < 8; i++)
                {
                    returnValue += total[i + 8] * Math.Pow(2, -1 - i);
                }
            }
            return returnValue;
        }

        #region GPIO OptionalFeatures
        public void setMuxBit(int bitPosition, bool valueTemp)
        {

            if (valueTemp)
            {
                MuxBitState[bitPosition] = 1;
            }
            else
            {
                MuxBitState[bitPosition] = 0;
            }

            int temp1 = 0;
            int temp2 = 0;

            int paketLength = 64;

            for (int i = 0; i < 8; i++)
            {
                temp1 += MuxBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = MuxBitState[8] * (int)Math.Pow(2, 0)
                + MuxBitState[9] * (int)Math.Pow(2, 1);


            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x48;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }

        /// <summary>
        /// Copies values[0..9] into the shadow and ignores extra entries. A shorter array throws
        /// partway through, leaving the earlier entries changed and nothing sent. The packet is
        /// built as in setMuxBit.
        /// </summary>
        public void setMuxBits(bool[] values)
        {
            for (int i = 0; i < MuxBitState.Length; i++)
            {
                if (values[i])
                {
                    MuxBitState[i] = 1;
                }
                else
                {
                    MuxBitState[i] = 0;
                }
            }

            int temp1 = 0;
            int temp2 = 0;
            int paketLength = 64;
            for (int i = 0; i < 8; i++)
            {
                temp1 += MuxBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = MuxBitState[8] * (int)Math.Pow(2, 0)
                + MuxBitState[9] * (int)Math.Pow(2, 1);

            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x48;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }


        /// <summary>
        /// Uses the same packet layout as setMuxBit, with opcode 0x50 and the direction shadow.
        /// </summary>
        public void setDirectionBit(int bitPosition, bool valueTemp)
        {
            if (valueTemp)
            {
                DirectionBitState[bitPosition] = 1;
            }
            else
            {
                DirectionBitState[bitPosition] = 0;
            }

            int temp1 = 0;
            int temp2 = 0;

            int paketLength = 64;

            for (int i = 0; i < 8; i++)
            {
                temp1 += DirectionBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = DirectionBitState[8] * (int)Math.Pow(2, 0)
                + DirectionBitState[9] * (int)Math.Pow(2, 1);


            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x50;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }
        /// <summary>
        /// Whole-word form of setDirectionBit, with the same length rules as setMuxBits.
        /// </summary>
        public void setDirectionBits(bool[] values)
        {

            for (int i = 0; i < DirectionBitState.Length; i++)
            {
                if (values[i])
                {
                    DirectionBitState[i] = 1;
                }
                else
                {
                    DirectionBitState[i] = 0;
                }
            }

            int temp1 = 0;
            int temp2 = 0;

            int paketLength = 64;

            for (int i = 0; i < 8; i++)
            {
                temp1 += DirectionBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = DirectionBitState[8] * (int)Math.Pow(2, 0)
                + DirectionBitState[9] * (int)Math.Pow(2, 1);


            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x50;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }

        /// <summary>
        /// Uses the same packet layout, with opcode 0x54 and the value shadow; getValueBits sends
        /// this same opcode.
        /// </summary>
        public void setValueBit(int bitPosition, bool valueTemp)
        {
            if (valueTemp)
            {
                ValueBitState[bitPosition] = 1;
            }
            else
            {
                ValueBitState[bitPosition] = 0;
            }

            int temp1 = 0;
            int temp2 = 0;

            int paketLength = 64;

            for (int i = 0; i < 8; i++)
            {
                temp1 += ValueBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = ValueBitState[8] * (int)Math.Pow(2, 0)
                + ValueBitState[9] * (int)Math.Pow(2, 1);

            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x54;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }
        public void setValueBits(bool[] values)
        {
            for (int i = 0; i < ValueBitState.Length; i++)
            {
                if (values[i])
                {
                    ValueBitState[i] = 1;
                }
                else
                {
                    ValueBitState[i] = 0;
                }
            }

            int temp1 = 0;
            int temp2 = 0;
            int paketLength = 64;
            for (int i = 0; i < 8; i++)
            {
                temp1 += ValueBitState[i] * (int)Math.Pow(2, i);
            }
            temp2 = ValueBitState[8] * (int)Math.Pow(2, 0)
                + ValueBitState[9] * (int)Math.Pow(2, 1);

            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x54;
            instrList[1] = Convert.ToByte(temp2);
            instrList[2] = Convert.ToByte(temp1);
            OutEndPoints.XferData(ref instrList, ref paketLength);
        }


        /// <summary>
        /// Reading is a write-then-read exchange. It first resends a 0x54 value packet containing
        /// only the lines whose direction and value shadow entries are both 1, then reads a 64-byte
        /// reply; if that read fails, the shadow values are returned unchanged.
        /// </summary>
        public bool[] getValueBits()
        {
            bool[] returnValue = new bool[10];

            int paketLength = 64;
            byte[] instrList = new byte[paketLength];
            instrList[0] = 0x54;
            instrList[1] = 0x00;
            instrList[2] = 0x00;

            for (int i = 0; i < 8; i++)
            {
                if (DirectionBitState[i] == 1 && ValueBitState[i] == 1)
                {
                    instrList[2] |= Convert.ToByte(0x01 << i);
                }
            }

            for (int i = 8; i < ValueBitState.Length; i++)
            {
                if (DirectionBitState[i] == 1 && ValueBitState[i] == 1)
                {
                    instrList[1] |= Convert.ToByte(0x01 << (i - 8));
                }
            }
            OutEndPoints.XferData(ref instrList, ref paketLength);

            paketLength = 64;
            byte[] scopeInfoCommand = new byte[paketLength];//读状态
            if (!InEndPoint1.XferData(ref scopeInfoCommand, ref paketLength))
            {
                for (int i = 0; i < valueBitState.Length; i++)
                    returnValue[i] = valueBitState[i] == 1;
                return returnValue;
            }


            int tempValue1 = Convert.ToInt16(scopeInfoCommand[4]);
            int tempValue2 = Convert.ToInt16(scopeInfoCommand[5]);

            if ((scopeInfoCommand[4] & 0x02) == 0x02) returnValue[9] = true;
            if ((scopeInfoCommand[4] & 0x01) == 0x01) returnValue[8] = true;
            if ((scopeInfoCommand[5] & 0x80) == 0x80) returnValue[7] = true;
            if ((scopeInfoCommand[5] & 0x40) == 0x40) returnValue[6] = true;
            if ((scopeInfoCommand[5] & 0x20) == 0x20) returnValue[5] = true;
            if ((scopeInfoCommand[5] & 0x10) == 0x10) returnValue[4] = true;
            if ((scopeInfoCommand[5] & 0x08) == 0x08) returnValue[3] = true;
            if ((scopeInfoCommand[5] & 0x04) == 0x04) returnValue[2] = true;
            if ((scopeInfoCommand[5] & 0x02) == 0x02) returnValue[1] = true;
            if ((scopeInfoCommand[5] & 0x01) == 0x01) returnValue[0] = true;

            // The value shadow is replaced by the read state for all ten lines, so a later
            // setValueBit resends these read values for the lines it does not touch.
            for (int i = 0; i < valueBitState.Length; i++)
                if (returnValue[i])
                    valueBitState[i] = 1;
                else
                    valueBitState[i] = 0;

            return returnValue;
        }
        /// <summary>
        /// Runs a full getValueBits exchange for each single bit, and an index outside 0 to 9
        /// throws only after that exchange.
        /// </summary>
        public bool getValueBit(int bitPosition)
        {
            bool[] temp = new bool[10];
            temp = getValueBits();
            bool returnValue = temp[bitPosition];
            return returnValue;
        }
        #endregion
    }
}
