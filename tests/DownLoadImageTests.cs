/*
 * Tests the image download against a local HTTP server started on a free loopback port, and the
 * failure path when no server listens. The server answers exactly one request with a small PNG.
 * The test waits for that answer to finish before it checks the decoded image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DownLoadImage;
using Xunit;

namespace Tests
{
    public class DownLoadImageTests
    {
        static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port; the listener is stopped at
            // once so that the test's own server can take the port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void DownLoadsAnImageFromAnHttpServer()
        {
            byte[] png;
            using (var bitmap = new Bitmap(3, 2))
            using (var stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            string url = "http://127.0.0.1:" + FreePort() + "/logo.png";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url.Replace("logo.png", ""));
                listener.Start();
                // Handles only the first request: it writes the PNG and closes the response, which
                // ends the answer.
                Task serve = listener.GetContextAsync().ContinueWith(t =>
                {
                    t.Result.Response.ContentType = "image/png";
                    t.Result.Response.OutputStream.Write(png, 0, png.Length);
                    t.Result.Response.Close();
                });

                Image image = null;
                Assert.True(new DownLoadServe(url).DownLoad(ref image));
                serve.Wait();
                Assert.Equal(new Size(3, 2), image.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void ReturnsFalseAndKeepsTheImageWhereNothingAnswers()
        {
            Image image = new Bitmap(1, 1);
            Image before = image;

            Assert.False(new DownLoadServe("http://127.0.0.1:" + FreePort() + "/logo.png").DownLoad(ref image));
            // On failure, the ref argument still points at the same image object.
            Assert.Same(before, image);
            // The constructor itself rejects a malformed URL.
            Assert.Throws<UriFormatException>(() => new DownLoadServe("not a url"));
        }
    }
}
