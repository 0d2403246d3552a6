/*
 * Drives one USB spectrometer through the CyUSB library. An Open method must run first: it picks a
 * device from UsbDevList and binds its control endpoint and bulk endpoints 0x01, 0x81, 0x82, plus
 * 0x86 for the NIR and NOVA variants, and later calls use those endpoints directly. Most queries
 * write a short command to endpoint 0x01, pause about 10 ms, and read a fixed-size reply from
 * 0x81; spectrum frames and discarded blocks come from 0x82. Readiness checks use either vendor
 * control reads or a NOVA status byte, and store their answer in the shared checkData field, which
 * the public wrappers then return. The busyFlag guard, and lock(this) on the NOVA path, keep
 * readiness checks, reads and the PCB temperature query from overlapping, while
 * getVerifyInformation fills spectrometerLock, which CheckData later reads to choose its request
 * code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CyUSB;
using System.Threading;
using SolbeRa;

namespace SolbeRa
{
    /// <summary>
    /// 设备命令类
    /// </summary>
    class SpectrometerInstruction
    {
        /// <summary>
        /// Lower bound for the trigger delay in SetTriggerDelay; negative delays are raised to this
        /// value before encoding.
        /// </summary>
        private const double MIN_DELAY_TIME = 0.0;
        private const double MIN_PULSE_TIME = 0.01;
        /// <summary>
        /// Last trigger mode sent through SetTriggerOfMode; it starts as normal and only changes
        /// when SetTriggerOfMode handles a listed mode.
        /// </summary>
        public TriggerMode triggerModeInInstruction = TriggerMode.normal;
        /// <summary>
        /// 连接USB的ID
        /// </summary>
        private CyUSB.USBDeviceList usbDevList;
        /// <summary>
        /// USBDevice对像
        /// </summary>
        private CyUSBDevice mySpectrometer;
        /// <summary>
        /// Bulk endpoint 0x01, bound by the Open methods; every command byte sequence in this
        /// class, including the 18-byte information records, is written here before any reply is
        /// read.
        /// </summary>
        private CyBulkEndPoint outEndPoint;
        /// <summary>
        /// Bulk endpoint 0x81, which carries the short fixed-size replies: 16 or 18 bytes for the
        /// information and coefficient queries, one byte for the trigger acknowledgement and the
        /// NOVA status, and two or six bytes for the temperature reads.
        /// </summary>
        private CyBulkEndPoint inEndPoint1;
        /// <summary>
        /// Bulk endpoint 0x82, which carries full spectrum frames and also the 512- and 2048-byte
        /// blocks drained by ThrowNIRData and ThrowNOVASpectrums.
        /// </summary>
        private CyBulkEndPoint inEndPoint2;
        /// <summary>
        /// Endpoint 0x86, assigned only by OpenNIRSpectrometerInstruction and
        /// OpenNOVASpectrometerInstruction; OpenSpectrometerInstruction does not touch it.
        /// </summary>
        private CyBulkEndPoint inEndPoint6;
        /// <summary>
        /// Shared control endpoint for vendor reads. Its Direction, ReqType, ReqCode, Value and
        /// Index persist between calls, so CheckData, NIRReadyFlag, CheckNIRData and
        /// getVerifyInformation each set all of them again before reading.
        /// </summary>
        private CyControlEndPoint ctrlEndPoint;
        /// <summary>
        /// Guard that lets only one read or readiness check run at a time; callers that find it set
        /// skip the transfer instead of waiting.
        /// </summary>
        private bool busyFlag;
        /// <summary>
        /// Holds the 10-character ASCII string from getVerifyInformation; CheckData compares it
        /// case-insensitively to pick the readiness request code.
        /// </summary>
        public string spectrometerLock;

        /// <summary>
        /// USB设备接口类
        /// </summary>
        public CyUSB.USBDeviceList UsbDevList
        {
            get { return usbDevList; }
            set { usbDevList = value; }
        }
        /// <summary>
        /// Device taken from UsbDevList by an Open method. The as-cast yields null when the list
        /// entry is not a CyUSBDevice; only OpenNOVASpectrometerInstruction tests for that.
        /// </summary>
        public CyUSBDevice MySpectrometer
        {
            get { return mySpectrometer; }
            set { mySpectrometer = value; }
        }
        /// <summary>
        /// 写数据端点
        /// </summary>
        public CyBulkEndPoint OutEndPoint
        {
            get { return outEndPoint; }
            set { outEndPoint = value; }
        }
        /// <summary>
        /// 读取光谱数据端点,检测光谱数据
        /// </summary>
        public CyBulkEndPoint InEndPoint1
        {
            get { return inEndPoint1; }
            set { inEndPoint1 = value; }
        }
        /// <summary>
        /// 读光谱数据端点
        /// </summary>
        public CyBulkEndPoint InEndPoint2
        {
            get { return inEndPoint2; }
            set { inEndPoint2 = value; }
        }
        /// <summary>
        /// 读光谱数据端点(近红外)
        /// </summary>
        public CyBulkEndPoint InEndPoint6
        {
            get { return inEndPoint6; }
            set { inEndPoint6 = value; }
        }

        /// <summary>
        /// Result slot written by CheckData, CheckNIRData and CheckNOVAData and returned by the
        /// readiness wrappers right after their check. When CheckData or CheckNOVAData skips its
        /// work because the guard is set, the wrapper returns the value left by the previous check.
        /// </summary>
        public bool checkData;
        /// <summary>
        /// 发送控制命令端点
        /// </summary>
        public CyControlEndPoint CtrlEndPoint
        {
            get { return ctrlEndPoint; }
            set { ctrlEndPoint = value; }
        }
        /// <summary>
        /// ReadData, CheckData, CheckNOVAData, ReadNOVAData and ThrowNOVASpectrums set and clear
        /// the guard through this property; ReadNOVAPCBTemperature only reads it.
        /// </summary>
        private bool BusyFlag
        {
            get { return busyFlag; }
            set { busyFlag = value; }
        }
        /// <summary>
        /// Wraps the public spectrometerLock field, so both the field and this property write the
        /// same value that CheckData compares.
        /// </summary>
        public string SpectrometerLock
        {
            get { return spectrometerLock; }
            set { spectrometerLock = value; }
        }
        /// <summary>
        /// 获取光谱USB设备接口类对象
        /// </summary>
        /// <param name="index">设备的索引，如果是第一个设备为0</param>
        public void OpenSpectrometerInstruction(int index)
        {
            // UsbDevList must be assigned before this call. If the entry is not a CyUSBDevice, the
            // cast gives null and the next line throws a NullReferenceException.
            MySpectrometer = UsbDevList[index] as CyUSBDevice;
            CtrlEndPoint = MySpectrometer.ControlEndPt;
            // Endpoints are looked up by USB address: 0x01 has the direction bit clear (host to
            // device), while 0x81 and 0x82 have it set (device to host).
            OutEndPoint = MySpectrometer.EndPointOf(0x01) as CyBulkEndPoint;
            InEndPoint1 = MySpectrometer.EndPointOf(0x81) as CyBulkEndPoint;
            InEndPoint2 = MySpectrometer.EndPointOf(0x82) as CyBulkEndPoint;

            // Every endpoint bound here uses a 50 ms timeout; the NIR and NOVA open methods leave
            // the timeouts unchanged.
            CtrlEndPoint.TimeOut = 50;
            OutEndPoint.TimeOut = 50;
            InEndPoint1.TimeOut = 50;
            InEndPoint2.TimeOut = 50;

            // Clears the lock string so CheckData uses request code 0xED until
            // getVerifyInformation stores a new value.
            SpectrometerLock = "";
            // Resets the guard so readiness checks and reads on the newly bound device are not
            // skipped because of a flag left by earlier use of this object.
            BusyFlag = false;
        }

        /// <summary>
        /// 读取近红外坏点信息
        /// </summary>
        /// <param name="badpointsindex">返回坏点数组</param>
        /// <returns></returns>
        public bool ReadNovaV3_2BadPoints(ref List<int> badpointsindex)
        {
            // The try turns any exception into a false result, including a null endpoint when no
            // Open method has run yet.
            try
            {
                // A new list is assigned before any transfer, so on every return path the caller's
                // reference points to a fresh list, empty unless indices were parsed.
                badpointsindex = new List<int>();
                int iLen = 2;
                // Two-byte command 05 18 goes to endpoint 0x01; the 16-byte reply is read
                // afterwards from endpoint 0x81.
                byte[] cmdNovaV3_2_BadPoints = new byte[] { 0x05, 0x18 };
                bool result = OutEndPoint.XferData(ref cmdNovaV3_2_BadPoints, ref iLen);
                if (!result)
                {
                    return false;
                }
                // The 10 ms pause between command and reply matches most command-and-reply pairs
                // in this class.
                Thread.Sleep(10);
                iLen = 16;
                byte[] badpoints = new byte[iLen];
                result = InEndPoint1.XferData(ref badpoints, ref iLen);
                if (!result)
                {
                    return false;
                }
                // XferData is given a 16-byte array, so this length check only fails if the array
                // itself is replaced.
                if (badpoints.Length < 16)
                {
                    return false;
                }
                // A count byte of 0xFF is taken to mean the device has no bad-pixel list, and the
                // method returns false.
                if (badpoints[0] == 0xFF)
                {
                    return false;
                }
                // Only byte 0 is used as the count here; byte 1 is skipped, whereas
                // ReadNIRV2BadPoints uses it to choose between two reply layouts.
                int badpointsnumber = badpoints[0];
                if (badpointsnumber > 0)
                {
                    badpointsindex.Clear();
                    // Pixel i is read from bytes 2i+2 (high) and 2i+3 (low), so a 16-byte reply
                    // holds at most 7 indices. Example: bytes 0x01,0x2C give index 300. A larger
                    // count reads past the buffer, and the catch returns false.
                    for (int i = 0; i < badpointsnumber; i++)
                    {
                        byte[] temp = new byte[2];
                        temp[1] = badpoints[2 * i + 2];
                        temp[0] = badpoints[2 * i + 3];
                        // temp holds the low byte first, so BitConverter on a little-endian host
                        // rebuilds the big-endian value sent by the device.
                        UInt16 tindex = BitConverter.ToUInt16(temp, 0);
                        badpointsindex.Add(tindex);
                    }
                    // Indices are returned in reply order; unlike ReadNIRV2BadPoints, this method
                    // does not sort the list.
                    return true;
                }
                // A count of zero also returns false, with an empty list.
                return false;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// 读取近红外坏点信息
        /// </summary>
        /// <param name="badpointsindex">返回坏点数组</param>
        /// <returns></returns>
        public bool ReadNIRV2BadPoints(ref List<int> badpointsindex)
        {
            try
            {
                // Uses the same command 05 18 and the same 16-byte reply as ReadNovaV3_2BadPoints;
                // only the way the header is read differs.
                badpointsindex = new List<int>();
                int iLen = 2;
                byte[] cmdNovaV3_2_BadPoints = new byte[] { 0x05, 0x18 };
                bool result = OutEndPoint.XferData(ref cmdNovaV3_2_BadPoints, ref iLen);
                if (!result)
                {
                    return false;
                }
                Thread.Sleep(10);
                iLen = 16;
                byte[] badpoints = new byte[iLen];
                result = InEndPoint1.XferData(ref badpoints, ref iLen);
                if (!result)
                {
                    return false;
                }
                // The array was created with 16 bytes, so this check only fails if XferData
                // replaces the array with a shorter one.
                if (badpoints.Length < 16)
                {
                    return false;
                }
                // The list is treated as absent only when both header bytes are 0xFF.
                if (badpoints[0] == 0xFF && badpoints[1] == 0xFF)
                {
                    return false;
                }
                // When byte 1 is zero, the indices are big-endian pairs starting at byte 2, as in
                // ReadNovaV3_2BadPoints.
                if (badpoints[1] == 0)
                {
                    // In this two-byte layout at most 7 pairs fit in 16 bytes; a count above 7
                    // indexes past the array and the catch returns false.
                    int badpointsnumber = badpoints[0];
                    if (badpointsnumber > 0)
                    {
                        badpointsindex.Clear();
                        for (int i = 0; i < badpointsnumber; i++)
                        {
                            byte[] temp = new byte[2];
                            temp[1] = badpoints[2 * i + 2];
                            temp[0] = badpoints[2 * i + 3];
                            UInt16 tindex = BitConverter.ToUInt16(temp, 0);
                            badpointsindex.Add(tindex);
                        }
                        // Sorting gives ascending indices; duplicate indices from the device are
                        // kept.
                        badpointsindex.Sort();
                        return true;
                    }
                }
                else
                {
                    // When byte 1 is not zero, each index is a single byte starting at byte 1, so
                    // byte 1 itself is the first index. Example: 02 05 09 gives indices 5 and 9.
                    int badpointsnumber = badpoints[0];
                    // In the one-byte layout, bytes 1 to 15 can hold up to 15 indices. A count
                    // above 15 reads past the array and ends in the catch.
                    if (badpointsnumber > 0)
                    {
                        badpointsindex.Clear();
                        for (int i = 0; i < badpointsnumber; i++)
                        {
                            badpointsindex.Add(badpoints[1 + i]);
                        }
                        badpointsindex.Sort();
                        return true;

                    }
                }
                // Reached when the count byte is zero in either layout, so the method returns
                // false with an empty list.
                return false;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Times are scaled by 2500 and sent as two 4-byte big-endian counts after the header 03
        /// 04. Example: a delay of 1.0 gives 2500, sent as 00 00 09 C4. The device answers with one
        /// byte, and only 0x06 counts as success.
        /// </summary>
        public bool SetTriggerDelay(double delayTime, double pulseTime)
        {
            // Any exception, including a null endpoint or an overflowing conversion, is turned
            // into a false return.
            try
            {
                // Negative delays are sent as zero instead of being rejected.
                if (delayTime < MIN_DELAY_TIME)
                {
                    delayTime = MIN_DELAY_TIME;
                }
                // Negative pulse times are likewise sent as zero.
                if (pulseTime < 0.0)
                {
                    pulseTime = 0.0;
                }

                // The cast truncates toward zero. A delayTime above about 858993 overflows int,
                // and the negative result makes Convert.ToByte throw; the catch then returns
                // false.
                int iTime = (int)(delayTime * 2500.0);
                // Pulse example: 0.01 * 2500 = 25, which is sent as 00 00 00 19.
                int pTime = (int)(pulseTime * 2500.0);
                int iLen = 10;
                byte[] cmdSetTrigger = new byte[iLen];
                // Bytes 2 to 5 hold the delay and bytes 6 to 9 hold the pulse, each with the most
                // significant byte first, as the divisions by 256 show.
                cmdSetTrigger[0] = 0x03;
                cmdSetTrigger[1] = 0x04;
                cmdSetTrigger[2] = Convert.ToByte((iTime / 256 / 256 / 256) % 256);
                cmdSetTrigger[3] = Convert.ToByte((iTime / 256 / 256) % 256);
                cmdSetTrigger[4] = Convert.ToByte((iTime / 256) % 256);
                cmdSetTrigger[5] = Convert.ToByte(iTime % 256);
                cmdSetTrigger[6] = Convert.ToByte((pTime / 256 / 256 / 256) % 256);
                cmdSetTrigger[7] = Convert.ToByte((pTime / 256 / 256) % 256);
                cmdSetTrigger[8] = Convert.ToByte((pTime / 256) % 256);
                cmdSetTrigger[9] = Convert.ToByte(pTime % 256);
                bool result = OutEndPoint.XferData(ref cmdSetTrigger, ref iLen);
                if (!result)
                {
                    return false;
                }
                Thread.Sleep(10);
                byte[] tempNum = new byte[1];
                int tlen = 1;
                // If no reply byte arrives within the endpoint timeout, XferData fails and the
                // method returns false without checking the reply value.
                result = InEndPoint1.XferData(ref tempNum, ref tlen);
                if (!result)
                {
                    return false;
                }
                // 0x06 is taken as acceptance and 0x15 as refusal; any other reply byte is also
                // treated as failure.
                if (tempNum[0] == 0x06)
                {
                    return true;
                }
                else if (tempNum[0] == 0x15)
                {
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends 03 01 and returns true whether or not the transfer succeeded.
        /// </summary>
        public bool OpenContinueStrobe()
        {
            int iLen = 2;
            byte[] cmdOpenConStrobe = new byte[iLen];
            cmdOpenConStrobe[0] = 0x03;
            cmdOpenConStrobe[1] = 0x01;
            OutEndPoint.XferData(ref cmdOpenConStrobe, ref iLen);
            Thread.Sleep(10);
            return true;
        }
        /// <summary>
        /// Sends 03 00 and returns true whether or not the transfer succeeded.
        /// </summary>
        public bool CloseContinueStrobe()
        {
            int iLen = 2;
            byte[] cmdCloseConStrobe = new byte[iLen];
            cmdCloseConStrobe[0] = 0x03;
            cmdCloseConStrobe[1] = 0x00;
            OutEndPoint.XferData(ref cmdCloseConStrobe, ref iLen);
            Thread.Sleep(10);
            return true;
        }
        /// <summary>
        /// 读取光谱仪序列号
        /// </summary>
        /// <returns></returns>
        public string ReadSeiresNumber()
        {
            // Sends 05 00 and keeps the first 10 characters of the 16-byte ASCII reply read from
            // endpoint 0x81.
            string serialNumber;
            int iLen = 2;
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x05;
            cmdWriteNovaSN[1] = 0;
            OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen);
            Thread.Sleep(10);
            iLen = 16;
            byte[] bufReadNovaSN = new byte[iLen];
            InEndPoint1.XferData(ref bufReadNovaSN, ref iLen);
            Thread.Sleep(10);
            // ASCII GetString maps each of the 16 bytes to one character, so Substring(0, 10)
            // always has enough characters to cut.
            serialNumber = Encoding.ASCII.GetString(bufReadNovaSN).Substring(0, 10);
            return serialNumber;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(近红外)
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回true</returns>
        public bool specReadyFlag()
        {
            // Gives the same result as ReadyReadDataFromSpectrometer: both run CheckData and then
            // return checkData.
            CheckData();
            return this.checkData;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(近红外)
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回true</returns>
        public bool NIRReadyFlag()
        {
            // Writes the one-byte 0x09 command first. Its return value is not used, and the
            // control read runs either way.
            WriteNIRCommand();

            // Vendor device-to-host control request with code 0x0E, value 0xF0 and index 0. The
            // reply is 2 bytes, but only byte 0 is compared.
            CtrlEndPoint.Direction = (byte)0x80;
            CtrlEndPoint.Target = (byte)0x00;
            CtrlEndPoint.ReqType = (byte)0x40;
            CtrlEndPoint.ReqCode = (byte)0x0E;
            CtrlEndPoint.Value = (ushort)0x0000F0;
            CtrlEndPoint.Index = (ushort)0;
            int iLen = 2;
            byte[] temp = new byte[iLen];
            CtrlEndPoint.Read(ref temp, ref iLen);
            // A value above 16 is treated as spectra still queued. Each loop drains one 512-byte
            // block from endpoint 0x82 and reads the value again, so the loop continues as long as
            // the device keeps reporting more than 16.
            while (temp[0] > 16)
            {
                ThrowNIRData();

                if (!CtrlEndPoint.Read(ref temp, ref iLen))
                    break;
            }
            // Exactly 16 means ready; any smaller value returns false. Example: a first reading of
            // 20 drains 512 bytes and polls again, and if that poll reads 16 the method returns
            // true.
            if (temp[0] == 16)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读取光谱
        /// </summary>
        /// <param name="NumberOfPixels">光谱仪CCD像元数</param>
        /// <param name="singles">读取到的光谱</param>
        public int ReadData(int NumberOfPixels, double[] singles)
        {
            // Returns 0 when the guard is already set, when the bulk read fails, or when the frame
            // is all zero. It returns 1 only after singles has been filled.
            int readOk = 0;
            // While another check or read holds the guard, this call returns 0 at once and does
            // not touch the device.
            if (!BusyFlag)
            {
                try
                {
                    BusyFlag = true;
                    int tlen = 1;
                    byte[] tempORD = new byte[tlen];
                    // The one-byte 0x09 command is written before the frame read. Its write result
                    // is not tested before reading endpoint 0x82.
                    tempORD[0] = 0x09;
                    OutEndPoint.XferData(ref tempORD, ref tlen);

                    // Each pixel is a 2-byte little-endian unsigned count. Example: 2048 pixels
                    // need 4096 bytes. singles must hold at least NumberOfPixels values.
                    int len = 2 * NumberOfPixels;
                    byte[] readSpecDatas = new byte[len];

                    // The whole frame is requested in one transfer of 2*NumberOfPixels bytes from
                    // endpoint 0x82.
                    if (InEndPoint2.XferData(ref readSpecDatas, ref len))
                    {
                        // These four bytes are a quick check; the full scan runs only when all of
                        // them are zero. An all-zero frame returns 0 and leaves singles unchanged.
                        if (readSpecDatas[0] == 0 && readSpecDatas[1] == 0 && readSpecDatas[NumberOfPixels / 2] == 0
                            && readSpecDatas[NumberOfPixels / 2 + 1] == 0)
                        {

                            // Example with 2048 pixels: the probe bytes are 0, 1, 1024 and 1025.
                            // If any of them is nonzero the full scan is skipped and the frame is
                            // decoded straight away.
                            bool isBytesAllZero = true;
                            foreach (byte item in readSpecDatas)
                            {
                                if (item > 0)
                                {
                                    isBytesAllZero = false;
                                    break;
                                }
                            }
                            if (isBytesAllZero)
                            {
                                return 0;
                            }

                        }
                        // One two-byte scratch array is reused for every pixel, and singles[i] is
                        // overwritten in pixel order.
                        byte[] temptD = new byte[2];
                        for (int i = 0; i < NumberOfPixels; i++)
                        {
                            temptD[0] = readSpecDatas[2 * i];
                            temptD[1] = readSpecDatas[2 * i + 1];

                            // BitConverter reads in host byte order, which gives little-endian on
                            // the usual x86 host. Example: bytes 0x10,0x27 give 10000.
                            singles[i] = Convert.ToDouble(BitConverter.ToUInt16(temptD, 0));
                        }
                        readOk = 1;
                    }
                }
                finally
                {
                    // The guard is cleared even if a transfer throws, so a later call is not
                    // locked out.
                    BusyFlag = false;
                }
            }
            return readOk;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(近红外和微型光谱仪)
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回true</returns>
        public bool ReadyReadDataFromSpectrometer()
        {
            CheckData();
            return this.checkData;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(近红外)
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回true</returns>
        public bool ReadyReadDataFromNIR()
        {
            // Uses CheckNIRData, which sends 0x09 and may drain queued 512-byte blocks from
            // endpoint 0x82 before it sets checkData.
            CheckNIRData();
            return this.checkData;
        }

        /// <summary>
        /// Sets checkData from a one-byte vendor control read: 0x11 means ready. If the guard is
        /// busy, checkData keeps its previous value.
        /// </summary>
        private void CheckData()
        {
            // A call made while the guard is set does nothing, not even a device read, so
            // checkData keeps its earlier value.
            if (!BusyFlag)
            {
                BusyFlag = true;
                try
                {
                    // Direction 0x80 with ReqType 0x40 makes a vendor device-to-host request with
                    // a one-byte reply; only the request code differs between the two branches
                    // below.
                    CtrlEndPoint.Direction = (byte)0x80;
                    CtrlEndPoint.Target = (byte)0x00;
                    // SpectrometerLock must not be null when it is compared below.
                    // OpenSpectrometerInstruction sets it to an empty string, but the NIR and NOVA
                    // open methods leave it as it was.
                    CtrlEndPoint.ReqType = (byte)0x40;

                    // Request code 0xDD is used only when the stored lock string matches
                    // case-insensitively; otherwise 0xED is used. getVerifyInformation therefore
                    // has to run first for 0xDD to be chosen.
                    if (SpectrometerLock.ToUpper() == "solbera".ToUpper())
                    {
                        CtrlEndPoint.ReqCode = (byte)0xDD;//读光谱是否准备好是DD
                    }
                    else
                    {
                        CtrlEndPoint.ReqCode = (byte)0xED;//读光谱是否准备好是ED
                    }
                    CtrlEndPoint.Value = (ushort)0x0000;
                    CtrlEndPoint.Index = (ushort)0;
                    int iLen = 1;
                    byte[] temp = new byte[iLen];
                    // Only the first reply byte is compared; every value other than 0x11,
                    // including 0x10, sets checkData to false.
                    CtrlEndPoint.Read(ref temp, ref iLen);
                    if (temp[0] == 0x11)
                    {
                        checkData = true;
                    }
                    else
                    {
                        checkData = false;
                    }
                }
                finally
                {
                    // Clearing the guard in finally means an exception from Read or from the lock
                    // comparison does not leave ReadData and later checks locked out.
                    BusyFlag = false;
                }
            }
        }

        /// <summary>
        /// Same drain-and-poll sequence as NIRReadyFlag, but the result goes into checkData. This
        /// method does not use the busy guard.
        /// </summary>
        private void CheckNIRData()
        {
            // Sets the control endpoint fields exactly as NIRReadyFlag does, so the two methods
            // can be called in either order without one disturbing the other.
            WriteNIRCommand();

            CtrlEndPoint.Direction = (byte)0x80;
            CtrlEndPoint.Target = (byte)0x00;
            CtrlEndPoint.ReqType = (byte)0x40;
            CtrlEndPoint.ReqCode = (byte)0x0E;
            CtrlEndPoint.Value = (ushort)0x0000F0;
            CtrlEndPoint.Index = (ushort)0;
            int iLen = 2;
            byte[] temp = new byte[iLen];
            CtrlEndPoint.Read(ref temp, ref iLen);
            // Each pass drains one 512-byte block. A failed re-poll stops the loop, and the value
            // then held in temp decides the result.
            while (temp[0] > 16)
            {
                ThrowNIRData();

                if (!CtrlEndPoint.Read(ref temp, ref iLen))
                    break;
            }
            if (temp[0] == 16)
            {
                checkData = true;
            }
            else
            {
                checkData = false;
            }
        }

        /// <summary>
        /// 获取校验信息
        /// </summary>
        /// <returns></returns>
        public string getVerifyInformation()
        {
            // Reads a 10-byte vendor reply with request code 0xD0 and stores its ASCII text in
            // SpectrometerLock, whether or not the bytes are printable.
            string verifyInformation = "";
            CtrlEndPoint.Direction = (byte)0x80;
            CtrlEndPoint.Target = (byte)0x00;
            CtrlEndPoint.ReqType = (byte)0x40;
            CtrlEndPoint.ReqCode = (byte)0xD0;
            CtrlEndPoint.Value = (ushort)0x0000;
            CtrlEndPoint.Index = (ushort)0;
            // Only the read and the decoding are inside the try. If they throw, an empty string is
            // returned and SpectrometerLock keeps its previous value.
            try
            {
                int iLen = 10;
                byte[] temp = new byte[iLen];
                CtrlEndPoint.Read(ref temp, ref iLen);
                verifyInformation = Encoding.ASCII.GetString(temp);
                SpectrometerLock = verifyInformation;
            }
            catch (Exception exc)
            {
                return String.Empty;
            }
            return verifyInformation;
        }

        /// <summary>
        /// 获取PCB版本号
        /// </summary>
        /// <returns></returns>
        public string getPCBVersion()
        {
            // Sends 05 11 and returns all 16 reply bytes as ASCII. Nothing is trimmed, so padding
            // bytes from the device stay in the string as characters.
            string tempInformation = "";
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x11;//读取光谱仪内部的PCB版本号（命令0x 05， 11） 
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            iLen = 16;
            byte[] tsInformation = new byte[iLen];
            // The reply is read from endpoint 0x81 after the 10 ms pause and decoded one byte per
            // character.
            InEndPoint1.XferData(ref tsInformation, ref iLen);
            Thread.Sleep(10);
            tempInformation = Encoding.ASCII.GetString(tsInformation);
            return tempInformation;
        }
        /// <summary>
        /// 获取固件版本号
        /// </summary>
        /// <returns></returns>
        public string getFirmWareVersion()
        {
            // Same exchange as getPCBVersion, using command 05 13; the full 16-character string is
            // returned.
            string tempInformation = "";
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x13;//读取光谱仪内部的固件（firmware）版本号（命令0x 05， 13）
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            iLen = 16;
            byte[] tsInformation = new byte[iLen];
            InEndPoint1.XferData(ref tsInformation, ref iLen);
            Thread.Sleep(10);
            tempInformation = Encoding.ASCII.GetString(tsInformation);
            return tempInformation;
        }

        /// <summary>
        /// 获取光路配置信息
        /// </summary>
        /// <returns></returns>
        public string getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            // Command 05 0F; the 16 reply bytes are returned as untrimmed ASCII, as in
            // getPCBVersion.
            string verifyInformation = "";
            int iLen = 2;
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x05;
            cmdWriteNovaSN[1] = 0x0F;
            OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen);
            Thread.Sleep(10);
            iLen = 16;
            byte[] bufReadNovaSN = new byte[iLen];
            InEndPoint1.XferData(ref bufReadNovaSN, ref iLen);
            Thread.Sleep(10);
            verifyInformation = Encoding.ASCII.GetString(bufReadNovaSN);
            return verifyInformation;
        }

        /// <summary>
        /// 获取探测器序列号
        /// </summary>
        /// <returns></returns>
        public string getDetectorSerialNumberFromSpectrometer()
        {
            // Command 05 10, handled like the other 16-byte string queries: write, pause, read
            // from endpoint 0x81, decode as ASCII.
            string verifyInformation = "";
            int iLen = 2;
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x05;
            cmdWriteNovaSN[1] = 0x10;
            OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen);
            Thread.Sleep(10);
            iLen = 16;
            byte[] bufReadNovaSN = new byte[iLen];
            InEndPoint1.XferData(ref bufReadNovaSN, ref iLen);
            Thread.Sleep(10);
            verifyInformation = Encoding.ASCII.GetString(bufReadNovaSN);
            return verifyInformation;
        }

        /// <summary>
        /// 获取非线性化纠正系数
        /// </summary>
        /// <returns></returns>
        public double getPolynomialNonlinearityCalibration()
        {
            // Command 05 0E; the 16-byte ASCII reply is parsed as one number.
            double re;
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            int rLen = 16;
            byte[] tsInformation = new byte[rLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x0E;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            re = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            return re;
        }

        /// <summary>
        /// Command 05 12. It returns the 16 reply bytes as space-separated decimal values, or an
        /// empty string if the read fails.
        /// </summary>
        public string getNIRPointReport()
        {
            string report = "";
            int iLen = 2;
            byte[] cmdPointReport = new byte[iLen];
            cmdPointReport[0] = 0x05;
            cmdPointReport[1] = 0x12;
            OutEndPoint.XferData(ref cmdPointReport, ref iLen);
            Thread.Sleep(10);
            int rLen = 16;
            byte[] tsInformation = new byte[rLen];
            if (InEndPoint1.XferData(ref tsInformation, ref rLen))
            {
                Thread.Sleep(10);
                // Example: reply bytes 3, 0 and 255 followed by thirteen zeros give "3 0 255 0
                // ..." with a space after every value, including the last.
                for (int i = 0; i < tsInformation.Length; i++)
                {
                    report = report + tsInformation[i].ToString() + " ";
                }
            }
            return report;
        }

        /// <summary>
        /// 读取波长校正系数
        /// </summary>
        /// <param name="WavelengthCorrection">波长校正系数缓冲区</param>
        public void ReadWavelengthCalibrationCoefficients(double[] WavelengthCorrection)
        {
            // Sends 05 01 to 05 04 in turn and parses each 16-byte ASCII reply into
            // WavelengthCorrection[0] to [3], so the array needs at least four elements.
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            int rLen = 16;
            byte[] tsInformation = new byte[rLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x01;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            // No parse errors are caught here. A reply that is not a number throws and ends the
            // method, and any coefficients already stored stay in the array.
            WavelengthCorrection[0] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));

            // Only the second command byte changes between the four requests. The same command and
            // reply buffers are reused each time.
            cmdRead[1] = 0x02;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            WavelengthCorrection[1] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));

            cmdRead[1] = 0x03;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            WavelengthCorrection[2] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));

            cmdRead[1] = 0x04;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            WavelengthCorrection[3] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
        }

        /// <summary>
        /// 从近红外光谱仪上读取非线性校正系数
        /// </summary>
        /// <returns></returns>
        public double[] ReadNonLinearityCorrectionCoefficientFromSpectrometer()
        {
            double[] nonLinearityCorrectionCoefficient = new double[8];
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            int rLen = 16;
            byte[] tsInformation = new byte[rLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x06;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[0] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                // If a reply does not parse, the whole array is reset to 1 followed by seven
                // zeros, and the remaining requests still run. Example: if 05 08 fails, entries 0
                // to 2 become 1, 0, 0, and entries 3 to 7 come from the later replies.
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x07;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[1] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x08;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[2] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            // This request is the only one of the eight sent without the 10 ms pauses before and
            // after the read.
            cmdRead[1] = 0x09;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            try
            {
                nonLinearityCorrectionCoefficient[3] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x0A;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[4] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x0B;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[5] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x0C;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[6] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            cmdRead[1] = 0x0D;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            Thread.Sleep(10);
            try
            {
                nonLinearityCorrectionCoefficient[7] = Convert.ToDouble(Encoding.ASCII.GetString(tsInformation));
            }
            catch (FormatException fe)
            {
                nonLinearityCorrectionCoefficient[0] = 1; nonLinearityCorrectionCoefficient[1] = 0;
                nonLinearityCorrectionCoefficient[2] = 0; nonLinearityCorrectionCoefficient[3] = 0;
                nonLinearityCorrectionCoefficient[4] = 0; nonLinearityCorrectionCoefficient[5] = 0;
                nonLinearityCorrectionCoefficient[6] = 0; nonLinearityCorrectionCoefficient[7] = 0;
            }
            return nonLinearityCorrectionCoefficient;
        }

        /// <summary>
        /// 读取近红外中光谱仪的温度值
        /// </summary>
        /// <returns></returns>
        public double ReadTemperature()
        {
            // Sends 0x6C and decodes the 2-byte reply with GetByteDouble_T as signed fixed point:
            // byte 0 is the integer part and byte 1 is the fraction. Example: 0x19, 0x80 gives
            // 25.5.
            double temperature;
            int iLen = 1;
            byte[] cmdRead = new byte[iLen];
            cmdRead[0] = 0x6C;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            Thread.Sleep(10);
            iLen = 2;
            byte[] tsInformation = new byte[iLen];
            if (InEndPoint1.XferData(ref tsInformation, ref iLen))
            {
                Thread.Sleep(10);
                temperature = GetByteDouble_T(tsInformation);
                return temperature;
            }
            // 255.0 serves as the failure value because a successful 8.8 read never reaches it.
            return 255.0;
        }

        /// <summary>
        /// 将温度的十六进制字节读成浮点数
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private double GetByteDouble_T(byte[] b)
        {
            // Builds a 16-character bit string from the first byte and then the second, and adds
            // up bit weights from 2^7 down to 2^-8.
            double result = 0;
            string bits_second_byte = Convert.ToString(b[1], 2);
            // Convert.ToString drops leading zeros, so both bytes are left-padded to 8 bits to
            // keep bit positions fixed.
            if (bits_second_byte.Length < 8)
            {
                string addOne = "";
                for (int j = 0; j < (8 - bits_second_byte.Length); j++) addOne += "0";
                bits_second_byte = addOne + bits_second_byte;
            }
            string bits_first_byte = Convert.ToString(b[0], 2);
            if (bits_first_byte.Length < 8)
            {
                string addOne = "";
                for (int j = 0; j < (8 - bits_first_byte.Length); j++) addOne += "0";

                bits_first_byte = addOne + bits_first_byte;
            }
            // The top bit of the first byte is the sign; 1 selects the negative path below.
            int temperatureFlag = Convert.ToInt32(bits_first_byte.Substring(0, 1));
            string allBits = bits_first_byte + bits_second_byte;
            int[] allBitsArr = new int[16];
            if (temperatureFlag == 1)
            {
                // Example: bytes 0xE7, 0x00 give bits 11100111 00000000. The last 1 is at position
                // 7, positions 0 to 6 invert to 0001100, position 7 stays 1, so the magnitude is
                // 25 and the result is -25.
                int firstOne = 0;
                // Finds the lowest set bit. Inverting every bit above it forms the
                // two's-complement magnitude without adding one.
                for (int j = 0; j < 16; j++)
                {
                    allBitsArr[j] = Convert.ToInt32(allBits.Substring(j, 1));
                    if (allBitsArr[j] == 1)
                        firstOne = j;
                }
                for (int j = 0; j < firstOne; j++)
                {
                    if (allBitsArr[j] == 0)
                        allBitsArr[j] = 1;
                    else if (allBitsArr[j] == 1)
                        allBitsArr[j] = 0;
                }
                // The sign bit is cleared so it does not add 128 to the magnitude; the sign is
                // applied at the end.
                allBitsArr[0] = 0;
                // Positions 0 to 7 weigh 2^7 down to 2^0, and positions 8 to 15 weigh 2^-1 down to
                // 2^-8.
                for (int j = 0; j < 8; j++)
                {
                    result = result + allBitsArr[j] * Math.Pow(2, 7 - j);
                }
                for (int j = 0; j < 8; j++)
                {
                    result = result + allBitsArr[j + 8] * Math.Pow(2, -(j + 1));
                }
                result = -result;
            }
            else
            {
                for (int j = 0; j < 16; j++)
                {
                    allBitsArr[j] = Convert.ToInt32(allBits.Substring(j, 1));
                }
                // With the sign bit clear, the largest value is 127 + 255/256, just under 128.
                for (int j = 0; j < 8; j++)
                {
                    result = result + allBitsArr[j] * Math.Pow(2, 7 - j);
                }
                for (int j = 0; j < 8; j++)
                {
                    result = result + allBitsArr[j + 8] * Math.Pow(2, -(j + 1));
                }
            }
            return result;
        }
        /// <summary>
        /// Sends 0A 00 and a mode byte from 0 (normal) to 4 (negedge). For a value not listed, the
        /// mode byte stays 0 and triggerModeInInstruction is unchanged.
        /// </summary>
        public void SetTriggerOfMode(TriggerMode trigger)
        {
            int iLen = 3;
            byte[] cmdSetTrigger = new byte[iLen];
            cmdSetTrigger[0] = 0x0A;
            cmdSetTrigger[1] = 0x00;
            // Each listed case records the mode before the write is attempted, so
            // triggerModeInInstruction shows the requested mode even if the transfer then fails.
            switch (trigger)
            {
                case TriggerMode.normal:
                    triggerModeInInstruction = TriggerMode.normal;
                    cmdSetTrigger[2] = 0x00;
                    break;
                case TriggerMode.level:
                    triggerModeInInstruction = TriggerMode.level;
                    cmdSetTrigger[2] = 0x01;
                    break;
                case TriggerMode.synchronous:
                    triggerModeInInstruction = TriggerMode.synchronous;
                    cmdSetTrigger[2] = 0x02;
                    break;
                case TriggerMode.posedge:
                    triggerModeInInstruction = TriggerMode.posedge;
                    cmdSetTrigger[2] = 0x03;
                    break;
                case TriggerMode.negedge:
                    triggerModeInInstruction = TriggerMode.negedge;
                    cmdSetTrigger[2] = 0x04;
                    break;
            }
            // Three bytes are written and no acknowledgement is read, unlike SetTriggerDelay, so
            // the caller gets no sign of success.
            OutEndPoint.XferData(ref cmdSetTrigger, ref iLen);
            Thread.Sleep(10);
        }
        /// <summary>
        /// 从近红外光谱仪上得到杂散光常数
        /// </summary>
        /// <returns></returns>
        public string GetStrayLightConstantFromSpectrometer()
        {
            // Command 05 05; returns the 16 reply bytes as ASCII text, or an empty string if the
            // read from endpoint 0x81 fails. Nothing is parsed here.
            string strayLightCoefficient = "";
            int iLen = 2;
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x05;
            cmdWriteNovaSN[1] = 0x05;
            OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen);
            Thread.Sleep(10);
            int rlen = 16;
            byte[] bufReadNovaSN = new byte[rlen];
            if (InEndPoint1.XferData(ref bufReadNovaSN, ref rlen))
            {
                Thread.Sleep(10);
                strayLightCoefficient = Encoding.ASCII.GetString(bufReadNovaSN);
            }
            return strayLightCoefficient;
        }
        /// <summary>
        /// 获取近红外光谱仪USB设备接口类对象
        /// </summary>
        /// <param name="index">设备的索引，如果是第一个设备为0</param>
        public void OpenNIRSpectrometerInstruction(int index)
        {
            // Binds the same endpoints as OpenSpectrometerInstruction plus 0x86, but leaves the
            // endpoint timeouts, SpectrometerLock and the busy guard as they were.
            MySpectrometer = UsbDevList[index] as CyUSBDevice;
            CtrlEndPoint = MySpectrometer.ControlEndPt;

            OutEndPoint = MySpectrometer.EndPointOf(0x01) as CyBulkEndPoint;
            InEndPoint1 = MySpectrometer.EndPointOf(0x81) as CyBulkEndPoint;
            InEndPoint2 = MySpectrometer.EndPointOf(0x82) as CyBulkEndPoint;
            InEndPoint6 = MySpectrometer.EndPointOf(0x86) as CyBulkEndPoint;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取（近红外）
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回1</returns>
        public int WriteNIRCommand()
        {
            // Sends the one-byte 0x09 command, the same byte that ReadData and WriteNOVACommand
            // write. Returns 1 when the write succeeds and 0 when it fails.
            int iLen = 1;
            byte[] cmdNIRData = new byte[iLen];
            cmdNIRData[0] = 0x09;
            if (OutEndPoint.XferData(ref cmdNIRData, ref iLen))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 读取近红外光谱数据
        /// </summary>
        /// <param name="NumberOfPixels">光谱像点数</param>
        /// <param name="Counts">光谱强度</param>
        /// <returns></returns>
        public int ReadNIRData(int NumberOfPixels, double[] Counts)
        {
            // Only reads: this method sends no command and does not use the busy guard. The 0x09
            // request is written elsewhere, for example by WriteNIRCommand inside NIRReadyFlag and
            // CheckNIRData.
            int iLen = 2 * NumberOfPixels;
            byte[] NIRData = new byte[iLen];
            bool result = InEndPoint2.XferData(ref NIRData, ref iLen);
            if (result)
            {
                // A nonzero first byte skips the full zero scan.
                if (NIRData.Length > 1 && NIRData[0] != 0)
                {
                    byte[] tempByte = new byte[2];
                    for (int j = 0; j < NumberOfPixels; j++)
                    {
                        tempByte[0] = NIRData[2 * j];
                        tempByte[1] = NIRData[2 * j + 1];
                        Counts[j] = Convert.ToDouble(BitConverter.ToUInt16(tempByte, 0));
                    }
                    return 1;
                }
                else
                {
                    // Otherwise the whole frame is scanned; the first nonzero byte triggers the
                    // same decoding. An all-zero frame returns 0 and leaves Counts unchanged.
                    foreach (byte b in NIRData)
                    {
                        if (b != 0)
                        {
                            byte[] tempByte = new byte[2];
                            for (int j = 0; j < NumberOfPixels; j++)
                            {
                                tempByte[0] = NIRData[2 * j];
                                tempByte[1] = NIRData[2 * j + 1];
                                Counts[j] = Convert.ToDouble(BitConverter.ToUInt16(tempByte, 0));
                            }
                            return 1;
                        }
                    }

                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// 放掉一次近红外光谱
        /// </summary>
        /// <returns></returns>
        public int ThrowNIRData()
        {
            // Reads and discards one 512-byte block from endpoint 0x82. The transfer result is
            // ignored, and 1 is returned whenever no exception is thrown.
            int iLen = 512;
            byte[] NIRData = new byte[iLen];
            InEndPoint2.XferData(ref NIRData, ref iLen);
            return 1;
        }
        /// <summary>
        /// 获取末雅光谱仪USB设备接口类对象
        /// </summary>
        /// <param name="index">设备的索引，如果是第一个设备为0</param>
        public void OpenNOVASpectrometerInstruction(int index)
        {
            // Unlike the other open methods, a missing device leaves the endpoints unbound instead
            // of throwing here.
            MySpectrometer = UsbDevList[index] as CyUSBDevice;
            if (MySpectrometer != null)
            {
                CtrlEndPoint = MySpectrometer.ControlEndPt;

                OutEndPoint = MySpectrometer.EndPointOf(0x01) as CyBulkEndPoint;
                InEndPoint1 = MySpectrometer.EndPointOf(0x81) as CyBulkEndPoint;
                InEndPoint2 = MySpectrometer.EndPointOf(0x82) as CyBulkEndPoint;
                InEndPoint6 = MySpectrometer.EndPointOf(0x86) as CyBulkEndPoint;
            }
        }

        /// <summary>
        /// 读取末雅光谱仪序列号
        /// </summary>
        /// <returns></returns>
        public string ReadNOVASeiresNumber()
        {
            // Same 05 00 command as ReadSeiresNumber, but the reply is 18 bytes and the text
            // starts at byte 2. The first 10 of the following 16 characters are kept, and no pause
            // separates the write from the read.
            string serialNumber = "";
            int iLen = 2;
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x05;
            cmdWriteNovaSN[1] = 0;
            OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen);
            iLen = 18;
            byte[] bufReadNovaSN = new byte[iLen];
            InEndPoint1.XferData(ref bufReadNovaSN, ref iLen);
            byte[] novaSN = new byte[16];
            for (int i = 0; i < 16; i++)
                novaSN[i] = bufReadNovaSN[i + 2];
            serialNumber = Encoding.ASCII.GetString(novaSN).Substring(0, 10);
            return serialNumber;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取（末雅）
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回1</returns>
        public int WriteNOVACommand()
        {
            // Writes the same byte and gives the same return values as WriteNIRCommand.
            int iLen = 1;
            byte[] cmdNIRData = new byte[iLen];
            cmdNIRData[0] = 0x09;
            if (OutEndPoint.XferData(ref cmdNIRData, ref iLen))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 读取末雅光谱数据
        /// </summary>
        /// <param name="NumberOfPixels">光谱像点数</param>
        /// <param name="Counts">光谱强度</param>
        /// <returns></returns>
        public int ReadNOVAData(int NumberOfPixels, double[] Counts)
        {
            // The guard is set without being tested first. While it is set, ReadData, CheckData
            // and CheckNOVAData skip their work and ReadNOVAPCBTemperature returns 255.
            BusyFlag = true;
            int iLen = 2 * NumberOfPixels;
            byte[] NIRData = new byte[iLen];
            // There is no zero-frame check here: a successful transfer is decoded as little-endian
            // pixel counts and returns 1.
            if (InEndPoint2.XferData(ref NIRData, ref iLen))
            {
                byte[] tempByte = new byte[2];
                for (int j = 0; j < NumberOfPixels; j++)
                {
                    tempByte[0] = NIRData[2 * j];
                    tempByte[1] = NIRData[2 * j + 1];
                    Counts[j] = Convert.ToDouble(BitConverter.ToUInt16(tempByte, 0));
                }
                BusyFlag = false;
                return 1;
            }
            BusyFlag = false;
            return 0;
        }

        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(末雅)
        /// </summary>
        /// <returns>如果准备好进行光谱读取返回true</returns>
        public bool ReadyReadNOVADataFromSpectrometer()
        {
            CheckNOVAData();
            return checkData;
        }
        /// <summary>
        /// 光谱仪是否准备好进行光谱读取(末雅)
        /// </summary>
        public void CheckNOVAData()
        {
            // Sends 0x20 and reads one status byte from endpoint 0x81. Values above 16 make it
            // drain 2048-byte blocks until the status reaches 16 or less. The check runs under
            // lock(this) as well as the busy guard.
            if (!BusyFlag)
            {
                BusyFlag = true;
                // lock(this) serializes this check with ReadNOVAPCBTemperature, which takes the
                // same lock.
                lock (this)
                {
                    int iLen = 1;
                    byte[] tempORD = new byte[iLen];
                    // The one-byte command 0x20 is followed by a one-byte status read from
                    // endpoint 0x81.
                    tempORD[0] = 0x20;
                    OutEndPoint.XferData(ref tempORD, ref iLen);
                    byte[] temp = new byte[iLen];
                    InEndPoint1.XferData(ref temp, ref iLen);
                    while (temp[0] > 16)
                    {
                        // Each drained block here is 2048 bytes, compared with 512 bytes in the
                        // NIR drain loop.
                        ThrowNOVASpectrums();
                        if (!InEndPoint1.XferData(ref temp, ref iLen))
                            break;
                    }
                    if (temp[0] == 16)
                        checkData = true;
                    else
                        checkData = false;

                }
                BusyFlag = false;
            }
        }
        /// <summary>
        /// 放掉一次光谱
        /// </summary>
        /// <returns></returns>
        public int ThrowNOVASpectrums()
        {
            // ThrowNOVASpectrums clears the busy guard itself, so after a drain in CheckNOVAData
            // the guard is already false before the loop ends.
            BusyFlag = true;
            int iLen = 2048;
            byte[] NOVAData = new byte[iLen];
            InEndPoint2.XferData(ref NOVAData, ref iLen);
            BusyFlag = false;
            return 1;
        }

        /// <summary>
        /// 从末雅光谱仪上读取波长校正系数
        /// </summary>
        /// <param name="WavelengthCorrection">波长校正系数</param>
        public void ReadNOVAWavelengthCalibrationCoefficientsFromSpectrometer(double[] WavelengthCorrection)
        {
            // Sends the same four requests, 05 01 to 05 04, as
            // ReadWavelengthCalibrationCoefficients, but each reply is 18 bytes and the number
            // sits in bytes 2 to 17.
            byte[] temp = new byte[16];
            int iLen = 2;
            byte[] cmdRead = new byte[iLen];
            cmdRead[0] = 0x05;
            cmdRead[1] = 0x01;
            // In this method no pause is taken between a write and its reply read.
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            int rLen = 18;
            byte[] tsInformation = new byte[rLen];
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            for (int i = 0; i < 16; i++)
                temp[i] = tsInformation[i + 2];
            try
            {
                WavelengthCorrection[0] = Convert.ToDouble(Encoding.ASCII.GetString(temp));
            }
            catch (FormatException fe)
            {
                // A parse failure resets all four entries to 0, 1, 0, 0, and the later requests
                // still overwrite their own entries. Example: if 05 02 fails, entries 0 and 1
                // become 0 and 1, and entries 2 and 3 come from the later replies.
                WavelengthCorrection[0] = 0;
                WavelengthCorrection[1] = 1;
                WavelengthCorrection[2] = 0;
                WavelengthCorrection[3] = 0;
            }

            cmdRead[1] = 0x02;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            for (int i = 0; i < 16; i++)
                temp[i] = tsInformation[i + 2];
            try
            {
                WavelengthCorrection[1] = Convert.ToDouble(Encoding.ASCII.GetString(temp));
            }
            catch (FormatException fe)
            {
                WavelengthCorrection[0] = 0;
                WavelengthCorrection[1] = 1;
                WavelengthCorrection[2] = 0;
                WavelengthCorrection[3] = 0;
            }
            cmdRead[1] = 0x03;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            for (int i = 0; i < 16; i++)
                temp[i] = tsInformation[i + 2];
            try
            {
                WavelengthCorrection[2] = Convert.ToDouble(Encoding.ASCII.GetString(temp));
            }
            catch (FormatException fe)
            {
                WavelengthCorrection[0] = 0;
                WavelengthCorrection[1] = 1;
                WavelengthCorrection[2] = 0;
                WavelengthCorrection[3] = 0;
            }
            cmdRead[1] = 0x04;
            OutEndPoint.XferData(ref cmdRead, ref iLen);
            InEndPoint1.XferData(ref tsInformation, ref rLen);
            for (int i = 0; i < 16; i++)
                temp[i] = tsInformation[i + 2];
            try
            {
                WavelengthCorrection[3] = Convert.ToDouble(Encoding.ASCII.GetString(temp));
            }
            catch (FormatException fe)
            {
                WavelengthCorrection[0] = 0;
                WavelengthCorrection[1] = 1;
                WavelengthCorrection[2] = 0;
                WavelengthCorrection[3] = 0;
            }
        }
        /// <summary>
        /// 读取末雅光谱仪内部PCB温度
        /// </summary>
        /// <returns></returns>
        public double ReadNOVAPCBTemperature()
        {
            // 255 is returned when the guard is set or the read fails, the same failure value that
            // ReadTemperature uses.
            double temperature = 255;
            if (!BusyFlag)
            {
                lock (this)
                {
                    int iLen = 1;
                    byte[] cmdRead = new byte[iLen];
                    cmdRead[0] = 0x6C;
                    // This method pauses 10 ms before the write as well as before the read.
                    Thread.Sleep(10);
                    OutEndPoint.XferData(ref cmdRead, ref iLen);
                    // Six bytes are requested, but only the first two are decoded.
                    iLen = 6;
                    byte[] tsInformation = new byte[iLen];
                    Thread.Sleep(10);
                    if (InEndPoint1.XferData(ref tsInformation, ref iLen))
                    {
                        // Bytes 0 and 1 form a little-endian signed 16-bit value that is divided
                        // by 10. Example: 0xFE, 0xFF is 65534, minus 65536 gives -2, so -0.2;
                        // 0xFA, 0x00 gives 250, so 25.0.
                        Double tempD = tsInformation[0] + tsInformation[1] * 256;
                        if (tempD > 32767)
                            temperature = (tempD - 65536) / 10;
                        else
                            temperature = tempD / 10;
                    }
                }
            }
            return temperature;
        }

        /// <summary>
        /// Command 0x02 with a 48-byte reply. Five host-order doubles are taken from the first 40
        /// bytes, so WavelengthCorrection needs 5 elements.
        /// </summary>
        public void OLD_ReadWavelengthCalibrationCoefficients(double[] WavelengthCorrection)
        { //读取末雅光谱仪波长校正系数
            int iLen = 1;
            byte[] cmdNovaWC = new byte[iLen];
            cmdNovaWC[0] = 0x02;
            if (OutEndPoint.XferData(ref cmdNovaWC, ref iLen))
            {
                int tLen = 48;
                byte[] readWC = new byte[tLen];
                if (InEndPoint1.XferData(ref readWC, ref tLen))
                {
                    byte[] td1 = new byte[8];
                    byte[] td2 = new byte[8];
                    byte[] td3 = new byte[8];
                    byte[] td4 = new byte[8];
                    byte[] td5 = new byte[8];
                    // Copies five 8-byte slices at offsets 0, 8, 16, 24 and 32; reply bytes 40 to
                    // 47 are left unread.
                    for (int i = 0; i < 8; i++)
                    {
                        td1[i] = readWC[i];
                        td2[i] = readWC[i + 8];
                        td3[i] = readWC[i + 16];
                        td4[i] = readWC[i + 24];
                        td5[i] = readWC[i + 32];
                    }
                    WavelengthCorrection[0] = BitConverter.ToDouble(td1, 0);
                    WavelengthCorrection[1] = BitConverter.ToDouble(td2, 0);
                    WavelengthCorrection[2] = BitConverter.ToDouble(td3, 0);
                    WavelengthCorrection[3] = BitConverter.ToDouble(td4, 0);
                    WavelengthCorrection[4] = BitConverter.ToDouble(td5, 0);
                }
            }
        }
        /// <summary>
        /// Command 0x01. It returns the first 13 characters of the 16-byte reply, or an empty
        /// string if either transfer fails.
        /// </summary>
        public string OLD_ReadSeiresNumber()
        {
            int iLen = 1;
            string serialNumber = "";
            byte[] cmdWriteNovaSN = new byte[iLen];
            cmdWriteNovaSN[0] = 0x01;

            if (OutEndPoint.XferData(ref cmdWriteNovaSN, ref iLen))
            {
                iLen = 16;
                byte[] bufReadNovaSN = new byte[iLen];

                if (InEndPoint1.XferData(ref bufReadNovaSN, ref iLen))
                    serialNumber = Encoding.ASCII.GetString(bufReadNovaSN).Substring(0, 13);

            }
            return serialNumber;
        }

        /// <summary>
        /// Convert.ToByte throws for IntegrationTime outside 0 to 255.
        /// </summary>
        public void OLD_WriteCommand(int IntegrationTime)
        {
            // Sends two bytes: 0x80 followed by the integration time as a single byte.
            int dataLength = 2;
            byte[] cmdNovaData = new byte[dataLength];
            cmdNovaData[0] = 0x80;
            cmdNovaData[1] = Convert.ToByte(IntegrationTime);//光谱仪1024积分时间

            OutEndPoint.XferData(ref cmdNovaData, ref dataLength);
        }

        /// <summary>
        /// Sends 80 00, the same bytes OLD_WriteCommand would send for a time of 0, then waits
        /// before returning.
        /// </summary>
        public void OLD_PG2000_PRO_WriteCommand()
        {
            int dataLength = 2;
            byte[] cmdNovaData = new byte[dataLength];
            cmdNovaData[0] = 0x80;
            cmdNovaData[1] = Convert.ToByte(0);

            OutEndPoint.XferData(ref cmdNovaData, ref dataLength);
            // Waits 80 ms after the command before returning.
            Thread.Sleep(80);
        }


        /// <summary>
        /// Converts one fixed 7680-byte frame into Counts relative to a reference level.
        /// WavelengthCorrection needs at least 5 entries because index 4 selects the pixel order,
        /// and NumberOfPixels must stay at or below 3808 so that the highest read, byte 2N+63,
        /// falls inside the frame.
        /// </summary>
        public int OLD_ReadData(double[] WavelengthCorrection, int NumberOfPixels, double[] Counts)
        {
            // Reads 2*3072 + 1024 + 512 = 7680 bytes in one transfer.
            int length = 2 * 3072 + 1024 + 512;

            byte[] readSpecDatas = new byte[length];
            if (InEndPoint2.XferData(ref readSpecDatas, ref length))
            {
                byte[] temptD = new byte[2];
                double ComArr = 0;
                // Averages pixels 15 to 27 (13 values) as the reference level. Each count is
                // 4*(reference - raw), so readings below the reference come out positive.
                for (int i = 15; i < 28; i++)
                {
                    temptD[0] = readSpecDatas[2 * i];
                    temptD[1] = readSpecDatas[2 * i + 1];
                    ComArr = ComArr + Convert.ToDouble(BitConverter.ToUInt16(temptD, 0)) / (28 - 15);
                }
                // Example with 2048 pixels: when the order is reversed, Counts[0] comes from pixel
                // 2079 (bytes 4158 and 4159), and otherwise from pixel 32 (bytes 64 and 65). With
                // a reference of 1000 and a raw value of 900, the count is 4*(1000-900) = 400.
                for (int i = 0; i < NumberOfPixels; i++)
                {
                    // WavelengthCorrection[4] == 1 reverses pixel order. Pixel data starts after
                    // 32 leading pixels in both orders.
                    if (WavelengthCorrection[4] == 1)
                    {
                        temptD[0] = readSpecDatas[2 * (32 + NumberOfPixels - (i + 1))];
                        temptD[1] = readSpecDatas[2 * (32 + NumberOfPixels - (i + 1)) + 1];
                        Counts[i] = 4 * (ComArr - (Convert.ToDouble(BitConverter.ToUInt16(temptD, 0))));
                    }
                    else
                    {
                        temptD[0] = readSpecDatas[2 * (32 + (i + 1) - 1)];
                        temptD[1] = readSpecDatas[2 * (32 + (i + 1) - 1) + 1];
                        Counts[i] = 4 * (ComArr - (Convert.ToDouble(BitConverter.ToUInt16(temptD, 0))));
                    }
                }
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Fills Counts from data collected in 512-byte blocks and scaled by 1.25. Returns 1 only
        /// if all eight block reads succeed.
        /// </summary>
        public int OLD_PG2000_PRO_ReadData(double[] WavelengthCorrection, int NumberOfPixels, double[] Counts)
        {
            int result = 1;
            int tLen = 2 * NumberOfPixels;
            byte[] readSpecDatas = new byte[tLen];
            // Collects 8 blocks of 512 bytes (4096 bytes), so NumberOfPixels above 2048 would need
            // more data than is read. A failed block sets result to 0 but the loop continues.
            for (int k = 0; k < 8; k++)
            {
                // Writes the endpoint's NtStatus to the console before each block read.
                Console.WriteLine(InEndPoint2.NtStatus);
                int Len = 512;
                byte[] tempspecData = new byte[Len];
                // A full block copies into bytes k*512 to k*512+511. With all eight blocks full
                // the copy reaches byte 4095, so NumberOfPixels must be at least 2048 or the copy
                // throws.
                if (InEndPoint2.XferData(ref tempspecData, ref Len))
                {
                    for (int i = 0; i < Len; i++)
                        readSpecDatas[k * Len + i] = tempspecData[i];
                }
                else
                    result = 0;
            }

            for (int i = 0; i < NumberOfPixels; i++)
            {
                byte[] temptD = new byte[2];

                // Here WavelengthCorrection[4] == 0 is the value that reverses order. Counts are
                // scaled by 1.25.
                if (WavelengthCorrection[4] == 0)
                {
                    // Example with 2048 pixels: when reversed, Counts[0] comes from bytes 4094 and
                    // 4095, and a raw value of 800 becomes 1000.
                    temptD[0] = readSpecDatas[2 * (NumberOfPixels - 1 - i)];
                    temptD[1] = readSpecDatas[2 * (NumberOfPixels - 1 - i) + 1];
                    Counts[i] = 1.25 * (Convert.ToDouble(BitConverter.ToUInt16(temptD, 0)));
                }
                else
                {
                    temptD[0] = readSpecDatas[2 * i];
                    temptD[1] = readSpecDatas[2 * i + 1];
                    Counts[i] = 1.25 * (Convert.ToDouble(BitConverter.ToUInt16(temptD, 0)));
                }

            }
            return result;
        }
        /// <summary>
        /// Convert.ToByte throws for intTime outside 0 to 255.
        /// </summary>
        public int OLD_SetIntegrationTimeToSpectrometer(int intTime)
        {
            // Sends 80 followed by the time byte, like OLD_WriteCommand, but returns 1 or 0
            // depending on the write result.
            int iLen = intTime;
            int rLen = 2;
            byte[] cmdTime = new byte[rLen];
            cmdTime[0] = 0x80;
            cmdTime[1] = Convert.ToByte(intTime);
            if (OutEndPoint.XferData(ref cmdTime, ref rLen))
            {
                return 1;
            }
            else
                return 0;
        }

        //写入USB产品的Product，设备地址，制造商
        public void writeInformationString(int Index, string information)
        {
            // Builds an 18-byte record: 0x06, the Index byte, then 16 bytes of ASCII text,
            // zero-padded when shorter and cut to 16 when longer. Example: "AB" gives 06, the
            // Index byte, 41 42, and 14 zero bytes. Characters outside ASCII are encoded as '?'.
            byte[] iBytes = Encoding.ASCII.GetBytes(information);
            int tlen = 18;
            byte[] tempORD = new byte[tlen];
            tempORD[0] = 0x06;
            // Convert.ToByte throws OverflowException for an Index outside 0 to 255, before
            // anything is sent.
            tempORD[1] = Convert.ToByte(Index);
            if (iBytes.Length < 16)
            {
                for (int i = 0; i < iBytes.Length; i++)
                    tempORD[i + 2] = iBytes[i];
                for (int i = iBytes.Length; i < 16; i++)
                    tempORD[i + 2] = 0x00;
            }
            else
            {
                for (int i = 0; i < 16; i++)
                    tempORD[i + 2] = iBytes[i];
            }
            OutEndPoint.XferData(ref tempORD, ref tlen);
            // Waits 100 ms after each record write before returning.
            Thread.Sleep(100);
        }
        /// <summary>
        /// Same 18-byte record layout as writeInformationString, using raw bytes.
        /// </summary>
        public void writeInformationByteArray(int Index, byte[] information)
        {
            // information must not be null; bytes past the first 16 are dropped and shorter arrays
            // are padded with zeros.
            byte[] iBytes = information;
            int tlen = 18;
            byte[] tempORD = new byte[tlen];
            tempORD[0] = 0x06;
            tempORD[1] = Convert.ToByte(Index);
            if (iBytes.Length < 16)
            {
                for (int i = 0; i < iBytes.Length; i++)
                    tempORD[i + 2] = iBytes[i];
                for (int i = iBytes.Length; i < 16; i++)
                    tempORD[i + 2] = 0x00;
            }
            else
            {
                for (int i = 0; i < 16; i++)
                    tempORD[i + 2] = iBytes[i];
            }
            OutEndPoint.XferData(ref tempORD, ref tlen);
            Thread.Sleep(100);
        }

        /// <summary>
        /// Writes a number as a 16-character ASCII field made by GetBytes_WC.
        /// </summary>
        public void writeInformationDouble(int Index, Double information)
        {
            // GetBytes_WC returns exactly 16 ASCII bytes for every input, so bytes 2 to 17 of the
            // record hold that text.
            int tlen = 18;
            byte[] tempORD = new byte[tlen];
            tempORD[0] = 0x06;
            tempORD[1] = Convert.ToByte(Index);
            byte[] netwC = GetBytes_WC(information);
            for (int i = 2; i < tlen; i++)
                tempORD[i] = netwC[i - 2];
            OutEndPoint.XferData(ref tempORD, ref tlen);
            Thread.Sleep(100);
        }
        /// <summary>
        /// Builds a fixed 16-character string padded on the left with zeros. Example: 1.5 gives
        /// "00000000000001.5", and -1.5 gives "-0000000000001.5".
        /// </summary>
        private byte[] GetBytes_WC(Double w)
        {
            // A negative value keeps one position for the leading minus sign, so the digits and
            // zero padding fill only 15 characters.
            int bitLen = 16;
            if (w < 0)
            {
                w = -w;
                bitLen = 15;
            }
            string tumpS = "";
            // ToString uses the current culture and may switch to exponent form, which the split
            // on 'E' handles. Long plain forms are cut to bitLen characters, dropping trailing
            // digits without rounding.
            string tumps = w.ToString();
            string[] parts = tumps.Split('E');
            if (parts.Length == 1)
            {
                if (parts[0].Length > bitLen)
                    tumpS = parts[0].Substring(0, bitLen);
                else
                    tumpS = parts[0];
            }
            else if (parts.Length == 2)
            {
                // With an exponent, the mantissa is shortened so the mantissa, "E" and the
                // exponent fit in bitLen. Example: "1.2E-05" keeps at most 12 mantissa characters.
                int len1 = parts[1].Length + 1;
                string te = parts[0];
                // Truncating the mantissa drops digits instead of rounding.
                if (parts[0].Length > bitLen - len1)
                    te = parts[0].Substring(0, bitLen - len1);
                // Example: 1.2E-05 splits into "1.2" and "-05", len1 is 4, the short mantissa is
                // kept whole, and padding gives 0000000001.2E-05.
                tumpS = te + "E" + parts[1];
            }
            int tempLen = tumpS.Length;
            string tempS = "";
            for (int i = 0; i < bitLen - tempLen; i++)
                tempS = tempS + "0";
            string allS = tempS + tumpS;
            // Only a negative input leaves bitLen at 15, so the minus sign is added in front of
            // the zero padding, which keeps the result at 16 characters.
            if (bitLen == 15)
                allS = "-" + allS;
            return Encoding.ASCII.GetBytes(allS);
        }
    }
}
