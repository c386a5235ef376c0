using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes an uncompressed 24-bit AVI of plain-coloured frames at 25 frames a second.
    /// </summary>
    public static class Avi
    {
        public static void Write(string file, int width, int height, Color[] frames)
        {
            int stride = (width * 3 + 3) & ~3;
            MemoryStream movi = new MemoryStream();
            BinaryWriter m = new BinaryWriter(movi);
            m.Write(Encoding.ASCII.GetBytes("movi"));
            foreach (Color color in frames)
            {
                m.Write(Encoding.ASCII.GetBytes("00db"));
                m.Write(stride * height);
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < stride; x++)
                        m.Write(x >= width * 3 ? (byte)0 : x % 3 == 0 ? color.B : x % 3 == 1 ? color.G : color.R);
            }
            byte[] strh = new byte[56];
            Encoding.ASCII.GetBytes("vids").CopyTo(strh, 0);
            System.BitConverter.GetBytes(1).CopyTo(strh, 20);
            System.BitConverter.GetBytes(25).CopyTo(strh, 24);
            System.BitConverter.GetBytes(frames.Length).CopyTo(strh, 32);
            byte[] strf = new byte[40];
            System.BitConverter.GetBytes(40).CopyTo(strf, 0);
            System.BitConverter.GetBytes(width).CopyTo(strf, 4);
            System.BitConverter.GetBytes(height).CopyTo(strf, 8);
            System.BitConverter.GetBytes((short)1).CopyTo(strf, 12);
            System.BitConverter.GetBytes((short)24).CopyTo(strf, 14);
            byte[] strl = List("strl", Chunk("strh", strh), Chunk("strf", strf));
            byte[] hdrl = List("hdrl", Chunk("avih", new byte[56]), strl);
            byte[] body = List("AVI ", hdrl, Chunk("LIST", movi.ToArray()));
            Encoding.ASCII.GetBytes("RIFF").CopyTo(body, 0);
            File.WriteAllBytes(file, body);
        }

        static byte[] Chunk(string id, byte[] data)
        {
            List<byte> chunk = new List<byte>(Encoding.ASCII.GetBytes(id));
            chunk.AddRange(System.BitConverter.GetBytes(data.Length));
            chunk.AddRange(data);
            return chunk.ToArray();
        }

        static byte[] List(string type, params byte[][] parts)
        {
            List<byte> data = new List<byte>(Encoding.ASCII.GetBytes(type));
            foreach (byte[] part in parts) data.AddRange(part);
            return Chunk("LIST", data.ToArray());
        }
    }
}
