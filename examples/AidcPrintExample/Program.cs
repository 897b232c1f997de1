using System;
using System.Collections.Generic;
using System.IO;
using Honeywell.AIDC.CrossPlatform.Print;

namespace AidcPrintExample
{
	/// <summary>
	/// Does a caller's part with the cross-platform print library: prints lines in bold and underline,
	/// bar codes and an image on a line printer of a command profile, at a printer URI, reports the
	/// bytes written and the printer's status, then prints a label on a label printer.
	/// Usage: AidcPrintExample PROFILE.json PRINTERID URI [IMAGE] [LABELPRINTERID]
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
					printer.WriteBarcode(BarcodeSymbology.SYMBOLOGY_CODE39, "ABC123", 50, 10);
					printer.WriteBarcode(BarcodeSymbology.SYMBOLOGY_CODE128, "Code 128", 40, 0);
					if (args.Length > 3)
					{
						printer.WriteGraphic(args[3], ImageRotation.DEGREE_90, 8, 0, 0);
						printer.WriteGraphicBase64(Convert.ToBase64String(File.ReadAllBytes(args[3])), ImageRotation.DEGREE_0, 0, 16, 8);
					}
					printer.FormFeed();
					printer.Flush();
					Console.WriteLine("bytes written: " + printer.BytesWritten);
					Console.WriteLine("status: " + string.Join(",", printer.GetStatus()));
					printer.Disconnect();
				}
				if (args.Length > 4)
				{
					using (LabelPrinter labels = new LabelPrinter(profile, args[4], uri))
					{
						labels.Connect();
						labels.WriteLabel("Shipping", new Dictionary<string, string> { { "Name", "A. Smith" }, { "Street", "1 Main St" }, { "Parcel", "P-0042" } });
						labels.Flush();
						Console.WriteLine("label bytes written: " + labels.BytesWritten);
						labels.Disconnect();
					}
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
