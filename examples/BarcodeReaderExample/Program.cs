/*
 * Opens a BarcodeReader on the device name given (default "All"), prints its ports, and tries out
 * port and config calls. It then prints each read, port notification and error inside a Windows
 * Forms message loop. A Forms timer set to 2000 ms ends that loop through Application.ExitThread.
 * Most calls report through MyHelper.BCResult, which keeps only the last call's code, so it is
 * printed right after the call it belongs to. The reader is disposed once the loop returns.
 */
using System;
using System.Windows.Forms;
using Honeywell.Mobility.DataCollection;

namespace BarcodeReaderExample
{
	/// <summary>
	/// Does a caller's part with the BarcodeReader component: opens the reader on the UI thread,
	/// lists its ports, reads and writes a few settings, then prints each scan, port change and
	/// error until no event came for two seconds.
	/// Usage: BarcodeReaderExample [DEVICENAME]   (the scanner's feed is named by ITCSCAN_FEED)
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			BarcodeReader reader = new BarcodeReader(args.Length > 0 ? args[0] : "All", 2048);
			Console.WriteLine("opened: handle {0}, result {1}, {2} ports", reader.CurrentBCHandle, MyHelper.BCResult, reader.NumgerOfPort);
			// A handle of 0 means the open did not succeed; the BCResult printed above holds its
			// code.
			if (reader.CurrentBCHandle == 0) return;

			// The array is sized from NumgerOfPort before GetPortInfo fills it, so both must agree
			// on the port count.
			BarcodeReader.PortInfo[] ports = new BarcodeReader.PortInfo[reader.NumgerOfPort];
			reader.GetPortInfo(ports);
			foreach (BarcodeReader.PortInfo port in ports)
				Console.WriteLine("port {0}: {1}, {2}, {3} ({4})", port.PortId, port.PortName, port.PortDeviceType, port.PortStateName, port.PortStateId);
			Settings(reader);

			Timer idle = new Timer { Interval = 2000 };
			idle.Tick += (s, e) => Application.ExitThread();
			reader.BarcodeRead += (s, e) =>
			{
				Console.WriteLine("read: '{0}' ({1} bytes) {2} ({3}) on port {4} {5} [{6}]", e.StrBarcodeData, e.BytesInBuffer,
					e.SymbologyName, e.SymbologyId, e.PortId, e.PortName, e.PortDeviceType);
				// Stop then Start puts the two-second countdown back to its beginning, so only two
				// seconds with no event of any of the three kinds end the loop.
				idle.Stop(); idle.Start();
			};
			reader.ScannerNotify += (s, e) =>
			{
				Console.WriteLine("notify: port {0} {1} [{2}] is {3} ({4})", e.PortId, e.PortName, e.PortDeviceType, e.PortStateName, e.PortStateId);
				idle.Stop(); idle.Start();
			};
			reader.BarcodeReadError += (s, e) =>
			{
				Console.WriteLine("error: {0} {1}", e.ErrorValue, e.ErrorMessage);
				idle.Stop(); idle.Start();
			};
			reader.PostRead = true;
			idle.Start();
			// The Forms timer ticks only through this message loop; without Application.Run the
			// Tick that calls ExitThread would never fire.
			Application.Run();
			reader.Dispose();
			Console.WriteLine("closed");
		}

		/// <summary>
		/// The port and config jobs: scanner enable, port state and device type, config values of
		/// each layout, and a status command.
		/// </summary>
		static void Settings(BarcodeReader reader)
		{
			int handle = reader.CurrentBCHandle;
			Console.WriteLine("ScannerEnable: {0}", reader.ScannerEnable);
			// The scanner is switched off and read back, then switched on again so it is enabled
			// before the event loop starts.
			reader.ScannerEnable = false;
			Console.WriteLine("ScannerEnable after writing false: {0}", reader.ScannerEnable);
			reader.ScannerEnable = true;

			int first = 0, next = 0, stateId = 0;
			string name = "", type = "", state = "";
			reader.GetFirstPortID(ref first);
			next = first;
			// next starts as a copy of first so GetNextPortID moves it on one port; a result of 1
			// means first was already the last port.
			Console.WriteLine("first port {0}, next port result {1} id {2}", first, reader.GetNextPortID(ref next), next);
			reader.GetPortName(first, ref name);
			reader.SetPortDeviceType(first, "Imager2D");
			reader.GetPortDeviceType(first, ref type);
			// The first port is made inoperative only long enough to read its state back, then
			// enabled again.
			reader.SetPortState(first, (int)BarcodeReader.PortState.Inoperative);
			reader.GetPortState(first, ref stateId, ref state);
			Console.WriteLine("port {0} {1}: device type {2}, state {3} ({4})", first, name, type, state, stateId);
			reader.SetPortState(first, (int)BarcodeReader.PortState.Enabled);

			int value = 0;
			// The static config calls take the raw handle, not the reader; each write is read back
			// with the same two leading bytes so the printout shows whether the value was kept.
			BarcodeReader.WriteConfigInfo(handle, 5, 6, 42);
			BarcodeReader.ReadConfigInfo(handle, 5, 6, ref value);
			Console.WriteLine("config 5/6 byte: {0}", value);
			BarcodeReader.WriteConfigInfoTwoBytes(handle, 5, 7, 1, 2);
			byte[] answer = new byte[10];
			int size = answer.Length;
			// size goes in as answer's length, 10, and comes back as the count of bytes to print,
			// which is why it is reset at the next status read.
			BarcodeReader.ReadConfigInfo(handle, 5, 7, answer, ref size);
			Console.WriteLine("config 5/7 two bytes: {0}", BitConverter.ToString(answer, 0, size));
			string text = "";
			BarcodeReader.WriteConfigInfoString(handle, 5, 8, "Honeywell");
			BarcodeReader.ReadConfigInfoString(handle, 5, 8, ref text);
			Console.WriteLine("config 5/8 string: '{0}', result {1}", text, MyHelper.BCResult);
			BarcodeReader.WriteStatusCommand(handle, 9, 1, 3);
			size = answer.Length;
			int result = BarcodeReader.ReadStatus(handle, new byte[] { 9, 1 }, 2, answer, ref size);
			Console.WriteLine("status 9/1: {0}, result {1}", BitConverter.ToString(answer, 0, size), result);
		}
	}
}
