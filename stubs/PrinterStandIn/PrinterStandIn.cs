// Stand-in for a printer device (not part of the product): listens on a loopback TCP port, keeps
// every byte it receives in a file, and answers what it was told at its start: when the data a
// connection has sent so far holds a trigger once more, the trigger's answer is sent back.
//   PrinterStandIn.exe PORT OUTFILE [TRIGGER=ANSWER ...]
// Triggers and answers take escapes such as \r, \n and \x1B; port 0 picks a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs
{
	public class PrinterStandIn : IDisposable
	{
		static readonly Encoding Bytes = Encoding.GetEncoding(28591);
		readonly TcpListener listener;
		readonly string outputFile;
		readonly List<KeyValuePair<string, string>> answers = new List<KeyValuePair<string, string>>();
		readonly StringBuilder received = new StringBuilder();

		public PrinterStandIn(int port, string outputFile, params string[] rules)
		{
			this.outputFile = outputFile;
			File.WriteAllBytes(outputFile, new byte[0]);
			foreach (string rule in rules)
			{
				int split = rule.IndexOf('=');
				answers.Add(new KeyValuePair<string, string>(Regex.Unescape(rule.Substring(0, split)), Regex.Unescape(rule.Substring(split + 1))));
			}
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>The port it listens on.</summary>
		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		/// <summary>Everything received so far, one char a byte.</summary>
		public string Received { get { lock (received) return received.ToString(); } }

		public void Dispose()
		{
			listener.Stop();
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void Serve(TcpClient client)
		{
			string connection = "";
			Dictionary<string, int> answered = new Dictionary<string, int>();
			byte[] chunk = new byte[4096];
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				int count;
				while ((count = stream.Read(chunk, 0, chunk.Length)) > 0)
				{
					lock (received)
					{
						received.Append(Bytes.GetString(chunk, 0, count));
						using (FileStream file = new FileStream(outputFile, FileMode.Append))
							file.Write(chunk, 0, count);
					}
					connection += Bytes.GetString(chunk, 0, count);
					foreach (KeyValuePair<string, string> answer in answers)
					{
						int seen = Regex.Matches(connection, Regex.Escape(answer.Key)).Count, done;
						answered.TryGetValue(answer.Key, out done);
						for (; done < seen; done++)
						{
							byte[] reply = Bytes.GetBytes(answer.Value);
							stream.Write(reply, 0, reply.Length);
						}
						answered[answer.Key] = done;
					}
				}
			}
		}

		static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: PrinterStandIn PORT OUTFILE [TRIGGER=ANSWER ...]");
				return;
			}
			string[] rules = new string[args.Length - 2];
			Array.Copy(args, 2, rules, 0, rules.Length);
			PrinterStandIn printer = new PrinterStandIn(int.Parse(args[0]), args[1], rules);
			Console.WriteLine("printer stand-in listening on 127.0.0.1:" + printer.Port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
