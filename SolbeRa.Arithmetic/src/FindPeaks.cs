/*
 * Finds peaks in a spectrum and estimates each one's centre, height, half-height width and area.
 * findPeaks takes the central-difference derivative of the intensities with deriv, and may smooth
 * it with one to three sliding-average passes through fastsmooth and sa. It then scans for sign
 * drops steeper than the slope threshold at points above the intensity threshold. Around each such
 * point it copies a fixed-size window and, when that window has more than three points, fits a
 * parabola to the log intensities with leastSquare.MultiLine, turning its coefficients into
 * Gaussian parameters. The helpers keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

//寻峰类
namespace SolbeRa.Arithmetic
{
    public class FindPeaks
    {
        public FindPeaks()
        {
        }
        /// <summary>
        /// 寻峰
        /// </summary>
        /// <param name="dataX">光谱数据的X坐标</param>
        /// <param name="dataY">光谱强度数据</param>
        /// <param name="SlopeThreshold">坡度过滤阈值</param>
        /// <param name="AmpThreshold">强度过滤阈值</param>
        /// <param name="smoothwidth">平滑宽度</param>
        /// <param name="peakgroup">每个峰参与拟合的点数</param>
        /// <param name="smoothtype">平滑类型（1-3，滑动平均的次数）默认为1</param>
        /// <returns>返回寻峰列表（序号，峰中心，峰强度，半高宽，峰面积）</returns>
        public List<List<double>> findPeaks(double[] dataX, double[] dataY, double SlopeThreshold,
                                                         double AmpThreshold, int smoothwidth,
                                                         int peakgroup, int smoothtype = 1)
        {
            //============================【一、数据处理】==========================================
            //初始化输出峰列表
            List<List<double>> peaks = new List<List<double>>();

            //平滑方式过滤
            if (smoothtype > 3) smoothtype = 3;
            if (smoothtype < 1) smoothtype = 1;
            //方法输入参数格式化
            double smoothwidthd = smoothwidth;
            double peakgroupd = peakgroup;
            smoothwidth = round(smoothwidthd);
            peakgroup = round(peakgroupd);

            //计算差分强度
            double[] d = new double[dataY.Length];
            // Widths of 1 or less use the raw derivative; deriv needs at least two intensities.
            if (smoothwidth > 1)
                d = fastsmooth(deriv(dataY), smoothwidth, smoothtype, 0);//平滑处理
            else d = deriv(dataY);

            //峰数据取样的偏移量
            int n = (int)(round(peakgroupd / 2d + 1d));

            //光谱数据长度
            int datalength = dataY.Length;

            double[] peakx;
            double[] peakymat;

            // Serial number for the first output column; it grows only when a peak is accepted, so
            // rejected candidates leave no gaps in the numbering.
            int lastpeak = 1;

            //强度过滤
            double ampx = AmpThreshold;   

            //峰标志起点
            int loop = Math.Max(1, (int)(2 * round(smoothwidthd / 2) - 1));
            // The scan starts at 2*round(smoothwidth/2)-1, but never below 1, and stops
            // smoothwidth points before the end: width 5 gives round(2.5)=3 and a start of 5.
            int totaldata = dataY.Length;
            //一、对强度的光谱数据进行查峰, 获取候选的峰起点

            //循环查峰        
            for (int loopi = loop; loopi < totaldata - smoothwidth; loopi++)
            {

                //斜率分析 
                if (Sign(d[loopi - 1]) > Sign(d[loopi])) //斜率由正变负
                {

                    //大于坡度阈值
                    if ((d[loopi - 1] - d[loopi]) > SlopeThreshold)
                    {
                        //强度过滤
                        if (dataY[loopi - 1] > ampx)                     //Y数据大于强度阈值
                        {

                            //设置并初始化储存峰数据的数组
                            peakx = new double[peakgroup];
                            // A candidate gets here when the derivative's sign falls (positive to
                            // zero or negative, or zero to negative), the drop exceeds
                            // SlopeThreshold and the intensity just before exceeds AmpThreshold.
                            peakymat = new double[peakgroup];

                            //初始化峰的横坐标
                            int pre;
                            int zz;

                            //初始化坐标数据
                            for (zz = 1; zz <= peakgroup; zz++)
                            {
                                // pre is 1-based: with peakgroup 5, n=round(3.5)=4, so pre runs
                                // loopi-1..loopi+3, which is 0-based loopi-2..loopi+2, centred on
                                // loopi.
                                pre = loopi + zz - n + 2;

                                //当前不能超出光谱数据的总长度
                                if (pre < 1)
                                {
                                    // Positions past either end are clamped, so near an edge the
                                    // window repeats the first or last point.
                                    pre = 1;            //若当前点小于1则当前点为1
                                }
                                else if (pre > datalength)   //当前点大于光谱数据总宽度
                                {
                                    pre = datalength;
                                }
                                //存入峰XY的数据中
                                peakx[zz - 1] = dataX[pre - 1];
                                peakymat[zz - 1] = dataY[pre - 1];
                            }

                            // -------------------------【二、准备高斯拟合】-----------------------------
                            double pp_center;            //峰中心
                            double pp_amp;               //峰强度
                            double fwhm_v;               //峰半高宽

                            List<int> index = new List<int>();
                            List<double> closestval = new List<double>();

                            pp_center = 0;
                            pp_amp = 0;
                            fwhm_v = 0;

                            //单点处理(峰点数据量不超过3个时的处理)
                            if (peakgroup <= 3)
                            {
                                // With three or fewer points there is no fit. The centre is the X
                                // of the largest intensity, taking the first one on ties from
                                // Val2ind's 1-based index, and width and area stay 0.
                                pp_amp = max(peakymat);    //计算峰宽中数据的最大值

                                Val2ind(peakymat, pp_amp, ref index, ref closestval);

                                pp_center = peakx[index[0] - 1];    //找到最大强度对应的峰宽中心坐标

                                fwhm_v = 0;                          //无峰宽

                            }
                            else    //以下为正式拟合
                            {
                                //--------------------【1、拟合前处理】-------------------

                                //将数据转换为对数形式
                                double[] logy = new double[peakymat.Length];   //初始化对数的Y坐标数据列
                                // Logs of the magnitudes turn a Gaussian into a parabola, so a
                                // quadratic fit gives the peak shape; a zero intensity becomes
                                // negative infinity.
                                for (int di = 0; di < peakymat.Length; di++)   //将所有Y数据转化为对数形式
                                {
                                    logy[di] = Math.Log(Math.Abs(peakymat[di]));
                                }

                                //x数据正规化处理
                                double[] x_n = new double[peakx.Length];    //初始化数据
                                // x_n is peakx standardised to mean 0 and standard deviation 1. It
                                // enters below only through its mean and standard deviation, while
                                // the fit itself uses peakx. A window of equal X values gives
                                // StdDev 0 and NaN entries.
                                for (int di = 0; di < peakx.Length; di++)
                                {
                                    x_n[di] = (peakx[di] - (double)Mean(peakx, 1, peakx.Length));
                                    x_n[di] = x_n[di] / StdDev(peakx);
                                }

                                //--------------------【2、最小二乘高斯拟合+多项式】-------------------

                                //2.1、最小二乘多项式曲线拟合
                                //返回拟合多项式的系数数组（由低次到高次）
                                double[] polys = leastSquare.MultiLine(peakx, logy, peakymat.Length, 2);

                                //2.2、由拟合得到的多项式计算高斯曲线峰参数
                                double p1 = polys[0];      //拟合的多项式常数项
                                // Coefficients come low to high, so logy ≈ p1 + p2·x + p3·x²; a
                                // singular system yields all zeros.
                                double p2 = polys[1];      //拟合的多项式一次项系数
                                // Since x_n has standard deviation 1 and mean 0, the centre below
                                // reduces to the vertex -p2/(2·p3), in dataX units.
                                double p3 = polys[2];      //拟合的多项式二次项系数

                                //2.3、计算高斯曲线的峰参数
                                pp_center = -(StdDev(x_n) * p2 / (2 * p3) - Mean(x_n, 1, peakx.Length));  //高斯峰中心
                                // Height is exp of the parabola at its vertex: p1 + p2·v + p3·v²
                                // at v = -p2/(2·p3) equals p1 - p3·(p2/(2·p3))².
                                pp_amp = Math.Exp(p1 - p3 * (Math.Pow(p2 / (2 * p3), 2)));              //高斯峰强度
                                // A Gaussian gives p3 = -1/(2σ²), so σ = 1/sqrt(2|p3|) and FWHM =
                                // 2.35482σ; p3 = -0.5 gives σ = 1 and width 2.35482.
                                fwhm_v = StdDev(x_n) * 2.35482 / (Math.Sqrt(2d) * (Math.Sqrt(-1d * -Math.Abs(p3))));  //高斯峰半高宽

                            }
                            //２．4　剔除无效数据
                            if (double.IsNaN(pp_center) || double.IsNaN(pp_amp) || pp_amp < AmpThreshold) //峰宽中心值无效 \峰高值无效 \峰高小于峰高阈值
                            {
                                // Rejection moves on to the next scan position without using a
                                // serial number; p3 = 0 or a window of equal X values, for
                                // instance, yields NaN.
                                continue;       //结束本轮查峰
                            }
                            else        //有效的峰
                            {
                                //把此次查峰到的峰列表添加到最终结果的峰列表中
                                //计算峰面积
                                List<double> ss = new List<double>();
                                ss.Add(round(lastpeak));
                                ss.Add(pp_center);
                                ss.Add(pp_amp);
                                ss.Add(fwhm_v);
                                // Gaussian area is height·σ·sqrt(2π), which equals
                                // height·FWHM·1.0646; unfitted peaks have width 0 and so area 0.
                                ss.Add(1.0646 * pp_amp * fwhm_v);

                                peaks.Add(ss);
                                lastpeak = lastpeak + 1;
                            }
                        }
                    }
                }
            }
            //返回最终峰列表
            return peaks;
        }
        //参数：数据Y，平滑宽度，平滑类型，端点处理
        private double[] fastsmooth(double[] Y, int smoothwidth, int type = 1, int ends = 0)
        {
            // Applies sa once, twice or three times; away from the edges, two width-3 passes
            // weight five points as 1,2,3,2,1 over 9.
            double[] d;
            //平滑类型过滤
            if (type > 3)
            {
                type = 3;
            }
            if (type < 1)
            {
                type = 1;
            }

            //平滑类型选择
            if (type == 1)
            {
                d = sa(Y, smoothwidth, ends);
            }
            else if (type == 2)
            {
                d = sa(sa(Y, smoothwidth, ends), smoothwidth, ends);
            }
            else
            {
                d = sa(sa(sa(Y, smoothwidth, ends), smoothwidth, ends), smoothwidth, ends);
            }
            return d;
        }
        /// <summary>
        /// Centred moving average built from a running sum. Each step drops the value leaving the
        /// window and adds the one entering, so the cost is linear in n. For w = 3, w2 = 2, and the
        /// sum of Y[0..2] lands at index 1, its window's centre. Positions that receive no sum stay
        /// 0 unless ends is 1.
        /// </summary>
        private double[] sa(double[] Y, int smoothwidth, int ends)
        {
            double a = smoothwidth;
            int n = Y.Length;
            int w = round(a);
            int TT = 0;
            double[] smoothed = new double[n];
            double[] SumPoints = new double[n];
            double s = 0;
            double d = w;
            double hd = d / 2d;
            int w2 = round(hd);
            s = Sum(Y, 1, w);
            int j = 0;
            for (j = 1; j < n - w; j++)
            {
                SumPoints[j + w2 - 2] = s;
                s = s - Y[j - 1];
                s = s + Y[j + w - 1];
            }
            SumPoints[j + w2 - 2] = Sum(Y, n - w + 1, n);
            for (j = 0; j < SumPoints.Length; j++)
            {
                smoothed[j] = SumPoints[j] / w;
            }
            // ends == 1 refills the edges with shorter averages: for width 5, TT = 3, smoothed[1]
            // is the mean of Y[0..2] and smoothed[n-2] the mean of Y[n-3..n-1]. findPeaks passes
            // 0.
            if (ends == 1)
            {
                TT = (smoothwidth + 1) / 2;
                smoothed[0] = (Y[1] + Y[2]) / 2d;
                for (j = 2; j < TT; j++)
                {
                    smoothed[j - 1] = Mean(Y, 1, (2 * j - 1));
                    smoothed[n - j] = Mean(Y, (n - 2 * j + 2), n);
                }
                smoothed[n - 1] = (Y[n - 1] + Y[n - 2]) / 2d;
            }
            return smoothed;
        }
        //参数：数据Y
        public double max(double[] p)
        {
            //最大寻找
            double maxnum = 0;
            // The running maximum starts at 0, so an empty array or one with no positive value
            // returns 0.
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i] > maxnum)
                {
                    maxnum = p[i];
                }
            }
            return maxnum;
        }
        //参数：数据Y
        public double min(double[] p)
        {
            //最小寻找
            double minnum = 0;
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i] < minnum)
                {
                    minnum = p[i];
                }
            }
            return minnum;
        }
        //按入值自动进退入
        //参数：需要进退入的实数
        public int round(double a)
        {
            //进退入
            int result = 0;
            // Halves round away from zero (2.5 → 3, -2.5 → -3); Convert.ToInt32 throws
            // OverflowException outside the int range.
            result = Convert.ToInt32(Math.Round(a, MidpointRounding.AwayFromZero));
            return result;

        }
        //求平均值
        //参数：Y数组，起始位置，终止位置
        public double Mean(double[] Y, int start, int end)
        {
            //求平均值
            double retnum = 0;
            // start and end are 1-based and inclusive: Mean(Y, 2, 4) averages Y[1]..Y[3].
            for (int i = start - 1; i < end; i++)
            {
                retnum = retnum + Y[i];
            }
            retnum = retnum / (end - start + 1);
            return retnum;
        }
        //求和
        //参数：Y数组，起始位置，终止位置
        public double Sum(double[] Y, int start, int end)
        {
            //求和
            double retnum = 0;
            for (int i = start - 1; i < end; i++)
            {
                retnum = retnum + Y[i];
            }
            return retnum;
        }
        //找到最近点的索引和值
        //参数：X数组，val值，ref：index索引列表，ref：找到的最近点的数组
        public void Val2ind(double[] x, double val, ref List<int> index, ref List<double> closestval)
        {

            //初始化参数
            int xlength = x.Length;
            // Appends every 1-based position tied for the smallest distance to val; the lists
            // passed in are not cleared first.
            int i = 0;
            double[] temp = new double[xlength];

            //为每个点的X值做差
            for (i = 0; i < xlength; i++)
            {
                temp[i] = Math.Abs(x[i] - val);
            }

            //寻找峰点对应的X下标
            for (i = 1; i <= xlength; i++)
            {
                if ((temp[i - 1] - temp.Min()) == 0)
                {
                    index.Add(i);
                    closestval.Add(x[i - 1]);
                }
            }
        }
        //一阶差分(参考该函数http://cn.mathworks.com/help/matlab/ref/diff.html)
        //参数：求差分的数据
        public double[] deriv(double[] a)
        {
            //求一阶差分
            int n = a.Length;
            // Central difference inside, one-sided at the ends, and the same length as the input:
            // {1, 4, 9} gives {3, 4, 5}.
            double[] d = new double[n];
            d[0] = a[1] - a[0];
            d[n - 1] = a[n - 1] - a[n - 2];
            for (int i = 1; i < (n - 1); i++)
            {
                d[i] = (a[i + 1] - a[i - 1]) / 2;
            }
            return d;
        }
        //求标准差
        //参数：数据数组
        public double StdDev(double[] a)
        {
            //标准差
            double sums = 0;
            for (int k = 0; k < a.Length; k++) { sums += (a[k]); }
            double average = sums / a.Length;

            double variancesums = 0;
            for (int k = 0; k < a.Length; k++) { variancesums += (a[k] - average) * (a[k] - average); }
            // Divides by n-1 for the sample deviation; one element gives 0/0, which is NaN.
            double variance = variancesums / (a.Length - 1);
            double standardVariance = Math.Sqrt(variance);
            return standardVariance;
        }
        //求Norm
        //参数：点数据
        public double Norm(double[] p)
        {
            //Norm
            double normsum = 0;
            for (int i = 0; i < p.Length;i++ )
            {
                normsum = normsum + Math.Pow(p[i], 2);
            }
            double result = Math.Sqrt(normsum); 
            return result;
        }
        //求符号
        public double Sign(double d)
        {
            // Returns 1, -1 or 0; NaN gives NaN, since NaN != 0 is true.
            double result = 0;
            if (d != 0)
            {
                result = d / Math.Abs(d);
            }
            else
            {
                result = 0;
            }
            return result;
        }
    }
}
