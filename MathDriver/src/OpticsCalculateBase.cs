/*
 * Abstract base for CIE colour calculators: it holds the reference tables, wavelength bounds and
 * X, Y, Z accumulators that subclasses fill, and declares the chromaticity, wavelength, CCT and
 * CRI operations they implement.
 */
namespace MathDriver
{
    abstract class OpticsCalculateBase
    {
        protected double[,] CIEXYZ;
        protected double[,] WaveArray;
        protected double WaveLowerBound = 380;
        protected double WaveUpperBound = 780;
        protected double[,] CIECCT;
        protected double[,] CIECRIColourSample;
        protected double[,] CIESunLight;

        protected double X = 0;
        protected double Y = 0;
        protected double Z = 0;
        
        public CIEPoint CIEPointTemp = new CIEPoint();
        
        public abstract CIEPoint GetXY(double[,] CCD);
        public abstract double GetDominantWaveLength(CIEPoint xy);

        public abstract double GetPeakWavelength(double[,] CCD);
        public abstract double GetCentroidWavelength(double[,] CCD);
     
        public abstract double GetCCT(CIEPoint xy);
        public abstract double GetCRI(double[,] CCD);
        public abstract double GetCRI(double[,] CCD, int i);
        /// <summary>
        /// Zeroes the tristimulus accumulators and the shared point; subclasses can override it to
        /// reset more.
        /// </summary>
        protected virtual void Clear()
        {
            X = 0;
            Y = 0;
            Z = 0;
            CIEPointTemp.Clear();
        }
    }
}
