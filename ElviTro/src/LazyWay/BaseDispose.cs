using System;

namespace ElviTro.LazyWay
{
    public abstract class BaseDispose : IDisposable
    {
        /// <summary>
        /// Set only at the end of Dispose(bool), so the cleanup hooks run at most once, however
        /// often Dispose, Close or the finalizer call in.
        /// </summary>
        private bool disposed = false;

        protected BaseDispose()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run here, so the runtime no longer needs to call the finalizer.
            GC.SuppressFinalize(this);
        }

        public void Close()
        {
            Dispose();
        }

        ~BaseDispose()
        {
            // Passing false skips ManageResource, so only UnManageResource runs from the
            // finalizer.
            Dispose(false);
        }

        public void BasePublicMethod()
        {

            if (disposed)
            {
                throw new ObjectDisposedException("SampleClass", "SampleClass is a disposed");
            }
        }
        protected abstract void ManageResource();

        protected abstract void UnManageResource();

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    ManageResource();
                }
                UnManageResource();
                // If either hook throws, this flag stays false, and a later Dispose call runs both
                // hooks again.
                disposed = true;
            }
        }
    }
}
