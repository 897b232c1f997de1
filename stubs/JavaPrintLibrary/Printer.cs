// Replacement of the Java print library (not part of the product), the Java side of part 002's
// binding: the classes the binding names, with the members it calls, written from their callers.
// A printer reads its entry of the command profile, a plain JSON of its own:
//   { "PRINTERID": { "Init": "\u001b@", "LineEnd": "\r\n", "BoldOn": "\u001bE", ...,
//                    "Code39": "...{size}...{offset}...{data}...", "Graphic": "...{offset}...{width}...{height}...",
//                    "Status": "...", "Labels": { "FORMAT": "...{Variable}..." } } }
// and talks TCP to its URI, tcp://host:port. Each call becomes the profile's bytes for the printer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace com.honeywell.mobility.print
{
	public abstract class Printer
	{
		public class ExtraSettings
		{
			android.content.Context context;

			public ExtraSettings() { }
			public android.content.Context getContext() { return context; }
			public void setContext(android.content.Context value) { context = value; }
		}

		protected static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		protected readonly Dictionary<string, object> profile;
		readonly string host;
		readonly int port;
		TcpClient client;
		readonly List<byte> pending = new List<byte>();
		int bytesWritten;

		/// <summary>Takes the printer's entry of the profile and the address of its URI.</summary>
		protected Printer(string profileJson, string printerID, string printerURI, ExtraSettings settings)
		{
			Dictionary<string, object> printers;
			try
			{
				printers = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(profileJson);
			}
			catch (Exception e)
			{
				throw new PrinterException("Invalid command profile: " + e.Message, PrinterException.ERROR_FILE_INVALID);
			}
			object entry = null;
			if (printers == null || printerID == null || !printers.TryGetValue(printerID, out entry) || !(entry is Dictionary<string, object>))
				throw new PrinterException("The command profile has no printer " + printerID + ".", PrinterException.ERROR_INVALID_PRINTER_ID);
			profile = (Dictionary<string, object>)entry;
			Uri uri;
			if (!Uri.TryCreate(printerURI, UriKind.Absolute, out uri) || uri.Scheme != "tcp" || uri.Port <= 0)
				throw new PrinterException("Invalid printer URI " + printerURI + ".", PrinterException.ERROR_INVALID_NET_ADDRESS);
			host = uri.Host;
			port = uri.Port;
		}

		public void connect()
		{
			if (client != null) throw new PrinterException("Already connected.", PrinterException.ERROR_ALREADY_CONNECTED);
			try
			{
				client = new TcpClient(host, port);
			}
			catch (SocketException e)
			{
				throw new PrinterException("No connection to " + host + ":" + port + ": " + e.Message, PrinterException.ERROR_NO_CONNECTION);
			}
			send(command("Init"));
		}

		/// <summary>Sends what is pending and closes the connection; false when there was none.</summary>
		public bool disconnect()
		{
			if (client == null) return false;
			try
			{
				flush();
			}
			finally
			{
				client.Close();
				client = null;
			}
			return true;
		}

		public void close()
		{
			disconnect();
		}

		public void write(string text)
		{
			send(Latin1.GetBytes(text));
		}

		public void flush()
		{
			connected();
			try
			{
				client.GetStream().Write(pending.ToArray(), 0, pending.Count);
			}
			catch (IOException e)
			{
				throw new PrinterException("The connection failed: " + e.Message, PrinterException.ERROR_NO_CONNECTION);
			}
			bytesWritten += pending.Count;
			pending.Clear();
		}

		public void formFeed()
		{
			send(command("FormFeed"));
		}

		/// <summary>Bytes sent to the printer so far.</summary>
		public int getBytesWritten()
		{
			return bytesWritten;
		}

		/// <summary>
		/// Sends the profile's status query and gives the printer's answer, a byte an int: up to 2
		/// seconds for its first byte, then until the printer is quiet for 100 ms.
		/// </summary>
		public int[] getStatus()
		{
			byte[] query = command("Status");
			if (query.Length == 0) throw new PrinterException("The printer has no status query.", IPrinterProxy.ERROR_NOT_SUPPORTED);
			send(query);
			flush();
			List<int> answer = new List<int>();
			for (int waited = 0; client.Available == 0 && waited < 2000; waited += 20)
				Thread.Sleep(20);
			while (client.Available > 0)
			{
				while (client.Available > 0) answer.Add(client.GetStream().ReadByte());
				Thread.Sleep(100);
			}
			return answer.ToArray();
		}

		/// <summary>Adds bytes to what is pending for the printer.</summary>
		protected void send(byte[] data)
		{
			connected();
			pending.AddRange(data);
		}

		/// <summary>The bytes of a command of the profile, none when the printer has no such command.</summary>
		protected byte[] command(string name)
		{
			object text;
			return Latin1.GetBytes(profile.TryGetValue(name, out text) ? (text as string ?? "") : "");
		}

		void connected()
		{
			if (client == null) throw new PrinterException("Not connected.", PrinterException.ERROR_NO_CONNECTION);
		}
	}
}
