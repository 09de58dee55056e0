using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace QuickCalc
{
    /// <summary>
    /// Small helpers for text, files, network address, colours and images.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Encodes a value for the query part of a web address, where the callers put it.
        /// </summary>
        public static string EncodeHTML(string text)
        {
            return WebUtility.UrlEncode(text);
        }

        /// <summary>
        /// True when another process holds the file open; a missing file is not locked.
        /// </summary>
        public static bool IsFileLocked(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// The address this machine is reached at on its network (first IPv4 address that is not
        /// the loopback, else the loopback); recorded with each session.
        /// </summary>
        public static IPAddress GetInternetIPAddress()
        {
            try
            {
                return Dns.GetHostAddresses(Dns.GetHostName())
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)) ?? IPAddress.Loopback;
            }
            catch (SocketException)
            {
                return IPAddress.Loopback;
            }
        }

        /// <summary>
        /// "#RRGGBB", for font tags in HTML-like texts.
        /// </summary>
        public static string ColorToHTML(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        /// <summary>
        /// A bitmap just large enough for the text, drawn in textColor on backColor.
        /// </summary>
        public static Bitmap DrawTextToBitmap(string text, Font font, Color textColor, Color backColor)
        {
            SizeF size;
            using (var one = new Bitmap(1, 1))
            using (var measure = Graphics.FromImage(one))
                size = measure.MeasureString(text, font);
            var bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Width)), Math.Max(1, (int)Math.Ceiling(size.Height)));
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(textColor))
            {
                g.Clear(backColor);
                g.DrawString(text, font, brush, 0, 0);
            }
            return bmp;
        }

        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == format.Guid);
        }

        /// <summary>
        /// The enum value's text from the resources, under the key "Type_Value" (e.g.
        /// ItemChange_Created); the value's name where there is none.
        /// </summary>
        public static string GetLocalizedDescription(Enum value)
        {
            return Properties.Resources.ResourceManager.GetString(value.GetType().Name + "_" + value) ?? value.ToString();
        }

        /// <summary>
        /// Decodes stored image bytes. The bitmap is a copy, so it does not depend on the stream.
        /// </summary>
        public static Bitmap ImageFromBinary(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            using (var img = System.Drawing.Image.FromStream(ms))
                return new Bitmap(img);
        }

        /// <summary>
        /// Encodes a bitmap for storage, in its own file format where it has one (a picture loaded
        /// from a file), else as PNG (e.g. a clipboard picture).
        /// </summary>
        public static byte[] ToBinary(this Bitmap bitmap)
        {
            if (bitmap == null) return null;
            var format = GetEncoder(bitmap.RawFormat) != null ? bitmap.RawFormat : ImageFormat.Png;
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
