// Replacement of the Java print library (not part of the product): its LinePrinter. See Printer.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace com.honeywell.mobility.print
{
	public class LinePrinter : Printer
	{
		public new class ExtraSettings : Printer.ExtraSettings { }

		public LinePrinter(string profileJson, string printerID, string printerURI, ExtraSettings settings)
			: base(profileJson, printerID, printerURI, settings)
		{
		}

		public void newLine(int lines)
		{
			for (int i = 0; i < lines; i++) send(command("LineEnd"));
		}

		public void writeLine(string text)
		{
			write(text);
			newLine(1);
		}

		public void setBold(bool on) { send(command(on ? "BoldOn" : "BoldOff")); }
		public void setCompress(bool on) { send(command(on ? "CompressOn" : "CompressOff")); }
		public void setDoubleHigh(bool on) { send(command(on ? "DoubleHighOn" : "DoubleHighOff")); }
		public void setDoubleWide(bool on) { send(command(on ? "DoubleWideOn" : "DoubleWideOff")); }
		public void setItalic(bool on) { send(command(on ? "ItalicOn" : "ItalicOff")); }
		public void setStrikeout(bool on) { send(command(on ? "StrikeoutOn" : "StrikeoutOff")); }
		public void setUnderline(bool on) { send(command(on ? "UnderlineOn" : "UnderlineOff")); }

		/// <summary>The profile's Code39 (symbology 1) or Code128 (2) command with the data, size and offset.</summary>
		public void writeBarcode(int symbology, string data, int size, int offset)
		{
			byte[] template = command(symbology == 1 ? "Code39" : symbology == 2 ? "Code128" : "");
			if (template.Length == 0) throw new PrinterException("The printer has no command for symbology " + symbology + ".", IPrinterProxy.ERROR_INVALID_PARAMETER);
			send(Latin1.GetBytes(Latin1.GetString(template).Replace("{size}", size.ToString()).Replace("{offset}", offset.ToString()).Replace("{data}", data)));
		}

		public void writeGraphic(string fileName, int rotation, int offset, int width, int height)
		{
			if (!File.Exists(fileName)) throw new PrinterException("No image " + fileName + ".", PrinterException.ERROR_FILE_NOT_FOUND);
			writeGraphic(File.ReadAllBytes(fileName), rotation, offset, width, height);
		}

		public void writeGraphicBase64(string image, int rotation, int offset, int width, int height)
		{
			byte[] bytes;
			try
			{
				bytes = Convert.FromBase64String(image);
			}
			catch (FormatException)
			{
				throw new PrinterException("The image is not Base64.", PrinterException.ERROR_FILE_INVALID);
			}
			writeGraphic(bytes, rotation, offset, width, height);
		}

		/// <summary>
		/// The profile's Graphic command, then the image's dots: turned by rotation (0, 90, 180 or 270
		/// degrees), sized to width and height (the image's own size where 0) by taking the nearest
		/// pixel, a row after the other, eight dots a byte, the leftmost in the high bit, 1 for black.
		/// </summary>
		void writeGraphic(byte[] file, int rotation, int offset, int width, int height)
		{
			RotateFlipType turn;
			switch (rotation)
			{
				case 0: turn = RotateFlipType.RotateNoneFlipNone; break;
				case 90: turn = RotateFlipType.Rotate90FlipNone; break;
				case 180: turn = RotateFlipType.Rotate180FlipNone; break;
				case 270: turn = RotateFlipType.Rotate270FlipNone; break;
				default: throw new PrinterException("No rotation of " + rotation + " degrees.", IPrinterProxy.ERROR_INVALID_PARAMETER);
			}
			Bitmap image;
			try
			{
				image = new Bitmap(new MemoryStream(file));
				image.RotateFlip(turn);
			}
			catch (ArgumentException)
			{
				throw new PrinterException("The image cannot be read.", PrinterException.ERROR_FILE_INVALID);
			}
			using (image)
			{
				int w = width > 0 ? width : image.Width, h = height > 0 ? height : image.Height;
				string head = Latin1.GetString(command("Graphic"));
				List<byte> data = new List<byte>(Latin1.GetBytes(head.Replace("{offset}", offset.ToString())
					.Replace("{width}", w.ToString()).Replace("{height}", h.ToString())));
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x += 8)
					{
						byte dots = 0;
						for (int bit = 0; bit < 8 && x + bit < w; bit++)
						{
							Color c = image.GetPixel((x + bit) * image.Width / w, y * image.Height / h);
							if (c.A >= 128 && c.R * 299 + c.G * 587 + c.B * 114 < 128000) dots |= (byte)(0x80 >> bit);
						}
						data.Add(dots);
					}
				send(data.ToArray());
			}
		}
	}
}
