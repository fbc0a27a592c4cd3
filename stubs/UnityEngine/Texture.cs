// Stand-in for UnityEngine.Texture, Texture2D (real pixels, real PNG encoding), RenderTexture and TextureFormat.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture(int pWidth, int pHeight, int pDepth)
		{
			width = pWidth;
			height = pHeight;
		}

		public void Release()
		{
		}
	}

	public class Texture2D : Texture
	{
		// Row by row from the bottom row, as Unity orders them.
		Color[] pixels;

		public TextureFormat format { get; private set; }

		public Texture2D(int pWidth, int pHeight) : this(pWidth, pHeight, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int pWidth, int pHeight, TextureFormat pFormat, bool pMipmap)
		{
			width = pWidth;
			height = pHeight;
			format = pFormat;
			pixels = new Color[pWidth * pHeight];
			for (int i = 0; i < pixels.Length; i++)
			{
				pixels[i] = Color.white;
			}
		}

		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] tmp = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				System.Array.Copy(pixels, (y + j) * width + x, tmp, j * blockWidth, blockWidth);
			}
			return tmp;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++)
				{
					pixels[(y + j) * width + x + i] = Stored(colors[j * blockWidth + i]);
				}
			}
		}

		// Nothing is ever rendered, so the active render texture (or screen) reads as black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			int w = Mathf.Min((int)source.width, width - destX), h = Mathf.Min((int)source.height, height - destY);
			for (int j = 0; j < h; j++)
			{
				for (int i = 0; i < w; i++)
				{
					pixels[(destY + j) * width + destX + i] = Stored(Color.black);
				}
			}
		}

		public void Apply()
		{
		}

		Color Stored(Color pColor)
		{
			if (format == TextureFormat.RGB24)
			{
				pColor.a = 1f;
			}
			return pColor;
		}

		public byte[] EncodeToPNG()
		{
			bool alpha = format != TextureFormat.RGB24;
			int channels = alpha ? 4 : 3;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * channels];
				for (int y = height - 1; y >= 0; y--)
				{
					int k = 1;
					for (int x = 0; x < width; x++)
					{
						Color c = pixels[y * width + x];
						row[k++] = ToByte(c.r);
						row[k++] = ToByte(c.g);
						row[k++] = ToByte(c.b);
						if (alpha)
						{
							row[k++] = ToByte(c.a);
						}
					}
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = (byte)(alpha ? 6 : 2);
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f); }

		static void BigEndian(byte[] pBuffer, int pOffset, uint pValue)
		{
			pBuffer[pOffset] = (byte)(pValue >> 24);
			pBuffer[pOffset + 1] = (byte)(pValue >> 16);
			pBuffer[pOffset + 2] = (byte)(pValue >> 8);
			pBuffer[pOffset + 3] = (byte)pValue;
		}

		static void WriteChunk(Stream pStream, string pType, byte[] pData)
		{
			byte[] tmp = new byte[12 + pData.Length];
			BigEndian(tmp, 0, (uint)pData.Length);
			for (int i = 0; i < 4; i++)
			{
				tmp[4 + i] = (byte)pType[i];
			}
			pData.CopyTo(tmp, 8);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8 + pData.Length; i++)
			{
				crc ^= tmp[i];
				for (int b = 0; b < 8; b++)
				{
					crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
				}
			}
			BigEndian(tmp, 8 + pData.Length, crc ^ 0xFFFFFFFFu);
			pStream.Write(tmp, 0, tmp.Length);
		}
	}
}
