using System.Text;
using System.IO;

namespace ElviTro.LazyWay
{
    /// <summary>
    /// Text is collected in memory and only reaches the file when flush is called.
    /// </summary>
    public class StringBufferStreamWriter : BaseDispose
    {
        private StringBuilder stringBuffer = null; // "StringBuilder" is a C# member who allows Customers to optimize memory management for string operation
        private StreamWriter writer = null; // "StreamWriter" is C#'s memeber for I/O stream

        public StringBufferStreamWriter(string filepath, int capacity = 1024)
        {
            stringBuffer = new StringBuilder(capacity); // instantiate a "StringBuilder" member/object with input size, when size is not specified, set to 1kB and change it as needed
            // Opening the file in the constructor overwrites any existing file at that path.
            writer = new StreamWriter(filepath); // instantiate a "StreamWriter" member/object who says where data should be writted
        }

        /// <summary>
        /// Only the file writer is released; text still in the buffer but not passed to flush is
        /// not written.
        /// </summary>
        protected override void ManageResource()
        {
            if (writer != null) // check to see if the "writer" is still open
            {
                writer.Flush(); // dump the whole buffered memory lived in "StreamWriter"
                writer.Close(); // close "StreamWriter"
                writer = null; // release the reference to the closed "StreamWriter"
            }
        }

        protected override void UnManageResource()
        {
        }

        public void writeToBuffer(string data)
        {
            stringBuffer.Append(data); // write data to buffered memory
        }

        public int BufferCapacity()
        {
            return stringBuffer.Capacity; // return the capacity of buffered memory
        }

        public void flush()
        {
            // Writing before clearing keeps the buffer until it has been handed to the file;
            // calling this after disposal throws because the writer is null.
            writer.Write(stringBuffer); // flush buffered memory
            stringBuffer.Clear(); // clear buffered memory
        }
    }
}
