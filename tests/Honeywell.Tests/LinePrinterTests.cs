/*
 * Drives LinePrinter through a FILE printer entry and checks both the bytes that reach the output
 * file and the status events raised. The base class gives each test its own temporary folder, a
 * copy of LinePrinterConfig.xml in which lineprinter.out points at out.prn in that folder, and a
 * Printer helper that records every status event by name. Tests open, write and close, then read
 * the output back as Latin-1 text, split it into pages at form feeds and into lines at CR LF, and
 * compare event sequences. Printers are tracked so that the base Dispose closes them before the
 * folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Honeywell.Mobility.Print;
using Xunit;

namespace Honeywell.Tests
{
	/// <summary>
	/// Part 001 through LinePrinter as the example uses it, with the example's config written to
	/// a temporary folder. LinePrinter keeps one static engine: its tests run in one collection.
	/// </summary>
	[Collection("LinePrinter")]
	public abstract class LinePrinterTestBase : IDisposable
	{
		/// <summary>
		/// A GUID in "N" form keeps each test's folder name unique, so tests do not share files.
		/// </summary>
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "lp" + Guid.NewGuid().ToString("N"));
		protected readonly string config;
		protected readonly string output;
		/// <summary>
		/// Each entry is the MessageType name without its first three characters, which is compared
		/// against names such as STARTDOC.
		/// </summary>
		protected readonly List<string> events = new List<string>();
		readonly List<LinePrinter> printers = new List<LinePrinter>();

		protected LinePrinterTestBase()
		{
			Directory.CreateDirectory(dir);
			output = Path.Combine(dir, "out.prn");
			// Read from the test's working directory; every config a test uses starts from this
			// file's text.
			config = WriteConfig(File.ReadAllText("LinePrinterConfig.xml"));
		}

		/// <summary>
		/// Closes every printer made, so that a failed Open leaves no job in progress.
		/// </summary>
		public virtual void Dispose()
		{
			foreach (LinePrinter lp in printers)
				lp.Close();
			// The recursive delete removes the output and every config written during the test.
			Directory.Delete(dir, true);
		}

		protected string WriteConfig(string text)
		{
			string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xml");
			// Every occurrence of lineprinter.out is replaced, so any entry naming it writes to
			// this test's out.prn.
			File.WriteAllText(path, text.Replace("lineprinter.out", output));
			return path;
		}

		/// <summary>
		/// A printer of the config that reports its status events into events.
		/// </summary>
		protected LinePrinter Printer(string printerID = "FilePrinter", string configFile = null)
		{
			// A null configFile means the base config. printerID may itself be null, which the
			// first-printer test relies on.
			LinePrinter lp = new LinePrinter(configFile ?? config, printerID);
			lp.StatusMessageEventEx += (s, e) => events.Add(e.MessageType.ToString().Substring(3));
			printers.Add(lp);
			return lp;
		}

		protected string Output()
		{
			// Code page 28591 is ISO-8859-1, which maps each byte to the character of the same
			// value, so bytes such as 0x1B or 0x7F compare one to one with string literals.
			return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(output));
		}
	}

	/// <summary>
	/// Part 001 on its FILE printer.
	/// </summary>
	[Collection("LinePrinter")]
	public class LinePrinterTests : LinePrinterTestBase
	{
		[Fact]
		public void EnumeratePrintersListsEntryAndDisplayNames()
		{
			// Rows are printer entries: column 0 holds the entry name and column 1 its display
			// name.
			string[,] printers = LinePrinter.EnumeratePrinters(config);

			Assert.Equal(4, printers.GetLength(0));
			Assert.Equal("FilePrinter", printers[0, 0]);
			Assert.Equal("Printer writing to a file", printers[0, 1]);
			Assert.Equal("IrdaPrinter", printers[3, 0]);
		}

		[Fact]
		public void EnumeratePrintersOfAMissingOrBadFileIsAConfigError()
		{
			// A missing file and a file with the wrong root element fail in the same way.
			foreach (string file in new[] { Path.Combine(dir, "missing.xml"), WriteConfig("<Other><Printers/></Other>") })
			{
				LinePrinterException e = Assert.Throws<LinePrinterException>(() => LinePrinter.EnumeratePrinters(file));
				Assert.Equal(LinePrinterException.ErrorTypes.CONFIG_ERROR, e.ErrorType);
				Assert.Equal(LinePrinterException.ERROR_INVALIDXML, e.ErrorCode);
				Assert.Equal("EnumeratePrinters", e.MethodName);
			}
		}

		[Fact]
		public void OpenSendsStartupAndInitCharactersAndCloseTheShutdownOnes()
		{
			LinePrinter lp = Printer();
			lp.Open();
			lp.Close();

			// The file begins with the startup and init characters and ends with the shutdown
			// character. No STARTPAGE or ENDPAGE event appears because nothing was written between
			// Open and Close.
			Assert.StartsWith("\0\x1B@", Output());
			Assert.EndsWith("\x04", Output());
			Assert.Equal(new[] { "STARTDOC", "ENDDOC", "FINISHED", "COMPLETE" }, events);
		}

		[Fact]
		public void WithNoPrinterIdOpenTakesTheFirstPrinterOfTheConfiguredFile()
		{
			// A null id selects the first entry, FilePrinter, as EnumeratePrinters lists it.
			LinePrinter lp = Printer(null);
			lp.Open();
			lp.WriteLn("first printer");
			lp.Close();

			Assert.Contains("first printer\r\n", Output());
		}

		[Fact]
		public void WritesReachTheFileAndLinesEndWithCrLf()
		{
			string data = Path.Combine(dir, "data.txt");
			File.WriteAllText(data, new string('x', 300));
			LinePrinter lp = Printer();
			lp.Open();

			// Write returns the number of characters or bytes it takes. WriteLn adds CR LF, and
			// WriteFile returns the 300 bytes of the file it copies.
			Assert.Equal(3, lp.Write("abc"));
			Assert.Equal(2, lp.Write(new[] { 'd', 'e' }));
			Assert.Equal(1, lp.Write(new byte[] { 0x7F }));
			lp.WriteLn("line");
			Assert.Equal(1, lp.FlushBuffer());
			Assert.Equal(300, lp.WriteFile(data));
			lp.Close();

			// The pieces appear back to back with no separator; only WriteLn adds a line end.
			Assert.Contains("abcde\x7Fline\r\n", Output());
			Assert.Contains(new string('x', 300), Output());
		}

		[Fact]
		public void FontMethodsSendTheConfiguredSequencesAndNothingElse()
		{
			LinePrinter lp = Printer();
			lp.Open();
			// Flushed first so that start marks the end of everything Open sent, which leaves only
			// the font bytes and T in the Substring.
			lp.FlushBuffer();
			int start = Output().Length;

			// Each font method returns the length of its configured sequence. StrikeOut has no
			// sequence, so it returns 0 and sends nothing.
			Assert.Equal(2, lp.BoldOn());
			Assert.Equal(3, lp.UnderlineOn());
			Assert.Equal(1, lp.DoubleWideOn());
			Assert.Equal(1, lp.CompressOn());
			Assert.Equal(0, lp.StrikeOutOn());
			lp.Write("T");
			lp.FlushBuffer();

			// "\x1B" + "E" is split because a C# \x escape takes up to four hex digits, so "\x1BE"
			// would read as a single character.
			Assert.Equal("\x1B" + "E\x1B-\x01\x0E\x0FT", Output().Substring(start));
			lp.Close();
		}

		/// <summary>
		/// A setting of comma-separated numbers, hex with 0x or decimal with spaces allowed, is
		/// sent as those bytes; anything else, such as B!, is sent as its own text.
		/// </summary>
		[Theory]
		[InlineData("0x1B,0x45", "\x1B\x45")]
		[InlineData("27, 69", "\x1B\x45")]
		[InlineData("B!", "B!")]
		public void ASequenceIsAListOfByteValuesOrItsOwnText(string setting, string sent)
		{
			// Only the BoldOnSeq attribute of the config is replaced.
			LinePrinter lp = Printer("FilePrinter", WriteConfig(File.ReadAllText("LinePrinterConfig.xml").Replace("BoldOnSeq=\"0x1B,0x45\"", "BoldOnSeq=\"" + setting + "\"")));
			lp.Open();
			lp.FlushBuffer();
			int start = Output().Length;
			lp.BoldOn();
			lp.FlushBuffer();

			Assert.Equal(sent, Output().Substring(start));
			lp.Close();
		}

		[Fact]
		public void PagesGetAHeaderAndAFooterAndBreakAtPrintableLines()
		{
			LinePrinter lp = Printer();
			// The handlers write their own lines through the same printer, and PageNumber read
			// inside them is the page being started or ended.
			lp.HeaderEventEx += (s, e) => lp.WriteLn("HEAD" + lp.PageNumber);
			lp.FooterEventEx += (s, e) => lp.WriteLn("FOOT" + lp.PageNumber);
			lp.Open();
			for (int i = 1; i <= 15; i++) lp.WriteLn("L" + i);
			lp.FormFeed();
			lp.Close();

			// Two form feeds, one from the page break and one from FormFeed, give three pieces;
			// the last piece holds whatever follows the final form feed.
			string[] pages = Output().Split('\f');
			Assert.Equal(3, pages.Length);
			for (int page = 1; page <= 2; page++)
			{
				string[] lines = pages[page - 1].Split(new[] { "\r\n" }, StringSplitOptions.None);
				// Each page has 13 pieces: the header at 0, ten body lines, the footer at 11, and
				// the empty piece after the last CR LF. So this config prints 12 lines a page, and
				// L11 opens page 2.
				Assert.Equal(13, lines.Length);
				// EndsWith is used because a line may begin with control bytes, such as the
				// startup characters on page 1.
				Assert.EndsWith("HEAD" + page, lines[0]);
				Assert.EndsWith("FOOT" + page, lines[11]);
			}
			Assert.Contains("L10\r\n", pages[0]);
			Assert.Contains("L11\r\n", pages[1]);
			// PageNumber is 3 after FormFeed ends page 2, but no third page starts because nothing
			// is written on it, so the events list only two pages.
			Assert.Equal(3u, lp.PageNumber);
			Assert.Equal(new[] { "STARTDOC", "STARTPAGE", "ENDPAGE", "STARTPAGE", "ENDPAGE", "ENDDOC", "FINISHED", "COMPLETE" }, events);
		}

		[Fact]
		public void NoOrphanMovesAGroupThatDoesNotFitToTheNextPage()
		{
			LinePrinter lp = Printer();
			lp.Open();
			// Nine lines fill positions 0 to 8 of the 12-line page. A group of four would need 9
			// to 12, so NoOrphan returns 1 and G1 starts page 2.
			for (int i = 1; i <= 9; i++) lp.WriteLn("L" + i);

			Assert.True(lp.LineWillFit());
			Assert.Equal(1, lp.NoOrphan(4, LinePrinter.OrphanMode.OM_CURRENT));
			for (int i = 1; i <= 4; i++) lp.WriteLn("G" + i);
			lp.Close();

			string[] pages = Output().Split('\f');
			Assert.Contains("L9", pages[0]);
			Assert.DoesNotContain("G1", pages[0]);
			Assert.Contains("G1\r\nG2\r\nG3\r\nG4\r\n", pages[1]);
		}

		[Fact]
		public void NoOrphanAtTheBottomPadsTheGroupDownToTheFooter()
		{
			LinePrinter lp = Printer();
			lp.FooterEventEx += (s, e) => lp.WriteLn("FOOT");
			lp.Open();
			lp.WriteLn("L1");
			lp.NoOrphan(3, LinePrinter.OrphanMode.OM_BOTTOM);
			for (int i = 1; i <= 3; i++) lp.WriteLn("G" + i);
			lp.WriteLn("next");
			lp.Close();

			string[] lines = Output().Split('\f')[0].Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.EndsWith("G3", lines[10]);
			Assert.EndsWith("FOOT", lines[11]);
		}

		[Fact]
		public void TheCallersFontIsPutBackAfterAPageBreak()
		{
			LinePrinter lp = Printer();
			lp.HeaderEventEx += (s, e) => lp.WriteLn("HEAD");
			lp.Open();
			// The header and L1 to L11 fill page 1's 12 lines, so the bold line falls on page 2.
			for (int i = 1; i <= 11; i++) lp.WriteLn("L" + i);
			lp.BoldOn();
			lp.WriteLn("bold");
			lp.Close();

			string page2 = Output().Split('\f')[1];
			int head = page2.IndexOf("HEAD");
			Assert.True(head >= 0);
			// The bold sequence appears again after the header, directly before the text, so the
			// font is sent again once the header is done.
			Assert.Contains("\x1B" + "Ebold", page2.Substring(head));
		}

		[Fact]
		public void CancelStopsTheOutput()
		{
			LinePrinter lp = Printer();
			lp.Open();
			lp.WriteLn("before");
			lp.Cancel();

			// After Cancel, writes return -1 and Close returns 1, while the output keeps what was
			// written before.
			Assert.Equal(-1, lp.Write("after"));
			Assert.Equal(-1, lp.NewLine());
			Assert.Equal(1, lp.Close());
			Assert.Contains("before", Output());
			Assert.DoesNotContain("after", Output());
			// After USERCANCEL there is no ENDPAGE, and COMPLETE, which a normal Close raises, is
			// missing.
			Assert.Equal(new[] { "STARTDOC", "STARTPAGE", "USERCANCEL", "ENDDOC", "FINISHED" }, events);
		}

		[Fact]
		public void ErrorsArriveAsLinePrinterExceptions()
		{
			// An unknown printer id is reported as an invalid XML config, with the method id
			// LinePrinter.
			LinePrinterException e = Assert.Throws<LinePrinterException>(() => Printer("NoSuchPrinter").Open());
			Assert.Equal(LinePrinterException.ErrorTypes.CONFIG_ERROR, e.ErrorType);
			Assert.Equal("Invalid XML config file.", e.Message);
			Assert.Equal(LinePrinter.MethodIdentification.LinePrinter, e.MethodId);

			// An address and port passed to Open on this FILE entry are refused as not supported.
			e = Assert.Throws<LinePrinterException>(() => Printer().Open("", 65536));
			Assert.Equal(LinePrinterException.ErrorTypes.CONFIG_ERROR, e.ErrorType);
			Assert.Equal(LinePrinterException.ERROR_NOT_SUPPORTED, e.ErrorCode);

			// The IRDA entry is listed by EnumeratePrinters, but its port is rejected when it is
			// opened.
			e = Assert.Throws<LinePrinterException>(() => Printer("IrdaPrinter").Open());
			Assert.Equal(LinePrinterException.ErrorTypes.CONFIG_ERROR, e.ErrorType);
			Assert.Equal("IRDA", e.PortName);
			Assert.Equal("Invalid printer port specification.", e.Message);
		}

		[Fact]
		public void ErrorsAreTranslatedByTheirKind()
		{
			// An attribute without a value is malformed XML, and the XmlException is kept as the
			// inner exception.
			LinePrinterException e = Assert.Throws<LinePrinterException>(() => Printer("FilePrinter", WriteConfig("<LinePrinterConfig>FormatVersion = 1.0<Printers><FilePrinter FileName=></Printers></LinePrinterConfig>")).Open());
			Assert.Equal(LinePrinterException.ERROR_INVALIDXML, e.ErrorCode);
			Assert.Equal("Invalid XML config file.", e.Message);
			Assert.IsAssignableFrom<System.Xml.XmlException>(e.InnerException);

			// An output file in folders that do not exist fails at Open as an I/O error of the
			// FILE port.
			string badPath = Path.Combine(dir, "no", "such", "folder.prn");
			e = Assert.Throws<LinePrinterException>(() => Printer("FilePrinter", WriteConfig(File.ReadAllText("LinePrinterConfig.xml").Replace("lineprinter.out", badPath))).Open());
			Assert.Equal(LinePrinterException.ErrorTypes.PRINTER_ERROR, e.ErrorType);
			Assert.Equal(LinePrinterException.COR_E_IO, e.ErrorCode);
			Assert.Equal("FILE", e.PortName);
			Assert.StartsWith("Communications Port ERROR", e.Message);
		}
	}
}
