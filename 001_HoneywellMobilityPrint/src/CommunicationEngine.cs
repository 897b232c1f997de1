using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Honeywell.Mobility.Print
{
	/// <summary>
	/// Talks to the printer of one entry of the XML configuration file: reads the configuration
	/// through ImportPrinterConfig, keeps the pending buffer and writes it to the printer's port.
	/// </summary>
	internal class CommunicationEngine
	{
		#region Members
		internal PrinterSettings printerSettings = new PrinterSettings();
		internal PortSettings portSettings = new PortSettings();
		private List<MsgSettings> msgSettings = new List<MsgSettings>();
		private List<StatusSettings> statusSettings = new List<StatusSettings>();
		private List<byte> buffer = new List<byte>();
		private List<byte> backupBuffer = new List<byte>();
		private Stream portStream;
		private TcpClient tcpClient;
		private SerialPort serialPort;
		private static bool stillPrinting;
		#endregion Members

		#region Constructor
		/// <summary>
		/// Reads the settings of one printer entry.
		/// </summary>
		/// <param name="FileName">Path and name of the xml configuration file</param>
		/// <param name="PrinterID">Entry name of the printer in the configuration file</param>
		public CommunicationEngine(string FileName, string PrinterID)
		{
			ImportPrinterConfig.ParseXML(FileName, PrinterID, ref printerSettings, ref portSettings, ref msgSettings, ref statusSettings);
		}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Set by LinePrinter; while false, pending data is dropped instead of sent.
		/// </summary>
		public static bool StillPrinting
		{
			get
			{
				return stillPrinting;
			}
			set
			{
				stillPrinting = value;
			}
		}

		/// <summary>
		/// Lines on a page, 0 when the page length is not defined.
		/// </summary>
		public uint PrintableLines
		{
			get
			{
				return (uint)Math.Max(0, Number(printerSettings.PrintableLines, 0));
			}
		}

		/// <summary>
		/// FILE when the printer entry names a file, else the port entry's text.
		/// </summary>
		private string PortName
		{
			get
			{
				if (printerSettings.FileName.Get().Length > 0) return "FILE";
				return portSettings.Port.GetStr().ToUpper();
			}
		}

		public bool IsCapableOfBoldOn { get { return printerSettings.BoldOnSeq.Get().Length > 0; } }
		public bool IsCapableOfBoldOff { get { return printerSettings.BoldOffSeq.Get().Length > 0; } }
		public bool IsCapableOfItalicOn { get { return printerSettings.ItalicOnSeq.Get().Length > 0; } }
		public bool IsCapableOfItalicOff { get { return printerSettings.ItalicOffSeq.Get().Length > 0; } }
		public bool IsCapableOfUnderlineOn { get { return printerSettings.UnderlineOnSeq.Get().Length > 0; } }
		public bool IsCapableOfUnderlineOff { get { return printerSettings.UnderlineOffSeq.Get().Length > 0; } }
		public bool IsCapableOfStrikeOutOn { get { return printerSettings.StrikeOutOnSeq.Get().Length > 0; } }
		public bool IsCapableOfStrikeOutOff { get { return printerSettings.StrikeOutOffSeq.Get().Length > 0; } }
		public bool IsCapableOfNormal { get { return printerSettings.NormalFontSeq.Get().Length > 0; } }
		public bool IsCapableOfDoubleWide { get { return printerSettings.DoubleWideFontSeq.Get().Length > 0; } }
		public bool IsCapableOfCompress { get { return printerSettings.CompressFontSeq.Get().Length > 0; } }
		public bool IsCapableOfFormFeed { get { return printerSettings.FormFeedSeq.Get().Length > 0; } }
		#endregion Properties

		#region Methods
		/// <summary>
		/// Return printer list from config file.
		/// </summary>
		/// <param name="FileName">Configuration filename</param>
		/// <returns>entry names and display names</returns>
		public static string[,] EnumeratePrinters(string FileName)
		{
			return ImportPrinterConfig.EnumeratePrinters(FileName);
		}

		/// <summary>
		/// Opens the printer's port and sends its startup characters and init sequence. The port
		/// arguments are already in portSettings (LinePrinter's CommunicationSetup puts them there).
		/// </summary>
		public void InitializePort(string portStr, int newPort)
		{
			OpenPort(MethodIdentification.InitializePort);
			byte[] startup = printerSettings.StartupChars.Get();
			for (int i = Number(printerSettings.StartupCharsRepeat, 1); i > 0; i--)
				WritePort(startup, MethodIdentification.InitializePort);
			Thread.Sleep(Number(printerSettings.StartupDelay, 0));
			WritePort(printerSettings.InitSeq.Get(), MethodIdentification.InitializePort);
		}//end InitializePort

		/// <summary>
		/// Sends what is pending and the shutdown characters, then closes the port.
		/// </summary>
		public void ClosePort()
		{
			if (portStream == null) return;
			try
			{
				Flush();
				byte[] shutdown = printerSettings.ShutdownChars.Get();
				for (int i = Number(printerSettings.ShutdownCharsRepeat, 1); i > 0; i--)
					WritePort(shutdown, MethodIdentification.ClosePort);
				Thread.Sleep(Number(printerSettings.ShutdownDelay, 0));
			}
			finally
			{
				ClosePortStreams();
			}
		}//end ClosePort

		/// <summary>
		/// Writes the pending buffer to the port and empties it, then reads what the printer has
		/// answered so far and raises Warning for each of its Notification messages found there.
		/// </summary>
		public void Flush()
		{
			if (stillPrinting && portStream != null)
				WritePort(buffer.ToArray(), MethodIdentification.Flush);
			buffer.Clear();
			byte[] answer = (portStream != null) ? ReadAvailable() : new byte[0];
			foreach (MsgSettings msg in msgSettings)
				if (MsgFound(answer, msg) && Warning != null)
					Warning(this, new WarningEventArgs(msg.ErrLevel, msg.ErrNum));
		}//end Flush

		/// <summary>
		/// Prints an image file in the printer's graphics mode: GraphModeInitSeq, then for each pass
		/// of GraphNumPins dot rows GraphPrefixSeq, the number of columns (low byte, high byte), one
		/// column after the other (GraphNumPins / 8 bytes each, top dot in the high bit) and
		/// GraphPostfixSeq, then GraphModeExitSeq. The image starts GraphCharWidth dots per column
		/// after the first one, is cut to widthPixels and GraphXDots, and to heightLines lines of
		/// GraphCharHeight dots when that is set.
		/// </summary>
		/// <returns>number of bytes sent</returns>
		public int Bitmap(uint startCol, uint heightLines, uint widthPixels, string fileName)
		{
			List<byte> data = new List<byte>(printerSettings.GraphModeInitSeq.Get());
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(fileName))
			{
				int pins = Number(printerSettings.GraphNumPins, 8);
				int offset = (startCol > 1) ? (int)(startCol - 1) * Number(printerSettings.GraphCharWidth, 0) : 0;
				int width = Math.Min((int)widthPixels, image.Width);
				if (printerSettings.GraphXDots.GetStr().Length > 0)
					width = Math.Min(width, Number(printerSettings.GraphXDots, 0) - offset);
				int rows = image.Height;
				if (Number(printerSettings.GraphCharHeight, 0) > 0)
					rows = Math.Min(rows, (int)heightLines * Number(printerSettings.GraphCharHeight, 0));
				int columns = offset + Math.Max(0, width);
				for (int top = 0; top < rows; top += pins)
				{
					data.AddRange(printerSettings.GraphPrefixSeq.Get());
					data.Add((byte)(columns & 0xFF));
					data.Add((byte)(columns >> 8));
					for (int x = 0; x < columns; x++)
					{
						for (int pin = 0; pin < pins; pin += 8)
						{
							byte dots = 0;
							for (int bit = 0; bit < 8 && pin + bit < pins; bit++)
							{
								int y = top + pin + bit;
								if (x >= offset && y < rows)
								{
									System.Drawing.Color c = image.GetPixel(x - offset, y);
									if (c.A >= 128 && (c.R * 299 + c.G * 587 + c.B * 114) < 128000)
										dots |= (byte)(0x80 >> bit);
								}
							}
							data.Add(dots);
						}
					}
					data.AddRange(printerSettings.GraphPostfixSeq.Get());
				}
			}
			data.AddRange(printerSettings.GraphModeExitSeq.Get());
			WriteByteArray(data.ToArray());
			Flush();
			return data.Count;
		}//end Bitmap

		/// <summary>
		/// Asks the printer with each command of its GetStatusSettings entry: StatusInit, a wait of
		/// StatusInitDelay ms, StatusPrefix, GetStatusCommand and StatusPostfix, a wait of
		/// StatusCommandDelay ms, then its answer is read.
		/// </summary>
		/// <returns>ErrNo of each message the answers match; null for a FILE printer</returns>
		public int[] GetStatus(string portStr, int newPort)
		{
			if (PortName == "FILE") return null;
			List<int> found = new List<int>();
			OpenPort(MethodIdentification.GetStatus);
			try
			{
				foreach (StatusSettings status in statusSettings)
				{
					byte[] answer = Query(status.StatusInit, status.StatusInitDelay, status.StatusPrefix,
						status.GetStatusCommand, status.StatusPostfix, status.StatusCommandDelay, MethodIdentification.GetStatus);
					foreach (MsgSettings msg in status.msgSettings)
						if (MsgFound(answer, msg)) found.Add(msg.ErrNum);
				}
			}
			finally
			{
				ClosePortStreams();
			}
			return found.ToArray();
		}//end GetStatus

		/// <summary>
		/// Asks the printer for its configuration: ConfigInit, a wait of ConfigInitDelay ms,
		/// ConfigPrefix, ConfigCommand and ConfigPostfix, a wait of ConfigCommandDelay ms, then its
		/// answer is read.
		/// </summary>
		/// <returns>the printer's answer; null for a FILE printer</returns>
		public string GetConfiguration(string portStr, int newPort)
		{
			if (PortName == "FILE") return null;
			OpenPort(MethodIdentification.GetConfiguration);
			try
			{
				byte[] answer = Query(printerSettings.ConfigInit, printerSettings.ConfigInitDelay, printerSettings.ConfigPrefix,
					printerSettings.ConfigCommand, printerSettings.ConfigPostfix, printerSettings.ConfigCmdDelay, MethodIdentification.GetConfiguration);
				return Encoding.GetEncoding(28591).GetString(answer);
			}
			finally
			{
				ClosePortStreams();
			}
		}//end GetConfiguration

		/// <summary>
		/// Reads what the printer sent after a warning.
		/// </summary>
		/// <returns>the printer's text; null for a FILE printer</returns>
		public string GetResponse()
		{
			if (PortName == "FILE" || portStream == null) return null;
			Thread.Sleep(50);
			return Encoding.GetEncoding(28591).GetString(ReadAvailable());
		}//end GetResponse

		#region Pending buffer
		/// <summary>
		/// Adds characters to the pending buffer, two bytes each when the printer is set to Unicode.
		/// </summary>
		/// <returns>number of bytes added</returns>
		public int WriteCharArray(char[] chars)
		{
			Encoding enc = printerSettings.Unicode.GetStr().ToUpper().StartsWith("Y") ? Encoding.Unicode : Encoding.GetEncoding(28591);
			return WriteByteArray(enc.GetBytes(chars));
		}

		/// <returns>number of bytes added</returns>
		public int WriteByteArray(byte[] bytes)
		{
			buffer.AddRange(bytes);
			return bytes.Length;
		}

		/// <summary>
		/// Drops what is pending.
		/// </summary>
		public void ResetBuffer()
		{
			buffer.Clear();
		}

		/// <summary>
		/// Sets what is pending aside and starts an empty buffer.
		/// </summary>
		public void BackupBuffer()
		{
			backupBuffer = new List<byte>(buffer);
			buffer.Clear();
		}

		/// <summary>
		/// Puts what was set aside back after what is pending.
		/// </summary>
		public void RestoreBuffer()
		{
			buffer.AddRange(backupBuffer);
			backupBuffer.Clear();
		}
		#endregion Pending buffer

		#region Sequences
		public int SendBoldOnSeq() { return SendSeq(printerSettings.BoldOnSeq); }
		public int SendBoldOffSeq() { return SendSeq(printerSettings.BoldOffSeq); }
		public int SendItalicOnSeq() { return SendSeq(printerSettings.ItalicOnSeq); }
		public int SendItalicOffSeq() { return SendSeq(printerSettings.ItalicOffSeq); }
		public int SendUnderlineOnSeq() { return SendSeq(printerSettings.UnderlineOnSeq); }
		public int SendUnderlineOffSeq() { return SendSeq(printerSettings.UnderlineOffSeq); }
		public int SendStrikeOutOnSeq() { return SendSeq(printerSettings.StrikeOutOnSeq); }
		public int SendStrikeOutOffSeq() { return SendSeq(printerSettings.StrikeOutOffSeq); }
		public int SendNormalFontSeq() { return SendSeq(printerSettings.NormalFontSeq); }
		public int SendDoubleWideSeq() { return SendSeq(printerSettings.DoubleWideFontSeq); }
		public int SendCompressFontSeq() { return SendSeq(printerSettings.CompressFontSeq); }
		public int SendFormFeedSeq() { return SendSeq(printerSettings.FormFeedSeq); }
		public int SendCrLfSeq() { return SendSeq(printerSettings.CrLfSeq); }

		/// <summary>
		/// Adds the bytes of a sequence setting to the pending buffer.
		/// </summary>
		/// <returns>number of bytes added</returns>
		private int SendSeq(PrinterSetting seq)
		{
			return WriteByteArray(seq.Get());
		}
		#endregion Sequences

		#region Port
		/// <summary>
		/// Opens the port the configuration names: a file (FILE), TCP to IPADDRESS:IPPORT (WIFI) or
		/// a serial port (COMn). The other port types need device stacks this library does not have.
		/// </summary>
		private void OpenPort(MethodIdentification methodId)
		{
			string port = PortName;
			try
			{
				if (port == "FILE")
				{
					portStream = new FileStream(printerSettings.FileName.GetStr(), FileMode.Create, FileAccess.Write, FileShare.Read);
				}
				else if (port == "WIFI")
				{
					for (int retries = Number(portSettings.IPConnectRetries, 0); tcpClient == null; retries--)
					{
						try
						{
							tcpClient = new TcpClient(portSettings.IPAddress.GetStr(), Number(portSettings.IPPort, 0));
						}
						catch (SocketException)
						{
							if (retries <= 0) throw;
							Thread.Sleep(Number(portSettings.IPConnectRetryDelay, 0));
						}
					}
					portStream = tcpClient.GetStream();
				}
				else if (port.StartsWith("COM"))
				{
					serialPort = new SerialPort(portSettings.Port.GetStr(), Number(portSettings.Baud, 9600));
					string parity = portSettings.Parity.GetStr().ToUpper();
					serialPort.Parity = (parity.Length > 0) ? (Parity)Math.Max(0, "NOEMS".IndexOf(parity[0])) : Parity.None;
					serialPort.DataBits = Number(portSettings.DataBits, 8);
					string stopBits = portSettings.StopBits.GetStr();
					serialPort.StopBits = stopBits.StartsWith("2") ? StopBits.Two : (stopBits.StartsWith("1.5") || stopBits == "15") ? StopBits.OnePointFive : StopBits.One;
					if (IsOn(portSettings.XOnXOff))
						serialPort.Handshake = IsOn(portSettings.CTS) ? Handshake.RequestToSendXOnXOff : Handshake.XOnXOff;
					else if (IsOn(portSettings.CTS))
						serialPort.Handshake = Handshake.RequestToSend;
					serialPort.DtrEnable = IsOn(portSettings.DTR);
					serialPort.RtsEnable = IsOn(portSettings.RTS);
					serialPort.Open();
					portStream = serialPort.BaseStream;
				}
				else
				{
					throw new CommunicationEngineException(
						CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
						LinePrinterException.ERROR_NOT_SUPPORTED,
						methodId, port, "Port " + port + " is not available.");
				}
			}
			catch (CommunicationEngineException)
			{
				throw;
			}
			catch (Exception e)
			{
				ClosePortStreams();
				throw new CommunicationEngineException(
					CommunicationEngineException.ErrorTypes.PRINTER_ERROR,
					LinePrinterException.COR_E_IO,
					methodId, port, e.Message, e);
			}
		}//end OpenPort

		private void WritePort(byte[] bytes, MethodIdentification methodId)
		{
			if (bytes.Length == 0) return;
			try
			{
				portStream.Write(bytes, 0, bytes.Length);
				portStream.Flush();
			}
			catch (Exception e)
			{
				throw new CommunicationEngineException(
					CommunicationEngineException.ErrorTypes.PRINTER_ERROR,
					LinePrinterException.COR_E_IO,
					methodId, PortName, e.Message, e);
			}
		}//end WritePort

		/// <summary>
		/// Reads what the printer has sent so far, without waiting.
		/// </summary>
		private byte[] ReadAvailable()
		{
			List<byte> answer = new List<byte>();
			byte[] chunk = new byte[512];
			int count;
			while ((count = (tcpClient != null) ? tcpClient.Available : (serialPort != null) ? serialPort.BytesToRead : 0) > 0)
			{
				count = portStream.Read(chunk, 0, Math.Min(count, chunk.Length));
				if (count <= 0) break;
				for (int i = 0; i < count; i++) answer.Add(chunk[i]);
			}
			return answer.ToArray();
		}//end ReadAvailable

		/// <summary>
		/// Sends init, waits initDelay ms, sends prefix, command and postfix, waits commandDelay ms
		/// and reads the answer: up to ReadTotalTimeoutConstant ms (2000 when not set) for its first
		/// byte, then until the printer is quiet for 100 ms.
		/// </summary>
		private byte[] Query(PrinterSetting init, PrinterSetting initDelay, PrinterSetting prefix,
			PrinterSetting command, PrinterSetting postfix, PrinterSetting commandDelay, MethodIdentification methodId)
		{
			WritePort(init.Get(), methodId);
			Thread.Sleep(Number(initDelay, 0));
			List<byte> request = new List<byte>(prefix.Get());
			request.AddRange(command.Get());
			request.AddRange(postfix.Get());
			WritePort(request.ToArray(), methodId);
			Thread.Sleep(Number(commandDelay, 0));
			List<byte> answer = new List<byte>();
			DateTime end = DateTime.Now.AddMilliseconds(Number(portSettings.ReadTotalTimeoutConstant, 2000));
			while (answer.Count == 0 && DateTime.Now < end)
			{
				Thread.Sleep(20);
				answer.AddRange(ReadAvailable());
			}
			for (byte[] more = answer.ToArray(); more.Length > 0; answer.AddRange(more))
			{
				Thread.Sleep(100);
				more = ReadAvailable();
			}
			if (answer.Count == 0)
				throw new CommunicationEngineException(
					CommunicationEngineException.ErrorTypes.RESPONSE_ERROR,
					LinePrinterException.COR_E_IO,
					methodId, PortName, "No answer from the printer.");
			return answer.ToArray();
		}//end Query

		/// <summary>
		/// Whether the printer's answer holds a message: anywhere (MsgSearch 1) or at its start (MsgSearch 0).
		/// </summary>
		private static bool MsgFound(byte[] answer, MsgSettings msg)
		{
			PrinterSetting text = new PrinterSetting();
			text.Put(msg.ErrPrinterMsg);
			byte[] wanted = text.Get();
			if (wanted.Length == 0) return false;
			int last = (msg.ErrMsgSearch == 0) ? 0 : answer.Length - wanted.Length;
			for (int start = 0; start <= last; start++)
			{
				int i = 0;
				while (i < wanted.Length && start + i < answer.Length && answer[start + i] == wanted[i]) i++;
				if (i == wanted.Length) return true;
			}
			return false;
		}//end MsgFound

		private void ClosePortStreams()
		{
			if (portStream != null) portStream.Close();
			if (tcpClient != null) tcpClient.Close();
			if (serialPort != null) serialPort.Close();
			portStream = null;
			tcpClient = null;
			serialPort = null;
		}
		#endregion Port

		/// <summary>
		/// Gets a numeric setting, or the default when it is not set or not a number.
		/// </summary>
		private static int Number(PrinterSetting setting, int defaultValue)
		{
			int value;
			return int.TryParse(setting.GetStr().Trim(), out value) ? value : defaultValue;
		}

		/// <summary>
		/// Whether a port switch such as CTS or XONXOFF is on (1, Y, YES, TRUE or ON).
		/// </summary>
		private static bool IsOn(PrinterSetting setting)
		{
			string value = setting.GetStr().Trim().ToUpper();
			return value == "1" || value.StartsWith("Y") || value == "TRUE" || value == "ON";
		}
		#endregion Methods

		#region Enums
		public enum MethodIdentification
		{
			CommunicationEngine,
			EnumeratePrinters,
			InitializePort,
			ClosePort,
			Flush,
			GetStatus,
			GetConfiguration,
		}//end MethodIdentification enum
		#endregion Enums

		#region Events
		/// <summary>
		/// Raised when the printer answers with one of its Notification messages.
		/// </summary>
		public event WarningEventHandler Warning;

		public delegate void WarningEventHandler(object sender, WarningEventArgs e);

		/// <summary>
		/// Level and number of the Notification message the printer answered with.
		/// </summary>
		public class WarningEventArgs : EventArgs
		{
			public int errLevel;
			public int errNum;

			public WarningEventArgs(int level, int num)
			{
				errLevel = level;
				errNum = num;
			}
		}//end class WarningEventArgs
		#endregion Events
	}//end class CommunicationEngine
}
