/*
 * Base type for optional hardware features. Every method is virtual, and here each one either does
 * nothing or returns a fixed default, so callers can use any subclass through this type. Every
 * instance creates its own optionalFeaturesInstruction object, which subclasses use for device
 * access.
 */
using CyUSB;


namespace SolbeRa
{
    class OptionalFeatures
    {
        public OptionalFeaturesInstruction optionalFeaturesInstruction = new OptionalFeaturesInstruction();
        public virtual void SetFanOn()
        {

        }
        public virtual void SetFanOff()
        {

        }

        public virtual void SetTECOn()
        {
        }
        public virtual void SetTECOff()
        {
        }
        public virtual void SetTECTemperature(double intTemp,int TECMethods)
        {
        }
        public virtual double getTECTemperature(int Methods)
        {
            // A subclass that does not override this reports 0.
            return 0;
        }

        public virtual void setMuxBit(int bitPosition, bool valueTemp)
        {
        }
        public virtual void setMuxBits(bool[] values)
        {
        }
        public virtual void setDirectionBit(int bitPosition, bool valueTemp)
        {
        }
        public virtual void setDirectionBits(bool[] values)
        {
        }
        public virtual void setValueBit(int bitPosition, bool valueTemp)
        {
        }
        public virtual void setValueBits(bool [] values)
        {
        }
        public virtual bool[] getValueBits(){
          // By default, returns ten false values.
          bool[] btemp = new bool[10];
            return btemp;
        }
        public virtual bool getValueBit(int bitPosition)
        {
            return false;
        }
    }
}
