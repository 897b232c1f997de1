using System;
using Honeywell.AIDC.CrossPlatform.Print;

namespace AidcPrintExample
{
	/// <summary>
	/// Does a caller's part with the cross-platform print library: prints lines in bold and underline
	/// on a line printer of a command profile, at a printer URI, and reports the bytes written.
	/// Usage: AidcPrintExample PROFILE.json PRINTERID URI
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			string profile = args.Length > 0 ? args[0] : "PrinterProfile.json";
			string printerID = args.Length > 1 ? args[1] : "LinePrinter1";
			string uri = args.Length > 2 ? args[2] : "tcp://127.0.0.1:9100";
			try
			{
				using (LinePrinter printer = new LinePrinter(profile, printerID, uri))
				{
					printer.Connect();
					printer.Bold = true;
					printer.WriteLine("Bold line");
					printer.Bold = false;
					printer.Underline = true;
					printer.Write("Underlined");
					printer.Underline = false;
					printer.NewLine(2);
					printer.WriteLine("Plain line");
					printer.FormFeed();
					printer.Flush();
					Console.WriteLine("bytes written: " + printer.BytesWritten);
					printer.Disconnect();
				}
				return 0;
			}
			catch (PrinterException e)
			{
				Console.WriteLine("PrinterException 0x{0:X8}: {1}", e.ErrorCode, e.Message);
				Com.Honeywell.Mobility.Print.PrinterException inner = e.InnerException as Com.Honeywell.Mobility.Print.PrinterException;
				if (inner != null)
					Console.WriteLine("  from the Java side: 0x{0:X8} {1}", inner.ErrorCode, inner.Message);
				return 1;
			}
		}
	}
}
