/*
 * Runs the action and returns true if it finishes, or false if it throws; the exception itself is
 * discarded.
 */
using System;

namespace ElviTro.LazyWay
{
    public class Process
    {
        public static Boolean Execute(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {

            }
        }
    }
}
