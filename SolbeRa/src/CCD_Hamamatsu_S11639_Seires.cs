/*
 * Declares an empty USBSpectrometer subclass that adds nothing to its base.
 */
using CyUSB;
using SolbeRa;

namespace SolbeRa
{
    class CCD_Hamamatsu_S11639_Seires:USBSpectrometer
    {
        public CCD_Hamamatsu_S11639_Seires()
        {
        }
    }
}
