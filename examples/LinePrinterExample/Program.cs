using System;
using Honeywell.Mobility.Print;

namespace LinePrinterExample
{
	/// <summary>
	/// Does a caller's part with the LinePrinter component: lists the printers of a config file,
	/// prints a job of more than one page with a header and a footer, and for a printer with a port
	/// asks for its status and configuration.
	/// Usage: LinePrinterExample CONFIG.XML PRINTERID [ip=ADDRESS] [port=N] [bitmap=FILE] [cancel] [nowarn]
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			string config = args.Length > 0 ? args[0] : "LinePrinterConfig.xml";
			string ip = Option(args, "ip=");
			string port = Option(args, "port=");
			string bitmap = Option(args, "bitmap=");
			bool cancel = Array.IndexOf(args, "cancel") >= 0;
			try
			{
				string[,] printers = LinePrinter.EnumeratePrinters(config);
				for (int i = 0; i < printers.GetLength(0); i++)
					Console.WriteLine("printer: {0} ({1})", printers[i, 0], printers[i, 1]);
				string printerID = args.Length > 1 ? args[1] : printers[0, 0];

				LinePrinter lp = new LinePrinter(config, printerID);
				lp.StatusMessageEventEx += (s, e) => Console.WriteLine("status: " + e.MessageType);
				lp.HeaderEventEx += (s, e) => lp.WriteLn("== " + printerID + " page " + lp.PageNumber + " ==");
				lp.FooterEventEx += (s, e) => lp.WriteLn("-- end of page " + lp.PageNumber + " --");
				if (Array.IndexOf(args, "nowarn") < 0)
					lp.WarningMessageEventEx += (s, e) => Console.WriteLine("warning: {0} on {1}", e.ErrorCode, e.DeviceType);

				if (port != null) lp.Open(ip, int.Parse(port));
				else if (ip != null) lp.Open(ip);
				else lp.Open();
				for (int line = 1; line <= 17; line++)
				{
					if (line % 3 == 0) lp.BoldOn();
					if (line % 4 == 0) lp.UnderlineOn();
					lp.Write("Line " + line);
					lp.Normal();
					lp.NewLine();
					if (cancel && line == 5) lp.Cancel();
				}
				lp.NoOrphan(4, LinePrinter.OrphanMode.OM_CURRENT);
				for (int line = 1; line <= 4; line++)
					lp.WriteLn("Group line " + line);
				if (bitmap != null)
					Console.WriteLine("bitmap bytes: " + lp.Bitmap(2, 1, 64, bitmap));
				lp.FormFeed();
				lp.Close();

				if (args.Length > 1)
				{
					int[] status = lp.GetStatus();
					Console.WriteLine("status messages: " + (status == null ? "none (FILE)" : string.Join(",", status)));
					string configuration = lp.GetConfiguration();
					Console.WriteLine("configuration: " + (configuration == null ? "none (FILE)" : configuration.Trim()));
				}
				return 0;
			}
			catch (LinePrinterException e)
			{
				Console.WriteLine("LinePrinterException: {0} {1} in {2} on port {3}: {4}",
					e.ErrorType, e.ErrorCode, e.MethodName, e.PortName, e.Message);
				return 1;
			}
		}

		static string Option(string[] args, string name)
		{
			foreach (string arg in args)
				if (arg.StartsWith(name)) return arg.Substring(name.Length);
			return null;
		}
	}
}
