/*
 * Configures a 512-pixel spectrometer with TEC control on its NIR2500V2 base. The constructor sets
 * the inherited odd_even and Multiple_Threshold values and sizes the pixel arrays. It then opens
 * the instruction layer, the spectrometer and the TEC controller in that order, and only after
 * that writes the integration time and trigger mode 0.
 */
using System.Collections.Generic;
using CyUSB;
using System.Threading;
namespace SolbeRa
{
    class NIR1900PX : NIR2500V2
    {
        private static NIR1900PX m_Singleton;

        protected NIR1900PX(int index, USBDeviceList usbdl)
        {
            //1900PX的奇偶值相同，为true
            odd_even = true;
            //1900PX的多点值为3.0倍
            Multiple_Threshold = 3.0;

            this.WavelengthCorrection = new double[4];
            this.ProcessorList = new List<Processor>();
            this.ClassName = "NIR19+Px";
            this.NumberOfPixels = 512;
            this.Wavelength = new double[NumberOfPixels];
            this.Counts = new double[NumberOfPixels];
            this.IsTECControl = true;//设置为True，系统将启用TEC控制
            this.instruction.UsbDevList = usbdl;
            //1.指令部分
            this.instruction.OpenSpectrometerInstruction(index);
            this.instruction.checkData = false;
            this.instruction.SpectrometerLock = "solbera";
            //2.光谱仪初始化
            this.OpenSpectrometer(index);
            //3.TEC初始化
            this.tecController.OpenTECController(usbdl, index);
            // Holds the constructor for 500 ms between TEC setup and the first integration-time
            // write.
            Thread.Sleep(500);
            //4.设置积分点数
            this.SetIntegrationTimeToSpectrometer(IntegrationTime);
            //5.设置触发方式，默认为normal SetTriggerMode(0)
            this.SetTriggerMode(0);
        }
        /// <summary>
        /// 获取实例 
        /// </summary>
        /// <returns></returns>
        public static NIR1900PX GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call constructs a new instance, which opens the device again; the static field
            // keeps only the latest one.
            m_Singleton = new NIR1900PX(index, usbdl);
            return m_Singleton;
        }
    }
}
