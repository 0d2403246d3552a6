/*
 * Exposes general-purpose I/O control by passing every call through to the
 * optionalFeaturesInstruction object inherited from OptionalFeatures, which builds and sends the
 * USB packets and keeps the bit state. OpenGPIOController has to run first: it hands over the
 * device list and opens the device at the given index, and the forwarded bit calls depend on what
 * that opening sets up.
 */
using CyUSB;

namespace SolbeRa
{
    class GPIO : OptionalFeatures
    {
        /// <summary>
        /// 打开光谱仪
        /// </summary>
        /// <param name="index">光谱仪序号</param>
        public void OpenGPIOController(USBDeviceList usb,int index)
        {
            // The device list is assigned before opening because the open step looks the device up
            // in it by index.
            optionalFeaturesInstruction.UsbDevList = usb;
            optionalFeaturesInstruction.OpenOptionalFeaturesInstruction(index);
        }

        #region GPIO OptionalFeatures
        public override void setMuxBit(int bitPosition, bool valueTemp)
        {
            optionalFeaturesInstruction.setMuxBit(bitPosition, valueTemp);
        }
        public override void setMuxBits(bool[] values)
        {
            optionalFeaturesInstruction.setMuxBits(values);
        }
        public override void setDirectionBit(int bitPosition, bool valueTemp)
        {
            optionalFeaturesInstruction.setDirectionBit(bitPosition, valueTemp);
        }
        public override void setDirectionBits(bool[] values)
        {
            optionalFeaturesInstruction.setDirectionBits(values);
        }
        public override void setValueBit(int bitPosition, bool valueTemp)
        {
            optionalFeaturesInstruction.setValueBit(bitPosition, valueTemp);
        }
        public override void setValueBits(bool[] values)
        {
            optionalFeaturesInstruction.setValueBits(values);
        }
        public override bool[] getValueBits()
        {
            return optionalFeaturesInstruction.getValueBits();
        }
        public override bool getValueBit(int bitPosition)
        {
            return optionalFeaturesInstruction.getValueBit(bitPosition);
        }
        #endregion
    }
}
