/*
 * Tests PxfFile recording in a per-instance temporary directory, created in the constructor and
 * deleted recursively on dispose. StartRecording registers buffer 0 under a serial and flushes a
 * wavelength header, RecordFrame appends a time line and a counts line then flushes, and Files
 * lists the serial's outputs by name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SolbeRa.OperateFile;
using Xunit;

namespace Tests
{
    public class OperateFileTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pxf-" + Guid.NewGuid().ToString("N"));

        public OperateFileTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // As Form1 starts a recording: the serial number's buffer, then the wavelength header, flushed.
        PxfFile StartRecording(string serial)
        {
            var pf = new PxfFile(dir);
            pf.bufferListAdd(serial);
            foreach (double wavelength in new[] { 400.5, 401 })
                pf.writeToWavelengthBuffer(0, wavelength + " ");
            pf.writeToWavelengthBuffer(0, "\r\n");
            pf.flushBuffer(0);
            return pf;
        }

        // As a view records one changed frame.
        static void RecordFrame(PxfFile pf, string time, params double[] counts)
        {
            pf.writeToBuffer(0, time + "\r\n");
            foreach (double c in counts)
                pf.writeToBuffer(0, c + " ");
            pf.writeToBuffer(0, "\r\n");
            pf.flushBuffer(0);
        }

        string[] Files(string serial)
        {
            // The timestamp in each name sorts chronologically as text, so index 0 is the earlier
            // file.
            return Directory.GetFiles(dir, serial + "_*.txt").OrderBy(f => f).ToArray();
        }

        [Fact]
        public void RecordingWritesTheWavelengthHeaderAndOneTimestampedLinePerFrame()
        {
            PxfFile pf = StartRecording("SN01");
            RecordFrame(pf, "2026-12-15 10:00:00 001", 10, 20);
            RecordFrame(pf, "2026-12-15 10:00:00 101", 11, 21);
            pf.closeBuffer();

            string file = Files("SN01").Single();
            // Substring(5) skips "SN01_"; ParseExact throws, failing the test, unless the rest is
            // the expected timestamp.
            DateTime.ParseExact(Path.GetFileNameWithoutExtension(file).Substring(5), "yyyy-MM-dd HH-mm-ss fff", CultureInfo.InvariantCulture);
            Assert.Equal("400.5 401 \r\n2026-12-15 10:00:00 001\r\n10 20 \r\n2026-12-15 10:00:00 101\r\n11 21 \r\n", File.ReadAllText(file));
        }

        [Fact]
        public void EveryThousandFlushesStartANewFileWithTheHeader()
        {
            PxfFile pf = StartRecording("SN02");
            // The header flush plus 999 frame flushes make 1000, so frame 1000 lands in a second
            // file.
            for (int i = 1; i <= 1000; i++)
            {
                RecordFrame(pf, "t" + i, i);
                // The pause keeps the second file's millisecond-stamped name distinct from the
                // first.
                if (i == 999) System.Threading.Thread.Sleep(5);
            }
            pf.closeBuffer();

            string[] files = Files("SN02");
            Assert.Equal(2, files.Length);
            string[] first = File.ReadAllLines(files[0]);
            // One header line, then a time line and a counts line for each of frames 1 to 999.
            Assert.Equal(1 + 2 * 999, first.Length);
            Assert.Equal("t999", first[first.Length - 2]);
            Assert.Equal(new[] { "400.5 401 ", "t1000", "1000 " }, File.ReadAllLines(files[1]));
        }
    }
}
