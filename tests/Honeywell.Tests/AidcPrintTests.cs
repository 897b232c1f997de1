using System;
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
			if (device != null) device.Dispose();
			device = new PrinterStandIn(0, Path.Combine(dir, "received.prn"), answers);
			uri = "tcp://127.0.0.1:" + device.Port;
		}

		public void Dispose()
		{
			device.Dispose();
			Directory.Delete(dir, true);
		}

		protected LinePrinter Connected()
		{
			LinePrinter printer = new LinePrinter("PrinterProfile.json", "LinePrinter1", uri);
			printer.Connect();
			return printer;
		}

		/// <summary>What the printer received once it holds the text, at most 3 seconds.</summary>
		protected string Received(string text)
		{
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
				PrinterException e = Assert.Throws<PrinterException>(() => printer.Bold);
				Assert.Equal(PrinterException.ERROR_DEVICE_NOT_CONNECTED, e.ErrorCode);
				printer.Connect();
				e = Assert.Throws<PrinterException>(() => printer.Underline);
				Assert.Equal(PrinterException.E_NOTIMPL, e.ErrorCode);
			}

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
			Assert.Equal(PrinterException.ERROR_INVALID_HANDLE, Assert.Throws<PrinterException>(() => printer.Connect()).ErrorCode);
			Assert.Equal(PrinterException.ERROR_INVALID_HANDLE, Assert.Throws<PrinterException>(() => printer.BytesWritten).ErrorCode);
		}

		/// <summary>The error code of the binding's PrinterException inside the cross-platform one.</summary>
		static int JavaError(Action call)
		{
			PrinterException e = Assert.Throws<PrinterException>(call);
			return Assert.IsType<JavaSide.PrinterException>(e.InnerException).ErrorCode;
		}

		[Fact]
		public void JavaSideFailuresArriveWithTheirErrorCode()
		{
			Assert.Equal(JavaSide.PrinterException.ErrorInvalidPrinterId, JavaError(() => new LinePrinter("PrinterProfile.json", "NoSuchPrinter", uri)));
			Assert.Equal(JavaSide.PrinterException.ErrorInvalidNetAddress, JavaError(() => new LinePrinter("PrinterProfile.json", "LinePrinter1", "bt://00:11:22")));
			using (LinePrinter printer = Connected())
				Assert.Equal(JavaSide.PrinterException.ErrorAlreadyConnected, JavaError(() => printer.Connect()));

			device.Dispose();
			Assert.Equal(JavaSide.PrinterException.ErrorNoConnection, JavaError(() => new LinePrinter("PrinterProfile.json", "LinePrinter1", "tcp://127.0.0.1:1").Connect()));
			Assert.Equal(JavaSide.PrinterProxy.ErrorNoConnection, JavaSide.PrinterException.ErrorNoConnection);
			Assert.NotEqual(0, JavaSide.PrinterException.ErrorNoConnection);
		}
	}
}
