// Stand-in for Unity's Texture and Texture2D: a size, pixels set with SetPixel, and the encoded image bytes.
// LoadImage keeps the given PNG bytes (reading the size from their header) and EncodeToPNG gives them back;
// a texture drawn with SetPixel is encoded as a real 8-bit RGBA PNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int w;
		internal int h;

		public virtual int width
		{
			get { return w; }
		}

		public virtual int height
		{
			get { return h; }
		}
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		byte[] encoded;

		public Texture2D(int width, int height)
		{
			w = Math.Max(0, width);
			h = Math.Max(0, height);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h)
				return;
			EnsurePixels();
			pixels[y * w + x] = color;
			encoded = null;
		}

		public Color GetPixel(int x, int y)
		{
			if (w == 0 || h == 0)
				return new Color(0, 0, 0, 0);
			x = Math.Min(Math.Max(x, 0), w - 1);
			y = Math.Min(Math.Max(y, 0), h - 1);
			EnsurePixels();
			return pixels[y * w + x];
		}

		void EnsurePixels()
		{
			if (pixels == null || pixels.Length != w * h)
				pixels = new Color[w * h];
		}

		// Keeps the bytes of a PNG file and takes its size; other data is refused (false).
		public bool LoadImage(byte[] data)
		{
			int iw, ih;
			if (data == null || !ReadSize(data, out iw, out ih))
				return false;
			encoded = (byte[])data.Clone();
			w = iw;
			h = ih;
			pixels = null;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			if (encoded != null)
				return (byte[])encoded.Clone();
			return EncodePixels();
		}

		static bool ReadSize(byte[] d, out int iw, out int ih)
		{
			iw = ih = 0;
			// PNG: signature, then the IHDR chunk with width and height (big-endian).
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				iw = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				ih = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return iw > 0 && ih > 0;
			}
			return false;
		}

		byte[] EncodePixels()
		{
			EnsurePixels();
			var raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--) // PNG rows go top-down; Unity's y goes up
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					raw.WriteByte(ToByte(c.r));
					raw.WriteByte(ToByte(c.g));
					raw.WriteByte(ToByte(c.b));
					raw.WriteByte(ToByte(c.a));
				}
			}
			var zipped = new MemoryStream();
			using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
				raw.WriteTo(z);

			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var ihdr = new byte[13];
			PutInt(ihdr, 0, w);
			PutInt(ihdr, 4, h);
			ihdr[8] = 8;  // bit depth
			ihdr[9] = 6;  // RGBA
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", zipped.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float v)
		{
			return (byte)Math.Round(Math.Min(Math.Max(v, 0f), 1f) * 255f);
		}

		static void PutInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] body)
		{
			var head = new byte[8];
			PutInt(head, 0, body.Length);
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(body, 0, body.Length);
			uint crc = Crc(head, 4, 4, 0xFFFFFFFFu);
			crc = Crc(body, 0, body.Length, crc) ^ 0xFFFFFFFFu;
			var tail = new byte[4];
			PutInt(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}

		static uint[] crcTable;

		static uint Crc(byte[] b, int from, int count, uint crc)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++)
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			for (int i = from; i < from + count; i++)
				crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}
}
