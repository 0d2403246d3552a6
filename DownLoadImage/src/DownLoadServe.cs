/*
 * Fetches an image over HTTP using a request built in the constructor, buffers the response in
 * memory and decodes it, reporting success as a Boolean rather than throwing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Net;

namespace DownLoadImage
{
    public class DownLoadServe
    {
        private HttpWebRequest request;

        public DownLoadServe(String imagePathURL)
        {
            // Create can throw here for a malformed URL, and that happens outside DownLoad's
            // catch.
            request = (HttpWebRequest)HttpWebRequest.Create(imagePathURL);
        }

        /// <summary>
        /// On any failure the image argument keeps its previous value and false is returned.
        /// </summary>
        public Boolean DownLoad(ref Image image)
        {
            try
            {
                if (request != null)
                {
                    Stream remoteStream = request.GetResponse().GetResponseStream();
                    MemoryStream bufferStream = new MemoryStream();
                    remoteStream.CopyTo(bufferStream);
                    remoteStream.Close();
                    // CopyTo leaves the buffer at its end, so without rewinding the decoder would
                    // read nothing and fail.
                    bufferStream.Position = 0;
                    // The image is decoded from an in-memory copy, which stays open
                    // for the image's lifetime as GDI+ expects.
                    Image countImage = Image.FromStream(bufferStream);
                    image = countImage;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception)
            {
                return false;
            }
        }
    }
}
