/*
 * Keeps a list of PxfBuffer objects, each bound to a file named by an sn under the directory given
 * to the constructor. Callers add buffers, then address them by list position to append text to
 * either of a buffer's two text buffers and to flush it to file. closeBuffer or Dispose(true)
 * closes every buffer in the list.
 */
using System;
using System.Collections.Generic;


namespace SolbeRa.OperateFile
{
	/// <summary>
	/// 透传文件管理类
	/// </summary>
	public class PxfFile
	{
		#region IDisposable 成员

        /// <summary>
        /// Buffers are closed only on the disposing path; a finalizer call just sets the flag.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (bufferList.Count > 0)
                    {
                        foreach (PxfBuffer pxfBuffer in bufferList)
                        {
                            pxfBuffer.Close();
                        }
                    }
                }
            }
            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~PxfFile()
        {
            Dispose(false);
        }

		#endregion

		private string path=null;
		private List<PxfBuffer> bufferList = null;
		private bool isDisposed = false;

		/// <summary>
		/// 建立文件对象PxfFile
		/// </summary>
		/// <param name="path">目录，相对路径</param>
		public PxfFile(string path)
		{
			this.path = path;
			bufferList = new List<PxfBuffer>();
		}
        public void bufferListAdd(string sn)
        {
            // A new buffer's index is the count before the add, so the first sn added is index 0;
            // directory and sn are joined with a backslash.
            bufferList.Add(new PxfBuffer(this.path + @"\" + sn, 184320));
        }

        /// <summary>
        /// An index outside 0 to bufferListCount() - 1 makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void writeToBuffer(int bufferListIndex, string data)
        {
            bufferList[bufferListIndex].buffer.Append(data);
        }

        public void writeToWavelengthBuffer(int bufferListIndex, string data)
        {
            bufferList[bufferListIndex].wavelengthBuffer.Append(data);
        }

        public void flushBuffer(int bufferListIndex)
        {
            bufferList[bufferListIndex].BufferToFile();
        }
        public int bufferListCount()
        {
            return bufferList.Count;
        }

        /// <summary>
        /// Unlike Dispose, this leaves isDisposed unchanged and the list intact.
        /// </summary>
        public void closeBuffer()
        {
            for (int i = 0; i < bufferList.Count; i++)
                bufferList[i].Close();
        }
	}

}
