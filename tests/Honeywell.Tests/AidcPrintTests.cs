/*
 * Drives LinePrinter and LabelPrinter through their cross-platform API against a PrinterStandIn on
 * a loopback port, then checks the exact bytes it received or the error codes thrown. xUnit makes
 * a new instance for each test, so the constructor gives every test its own temporary directory
 * and a fresh device, and Dispose stops that device and deletes the directory. A test connects
 * through Connected, calls the printer, and disconnects so that the queued bytes go out. It then
 * reads the device's capture through Received, which has to wait because the bytes arrive on the
 * device's own threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using Honeywell.AIDC.CrossPlatform.Print;
using Stubs;
using Xunit;
using JavaSide = Com.Honeywell.Mobility.Print;

namespace Honeywell.Tests
{
	/// <summary>
	/// Part 002 through its cross-platform classes, the binding, the Android runtime stand-in and
	/// the Java print library replacement, against the printer stand-in on a free port.
	/// </summary>
	public class AidcPrintTests : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance keeps tests that run in parallel from sharing a capture
		/// file or images.
		/// </summary>
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "aidc" + Guid.NewGuid().ToString("N"));
		protected PrinterStandIn device;
		protected string uri;

		public AidcPrintTests()
		{
			Directory.CreateDirectory(dir);
			Start();
		}

		/// <summary>Starts the printer stand-in with the answers given.</summary>
		protected void Start(params string[] answers)
		{
			// Only one device may listen at a time; restarting with answers replaces the one the
			// constructor started.
			if (device != null) device.Dispose();
			// Port 0 takes a free port, and uri is built from the port actually bound.
			device = new PrinterStandIn(0, Path.Combine(dir, "received.prn"), answers);
			uri = "tcp://127.0.0.1:" + device.Port;
		}

		public void Dispose()
		{
			device.Dispose();
			// Recursive, because the directory holds received.prn and any images a test wrote.
			Directory.Delete(dir, true);
		}

		protected LinePrinter Connected()
		{
			// Connect sends the profile's Init, ESC @, which is why every expected capture begins
			// with it.
			LinePrinter printer = new LinePrinter("PrinterProfile.json", "LinePrinter1", uri);
			printer.Connect();
			return printer;
		}

		/// <summary>What the printer received once it holds the text, at most 3 seconds.</summary>
		protected string Received(string text)
		{
			// On timeout it still returns what did arrive, so the failing assertion shows the
			// actual bytes.
			for (int i = 0; i < 300 && !device.Received.Contains(text); i++) Thread.Sleep(10);
			return device.Received;
		}

		[Fact]
		public void TextReachesThePrinter()
		{
			using (LinePrinter printer = Connected())
			{
				printer.Write("abc");
				printer.WriteLine("line");
				printer.NewLine(2);
				printer.FormFeed();
				printer.Flush();
				Assert.True(printer.Disconnect());
			}

			// Init, then abc, then line with one line end from WriteLine, two more from
			// NewLine(2), and the form feed.
			Assert.Equal("\x1B@abcline\r\n\r\n\r\n\f", Received("\f"));
		}

		[Fact]
		public void StylesSendTheirCommandsAndCannotBeRead()
		{
			using (LinePrinter printer = Connected())
			{
				printer.Bold = true;
				printer.Compress = true;
				printer.DoubleHigh = true;
				printer.DoubleWide = true;
				printer.Italic = true;
				printer.Strikeout = true;
				printer.Underline = true;
				printer.Bold = false;
				printer.Disconnect();
				// Reading a style is refused when disconnected, and after reconnecting it is
				// refused as not implemented, so styles are write-only.
				PrinterException e = Assert.Throws<PrinterException>(() => printer.Bold);
				Assert.Equal(PrinterException.ERROR_DEVICE_NOT_CONNECTED, e.ErrorCode);
				printer.Connect();
				e = Assert.Throws<PrinterException>(() => printer.Underline);
				Assert.Equal(PrinterException.E_NOTIMPL, e.ErrorCode);
			}

			// The strings are split after \x1B because C# \x takes up to four hex digits, so
			// "\x1BE" would be one char. StartsWith stops at the Init of the second Connect.
			Assert.StartsWith("\x1B@\x1B" + "E\x0F\x1Bw\x01\x1BW\x01\x1B" + "4\x1B-\x01\x1B" + "F\x1B@", Received("F\x1B@"));
		}

		[Fact]
		public void BytesWrittenCountsWhatReachedThePrinter()
		{
			using (LinePrinter printer = Connected())
			{
				printer.Write("abc");
				Assert.Equal(0u, printer.BytesWritten);
				printer.Flush();
				// Write only queues; once Flush sends, the count is 2 Init bytes plus 3 for abc,
				// making 5.
				Assert.Equal(5u, printer.BytesWritten);
			}
		}

		[Fact]
		public void CallsBeforeConnectOrAfterDisposeAreRefused()
		{
			LinePrinter printer = new LinePrinter("PrinterProfile.json", "LinePrinter1", uri);
			Assert.Equal(PrinterException.ERROR_DEVICE_NOT_CONNECTED, Assert.Throws<PrinterException>(() => printer.Write("x")).ErrorCode);
			Assert.False(printer.Disconnect());
			printer.Dispose();
			// After Dispose the error is ERROR_INVALID_HANDLE, not the not-connected code returned
			// before the first Connect.
			Assert.Equal(PrinterException.ERROR_INVALID_HANDLE, Assert.Throws<PrinterException>(() => printer.Connect()).ErrorCode);
			Assert.Equal(PrinterException.ERROR_INVALID_HANDLE, Assert.Throws<PrinterException>(() => printer.BytesWritten).ErrorCode);
		}

		/// <summary>The error code of the binding's PrinterException inside the cross-platform one.</summary>
		static int JavaError(Action call)
		{
			PrinterException e = Assert.Throws<PrinterException>(call);
			// IsType requires that exact type, so a wrapper of any other kind fails here.
			return Assert.IsType<JavaSide.PrinterException>(e.InnerException).ErrorCode;
		}

		[Fact]
		public void JavaSideFailuresArriveWithTheirErrorCode()
		{
			// The unknown profile entry, the non-tcp URI, a second Connect, and port 1 with
			// nothing listening each keep their Java-side code.
			Assert.Equal(JavaSide.PrinterException.ErrorInvalidPrinterId, JavaError(() => new LinePrinter("PrinterProfile.json", "NoSuchPrinter", uri)));
			Assert.Equal(JavaSide.PrinterException.ErrorInvalidNetAddress, JavaError(() => new LinePrinter("PrinterProfile.json", "LinePrinter1", "bt://00:11:22")));
			using (LinePrinter printer = Connected())
				Assert.Equal(JavaSide.PrinterException.ErrorAlreadyConnected, JavaError(() => printer.Connect()));

			device.Dispose();
			Assert.Equal(JavaSide.PrinterException.ErrorNoConnection, JavaError(() => new LinePrinter("PrinterProfile.json", "LinePrinter1", "tcp://127.0.0.1:1").Connect()));
			Assert.Equal(JavaSide.PrinterProxy.ErrorNoConnection, JavaSide.PrinterException.ErrorNoConnection);
			// A nonzero code ensures the equalities above cannot pass on two unset zeros.
			Assert.NotEqual(0, JavaSide.PrinterException.ErrorNoConnection);
		}
		[Fact]
		public void BarcodesUseTheProfilesCommands()
		{
			using (LinePrinter printer = Connected())
			{
				printer.WriteBarcode(BarcodeSymbology.SYMBOLOGY_CODE39, "ABC123", 50, 10);
				printer.WriteBarcode(BarcodeSymbology.SYMBOLOGY_CODE128, "x y", 40, 0);
				printer.Disconnect();
			}

			// Each barcode is the profile's template with size, offset and data filled in; waiting
			// for the second one's tail means both have arrived.
			Assert.Equal("\x1B@\x1B" + "B1;50;10;ABC123\r\n\x1B" + "B2;40;0;x y\r\n", Received("x y\r\n"));
		}

		/// <summary>A 4 by 2 image: black at its top left corner and the third dot of its bottom row.</summary>
		string Image()
		{
			string file = Path.Combine(dir, "tiny.bmp");
			using (Bitmap image = new Bitmap(4, 2))
			{
				for (int y = 0; y < 2; y++)
					for (int x = 0; x < 4; x++)
						image.SetPixel(x, y, (x == 0 && y == 0) || (x == 2 && y == 1) ? Color.Black : Color.White);
				image.Save(file);
			}
			return file;
		}

		[Fact]
		public void GraphicsAreTurnedSizedAndSentAsDots()
		{
			string image = Image();
			using (LinePrinter printer = Connected())
			{
				printer.WriteGraphic(image, ImageRotation.DEGREE_90, 8, 0, 0);
				printer.WriteGraphicBase64(Convert.ToBase64String(File.ReadAllBytes(image)), ImageRotation.DEGREE_180, 0, 8, 4);
				printer.Disconnect();
			}

			// At 90 degrees the 4×2 image becomes 2×4, and its black dots land at (1,0) and (0,2),
			// giving rows 0x40, 0x00, 0x80, 0x00. At 180 degrees they land at (1,0) and (3,1), and
			// scaling to 8×4 doubles each, giving 0x30 twice and then 0x03 twice.
			Assert.Equal("\x1B@\x1BG8;2;4;\x40\x00\x80\x00\x1BG0;8;4;\x30\x30\x03\x03", Received("\x03\x03"));
		}

		[Fact]
		public void ALabelIsItsFormatWithTheVariablesFilledIn()
		{
			using (LabelPrinter printer = new LabelPrinter("PrinterProfile.json", "LabelPrinter1", uri))
			{
				printer.Connect();
				printer.WriteLabel("Shipping", new Dictionary<string, string> { { "Name", "A. Smith" }, { "Parcel", "P-7" } });
				printer.Disconnect();
			}

			// The bare TEXT 10,40 line is a variable of the format that the dictionary lacks,
			// filled with nothing.
			Assert.Equal("LABEL 400x200\r\nTEXT 10,10 To: A. Smith\r\nTEXT 10,40 \r\nBARCODE 10,80 P-7\r\nPRINT\r\n", Received("PRINT\r\n"));
		}

		[Fact]
		public void GetStatusGivesThePrintersAnswer()
		{
			// The backslashes are doubled because the device unescapes its rules; a status query
			// containing ESC v gets three bytes back.
			Start("\\x1Bv=\\x00\\x12\\x80");
			using (LinePrinter printer = Connected())
			{
				uint[] status = printer.GetStatus();
				Assert.Equal(3, status.Length);
				Assert.Equal(new[] { 0u, 0x12u, 0x80u }, new[] { status[0], status[1], status[2] });
			}
		}

		[Fact]
		public void AnUnknownLabelFormatOrAnUnreadableImageIsRefused()
		{
			using (LabelPrinter printer = new LabelPrinter("PrinterProfile.json", "LabelPrinter1", uri))
			{
				printer.Connect();
				Assert.Equal(JavaSide.PrinterProxy.ErrorInvalidParameter, JavaError(() => printer.WriteLabel("NoSuchLabel", new Dictionary<string, string>())));
			}
			string notAnImage = Path.Combine(dir, "text.bmp");
			File.WriteAllText(notAnImage, "not an image");
			using (LinePrinter printer = Connected())
			{
				// A file that is not an image gives ErrorFileInvalid, while a missing file gives
				// ErrorFileNotFound.
				Assert.Equal(JavaSide.PrinterException.ErrorFileInvalid, JavaError(() => printer.WriteGraphic(notAnImage, ImageRotation.DEGREE_0, 0, 0, 0)));
				Assert.Equal(JavaSide.PrinterException.ErrorFileNotFound, JavaError(() => printer.WriteGraphic(Path.Combine(dir, "none.bmp"), ImageRotation.DEGREE_0, 0, 0, 0)));
			}
		}
	}
}
