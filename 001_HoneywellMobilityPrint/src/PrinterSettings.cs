using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Honeywell.Mobility.Print
{
	/// <summary>
	/// One value of the XML configuration, kept as the text of its attribute. A sequence such as
	/// "0x0D,0x0A" or "12,13,10" is a list of byte values; any other text stands for its own
	/// characters.
	/// </summary>
	internal class PrinterSetting
	{
		private string text = "";

		/// <summary>
		/// Stores the attribute text; null is kept as an empty string.
		/// </summary>
		/// <param name="value">attribute text</param>
		public void Put(string value)
		{
			text = (value == null) ? "" : value;
		}

		/// <summary>
		/// Gets the value as the bytes it stands for, empty when the setting is not set.
		/// </summary>
		/// <returns>byte values of a sequence, or the characters of any other text</returns>
		public byte[] Get()
		{
			string[] items = text.Split(',');
			byte[] seq = new byte[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				string item = items[i].Trim();
				bool ok = item.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
					? byte.TryParse(item.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out seq[i])
					: byte.TryParse(item, NumberStyles.None, CultureInfo.InvariantCulture, out seq[i]);
				if (!ok) return Encoding.GetEncoding(28591).GetBytes(text);
			}
			return seq;
		}

		/// <summary>
		/// Gets the value as it was written in the file.
		/// </summary>
		public string GetStr()
		{
			return text;
		}
	}//end class PrinterSetting

	/// <summary>
	/// Settings of one printer entry of the configuration file.
	/// </summary>
	internal class PrinterSettings
	{
		public PrinterSetting BoldOffSeq = new PrinterSetting();
		public PrinterSetting BoldOnSeq = new PrinterSetting();
		public PrinterSetting CompressFontSeq = new PrinterSetting();
		public PrinterSetting ConfigCmdDelay = new PrinterSetting();
		public PrinterSetting ConfigCommand = new PrinterSetting();
		public PrinterSetting ConfigInit = new PrinterSetting();
		public PrinterSetting ConfigInitDelay = new PrinterSetting();
		public PrinterSetting ConfigPostfix = new PrinterSetting();
		public PrinterSetting ConfigPrefix = new PrinterSetting();
		public PrinterSetting CrLfSeq = new PrinterSetting();
		public PrinterSetting DoubleWideFontSeq = new PrinterSetting();
		public PrinterSetting EntryName = new PrinterSetting();
		public PrinterSetting FileName = new PrinterSetting();
		public PrinterSetting FormFeedSeq = new PrinterSetting();
		public PrinterSetting GraphCharHeight = new PrinterSetting();
		public PrinterSetting GraphCharWidth = new PrinterSetting();
		public PrinterSetting GraphCompressedLinePrefix = new PrinterSetting();
		public PrinterSetting GraphEmptyLinesPrefix = new PrinterSetting();
		public PrinterSetting GraphModeExitSeq = new PrinterSetting();
		public PrinterSetting GraphModeInitSeq = new PrinterSetting();
		public PrinterSetting GraphNoncompressedLinePrefix = new PrinterSetting();
		public PrinterSetting GraphNumPins = new PrinterSetting();
		public PrinterSetting GraphPostfixSeq = new PrinterSetting();
		public PrinterSetting GraphPrefixSeq = new PrinterSetting();
		public PrinterSetting GraphXDots = new PrinterSetting();
		public PrinterSetting InitSeq = new PrinterSetting();
		public PrinterSetting ItalicOffSeq = new PrinterSetting();
		public PrinterSetting ItalicOnSeq = new PrinterSetting();
		public PrinterSetting NormalFontSeq = new PrinterSetting();
		public PrinterSetting Notification = new PrinterSetting();
		public PrinterSetting PrintableLines = new PrinterSetting();
		public PrinterSetting ShutdownChars = new PrinterSetting();
		public PrinterSetting ShutdownCharsRepeat = new PrinterSetting();
		public PrinterSetting ShutdownDelay = new PrinterSetting();
		public PrinterSetting StartupChars = new PrinterSetting();
		public PrinterSetting StartupCharsRepeat = new PrinterSetting();
		public PrinterSetting StartupDelay = new PrinterSetting();
		public PrinterSetting Statuses = new PrinterSetting();
		public PrinterSetting StrikeOutOffSeq = new PrinterSetting();
		public PrinterSetting StrikeOutOnSeq = new PrinterSetting();
		public PrinterSetting UnderlineOffSeq = new PrinterSetting();
		public PrinterSetting UnderlineOnSeq = new PrinterSetting();
		public PrinterSetting Unicode = new PrinterSetting();
	}//end class PrinterSettings

	/// <summary>
	/// Settings of one port entry of the configuration file; Port holds the entry's text (WIFI, COM1...).
	/// </summary>
	internal class PortSettings
	{
		public PrinterSetting Address = new PrinterSetting();
		public PrinterSetting Baud = new PrinterSetting();
		public PrinterSetting BtRetries = new PrinterSetting();
		public PrinterSetting BTConnectRetries = new PrinterSetting();
		public PrinterSetting BTConnectRetryDelay = new PrinterSetting();
		public PrinterSetting BTDataWriteTimeout = new PrinterSetting();
		public PrinterSetting BTMaxReadSize = new PrinterSetting();
		public PrinterSetting BTMaxWriteSize = new PrinterSetting();
		public PrinterSetting BTPin = new PrinterSetting();
		public PrinterSetting BTReadIntervalTimeout = new PrinterSetting();
		public PrinterSetting BTWriteIntervalTimeout = new PrinterSetting();
		public PrinterSetting ConnectionPort = new PrinterSetting();
		public PrinterSetting CTS = new PrinterSetting();
		public PrinterSetting DataBits = new PrinterSetting();
		public PrinterSetting DSR = new PrinterSetting();
		public PrinterSetting DTR = new PrinterSetting();
		public PrinterSetting IPAddress = new PrinterSetting();
		public PrinterSetting IPConnectRetries = new PrinterSetting();
		public PrinterSetting IPConnectRetryDelay = new PrinterSetting();
		public PrinterSetting IPPort = new PrinterSetting();
		public PrinterSetting IPReadIntervalTimeout = new PrinterSetting();
		public PrinterSetting IPWriteIntervalTimeout = new PrinterSetting();
		public PrinterSetting IRConnectRetries = new PrinterSetting();
		public PrinterSetting IRConnectRetryDelay = new PrinterSetting();
		public PrinterSetting IRDataWriteTimeout = new PrinterSetting();
		public PrinterSetting IRDiscoveryDelay = new PrinterSetting();
		public PrinterSetting IRDiscoveryRetries = new PrinterSetting();
		public PrinterSetting IRMaxReadSize = new PrinterSetting();
		public PrinterSetting IRMaxWriteSize = new PrinterSetting();
		public PrinterSetting IRModeIRLMP = new PrinterSetting();
		public PrinterSetting IRReadIntervalTimeout = new PrinterSetting();
		public PrinterSetting IRServiceName = new PrinterSetting();
		public PrinterSetting IRWriteIntervalTimeout = new PrinterSetting();
		public PrinterSetting Parity = new PrinterSetting();
		public PrinterSetting Port = new PrinterSetting();
		public PrinterSetting ReadIntervalTimeout = new PrinterSetting();
		public PrinterSetting ReadTotalTimeoutConstant = new PrinterSetting();
		public PrinterSetting ReadTotalTimeoutMultiplier = new PrinterSetting();
		public PrinterSetting RTS = new PrinterSetting();
		public PrinterSetting StopBits = new PrinterSetting();
		public PrinterSetting WriteTotalTimeoutConstant = new PrinterSetting();
		public PrinterSetting WriteTotalTimeoutMultiplier = new PrinterSetting();
		public PrinterSetting XOnXOff = new PrinterSetting();
	}//end class PortSettings

	/// <summary>
	/// One printer message: the text the printer answers (PrinterMsg), how it is searched for
	/// (MsgSearch 1: anywhere in the answer, 0: at its start), its level and its number.
	/// </summary>
	internal class MsgSettings
	{
		public byte ErrLevel;
		public byte ErrMsgSearch;
		public int ErrNum;
		public string ErrPrinterMsg;
	}//end class MsgSettings

	/// <summary>
	/// One status command of a GetStatusSettings entry and the messages its answer may hold.
	/// </summary>
	internal class StatusSettings
	{
		public PrinterSetting GetStatusCommand = new PrinterSetting();
		public PrinterSetting StatusCommandDelay = new PrinterSetting();
		public PrinterSetting StatusInit = new PrinterSetting();
		public PrinterSetting StatusInitDelay = new PrinterSetting();
		public PrinterSetting StatusPostfix = new PrinterSetting();
		public PrinterSetting StatusPrefix = new PrinterSetting();
		public List<MsgSettings> msgSettings = new List<MsgSettings>();
	}//end class StatusSettings
}
