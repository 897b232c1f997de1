using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using Microsoft.Win32;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Honeywell.Mobility.Print {
	[ToolboxBitmap(typeof(LinePrinter))]
	public class LinePrinter : System.ComponentModel.Component {
	
		#region Members and Constructors
        private bool bBitBucket;
        private bool bStarted;
		private uint footerLines;
		private uint lineNumber;
        private bool noRecurse;
		private uint pageNumber;
        private static bool stillPrinting;
        private FontStyleFlags currentFontStyle;
		private FontTypeFlags currentFontType;
		private FontEffectFlags currentFontEffect;
        private static uint npcpEventCounter = 0; // Don't want to process NPCP warnings if we don't own the port!
        private static LinePrinter npcpEventOwner = null; // The instance whose handlers are subscribed
		
		internal static CommunicationEngine CommEng = null;	
		#endregion Members
			
		#region Statics

		private static void SetstillPrinting(bool val)
		{
			CommunicationEngine.StillPrinting = val;
			stillPrinting = val;
		}//end SetstillPrinting

		#endregion Statics
	    #region Properties
        public static bool StillPrinting
        {
			get
			{
		        return stillPrinting;
			}
        }

        /// <summary>
        /// Gets the current page number, which will be 1 for a new job.
        /// </summary>
        [Browsable(false)]
        public uint PageNumber
        {
            get
            {
                return pageNumber;
            }
        }

        #endregion Properties
        #region Methods

		// Internal function to determine the fully qualified file name
		internal static string FileLocation(string FileName)
		{
			string FileLoc = FileName;
			if ((FileName.IndexOf('\\') < 0) && (FileName.IndexOf(":") < 0))
			{
        		string strRoot = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				FileLoc = strRoot + "\\" + FileName;
				if (FileLoc.StartsWith(@"file:\"))
				{
					FileLoc = FileLoc.Substring(6);
				}
				if (!File.Exists(FileLoc))
				{
					FileLoc = "\\" + FileName;
					if (!File.Exists(FileLoc))
					{
						FileLoc = FileName;
					}
				}
			}
			return FileLoc;
		}

        #endregion Methods
        #region Constructor
        private string configurationFile = "ITC_CONFIG.XML";

		/// <summary>
		/// Constructor taking the configuration file name and the printer name string
		/// </summary>
		/// <param name="FileName">Name of the configuration file</param>
		/// <param name="Printer">Name of the printer in the configuration file to use</param>
		public LinePrinter(string FileName, string Printer)
		{
            ConfigurationFile = FileName;
            PrinterID = Printer;
        }

        /// <summary>
        /// Constructor taking just the printer name string
        /// </summary>
        /// <param name="Printer">Name of the printer in the configuration file to use</param>
        public LinePrinter(string Printer)
        {
            ConfigurationFile = "ITC_CONFIG.XML";
            PrinterID = Printer;
        }

        /// <summary>
        /// Constructor taking no arguments.
        /// </summary>
        public LinePrinter()
		{
		}
        #endregion
		#region Overloads

        /// <summary>
        /// Return printer list from config file.
        /// </summary>
        /// <param name="FileName">Configuration filename</param>
        /// <returns>Printer name list</returns>
        public static string[,] EnumeratePrinters(string FileName)
		{  
			try
			{
				return CommunicationEngine.EnumeratePrinters(FileLocation(FileName));
			}
			catch(Exception e)
			{
  				// Special handling for the config reader's errors
  				if(e is CommunicationEngineException)
  				{
  				    throw new LinePrinterException(
  						LinePrinterException.ErrorTypes.CONFIG_ERROR,
  						LinePrinterException.ERROR_INVALIDXML,
  						MethodIdentification.EnumeratePrinters,
  						"Unknown", "Invalid XML config file.");
  				    
  				}

  				// Any other internal error gets mapped to this 
				throw new LinePrinterException(
	                LinePrinterException.ErrorTypes.SYSTEM_ERROR,
					LinePrinterException.E_UNEXPECTED,
					MethodIdentification.EnumeratePrinters,
					"Unknown",
				    "Unexpected error in EnumeratePrinters.", e);
			}
		}
		
        /// <summary>
        /// Return printer list from std config file.
        /// </summary>
        /// <returns>Printer name list</returns>
        public static string[,] EnumeratePrinters()
        {
			return EnumeratePrinters("ITC_CONFIG.XML");
        }

		/// <summary>
		/// Opens communication with a printer.  InitializePort must be called before this.
		/// Assumes COM port for serial port devices.
		/// </summary>
		public void Open()
		{
			OpenHelper("",65536);
		}

		/// <summary>
		/// Opens communication with a printer.  InitializePort must be called before this.
		/// </summary>
		/// <param name="portType">Non-default port to use for serial port devices.</param>
		public void Open(string portStr)
		{
			OpenHelper(portStr,65536);
		}

		/// <summary>
		/// Opens communication with ethernet printer.  InitializePort must be called before this.
		/// </summary>
		/// <param name="ipStr">Non-default ipaddress to use for ethernet devices OR com port for serial port devices.</param>
		/// <param name="newPort">Non-default ipPort to use for ethernet devices.  portStr MUST be set when this parameter is used.</param>
		public void Open(string portStr, int newPort)
		{
			if(newPort >= 65536) throw new LinePrinterException(
	                LinePrinterException.ErrorTypes.CONFIG_ERROR,
					LinePrinterException.ERROR_NOT_SUPPORTED,
					MethodIdentification.Open,
					"Invalid printer port specification.");

			OpenHelper(portStr,newPort);
		}

		private void CommunicationSetup(string portStr, int newPort)
		{		
			// Check whether the configuration was bad
			if (CommEng == null)
			{
					if (ConfigurationFile==null) ConfigurationFile="ITC_CONFIG.XML";
					if (PrinterID==null) PrinterID = EnumeratePrinters(ConfigurationFile)[0,0];
					LPConstruct();
			}
			if (CommEng == null) throw new Exception("ComEng Creation Error");
			// The port overrides below apply only when the configured port is not "SOCKET"; a
			// SOCKET configuration ignores the arguments passed to Open.
			if (CommEng.portSettings.Port.GetStr().CompareTo("SOCKET") != 0)
			{
				// Handle the ethernet case
				if( !((portStr==null||portStr.Length==0)&&(newPort==65536)) )
				{
					if(GetLogicalPrinterPort().CompareTo("FILE") != 0)
					{
						if(GetLogicalPrinterPort().StartsWith("COM"))
						{
							// For a COM port a numeric port may not be given and the string must
							// itself name a COM port, so a null port string with 65536 would fall
							// through to StartsWith and throw.
							if( (newPort != 65536) || !(portStr.StartsWith("COM")) )
								throw new LinePrinterException(
										LinePrinterException.ErrorTypes.CONFIG_ERROR, 
										-2147221417,
										MethodIdentification.Open, 
										"Invalid parameter for port type.");
								
							CommEng.portSettings.Port.Put(portStr);
						}
						else if(GetLogicalPrinterPort().ToUpper().Equals("WPPORT"))
						{
							if( newPort != 65536)
								throw new LinePrinterException(
										LinePrinterException.ErrorTypes.CONFIG_ERROR, 
										-2147221417,
										MethodIdentification.Open, 
										"Invalid parameter for port type.");
								
							CommEng.portSettings.ConnectionPort.Put(portStr);
						}
						else if(GetLogicalPrinterPort().ToUpper().Equals("WIFI"))
						{
							// For WIFI each part is optional: a null string keeps the configured
							// address and 65536 keeps the configured IP port.
							if(portStr != null)
								CommEng.portSettings.IPAddress.Put(portStr);

							if(newPort != 65536)
								CommEng.portSettings.IPPort.Put(newPort.ToString());
						}
						else
						{
							throw new LinePrinterException(
									LinePrinterException.ErrorTypes.CONFIG_ERROR, 
									-2147221417,
									MethodIdentification.Open,
									"Invalid parameter for port type.");
						}
					}
				}
			}
		}

		private void OpenHelper(string portStr, int newPort)
		{
			CommunicationSetup(portStr, newPort);
			LinePrinterException exc = null;

			try
			{
				// Removes every handler this class registered earlier, for whichever instance opened
				// last, before adding one again, so only one subscription is live at a time and
				// warnings are not delivered twice.
				while (npcpEventCounter>0) // Don't want to handle NPCP events if we don't own the port!
				{
					NPCPPrint.NPCPEventSink.NPCPWarningEvent -= new NPCPPrint.NPCPEventSink.NPCPWarningHandler(npcpEventOwner.HandleNPCPErr);
					CommEng.Warning -= new CommunicationEngine.WarningEventHandler(npcpEventOwner.CommEng_Warning);
					npcpEventCounter--;
				}
				// The counter is static because the NPCP sink is static; it counts live
				// subscriptions across all instances, and after this line it is always exactly
				// one.
				npcpEventCounter++;
				npcpEventOwner = this;
				NPCPPrint.NPCPEventSink.NPCPWarningEvent += new NPCPPrint.NPCPEventSink.NPCPWarningHandler(this.HandleNPCPErr);
				CommEng.Warning += new CommunicationEngine.WarningEventHandler(CommEng_Warning);

				pageNumber = 1;
				lineNumber = 0;
				bBitBucket = false;
				noRecurse = false;
				bStarted = true;
				SetstillPrinting(true);
				currentFontType = FontTypeFlags.FT_NORMAL;
				currentFontStyle = FontStyleFlags.FS_NORMAL;
				currentFontEffect = FontEffectFlags.FE_NORMAL;
				
				CommEng.InitializePort(portStr, newPort);
				FireStatusMessageEvent(StatusMessageTypes.SM_STARTDOC);

				// With a defined page length the footer is run once into a discarded buffer only
				// to count how many lines it takes, so page breaks can reserve room for it.
				if (CommEng.PrintableLines != 0)
				{
					// While bBitBucket is set NewLine only counts lines and clears the buffer, so
					// nothing the footer handler writes reaches the printer.
					bBitBucket = true;
					CommEng.ResetBuffer();
					FontSelect(FontTypeFlags.FT_NORMAL, FontStyleFlags.FS_NORMAL, FontEffectFlags.FE_NORMAL);
					uint temp = lineNumber;
					FireFooterEvent();
					// Example: if the footer handler calls NewLine three times, lineNumber goes
					// from 0 to 3 and footerLines becomes 3; lineNumber is then put back to 0.
					footerLines = lineNumber - temp;
					lineNumber = temp;
					bBitBucket = false;
				}
				// Sends the normal font again for real, because the font sequences sent during
				// measuring were discarded with the buffer.
				FontSelect(FontTypeFlags.FT_NORMAL, FontStyleFlags.FS_NORMAL, FontEffectFlags.FE_NORMAL);
				CommEng.Flush();
			}
			catch(Exception e)
			{
  				exc = ExceptionHandler(e, MethodIdentification.Open, "Open");
				throw exc;
			}
		}// end OpenHelper

		private void CommEng_Warning(object sender, CommunicationEngine.WarningEventArgs e) 
		{
			// Level 1 warnings are dropped when nobody listens on WarningMessageEventEx; any other
			// level with no listener aborts the job.
			if (e.errLevel == 1 && this.WarningMessageEventEx == null)
				return;	// We only want to process error messages if we own the port!
			if (this.WarningMessageEventEx==null)
				Abort();
			else
				FireWarningMessageEvent(e.errNum);
		}

		/// <summary>
		/// Close and release all devices and reset port
		/// </summary>
		public int Close()
		{
			LinePrinterException exc = null;
			try
			{
        		// Close without a successful Open returns -1 and still drops the shared engine.
        		if(!bStarted) 
				{
           			CommEng = null;
        			return -1;
        		}
  				FireStatusMessageEvent(StatusMessageTypes.SM_ENDDOC);
				if(CommEng != null)
					CommEng.ClosePort();
				FireStatusMessageEvent(StatusMessageTypes.SM_FINISHED);
        		//release devices and reset port
				if (stillPrinting) FireStatusMessageEvent(StatusMessageTypes.SM_COMPLETE);
  				bStarted = false;     
				SetstillPrinting(false);
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Close, "Close");
			}
			finally
			{
        		// The engine is static, so clearing it here forces the next Open or status call to
        		// build a new one from the configuration file.
        		CommEng = null;
				// Only the NPCP handlers are removed here; the engine's Warning handler goes away
				// with the engine itself.
				while (npcpEventCounter>0) // Don't want to handle NPCP events if we don't own the port!
				{
					NPCPPrint.NPCPEventSink.NPCPWarningEvent -= new NPCPPrint.NPCPEventSink.NPCPWarningHandler(npcpEventOwner.HandleNPCPErr);
					npcpEventCounter--;
				}
				if (exc != null) throw exc;
			}
      		return 1;
		}//end Close()
		
		/// <summary>
		/// Writes the given char array to the buffer
		/// </summary>
		/// <param name="chars">The characters to write to the buffer.</param>
		/// <returns>The number of characters written and -1 on error.</returns>
		public int Write(char[] chars)
		{
			LinePrinterException exc = null;

			try
			{
				/* Returns the number of characters written or -1 on error.*/
				if (stillPrinting) CommEng.WriteCharArray(chars);
			}
			catch(Exception e)
			{
					exc = ExceptionHandler(e, MethodIdentification.Write, "Write");
			}
			if (exc != null) throw exc;
			// After a cancel nothing is sent, and -1 is returned even though no exception was
			// raised.
			if (!stillPrinting) return -1;
			return chars.Length; //returns number of chars written
		}//end Write(char[] chars)

		/// <summary>
		/// Writes the given string to the buffer.
		/// </summary>
		/// <param name="str">The characters to write to the buffer.</param>
		/// <returns>The number of characters written and -1 on error.</returns>
		public int Write(string str)
		{
    		return Write(str.ToCharArray());
		}//end Write(string str)

		/// <summary>
		/// Writes the given byte array to the buffer
		/// </summary>
		/// <param name="bytes">The data to write to the buffer.</param>
		/// <returns>The number of bytes written and -1 on error.</returns>
		public int Write(byte[] bytes)
		{
			LinePrinterException exc = null;

			try
			{
     			if (!stillPrinting) return -1;
    			return CommEng.WriteByteArray(bytes);
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Write, "Write");
			}
			if (exc != null) throw exc;
			return -1;
		}//end Write(byte[] bytes)

		/// <summary>
		/// Writes the given byte array to the buffer followed by a CRLF Sequence
		/// </summary>
		/// <param name="chars">The data to write to the buffer.</param>
		/// <returns>The number of bytes written plus the new line characters and -1 on error.</returns>
        public int WriteLn(char[] chars)
        {
			int retVal = Write(chars);
			retVal += this.NewLine();
			return retVal;
        }//end Writeln(char[] chars)

		/// <summary>
		/// Writes the given string to the buffer followed by a CRLF Sequence.
		/// </summary>
		/// <param name="str">The characters to write to the buffer.</param>
		/// <returns>The number of characters written plus the new line characters and -1 on error.</returns>
		public int WriteLn(string str)
		{
           	return WriteLn(str.ToCharArray());
		}// end Writeln(string str)

		/// <summary>
		/// Writes the given byte array to the buffer followed by a CRLF Sequence
		/// </summary>
		/// <param name="bytes">The data to write to the buffer.</param>
		/// <returns>The number of bytes written plus the new line characters and -1 on error.</returns>
        public int WriteLn(byte[] bytes)
        {
			int retVal = Write(bytes);
			retVal += this.NewLine();
			return retVal;
        }//end Writeln(byte[] bytes)

		/// <summary>
		/// This method will write the passed data to the actual
		/// printer.  Used for printing files and data 
		/// while printing bitmapped binary data.
		/// </summary>
		/// <returns>Number of bytes written, or -1 on error.</returns>
		public int FlushBuffer()
		{
			LinePrinterException exc = null;
      		if (!stillPrinting) return -1;
      		try
			{
        		CommEng.Flush();
        		return 1;
			}
			catch(Exception e)
			{
  				exc = ExceptionHandler(e, MethodIdentification.FlushBuffer, "FlushBuffer");
			}
			if (exc != null) throw exc;
   			return 0;
		}//end FlushBuffer()

		/// <summary>
		/// Writes the given file to the buffer.
		/// </summary>
		/// <returns>The number of bytes written from the file specified or -1 on error.</returns>
		public int WriteFile(string FileName)
		{
			FileStream myfile = null;
			BinaryReader br = null;
			if (!stillPrinting) return -1;

			try
			{
 				myfile = new FileStream(FileLocation(FileName),FileMode.Open,FileAccess.Read);
				br = new BinaryReader(myfile);
				
				byte[] buf = null;
				// Checks stillPrinting on each block so a Cancel from an event handler stops the
				// file part way through.
				while (stillPrinting && myfile.Length != myfile.Position)
				{					
        			// Reads at most 128 bytes at a time; example: a 300 byte file is sent as 128,
        			// 128 and 44 bytes.
        			buf = br.ReadBytes((int) Math.Min(128,myfile.Length-myfile.Position));
        			if (stillPrinting) CommEng.WriteByteArray(buf);
				}
				// Returns the full file length even when a cancel stopped the copy early.
				int retVal = (int) myfile.Length;
				br.Close();
				myfile.Close();
        		CommEng.Flush();
				return retVal; 
			}
			catch(Exception e)
			{
				if (br != null) br.Close();
				if (myfile != null) myfile.Close();
				throw ExceptionHandler(e, MethodIdentification.WriteFile, "WriteFile");
			}//end try/catch
		}//end WriteFile(string FileName)

		/// <summary>
		/// Prints a bitmap on the printer with the specified parameters.  Will format bitmap for printing and position it correctly.
		/// </summary>
		/// <param name="_dwStartCol">The starting column to print the bitmap, typically 1 for beginning of line, or the left margin if set</param>
		/// <param name="_dwHeight">The height of the bitmap in lines</param>
		/// <param name="_dwWidth">The true width of the bitmap in pixels</param>
		/// <param name="_bsFilename">The file name of the bitmap image</param>
		/// <returns>Returns the number of bytes written or -1 on error while writing.</returns>
		public int Bitmap(uint _dwStartCol, uint _dwHeight, uint _dwWidth, string _bsFilename)
		{
			LinePrinterException exc = null;
			if (!stillPrinting) return -1;
			try
			{
				// Starts a new page first if the bitmap's lines do not fit below the current line
				// and above the footer.
				NoOrphan(_dwHeight, OrphanMode.OM_CURRENT);
				CheckForHeader();
				int retVal = CommEng.Bitmap(_dwStartCol, _dwHeight, _dwWidth, FileLocation(_bsFilename));
				// Only a successful write moves the line count on, so a failed bitmap does not
				// shift the page break.
				if (retVal > 0) lineNumber += _dwHeight;
				return retVal;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Bitmap, "Bitmap");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end Bitmap(uint _dwStartCol, uint _dwHeight, uint _dwWidth, System.String _bsFilename)   

		/// <summary>
		/// Turns bold mode off for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int BoldOff()
		{
			LinePrinterException exc = null;

			try
			{
				// The style flag is kept even after a cancel so a later FontSelect can restore it;
				// the same holds for the other On and Off methods.
				currentFontStyle &= ~FontStyleFlags.FS_BOLD;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfBoldOff)
					return CommEng.SendBoldOffSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
  				exc = ExceptionHandler(e, MethodIdentification.BoldOff, "BoldOff");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end BoldOff()

		/// <summary>
		/// Turns bold mode on for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int BoldOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontStyle |= FontStyleFlags.FS_BOLD;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfBoldOn)
					return CommEng.SendBoldOnSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.BoldOn, "BoldOn");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end BoldOn()
		
		/// <summary>
		/// Turns italic mode on for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int ItalicOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontStyle |= FontStyleFlags.FS_ITALIC;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfItalicOn)
					return CommEng.SendItalicOnSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.ItalicOn, "ItalicOn");
			}
			if (exc != null) throw exc;
			return -1;
		}//end ItalicOn()

		/// <summary>
		/// Turns italic mode off for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int ItalicOff()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontStyle &= ~FontStyleFlags.FS_ITALIC;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfItalicOff)
					return CommEng.SendItalicOffSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.ItalicOff, "ItalicOff");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}
		
		/// <summary>
		/// Sets the font back to the default setting.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int Normal()
		{
			LinePrinterException exc = null;
			try
			{
	
				// ResetFont clears bold, italic, underline and strikeout before the font type is
				// set back to normal.
				ResetFont();
				currentFontType = FontTypeFlags.FT_NORMAL;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfNormal)
					return CommEng.SendNormalFontSeq();
				return 0;
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Normal, "Normal");
			}
			if (exc != null) throw exc;
			return -1;
		}

		/// <summary>
		/// Turns double wide active off and returns the font back to the last used until that point.
		/// Use this along with DoubleWide(true) to change sections of text on a line to double wide.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int DoubleWideOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontType = FontTypeFlags.FT_DOUBLEWIDE;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfDoubleWide)
					return CommEng.SendDoubleWideSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.DoubleWide, "DoubleWide");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}

		/// <summary>
		/// Turns double wide mode off.  Use this along with DoubleWide(true) to change sections of text on a line to double wide.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int DoubleWideOff()
		{
			LinePrinterException exc = null;

			try
			{
				// Unlike CompressOff, this checks stillPrinting before clearing the font type, so
				// after a cancel the stored type stays double wide.
				if (!stillPrinting) return -1;
				currentFontType = FontTypeFlags.FT_NORMAL;
				// Sends the whole current font again rather than a single off sequence, so the
				// style and effect stay as they were.
				return FontSelect(currentFontType, currentFontStyle, currentFontEffect);
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.DoubleWide, "DoubleWide");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}

		/// <summary>
		/// Turns underlining on for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int UnderlineOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontEffect |= FontEffectFlags.FE_UNDERLINE;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfUnderlineOn)
					return CommEng.SendUnderlineOnSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.UnderlineOn, "UnderlineOn");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end UnderlineOn()

		/// <summary>
		/// Turns underlining off for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int UnderlineOff()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontEffect &= ~FontEffectFlags.FE_UNDERLINE;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfUnderlineOff)
					return CommEng.SendUnderlineOffSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.UnderlineOff, "UnderlineOff");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end UnderlineOff()

		/// <summary>
		/// Turns compressed mode on. Use this along with Compress(false) to change sections of text on a line to compressed.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int CompressOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontType = FontTypeFlags.FT_COMPRESS;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfCompress)
					return CommEng.SendCompressFontSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Compress, "Compress");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}

		/// <summary>
		/// Turns compress font mode off.  Use this along with Compress(true) to change sections of text on a line to compressed.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int CompressOff()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontType = FontTypeFlags.FT_NORMAL;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfCompress)
					return FontSelect(currentFontType, currentFontStyle, currentFontEffect);
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.Compress, "Compress");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}

		/// <summary>
		/// Turns strikeout mode on for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int StrikeOutOn()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontEffect |= FontEffectFlags.FE_STRIKEOUT;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfStrikeOutOn)
					return CommEng.SendStrikeOutOnSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.StrikeOutOn, "StrikeOutOn");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end StrikeOutOn()

		/// <summary>
		/// Turns strikeout mode off for passive changes for future fonts.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int StrikeOutOff()
		{
			LinePrinterException exc = null;

			try
			{
				currentFontEffect &= ~FontEffectFlags.FE_STRIKEOUT;
				if (!stillPrinting) return -1;
				if (CommEng.IsCapableOfStrikeOutOff)
					return CommEng.SendStrikeOutOffSeq();
				return 0;
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.StrikeOutOff, "StrikeOutOff");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end StrikeOutOff()

		/// <summary>
		/// Directly sets the font. The flags are additive.
		/// </summary>
		/// <param name="type">The font type (FT_NORMAL, FT_DOUBLEWIDE or FT_COMPRESSED). Pass FT_CURRENT to leave unchanged.</param>
		/// <param name="style">The font Style (FS_BOLD, FS_ITALIC, etc). Pass FS_CURRENT to leave unchanged.</param>
		/// <param name="flags">The font effect (FE_UNDERLINE, FE_STRIKEOUT, etc). Pass FE_CURRENT to leave unchanged.</param>
		/// <returns>The number of bytes sent, 0 for an unknown flag, or -1 on error.</returns>
		private int FontSelect(FontTypeFlags type, FontStyleFlags style, FontEffectFlags effect)
		{
			// Each level falls through to the next with goto, so type, then style, then effect are
			// applied in that order; the CURRENT value at a level skips only that level.
			LinePrinterException exc = null;

			try
			{
				switch (type)
				{
					case FontTypeFlags.FT_NORMAL:
						Normal();
						goto case FontTypeFlags.FT_CURRENT;
					case FontTypeFlags.FT_DOUBLEWIDE:
						DoubleWideOn();
						goto case FontTypeFlags.FT_CURRENT;
					case FontTypeFlags.FT_COMPRESS:
						CompressOn();
						goto case FontTypeFlags.FT_CURRENT;
					case FontTypeFlags.FT_CURRENT:
						// Style and effect values are matched exactly, so a combination outside
						// the listed values returns 0 after the type has already been sent.
						switch (style)
						{
							case FontStyleFlags.FS_NORMAL:
								BoldOff();
								ItalicOff();
								goto case FontStyleFlags.FS_CURRENT;
							case FontStyleFlags.FS_BOLD:
								BoldOn();
								goto case FontStyleFlags.FS_CURRENT;								
							case FontStyleFlags.FS_ITALIC:
								ItalicOn();
								goto case FontStyleFlags.FS_CURRENT;								
							case FontStyleFlags.FS_BOLDITALIC:
								BoldOn();
								ItalicOn();
								goto case FontStyleFlags.FS_CURRENT;								
							case FontStyleFlags.FS_CURRENT:
								switch (effect)
								{
									case FontEffectFlags.FE_NORMAL:
										UnderlineOff();
										StrikeOutOff();
										goto case FontEffectFlags.FE_CURRENT;								
									case FontEffectFlags.FE_STRIKEOUT:
										StrikeOutOn();
										goto case FontEffectFlags.FE_CURRENT;
									case FontEffectFlags.FE_UNDERLINE:
										UnderlineOn();
										goto case FontEffectFlags.FE_CURRENT;								
									case FontEffectFlags.FE_STRIKEOUTUNDERLINE:
										StrikeOutOn();
										UnderlineOn();
										goto case FontEffectFlags.FE_CURRENT;								
									case FontEffectFlags.FE_CURRENT:
										// Returns 1 whatever the individual font sequences
										// returned.
										return 1;
									default:
										return 0;
								}
							default:
								return 0;
						}
					default:
						return 0;
				}
			}//end try
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.FontSelect, "FontSelect");
			}//end catch
			if (exc != null) throw exc;
			return -1;
		}//end FontSelect
		
		/// <summary>
		/// Advances the page and resets the line and page number.
		/// </summary>
		/// <returns>The number of bytes sent or -1 on error.</returns>
		public int ActualFormFeed()
		{
			LinePrinterException exc = null;
  			try
			{
   				if (!stillPrinting) return -1;
   				int retVal = 0;      
		  		// The page and line counters move on even when the printer has no form feed
		  		// sequence, so page logic continues on such devices.
		  		pageNumber++;
  				lineNumber = 0;
				if (CommEng.IsCapableOfFormFeed)
				{
        			retVal = CommEng.SendFormFeedSeq();
        			CommEng.Flush();
				}
  				return retVal;
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.ActualFormFeed, "ActualFormFeed");
			}
			if (exc != null) throw exc;
			return -1;
		}//end ActualFormFeed
		
		/// <summary>
		/// Checks whether the number of lines passed will fit on the page.  Performs a FormFeed() if they will not
		/// fit starting on the current line, and when orphan mode is bottom of the page, all lines are printed in
		/// blanks to the bottom of the page.
		/// </summary>
		/// <param name="NumLines">The number of lines that print as a group.</param>
		/// <param name="om">The method of handling the page when this does not fit on the bottom of the current page.</param>
		/// <returns>1 when done, 0 if the page length is not defined, or -1 on error.</returns>
		public int NoOrphan(uint NumLines, OrphanMode om)
		{
			LinePrinterException exc = null;
			try
			{
				if (!stillPrinting) return -1;			    
				if (CommEng.PrintableLines == 0) return 0;
				// A group fits while its last line, lineNumber plus NumLines minus 1, stays at or
				// below the last line above the footer. Example: 60 printable lines, 3 footer
				// lines, line 55 and 4 lines gives 58 > 57, so the page is ejected first.
				if ((NumLines+lineNumber-1) > (CommEng.PrintableLines-footerLines)) FormFeed();
				switch (om)
				{
					case OrphanMode.OM_BOTTOM :
						// Example: 60 printable lines, 3 footer lines and a 4 line group give 54,
						// so blank lines are added until lineNumber reaches 54 and the group ends
						// on line 57, just above the footer.
						uint i =  CommEng.PrintableLines-footerLines-NumLines+1;
						while(lineNumber < i) NewLine();
						break;
					case OrphanMode.OM_CURRENT :
						break;
					default :
						break;
				}
				return 1;
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.NoOrphan, "NoOrphan");
			}
			if (exc != null) throw exc;
			return -1;
		}//end NoOrphan

		/// <summary>
		/// Adds the form feed character to optionally the passive or active buffer, then takes appropriate action
		/// dependent on AutoPrint.
		/// When the form feed is printed (Flush/Autoprint)
		///     Increments the page number.
		///     Resets the buffer.
		///     Resets the line number.
		///     Reinitializes the font settings.
		/// Must work whether Flushed or not.
		/// </summary>
		/// <returns>Returns the number of characters written or 0 if nothing done, and -1 on error.</returns>
		public int FormFeed()
		{
  			LinePrinterException exc = null;
  			try
			{
    			if (!stillPrinting) return -1;
    			// On line 0 nothing has been printed on the page yet, so no footer or form feed is
    			// sent.
    			if (lineNumber == 0) return 0;
    			if (CommEng.PrintableLines != 0)
    			{
      				// Pads with blank lines to the footer area. Example: 60 printable lines, line
      				// 20 and 3 footer lines give 38 new lines; the count is unsigned, so a line
      				// number past the footer area wraps to a very large loop count.
      				for (uint i = CommEng.PrintableLines - lineNumber - footerLines + 1, j = 0; j < i; j++) NewLine(); 
    			}
    			// The caller's font is saved so it can be restored after the footer, which always
    			// prints in the normal font.
    			FontTypeFlags tempFontType = currentFontType; 
    			FontStyleFlags tempFontStyle = currentFontStyle;
    			FontEffectFlags tempFontEffect = currentFontEffect;
				CommEng.ResetBuffer();
    			FontSelect(FontTypeFlags.FT_NORMAL, FontStyleFlags.FS_NORMAL, FontEffectFlags.FE_NORMAL);
    			// Stops NewLine calls made by the footer handler from starting another page break
    			// inside this one.
    			noRecurse = true;
    			FireFooterEvent();
    			FireStatusMessageEvent(StatusMessageTypes.SM_ENDPAGE);
				noRecurse = false;
				CommEng.ResetBuffer();
    			// Restores the caller's font before the form feed so the next page continues in
    			// the same font.
    			FontSelect(tempFontType, tempFontStyle, tempFontEffect); 
    			ActualFormFeed();
    			return 1;      
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.FormFeed, "FormFeed");
			}
			if (exc != null) throw exc;
			return -1;
		}//end FormFeed

		/// <summary>
		/// Adds a new line to the page.  Calls the necessary event handling for header and footer where
		/// necessary.
		/// </summary>
		/// <returns>Returns the number of characters written or 0 if nothing done, and -1 on error.</returns>
		public int NewLine()
		{
			LinePrinterException exc = null;
			try
			{
				if (!stillPrinting) return -1;
				if (bBitBucket) 
				{
					// Measuring mode: counts the line and throws away the buffered output, then
					// sends the current font again into the empty buffer.
					lineNumber++;
					CommEng.ResetBuffer();
					FontSelect(currentFontType, currentFontStyle, currentFontEffect);
					return 1;
				}
   				// The line break is sent before the fit check so it belongs to the line that has
   				// just ended.
   				CommEng.SendCrLfSeq();
				FontTypeFlags tempFontType;
				FontStyleFlags tempFontStyle;
				FontEffectFlags tempFontEffect;
				// A line past the printable area triggers the footer and a form feed; noRecurse
				// keeps the footer's own NewLine calls from doing this again.
				if ((!noRecurse) && (!LineWillFit()))
				{
					noRecurse = true;
					// The pending buffer is set aside so the footer and form feed reach the
					// printer before the text already written for the next line.
					CommEng.BackupBuffer();
					tempFontType = currentFontType; 
					tempFontStyle = currentFontStyle;
					tempFontEffect = currentFontEffect;
					FontSelect(FontTypeFlags.FT_NORMAL, FontStyleFlags.FS_NORMAL, FontEffectFlags.FE_NORMAL);
					FireFooterEvent();
					FireStatusMessageEvent(StatusMessageTypes.SM_ENDPAGE);
					CommEng.ResetBuffer();
					FontSelect(tempFontType, tempFontStyle, tempFontEffect); 
					ActualFormFeed();
					CommEng.ResetBuffer();
					CommEng.RestoreBuffer();
					// Restores the fields as well, because the FontSelect calls made for the
					// footer and form feed change them.
					currentFontType = tempFontType; 
					currentFontStyle = tempFontStyle;
					currentFontEffect = tempFontEffect;
					noRecurse = false;
				}
    			// After a form feed lineNumber is 0, so this prints the header of the new page
    			// before the line is counted.
    			CheckForHeader();
  				lineNumber++;
				CommEng.Flush();
				return 1;
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.NewLine, "NewLine");
			}
			if (exc != null) throw exc;
			return -1;
		}//end NewLine

		/// <summary>
		/// Moves down at least one line, additional lines are spaces.  Checks for orphans.
		/// </summary>
		/// <param name="count">Number of lines to move down.</param>
		/// <returns>Returns the number of characters written or 0 if nothing done, and -1 on error.</returns>
		public int NewLine(int count)
		{
   			// A count of zero or less sends nothing and returns 0.
   			int temp = 0;
   			for(int i = 0; i < count;i++) temp += NewLine();
   			return temp;
		}//end NewLine(int count)

		/// <summary>
		/// Internal function to check for a header and print it if a new page is requested.
		/// </summary>
		/// <returns>Returns the number of characters written or 0 if nothing done, and -1 on error.</returns>
		private int CheckForHeader()
		{
   			int retVal = 0;
   			if (lineNumber==0)
   			{
				// The line number is moved off 0 before the header runs, so NewLine calls from the
				// header handler do not print the header again.
				lineNumber++;
				CommEng.BackupBuffer();
				FontTypeFlags tempFontType = currentFontType;
				FontStyleFlags tempFontStyle = currentFontStyle;
				FontEffectFlags tempFontEffect = currentFontEffect;
        		// With no page length the header prints only on the first page; with a page length
        		// it prints at the top of every page.
        		if((CommEng.PrintableLines==0 && PageNumber==1) || (CommEng.PrintableLines!=0))
        		{
        			FontSelect(FontTypeFlags.FT_NORMAL, FontStyleFlags.FS_NORMAL, FontEffectFlags.FE_NORMAL);
        			FireStatusMessageEvent(StatusMessageTypes.SM_STARTPAGE);
        			FireHeaderEvent();
					retVal = 1;
					CommEng.ResetBuffer();
        		}
				// Puts back any text that was buffered before the header, so it prints after the
				// header lines.
				CommEng.RestoreBuffer();
				currentFontType = tempFontType; 
				currentFontStyle = tempFontStyle;
				currentFontEffect = tempFontEffect;
   			}
   			return retVal;
		}//end CheckForHeader
		
		/// <summary>
		/// Check whether the current line will fit in the printable area.
		/// </summary>
		/// <returns>Whether the next line will fit or not.</returns>
		public bool LineWillFit()
		{
			LinePrinterException exc = null;
			try
			{
				//If not printing the length is not defined and all lines fit.
				if (CommEng.PrintableLines == 0) return true;
				//If the next line exceeds the printable area, return false.
				if (lineNumber > (CommEng.PrintableLines - footerLines)) return false;
				return true;
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.LineWillFit, "LineWillFit");
			}
			if (exc != null) throw exc;
			return false;
		}//public bool LineWillFit()

		/// <summary>
		/// Cancels the print job.
		/// </summary>
		public void Cancel()
		{
            // Only the flag is cleared; the port stays open until Close, and later writes return
            // -1.
            SetstillPrinting(false);
            FireStatusMessageEvent(StatusMessageTypes.SM_USERCANCEL);
		}//end Cancel()

		/// <summary>
		/// Resets bold, italic, strikeout, and underlines and subsequent
		/// text is printed as normal text.
		/// </summary>
		public void ResetFont()
		{
			LinePrinterException exc = null;
			try
			{
				BoldOff();
				ItalicOff();
				UnderlineOff();
				StrikeOutOff();
			}	
			catch(Exception e)
			{
  				exc = ExceptionHandler(e, MethodIdentification.ResetFont, "ResetFont");
			}
			if (exc != null) throw exc;
		}
		
		/// <summary>
		/// Stops the print job on a device warning that no handler takes care of.
		/// </summary>
		private void Abort()
		{
			LinePrinterException exc = null;
			try
			{
				SetstillPrinting(false);
				FireStatusMessageEvent(StatusMessageTypes.SM_CANCEL);
			}
			catch(Exception e)
			{
  				exc = ExceptionHandler(e, MethodIdentification.Cancel, "Abort");
			}
			if (exc != null) throw exc;
		}//end Abort()
		#endregion Methods
		#region Events
		
		#region Exposed Events
		/// <summary>
		/// Exposes the FireHeaderEvent to the calling class
		/// </summary>
        [Obsolete]
		public static event HeaderEventHandler HeaderEvent;
		
		/// <summary>
		/// Exposes the FireFooterEvent to the calling class
		/// </summary>
        [Obsolete]
		public static event FooterEventHandler FooterEvent;
		
		/// <summary>
		/// Exposes the FireStatusMessageEvent to the calling class
		/// </summary>
        [Obsolete]
		public static event StatusMessageEventHandler StatusMessageEvent;
		
		/// <summary>
		/// Exposes the FireWarningMessageEvent to the calling class
		/// </summary>
        [Obsolete]
		public static event WarningMessageEventHandler WarningMessageEvent;

		/// <summary>
		/// Exposes the FireHeaderEventEx to the calling class
		/// </summary>
		[Description("Invoked at top of each page to print header lines.")]
		[Browsable(true)]
		[Category("Action")]
		public event HeaderEventHandler HeaderEventEx;
		
		/// <summary>
		/// Exposes the FireFooterEventEx to the calling class
		/// </summary>
		[Browsable(true)]
		[Description("Invoked at bottom of each page to print footer lines.")]
		[Category("Action")]
		public event FooterEventHandler FooterEventEx;
		
		/// <summary>
		/// Exposes the FireStatusMessageEvent to the calling class
		/// </summary>
		[Description("Invoked with each update of the print job status.")]
		[Category("Action")]
		[Browsable(true)]
		public event StatusMessageEventHandler StatusMessageEventEx;
		
		/// <summary>
		/// Exposes the FireWarningMessageEvent to the calling class
		/// </summary>
		[Description("Invoked if a print warning is generated.")]
		[Browsable(true)]
		[Category("Action")]
		public event WarningMessageEventHandler WarningMessageEventEx;

		#endregion Exposed Events
		#region Firing Methods
		/// <summary>
		/// Fires a message for all listeners that a header event has occurred.
		/// </summary>
		internal void FireHeaderEvent()
		{	
#pragma warning disable 0612 // Allow old events until they are removed
			if( HeaderEvent != null)
				HeaderEvent(this,new EventArgs());
#pragma warning restore 0612
			if( HeaderEventEx != null)
				HeaderEventEx(this,new EventArgs());
		}//end FireHeaderEvent

		/// <summary>
		/// Fires a message for all listeners that a footer event has occurred.
		/// </summary>
		internal void FireFooterEvent()
		{	
#pragma warning disable 0612 // Allow old events until they are removed
			if (FooterEvent != null)
				FooterEvent(this, new EventArgs());
#pragma warning restore 0612
			if (FooterEventEx != null)
				FooterEventEx(this,new EventArgs());
		}//end FireFooterEvent
		
		/// <summary>
		/// Fires a message for all listeners that a status message event has occurred.
		/// </summary>
		internal void FireStatusMessageEvent(StatusMessageTypes StatusType)
		{
#pragma warning disable 0612 // Allow old events until they are removed
			if (StatusMessageEvent != null)
			{
				StatusMessageArgs e = new StatusMessageArgs(StatusType);
				StatusMessageEvent(this, e);
			}//end if (StatusMessageEvent != null)
#pragma warning restore 0612
			if (StatusMessageEventEx != null)
			{
				StatusMessageArgs e = new StatusMessageArgs(StatusType);
				StatusMessageEventEx(this, e);
			}//end if (StatusMessageEventEx != null)
		}

		/// <summary>
		/// Fires a message for all listeners that a warning message event has occurred.
		/// </summary>
		internal void FireWarningMessageEvent(int eCode)
		{
#pragma warning disable 0612 // Allow old events until they are removed
			if( WarningMessageEvent != null)
			{
				WarningMessageArgs e = new WarningMessageArgs(eCode);
				WarningMessageEvent(this, e);
			}//end if (WarningMessageEvent != null)
			if( WarningMessageEventEx != null)
			{
				WarningMessageArgs e = new WarningMessageArgs(eCode);
				WarningMessageEventEx(this, e);
			}//end if (WarningMessageEventEx != null)

			// With no handler on either event, any warning passed here stops the job.
			if (WarningMessageEvent == null && WarningMessageEventEx == null)
				Abort();
#pragma warning restore 0612
			// Reads the printer's response after every warning, whether or not the job was
			// aborted.
			CommEng.GetResponse();
		}
		#endregion Firing Methods
		#endregion Events
		#region Enums
		public enum MethodIdentification 
		{
			ActualFormFeed,
			Bitmap,
			BoldOff,
			BoldOn,
			Cancel,
			Close,
			Compress,
			DoubleWide,
			EnumeratePrinters,
			FlushBuffer,
			FontSelect,
			FormFeed,
			ItalicOff,
			ItalicOn,
			LinePrinter,
			LineWillFit,
			NewLine,
			NoOrphan,
			Normal,
			Open,
			ResetFont,
			StrikeOutOff,
			StrikeOutOn,
			UnderlineOff,
			UnderlineOn,
			Write,
			WriteFile,
			GetStatus,
			GetConfiguration,
			WriteLn,
		}//end MethodIdentification enum
		public enum MethodCategoryCode { Constructor, Open, Close, Write, Administration}

        /// <summary>
        /// Status of the print job reported by the status message event
        /// </summary>
        public enum StatusMessageTypes
        {
            SM_NONE = 0,
            SM_WRITEINCOMPLETE = 1,
            SM_STARTDOC = 2,
            SM_STARTPAGE = 3,
            SM_ENDPAGE = 4,
            SM_ENDDOC = 5,
            SM_USERCANCEL = 6,
            SM_CANCEL = 7,
            SM_FINISHED = 8,
            SM_COMPLETE = 9,
        }//end StatusMessageTypes enum

        /// <summary>
        /// Different font effects that can be used for printing
        /// </summary>
        enum FontEffectFlags
        {
            FE_NORMAL = 0,
            FE_STRIKEOUT = 1,
            FE_UNDERLINE = 2,
            FE_STRIKEOUTUNDERLINE = 3,
            FE_CURRENT = 4
        }//end FontEffectFlags enum

        /// <summary>
        /// Different font styles that can be used for printing
        /// </summary>
        enum FontStyleFlags
        {
            FS_NORMAL = 0,
            FS_BOLD = 1,
            FS_ITALIC = 2,
            FS_BOLDITALIC = 3,
            FS_CURRENT = 4,
        }//end FontStyleFlags

		/// <summary>
		/// Different font types that can be used for printing
		/// </summary>
		enum FontTypeFlags
		{
			FT_NORMAL = 0,
			FT_DOUBLEWIDE = 1,
			FT_COMPRESS   = 2,
			FT_CURRENT = 4
		}//end FontTypeFlags enum

        /// <summary>
        /// OrphanMode -  Used to determine how to handle the page when the use orphan control.
        /// OM_CURRENT - Print the lines where they belong, resulting in odd numbers of free spaces on separate pages.
        /// OM_BOTTOM  - Moves the group of lines to the bottom of the page, breaks the page after them unless they end the page.
        /// </summary>
        public enum OrphanMode
        {
            OM_CURRENT = 0,
            OM_BOTTOM = 1,
        }//end OrphanMode
        #endregion
        #region Event Data and Delegates
		/// <summary>
		/// The event args class definition for the StatusMessageEvent.
		/// </summary>
		public class StatusMessageArgs : EventArgs
		{
			public StatusMessageTypes MessageType;

			internal StatusMessageArgs(StatusMessageTypes msgType)
			{
				MessageType = msgType;
			}//end StatusMessageArgs constructor

		}//end class StatusMessageArgs

		/// <summary>
		/// The event args class definition for the WarningMessageEvent
		/// </summary>
		public class WarningMessageArgs : EventArgs
		{
			public string DeviceType;
			public int ErrorCode;

			private string GetLogicalPrinterPort() 
			{
				// Reads the static engine directly, so building these arguments needs CommEng to
				// be set.
				if(LinePrinter.CommEng.printerSettings.FileName.Get().Length > 0) 
				{
					return "FILE";
				}
				else 
				{
					return LinePrinter.CommEng.portSettings.Port.GetStr().ToUpper();
				}
			}//end GetLogicalPrinterPort()

			internal WarningMessageArgs(int eCode)
			{
				DeviceType = GetLogicalPrinterPort();
				ErrorCode = eCode;
			}//end WarningMessageArgs constructor

		}//end class WarningMessageArgs

		/// <summary>
		/// Used when the footer event occurs to allow the return of information
		/// </summary>
		public delegate void FooterEventHandler(
			object source,
			EventArgs e);

		/// <summary>
		/// Used when the header event occurs to allow the return of information
		/// </summary>
		public delegate void HeaderEventHandler(
			object source, 
			EventArgs e);

		/// <summary>
		/// Used when the status message event occurs to allow the return of information
		/// </summary>
		public delegate void StatusMessageEventHandler(
			object source, 
			StatusMessageArgs e);
		 
		/// <summary>
		/// Used when the warning message event occurs to allow the return of information
		/// </summary>
		public delegate void WarningMessageEventHandler(
			object source, 
			WarningMessageArgs e);
		#endregion Event Data and Delegates 
	  // *** COMMON PROTOTYPE CODE BEGINS...
		#region Errors

		/// <summary>
		/// Gets the error string associated with the error number
		/// </summary>
		private string NPCPErrorStr(int NPCPErr)
		{
			switch (NPCPErr) {
				case 102:
					return("Printer Not Ready, non-fatal");
				case 104: 
					return("Not Receiving, non-fatal");				
				case 106: 
					return("Not Transmitting, non-fatal");				
				case 113: 
					return("MAC Length Parity Error, non-fatal");				
				case 120: 
					return("Invalid Frame Received, fatal");				
				case 121: 
					return("NS != VR, fatal");				
				case 122: 
					return("NR != VS, fatal");				
				case 123: 
					return("Receive Length Error, non-fatal");				
				case 124: 
					return("CRC Error, non-fatal");				
				case 200: 
					return("Frame Reject, fatal");				
				case 201: 
					return("Invalid Frame Rejected, fatal");				
				case 202: 
					return("NR Mismatch, fatal");				
				case 203: 
					return("NS Mismatch, fatal");				
				case 204: 
					return("Disconnect, fatal");				
				case 210: 
					return("Bind Error, fatal");				
				case 221: 
					return("Invalid PLDU, fatal");				
				case 222: 
					return("Head Jam, fatal");				
				case 223: 
					return("Paper Out, non-fatal");				
				case 224: 
					return("Low Voltage, non-fatal");				
				case 225: 
					return("Over Voltage, non-fatal");				
				case 226: 
					return("Low Battery, non-fatal");				
				case 227: 
					return("Cover Off, non-fatal");				
				case 228: 
					return("Print Head Error, fatal");				
				case 229: 
					return("Paper Feed Error, fatal");				
				default:
					return("Unkown");
			}
		}//end NPCPErrorStr

		/// <summary>
		/// Generates a new exception (if needed) with the correct parameters by 
		/// translating MCL exceptions into LinePrinterExceptions.
		/// </summary>
		/// <param name="e">System exception to be converted.</param>
		/// <param name="MethodId">Id of method to be included in th enew exception.</param>
		/// <param name="FuncName">Text name of function to be included in th enew exception.</param>
		/// <returns></returns>
		private LinePrinterException ExceptionHandler(Exception e, MethodIdentification MethodId, string FuncName)
		{
			// If the error was already translated, just pass it along.
			if(e is LinePrinterException)
				return (LinePrinterException)e;

  			// Handle special case errors
			if(e is CommunicationEngineException)
			{
  				if(((CommunicationEngineException)e).ErrorType == CommunicationEngineException.ErrorTypes.CONFIG_ERROR)
  				{
  				    // ERROR_INVALIDXML is reported as a bad configuration file, with the XML
  				    // syntax error as the cause when there is one.
  				    if(((CommunicationEngineException)e).ErrorCode == LinePrinterException.ERROR_INVALIDXML)
  				    {
						if(((CommunicationEngineException)e).InnerException is System.Xml.XmlException)
						{
  					    	return new LinePrinterException(
  								LinePrinterException.ErrorTypes.CONFIG_ERROR,
								LinePrinterException.ERROR_INVALIDXML,
								MethodId,
								"Unknown",
								"Invalid XML config file.",((CommunicationEngineException)e).InnerException);
						}
						else
						{
  					    	return new LinePrinterException(
  								LinePrinterException.ErrorTypes.CONFIG_ERROR,
								LinePrinterException.ERROR_INVALIDXML,
								MethodId,
								"Unknown",
								"Invalid XML config file.",e);
						}	
  				    }
  	  			    if(((CommunicationEngineException)e).ErrorCode == LinePrinterException.ERROR_REGISTERDEVICE)
  				    {
  					    return new LinePrinterException(
  								LinePrinterException.ErrorTypes.CONFIG_ERROR,
								LinePrinterException.ERROR_REGISTERDEVICE,
								MethodId,
								GetLogicalPrinterPort(),
								"Could not register printer driver.",e);
  				    }
  		  		    
					// All other configuration errors will come back to here.
  					return new LinePrinterException(
  					    LinePrinterException.ErrorTypes.CONFIG_ERROR,
						LinePrinterException.ERROR_NOT_SUPPORTED,
						MethodId,
						GetLogicalPrinterPort(),
						"Invalid printer port specification.", e);
  				}

				if(((CommunicationEngineException)e).ErrorType == CommunicationEngineException.ErrorTypes.PRINTER_ERROR)
				{
				    // The port name picks the message format; only NPCP codes are translated to
				    // text through NPCPErrorStr.
				    if(GetLogicalPrinterPort() == "NPCP")
  				    {
						string NPCPErr = string.Format("NPCP ERROR: {0} ({1}) in {2}", 
  													((CommunicationEngineException)e).ErrorCode.ToString(), 
  													NPCPErrorStr(((CommunicationEngineException)e).ErrorCode), 
  													FuncName);
  					
						return new LinePrinterException(
							LinePrinterException.ErrorTypes.PRINTER_ERROR,
							 ((CommunicationEngineException)e).ErrorCode,
							 MethodId, GetLogicalPrinterPort(), NPCPErr, e);
  				    }
  				    else if(GetLogicalPrinterPort() == "IRDA")
  				    {
						string MCLErr = string.Format("IRDA ERROR: {0} in {1}", ((CommunicationEngineException)e).ErrorCode.ToString(), FuncName);
							
						return new LinePrinterException(
							LinePrinterException.ErrorTypes.PRINTER_ERROR,
							 ((CommunicationEngineException)e).ErrorCode, 
							 MethodId, GetLogicalPrinterPort(), MCLErr, e);
  				    }
  				    else if(GetLogicalPrinterPort() == "WIFI")
  				    {
						string MCLErr = string.Format("WIFI ERROR: Error in {0}: {1}", FuncName, e.Message);
						
						return new LinePrinterException(
							LinePrinterException.ErrorTypes.PRINTER_ERROR,
							 ((CommunicationEngineException)e).ErrorCode, 
							 MethodId, GetLogicalPrinterPort(), MCLErr, e);
  				    }
  				    else
  				    {
						string MCLErr = string.Format("Communications Port ERROR: {0} in {1}", 
  													((CommunicationEngineException)e).ErrorCode.ToString(), 
  													FuncName);
  					
						return new LinePrinterException(
							LinePrinterException.ErrorTypes.PRINTER_ERROR,
							 ((CommunicationEngineException)e).ErrorCode, 
							 MethodId, GetLogicalPrinterPort(), MCLErr, e);
  				    }
				}
					
				if(((CommunicationEngineException)e).ErrorType == CommunicationEngineException.ErrorTypes.RESPONSE_ERROR)
				{
					string MCLErr = string.Format("Error Reported by Printer: {0}", 
  												((CommunicationEngineException)e).ErrorCode.ToString());
  					
					return new LinePrinterException(
							LinePrinterException.ErrorTypes.RESPONSE_ERROR,
							 ((CommunicationEngineException)e).ErrorCode, 
							 MethodId, GetLogicalPrinterPort(), MCLErr, e);
				}
					
				if(((CommunicationEngineException)e).ErrorType == CommunicationEngineException.ErrorTypes.SYSTEM_ERROR)
				{
				    // Keeps the engine's error code but passes the inner exception, not the engine
				    // exception, as the cause.
				    return new LinePrinterException(
				        LinePrinterException.ErrorTypes.SYSTEM_ERROR,
						((CommunicationEngineException)e).ErrorCode, 
						MethodId, GetLogicalPrinterPort(),
						"Unexpected error in " + FuncName + ".",((CommunicationEngineException)e).InnerException);
				}

				return new LinePrinterException(
					LinePrinterException.ErrorTypes.SYSTEM_ERROR,
					LinePrinterException.E_UNEXPECTED, 
					MethodId, GetLogicalPrinterPort(), 
					"Unexpected error in " + FuncName + ".",e);
			}
			return new LinePrinterException(
				LinePrinterException.ErrorTypes.SYSTEM_ERROR,
				LinePrinterException.E_UNEXPECTED, 
				MethodId, GetLogicalPrinterPort(), 
				"Unexpected error in " + FuncName + ".",e);
		}//end ExceptionHandler

		/// <summary>
		/// Gets the logical printer port for exception message
		/// </summary>
		private string GetLogicalPrinterPort() 
		{
			if(CommEng != null)
			{
				if(CommEng.printerSettings.FileName.Get().Length > 0)
				{
					return "FILE";
				}
				else
				{
					return CommEng.portSettings.Port.GetStr().ToUpper();
				}
			}
			return "UNKNOWN";
		}//end GetLogicalPrinterPort
		#endregion Errors
		  #region Prototype Code
		private void HandleNPCPErr(object source, NPCPPrint.NPCPEventSink.NPCPWarningArgs e)
		{
			FireWarningMessageEvent(e.WarningCode);
		}
		  #region Constructor
        [Browsable(true), Category("Data"),Description("Name of LinePrinter configuration file."), DefaultValue("ITC_CONFIG.XML")]
        public string ConfigurationFile
        {
			get
			{
				return configurationFile;
			}
			set
			{
				configurationFile = value;
			}
        }
        #endregion
		  #region Members
        private string printerID;
        private bool IsInDesignMode=false;
        private bool TestedInDesignMode=false;
        #endregion

        /// <summary>
        /// The selected printer to use.\n\rMust be an entry from the LinePrinter configuration file.
        /// </summary>
        [Description("The selected printer to use.\n\rMust be an entry from the LinePrinter configuration file.")]
        [Browsable(true), Category("Data")]
        public string PrinterID
        {
       
			get
			{
				return printerID;
			}
			set
			{
				printerID = value;
			}
        }

		private bool InDesignMode
		{
			get
			{
				// DesignMode is read only once per instance and the result is cached.
				if(!TestedInDesignMode)
				{
					if(DesignMode)
						IsInDesignMode=true;
					TestedInDesignMode=true;
				}
				return IsInDesignMode;
			}
		}

		private void LPConstruct()
		{
			// In design mode no engine is created, so CommunicationSetup then throws its creation
			// error.
			if(!InDesignMode)
			{
				LinePrinterException exc = null;
				try
				{
					CommEng = new CommunicationEngine(FileLocation(ConfigurationFile), PrinterID);
				}
				catch(Exception e)
				{
					exc = ExceptionHandler(e, MethodIdentification.LinePrinter, "LinePrinter");
				}
				if (exc != null) throw exc;
			}
		}

	    #endregion Constructor
		  #region Overloads
		/// <summary>
		/// Return configuration string from printer.
		/// </summary>
		/// <returns>XML configuration string (null if FILE or printing in progress)</returns>
		public string GetConfiguration()
		{    
			return GetConfiguration("",65536);
		}

		/// <summary>
		/// Return configuration string from printer.
		/// </summary>
		/// <param name="portString">From-the-XML-config-file port.</param>
		/// <returns>XML configuration string (null if FILE or printing in progress)</returns>
		public string GetConfiguration(string portString)
		{    
			return GetConfiguration(portString,65536);
		}	

		/// <summary>
		/// Return configuration string from printer.
		/// </summary>
		/// <param name="portString">From-the-XML-config-file port.</param>
		/// <param name="newPort">From-the-XML-config-file port.</param>
		/// <returns>XML configuration string (null if FILE or printing in progress)</returns>
		public string GetConfiguration(string portString,int newPort)
		{    
			// Querying the printer is refused while a job is open, because it shares the one
			// static engine and port.
			if (StillPrinting) return null;
			LinePrinterException exc = null;
  			string retVal = "";
			try
			{
				CommunicationSetup(portString, newPort);
				retVal = CommEng.GetConfiguration(portString, newPort);
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.GetConfiguration, "GetConfiguration");
			}
            // The engine is always dropped afterwards, so a status or configuration query never
            // leaves a port set up for printing.
            CommEng = null;
  			if (exc != null) throw exc;
  			return retVal;
		}//end GetConfiguration(string portString,int newPort)

		/// <summary>
		/// Return status string from printer.
		/// </summary>
		/// <returns>String array for status : see PCR-SDK.pdf document</returns>
		public int[] GetStatus()
		{    
			return GetStatus("",65536);
		}

		/// <summary>
		/// Return status string from printer.
		/// </summary>
		/// <param name="portString">From-the-XML-config-file port.</param>
		/// <returns>String array for status : see PCR-SDK.pdf document</returns>
		public int[] GetStatus(string portString)
		{    
			return GetStatus(portString,65536);
		}

		/// <summary>
		/// Return status string from printer.
		/// </summary>
		/// <param name="portString">From-the-XML-config-file port.</param>
		/// <param name="newPort">From-the-XML-config-file port.</param>
		/// <returns>String array for status : see PCR-SDK.pdf document</returns>
		public int[] GetStatus(string portString,int newPort)
		{    
			// Returns null rather than an exception while a job is in progress.
			if (StillPrinting) return null;
			LinePrinterException exc = null;
  			int[] retVal = null;
			try
			{
				CommunicationSetup(portString, newPort);
				retVal = CommEng.GetStatus(portString, newPort);
			}
			catch(Exception e)
			{
				exc = ExceptionHandler(e, MethodIdentification.GetStatus, "GetStatus");
			}
            CommEng = null;
  			if (exc != null) throw exc;
  			return retVal;
		}//end GetStatus(string portString,int newPort)
		#endregion Overloads

		// *** COMMON PROTOTYPE CODE ENDS.
	}//end public class LinePrinter : System.ComponentModel.Component

}
