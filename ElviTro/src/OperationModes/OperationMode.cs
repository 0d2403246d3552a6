namespace ElviTro.OperationModes
{
    /// <summary>
    /// 在这个抽象类，所有的方法
    /// </summary>
    public abstract class OperationMode
    {
        /// <summary>
        /// IR模式（绝对辐射测量：每个波长计算相对辐射强度））
        /// 在最前面的两个方框选择当前使用的文件，然后才能选动作
        /// Counts参数为出射光谱 ：使用SpectrometerController 传来的Counts
        /// </summary>
        /// <returns>光强度</returns>
        public abstract double[] GetModeCounts(double[] sample);
    }
}
