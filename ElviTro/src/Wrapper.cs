/*
 * Gives one shared instance of the SolbeRa.Wrapper device driver. The first Load_Wrapper call
 * creates it, and each later call returns that same object, so event subscriptions and device
 * indices refer to one driver.
 */
namespace ElviTro
{
    /// <summary>
    /// 对光谱仪控制的一个用于管理底层接口的类，保证调用是同一个对象
    /// </summary>
    class Wrapper : SolbeRa.Wrapper
    {
        private static Wrapper wrapper;

        private Wrapper() { }

        /// <summary>
        /// 获取唯一的Wrapper实例，首次调用时创建
        /// </summary>
        public static Wrapper Load_Wrapper()
        {
            if (null == wrapper)
            {
                wrapper = new Wrapper();
            }
            return wrapper;
        }
    }
}
