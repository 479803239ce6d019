// Stands in for the Unity engine's renderer: Screen has a fixed size, and a screenshot is a blank
// (white) PNG of the screen's size times superSize.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize = 1)
        {
            // The whole file is written before this call returns, whereas Unity captures at the
            // end of the frame and writes the file afterwards.
            int w = Screen.width * superSize, h = Screen.height * superSize;
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Fastest))
            {
                byte[] row = new byte[1 + w * 3];
                Array.Fill(row, (byte)255, 1, w * 3);
                for (int y = 0; y < h; y++)
                    zlib.Write(row);
            }
            using FileStream file = File.Create(filename);
            file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            MemoryStream header = new MemoryStream();
            Write(header, (uint)w);
            Write(header, (uint)h);
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(file, "IHDR", header.ToArray());
            Chunk(file, "IDAT", pixels.ToArray());
            Chunk(file, "IEND", new byte[0]);
        }

        private static void Chunk(Stream stream, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            Write(stream, (uint)data.Length);
            stream.Write(body);
            Write(stream, ~crc);
        }

        private static void Write(Stream stream, uint value)
        {
            stream.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
    }
}
