/*
 * Holds a chromaticity point whose stored x and y give derived u and v values; StructAssemble
 * declares no members.
 */
namespace MathDriver
{
    class StructAssemble
    {
    }

    internal struct CIEPoint
    {
        private double x, y, v1976;
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double U
        {
            // CIE 1960 UCS: u = 4x/(-2x + 12y + 3), and V uses 6y over the same denominator; V1976
            // is stored, not derived.
            get { return 4 * x / (12 * y - 2 * x + 3); }
        }
        public double V
        {
            get { return 6 * y / (12 * y - 2 * x + 3); }
        }
        public double V1976
        {
            get { return v1976; }
            set { v1976 = value; }
        }
        public void Clear()
        {
            // Resets x and y only, so V1976 keeps its value.
            x = 0; y = 0;
        }
    }
}
