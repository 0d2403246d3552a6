/*
 * Streams text from buffer into timestamped text files, starting a new file every 1000 calls of
 * BufferToFile and writing wavelengthBuffer as the header at the start of each file. Callers fill
 * buffer, then call BufferToFile, which writes and clears it. Close writes what remains and closes
 * the current file.
 */
using System;
using System.Text;
using System.IO;

namespace SolbeRa.OperateFile
{
    class PxfBuffer
    {
        private int count;
        private string path;
        public StringBuilder buffer { get; set; }
        public StringBuilder wavelengthBuffer { get; set; }

        private StreamWriter writer = null;

        public PxfBuffer(string path, int capacity)
        {
            this.count = 0;
            this.buffer = new StringBuilder(capacity);
            this.wavelengthBuffer = new StringBuilder(capacity);

            this.path = path;
            this.writer = new StreamWriter(path + "_" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss fff") + ".txt");
        }

        public void BufferToFile()
        {
            if (this.count == 0)
                this.wavelengthBufferToFile();            

            this.count++;
            // On the 1000th call, Close writes this call's buffer to the old file. The new file
            // then gets an empty write now, and its header on the next call, when count is 0.
            if (this.count == 1000)
            {
                this.count = 0;
                this.Close();
                this.writer = new StreamWriter(path + "_" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss fff") + ".txt");
                this.buffer.Clear();
            }

            this.writer.Write(this.buffer);
            this.writer.Flush();
            this.buffer.Clear();
        }

        private void wavelengthBufferToFile()
        {
            this.writer.Write(this.wavelengthBuffer);
            this.writer.Flush();

            this.writer.Flush();
        }

        public void Close()
        {
            this.writer.Write(this.buffer);
            this.writer.Flush();

            this.writer.Flush();
            this.writer.Close();
        }
    }
}
