/*
 * Exercises BarcodeReader end to end against a feed file: each test gets a fresh temporary file,
 * puts its path in ITCSCAN_FEED, appends command lines such as scan, notify and error, and pumps
 * this thread's message loop until the expected events arrive. Readers are made through Open so
 * that Dispose can close them and delete the feed after every test. Port states and device types
 * changed by a test are set back before it ends, because later tests expect port 2 to be Disabled
 * and of type Laser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Honeywell.Mobility.DataCollection;
using Xunit;

namespace Honeywell.Tests
{
	/// <summary>
	/// Part 003 on the scanner stand-in, with a feed file of its own for each test. BarcodeReader
	/// keeps static counters: its tests run in one collection.
	/// </summary>
	[Collection("BarcodeReader")]
	public class BarcodeReaderTests : IDisposable
	{
		/// <summary>
		/// A new empty temporary file for each test, since xUnit builds a fresh instance of the
		/// class for every test.
		/// </summary>
		readonly string feed = Path.GetTempFileName();
		readonly List<BarcodeReader> readers = new List<BarcodeReader>();

		public BarcodeReaderTests()
		{
			// This is set process-wide before any reader is opened. Tests in one xUnit collection
			// run one at a time, so no other test can repoint the variable while this one runs.
			Environment.SetEnvironmentVariable("ITCSCAN_FEED", feed);
		}

		public void Dispose()
		{
			// Only readers still in the list are disposed here; the dispose test removes the one
			// it closes itself.
			foreach (BarcodeReader reader in readers)
				reader.Dispose();
			File.Delete(feed);
		}

		/// <summary>
		/// Every reader made here is recorded, so it is disposed even when an assertion fails
		/// midway.
		/// </summary>
		BarcodeReader Open(string device = "All")
		{
			BarcodeReader reader = new BarcodeReader(device, 2048);
			readers.Add(reader);
			return reader;
		}

		void Feed(params string[] lines)
		{
			// Each call appends whole lines, each ending in \n: Feed("a", "b") adds "a\nb\n", and
			// earlier lines stay in the file.
			File.AppendAllText(feed, string.Join("\n", lines) + "\n");
		}

		/// <summary>
		/// Runs the message loop of this thread until done, at most 3 seconds.
		/// </summary>
		static bool Pump(Func<bool> done)
		{
			// 300 rounds of 10 ms give about 3 seconds. DoEvents runs the messages that hand
			// events to this thread, and done is checked once more after the loop, so a condition
			// met in the last round still counts.
			for (int i = 0; i < 300 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return done();
		}

		/// <summary>
		/// Opening "All" yields a nonzero handle, a zero BCResult and two ports, while "Internal"
		/// yields one port.
		/// </summary>
		[Fact]
		public void OpenSizesThePortsAndTheHandle()
		{
			BarcodeReader reader = Open();

			Assert.NotEqual(0, reader.CurrentBCHandle);
			Assert.Equal(0, MyHelper.BCResult);
			Assert.Equal(2, reader.PortInfoArray.Length);
			Assert.Single(Open("Internal").PortInfoArray);
		}

		[Fact]
		public void OpenWithoutADeviceNameKeepsTheNativeError()
		{
			// With null device names the handle stays 0, BCResult keeps the code shown and
			// PortInfoArray stays null. GetPortInfo has no assertion here, so the test only
			// requires that it does not throw.
			BarcodeReader reader = new BarcodeReader(null, null, 2048);
			readers.Add(reader);

			Assert.Equal(0, reader.CurrentBCHandle);
			Assert.Equal(unchecked((int)0xC14E0000), MyHelper.BCResult);
			Assert.Null(reader.PortInfoArray);
			reader.GetPortInfo(new BarcodeReader.PortInfo[2]);
		}

		[Fact]
		public void ScansReachTheHandlerOnTheUIThread()
		{
			BarcodeReader reader = Open();
			List<BarcodeReadEventArgs> reads = new List<BarcodeReadEventArgs>();
			Thread handlerThread = null;
			// Records the handler's thread as well, so the test can check that handlers run on the
			// test thread that pumps messages.
			reader.BarcodeRead += (s, e) => { reads.Add(e); handlerThread = Thread.CurrentThread; };
			reader.PostRead = true;
			// Scan lines read as port, symbology id, symbology name, then data that may hold
			// spaces. BytesInBuffer 7 is the length of ABC-123.
			Feed("scan 1 8 Code128 ABC-123", "scan 2 3 Code39 HELLO WORLD");

			Assert.True(Pump(() => reads.Count == 2));
			Assert.Equal("ABC-123", reads[0].StrBarcodeData);
			Assert.Equal(7, reads[0].BytesInBuffer);
			Assert.Equal("Code128", reads[0].SymbologyName);
			Assert.Equal(8, reads[0].SymbologyId);
			Assert.Equal(1, reads[0].PortId);
			Assert.Equal("Internal Scanner", reads[0].PortName);
			Assert.Equal("HELLO WORLD", reads[1].StrBarcodeData);
			// Port 2 reports device type Laser, the value the port-settings test restores when it
			// ends.
			Assert.Equal("Laser", reads[1].PortDeviceType);
			Assert.Same(Thread.CurrentThread, handlerThread);
		}

		[Fact]
		public void PortChangesReachTheHandlerButNotForPortZero()
		{
			BarcodeReader reader = Open();
			List<ScannerNotifyEventArgs> notes = new List<ScannerNotifyEventArgs>();
			reader.ScannerNotify += (s, e) => notes.Add(e);
			// There are three notify lines of port and state, but only two events are expected
			// because the one for port 0 is dropped. State 2 equals PortState.Enabled, and state 3
			// is named Inoperative.
			Feed("notify 0 2", "notify 2 2", "notify 1 3");

			Assert.True(Pump(() => notes.Count == 2));
			Assert.Equal(2, notes[0].PortId);
			Assert.Equal("External Scanner", notes[0].PortName);
			Assert.Equal((int)BarcodeReader.PortState.Enabled, notes[0].PortStateId);
			Assert.Equal("Enabled", notes[0].PortStateName);
			Assert.Equal("Inoperative", notes[1].PortStateName);
			// Port states outlive the reader, so both ports are set back to what later tests
			// expect: port 1 Enabled and port 2 Disabled.
			reader.SetPortState(1, (int)BarcodeReader.PortState.Enabled);
			reader.SetPortState(2, (int)BarcodeReader.PortState.Disabled);
		}

		[Fact]
		public void ErrorsReachTheHandlerWithTheirMessage()
		{
			BarcodeReader reader = Open();
			List<BarcodeReadErrorEventArgs> errors = new List<BarcodeReadErrorEventArgs>();
			reader.BarcodeReadError += (s, e) => errors.Add(e);
			// Error values may be written in decimal or as 0x hex.
			Feed("error -1056702437", "error 0x1234");

			Assert.True(Pump(() => errors.Count == 2));
			// The message text depends on the value, and both messages end with the value in
			// uppercase, unpadded hex: -1056702437 is C104001B as 32 bits, and 0x1234 gives 1234.
			Assert.Equal(-1056702437, errors[0].ErrorValue);
			Assert.Equal("Can't process request, insufficient response buffer size. COM Error = C104001B", errors[0].ErrorMessage);
			Assert.Equal(0x1234, errors[1].ErrorValue);
			Assert.Equal("Barcode read error. COM Error = 1234", errors[1].ErrorMessage);
		}

		[Fact]
		public void ScannerEnableIsWrittenAndReadBack()
		{
			BarcodeReader reader = Open();

			// A newly opened reader reports the scanner as enabled.
			Assert.True(reader.ScannerEnable);
			reader.ScannerEnable = false;
			Assert.False(reader.ScannerEnable);
			reader.ScannerEnable = true;
			Assert.True(reader.ScannerEnable);
		}

		[Fact]
		public void PortsAreListedAndTheirSettingsKept()
		{
			BarcodeReader reader = Open();
			// NumgerOfPort is 2 here, so the array holds both ports.
			BarcodeReader.PortInfo[] ports = new BarcodeReader.PortInfo[reader.NumgerOfPort];
			reader.GetPortInfo(ports);

			Assert.Equal(new[] { 1, 2 }, new[] { ports[0].PortId, ports[1].PortId });
			Assert.Equal("External Scanner", ports[1].PortName);
			Assert.Equal("Disabled", ports[1].PortStateName);
			// An array too small for the ports leaves BCResult at -23 instead of throwing.
			reader.GetPortInfo(new BarcodeReader.PortInfo[1]);
			Assert.Equal(-23, MyHelper.BCResult);
			int id = 0;
			// Each iteration call returns 0 while it yields a port id, then 1 once past the last
			// one, which here comes after the ids of both ports.
			Assert.Equal(0, reader.GetFirstPortID(ref id));
			Assert.Equal(0, reader.GetNextPortID(ref id));
			Assert.Equal(2, id);
			Assert.Equal(1, reader.GetNextPortID(ref id));

			string name = null, type = null, state = null;
			int stateId = 0;
			Assert.Equal(0, reader.GetPortName(2, ref name));
			Assert.Equal("External Scanner", name);
			Assert.Equal(0, reader.SetPortDeviceType(2, "Imager2D"));
			Assert.Equal(0, reader.GetPortDeviceType(2, ref type));
			Assert.Equal("Imager2D", type);
			Assert.Equal(0, reader.SetPortState(2, (int)BarcodeReader.PortState.Inoperative));
			Assert.Equal(0, reader.GetPortState(2, ref stateId, ref state));
			Assert.Equal("Inoperative", state);
			// A state of 7 is refused with a nonzero result.
			Assert.NotEqual(0, reader.SetPortState(2, 7));
			// Port 2's settings persist beyond this reader, so they are restored for the other
			// tests.
			reader.SetPortState(2, (int)BarcodeReader.PortState.Disabled);
			reader.SetPortDeviceType(2, "Laser");
		}

		[Fact]
		public void ConfigValuesAreWrittenAndReadInTheirLayouts()
		{
			int handle = Open().CurrentBCHandle;
			int value = 0;
			// The two leading numbers select the setting; every raw read below echoes them at the
			// start of its answer.
			BarcodeReader.WriteConfigInfo(handle, 5, 6, 42);
			BarcodeReader.ReadConfigInfo(handle, 5, 6, ref value);
			Assert.Equal(42, value);

			byte[] answer = new byte[20];
			int size = answer.Length;
			BarcodeReader.WriteConfigInfoTwoBytes(handle, 5, 7, 1, 2);
			// size goes in as the buffer's capacity and comes back as the count written: the two
			// setting numbers followed by the two bytes.
			BarcodeReader.ReadConfigInfo(handle, 5, 7, answer, ref size);
			Assert.Equal(new byte[] { 5, 7, 1, 2 }, new ArraySegment<byte>(answer, 0, size));

			string text = null;
			BarcodeReader.WriteConfigInfoString(handle, 5, 8, "ABC");
			BarcodeReader.ReadConfigInfoString(handle, 5, 8, ref text);
			Assert.Equal("ABC", text);
			Assert.Equal(0, MyHelper.BCResult);
			// Reset because the previous read shrank size to 4.
			size = answer.Length;
			Assert.Equal(0, BarcodeReader.ReadConfigInfo(handle, new byte[] { 5, 8 }, 2, answer, ref size));
			// A string setting's raw layout is the two setting numbers, a two-byte length with the
			// high byte first (0, 3), then the characters.
			Assert.Equal(new byte[] { 5, 8, 0, 3, (byte)'A', (byte)'B', (byte)'C' }, new ArraySegment<byte>(answer, 0, size));
		}

		[Fact]
		public void StatusCommandsAreWrittenAndReadBack()
		{
			int handle = Open().CurrentBCHandle;
			byte[] answer = new byte[10];
			int size = answer.Length;
			// ReadStatus finds the command by the same two numbers passed as a 2-byte key, and its
			// answer repeats them before the value 3.
			BarcodeReader.WriteStatusCommand(handle, 9, 1, 3);

			Assert.Equal(0, BarcodeReader.ReadStatus(handle, new byte[] { 9, 1 }, 2, answer, ref size));
			Assert.Equal(new byte[] { 9, 1, 3 }, new ArraySegment<byte>(answer, 0, size));
		}

		[Fact]
		public void DisposeClosesTheScannerAndEndsTheWorker()
		{
			BarcodeReader reader = Open();
			int reads = 0;
			reader.BarcodeRead += (s, e) => reads++;
			reader.PostRead = true;
			// PostRead and a handler are set before Dispose, so the test shows that a later scan
			// is not delivered to them.
			reader.Dispose();
			// Removed so that the class Dispose does not dispose this reader again.
			readers.Remove(reader);
			Feed("scan 1 8 Code128 late");

			Assert.Equal(0, reader.CurrentBCHandle);
			// Pump runs its full 3 seconds here; a false result means no read arrived.
			Assert.False(Pump(() => reads > 0));
			// A reader opened after another was disposed still gets a handle, and disposing
			// through IDisposable also resets that handle to 0.
			BarcodeReader next = Open();
			Assert.NotEqual(0, next.CurrentBCHandle);
			((IDisposable)next).Dispose();
			Assert.Equal(0, next.CurrentBCHandle);
		}

		[Fact]
		public void ReadArgsKeepACopyOfTheData()
		{
			byte[] data = { 65, 66, 67 };
			// The constructor takes the data and a byte count. Only the first 2 bytes are kept, as
			// a copy, so changing data[0] afterwards leaves DataBuffer as 65, 66.
			BarcodeReadEventArgs args = new BarcodeReadEventArgs(data, 2, "AB", 0, 8, "Code128", 1, "Internal Scanner", "Imager");
			data[0] = 90;

			Assert.Equal(new byte[] { 65, 66 }, args.DataBuffer);
			// A byte count of 0 gives a null DataBuffer, not an empty array.
			Assert.Null(new BarcodeReadEventArgs(data, 0, "", 0, 8, "Code128", 1, "", "").DataBuffer);
		}
	}
}
