/*
 * Linearly interpolates the samples f, taken at ascending points x, at each query point of an
 * ascending xi in one merged pass, holding end values for queries outside the table.
 */
namespace ChromaticityAlogrithm.Alogrithm.Interoplation
{
    public sealed class Interoplation
    {
        public static double[] getInteroplation(double[] x, double[] f, double[] xi)
        {
            if (x == null || f == null || xi == null)
            {
                return null;
            }

            double[] values = new double[xi.Length];

            int count = 0;
            double temp = 0;
            // Both x and xi must ascend: item only moves forward, and it advances whenever the
            // query is at or past x[item].
            for (int item = 0; item < x.Length && count < xi.Length; )
            {
                if (xi[count] < x[item])
                {
                    if (item == 0)
                    {
                        temp = f[item];
                    }
                    else
                    {
                        // For example, x={1,2}, f={10,20} and xi=1.5 give 0.5/1*10+10 = 15.
                        temp = (xi[count] - x[item - 1]) / (x[item] - x[item - 1]) * (f[item] - f[item - 1]) + f[item - 1];
                    }
                }
                else
                {
                    item++;
                    continue;
                }
                values[count++] = temp;
            }
            if (x.Length > 0 && f.Length >= x.Length)
            {
                // Queries at or beyond the last x get f's last value; with an empty x the rest
                // stay 0.
                while (count < xi.Length)
                {
                    values[count++] = f[x.Length - 1];
                }
            }
            return values;
        }
    }
}
