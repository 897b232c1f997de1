/*
 * Runs LinePrinter's WIFI entry against a PrinterStandIn listening on a free local port, reusing
 * the base class's folder, config copy and event recording. Start builds the listener with canned
 * answers, each a request and the reply it triggers joined by '=', and returns a config whose
 * IPPORT points at it. Tests then check the bytes the listener received, the results of GetStatus
 * and GetConfiguration, and whether warnings sent back by the printer reach a handler or cancel
 * the job.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Honeywell.Mobility.Print;
using Stubs;
using Xunit;

namespace Honeywell.Tests
{
	/// <summary>
	/// Part 001 on its WIFI printer, against the printer stand-in started on a free port.
	/// </summary>
	[Collection("LinePrinter")]
	public class WifiPrinterTests : LinePrinterTestBase
	{
		/// <summary>
		/// Null until Start runs, so Dispose checks it.
		/// </summary>
		PrinterStandIn printer;

		/// <summary>
		/// Starts the stand-in with the answers given and points the WIFI entry's IPPORT at it.
		/// </summary>
		string Start(params string[] answers)
		{
			// Port 0 lets the listener take a free port, which is read back through Port. Answers
			// spell \r\n as backslash pairs inside the string, while the bytes the printer
			// receives carry real CR LF.
			printer = new PrinterStandIn(0, Path.Combine(dir, "received.prn"), answers);
			return WriteConfig(File.ReadAllText("LinePrinterConfig.xml").Replace("IPPORT=\"9100\"", "IPPORT=\"" + printer.Port + "\""));
		}

		public override void Dispose()
		{
			// Disposed before the base deletes dir, which holds received.prn.
			if (printer != null) printer.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Writes lines until the printer's answer has come back and been read, at most 3 seconds.
		/// </summary>
		static void WriteUntil(LinePrinter lp, Func<bool> done)
		{
			// 60 rounds of 50 ms give about 3 seconds. The helper returns nothing, so the caller's
			// assertions decide the outcome.
			for (int i = 0; i < 60 && !done(); i++)
			{
				lp.WriteLn("wait");
				Thread.Sleep(50);
			}
		}

		[Fact]
		public void PrintsOverTcpToTheConfiguredIpPort()
		{
			LinePrinter lp = Printer("WifiPrinter", Start());
			lp.Open();
			lp.WriteLn("over tcp");
			lp.Close();
			// The pause gives the listener time to take in the bytes sent before Close.
			Thread.Sleep(200);

			// Unlike the FILE entry's output, this output begins with the init characters and has
			// no leading NUL.
			Assert.StartsWith("\x1B@", printer.Received);
			Assert.Contains("over tcp\r\n", printer.Received);
		}

		[Fact]
		public void OpenWithAddressAndPortOverridesTheConfiguredOnes()
		{
			string configFile = Start();
			// The config now names an address and port that do not reach the listener, so only the
			// override passed to Open can.
			LinePrinter lp = Printer("WifiPrinter", WriteConfig(File.ReadAllText(configFile).Replace("IPADDRESS=\"127.0.0.1\"", "IPADDRESS=\"192.0.2.1\"").Replace("IPPORT=\"" + printer.Port + "\"", "IPPORT=\"1\"")));
			lp.Open("127.0.0.1", printer.Port);
			lp.WriteLn("overridden");
			lp.Close();
			Thread.Sleep(200);

			Assert.Contains("overridden", printer.Received);
		}

		[Fact]
		public void BitmapIsSentInTheGraphicsMode()
		{
			string image = Path.Combine(dir, "small.bmp");
			using (Bitmap bitmap = new Bitmap(4, 8))
			{
				for (int y = 0; y < 8; y++)
					for (int x = 0; x < 4; x++)
						bitmap.SetPixel(x, y, (x == 0 || (x == 1 && y == 0) || (x == 3 && y == 7)) ? Color.Black : Color.White);
				bitmap.Save(image);
			}
			LinePrinter lp = Printer("WifiPrinter", Start());
			lp.Open();

			// Returns the 20 bytes sent: 3 for the first escape, 2 plus 1 for the graphics command
			// and its mode, 2 for \x08\x00 (the count of eight column bytes, low byte first), the
			// eight bytes, 2 for CR LF and 2 for the closing escape.
			Assert.Equal(20, lp.Bitmap(2, 1, 64, image));
			lp.Close();
			Thread.Sleep(200);
			// The image's four columns follow four blank ones. Each column is one byte with the
			// top pixel as the high bit, giving FF, 80, 00 and 01.
			Assert.Contains("\x1B\x33\x18\x1B\x2A\x00\x08\x00\x00\x00\x00\x00\xFF\x80\x00\x01\r\n\x1B\x32", printer.Received);
		}

		[Theory]
		[InlineData("HEAD UP, PAPER OUT", new[] { 227, 223 })]
		[InlineData("READY, PAPER OUT", new[] { 223, 1 })]
		[InlineData("NOT READY", new int[0])]
		public void GetStatusGivesTheNumbersOfTheMessagesTheAnswerHolds(string answer, int[] numbers)
		{
			// HEAD UP, PAPER OUT gives 227 and 223; READY, PAPER OUT gives 223 and 1; NOT READY
			// gives an empty array rather than null.
			LinePrinter lp = Printer("WifiPrinter", Start("STATUS?\\r\\n=" + answer + "\\r\\n"));

			Assert.Equal(numbers, lp.GetStatus());
			// GetStatus works without Open, sending the init characters and then the query.
			Assert.Contains("\x1B@\x1BSTATUS?\r\n", printer.Received);
		}

		[Fact]
		public void GetConfigurationGivesThePrintersAnswerAndNullForAFile()
		{
			LinePrinter lp = Printer("WifiPrinter", Start("CONFIG?\\r\\n=<config>speed=5</config>"));

			Assert.Equal("<config>speed=5</config>", lp.GetConfiguration());
			// For the FILE entry, both queries return null.
			Assert.Null(Printer().GetConfiguration());
			Assert.Null(Printer().GetStatus());
		}

		[Fact]
		public void AWarningReachesTheHandler()
		{
			LinePrinter lp = Printer("WifiPrinter", Start("trigger=PAPER OUT"));
			int warning = 0;
			string device = null;
			// With a handler attached, the warning does not cancel the job, so no CANCEL event is
			// recorded.
			lp.WarningMessageEventEx += (s, e) => { warning = e.ErrorCode; device = e.DeviceType; };
			lp.Open();
			lp.WriteLn("trigger");
			WriteUntil(lp, () => warning != 0);
			lp.Close();

			Assert.Equal(223, warning);
			Assert.Equal("WIFI", device);
			Assert.DoesNotContain("CANCEL", events);
		}

		[Fact]
		public void AWarningReachesOnlyThePrinterOpenedLast()
		{
			string configFile = Start("trigger=PAPER OUT");
			// Two printers share one config and both are opened; only the one opened last gets the
			// warning, and the base Dispose closes both.
			LinePrinter first = Printer("WifiPrinter", configFile), last = Printer("WifiPrinter", configFile);
			int firstWarnings = 0, warning = 0;
			first.WarningMessageEventEx += (s, e) => firstWarnings++;
			last.WarningMessageEventEx += (s, e) => warning = e.ErrorCode;
			first.Open();
			last.Open();
			last.WriteLn("trigger");
			WriteUntil(last, () => warning != 0);

			Assert.Equal(223, warning);
			Assert.Equal(0, firstWarnings);
		}

		[Fact]
		public void AWarningWithNobodyListeningAbortsTheJobUnlessItIsLevelOne()
		{
			LinePrinter lp = Printer("WifiPrinter", Start("low=LOW BATTERY", "out=PAPER OUT"));
			lp.Open();
			// LOW BATTERY with no handler leaves the job running. The pause and the next write
			// give its answer time to come back and be read before the check.
			lp.WriteLn("low");
			Thread.Sleep(500);
			lp.WriteLn("answer read");
			Assert.DoesNotContain("CANCEL", events);

			lp.WriteLn("out");
			// PAPER OUT with no handler cancels the job: CANCEL is recorded and later writes
			// return -1.
			WriteUntil(lp, () => events.Contains("CANCEL"));
			Assert.Contains("CANCEL", events);
			Assert.Equal(-1, lp.Write("after"));
			lp.Close();
		}

		[Fact]
		public void PortErrorsArriveAsLinePrinterExceptions()
		{
			// Takes a free port and then stops listening on it, so the connection made at Open is
			// refused.
			System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			closed.Start();
			string configFile = WriteConfig(File.ReadAllText("LinePrinterConfig.xml").Replace("IPPORT=\"9100\"", "IPPORT=\"" + ((System.Net.IPEndPoint)closed.LocalEndpoint).Port + "\""));
			closed.Stop();
			LinePrinter refused = Printer("WifiPrinter", configFile);
			LinePrinterException e = Assert.Throws<LinePrinterException>(() => refused.Open());
			Assert.Equal(LinePrinterException.ErrorTypes.PRINTER_ERROR, e.ErrorType);
			Assert.Equal("WIFI", e.PortName);
			Assert.StartsWith("WIFI ERROR: Error in Open", e.Message);
			// A printer whose Open failed can still be closed.
			refused.Close();

			// A listener given no answers leaves GetStatus without a reply, which is raised as a
			// RESPONSE_ERROR with the method id GetStatus.
			e = Assert.Throws<LinePrinterException>(() => Printer("WifiPrinter", Start()).GetStatus());
			Assert.Equal(LinePrinterException.ErrorTypes.RESPONSE_ERROR, e.ErrorType);
			Assert.Equal(LinePrinter.MethodIdentification.GetStatus, e.MethodId);
		}
	}
}
