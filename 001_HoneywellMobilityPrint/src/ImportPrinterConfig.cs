/*
 * Reads a line-printer XML configuration file with a forward-only XmlTextReader. It fills the
 * printer, port, notification-message and status-command settings for one named printer entry, and
 * it can also list every printer entry the file defines. ParseXML opens the file through
 * ValidateXML, which checks the root element and its version text. It then passes one shared
 * reader through GetPrinterSettings, GetPrinterNotifications, GetPrinterStatusSettings and
 * GetPortSettings, in that order. FindSection only reads forward, so the Printers, Notifications,
 * GetStatusSettings and PrinterPorts elements must appear in the file in that same order;
 * otherwise a later search runs to the end of the file and fails. Attribute values read from the
 * printer entry choose which child element each later step looks for, while EnumeratePrinters
 * opens its own reader and shares nothing with that path.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Honeywell.Mobility.Print
{
    internal class ImportPrinterConfig
    {
        private const string LINEPRINTERCONFIG = "LinePrinterConfig";
        /// <summary>
        /// Matched as a substring of the text node that directly follows the LinePrinterConfig
        /// start tag, so that text may carry other words around it; text that lacks this exact
        /// spacing and wording fails ValidateXML.
        /// </summary>
        private const string FORMATVERSION = "FormatVersion = 1.0";
        /// <summary>
        /// Element names are compared with XmlReader.Name by exact, case-sensitive equality, so
        /// "printers" in the file would not match.
        /// </summary>
        private const string PRINTERS = "Printers";
        private const string NOTIFICATIONS = "Notifications";
        /// <summary>
        /// Names the repeated child elements read by both the notification loop and the
        /// status-command loop; each loop stops at the first node carrying any other name.
        /// </summary>
        private const string MESSAGE = "Message";
        private const string PRINTERPORTS = "PrinterPorts";
        private const string GETSTATUSSETTINGS = "GetStatusSettings";
        private const string COMMAND = "Command";

        /// <summary>
        /// Holds no state: every other member of this class is static, and callers use them without
        /// an instance.
        /// </summary>
        public ImportPrinterConfig()
        {

        }

        /// <summary>
        /// Read all xml configuration data into printer, port and dis/connect sequence settings
        /// </summary>
        /// <param name="FileName">Path and name of xml configuration file</param>
        /// <param name="Section">section of xml config file to read</param>
        /// <param name="PrnSet">returned printer settings</param>
        /// <param name="PortSet">returned port settings</param>
        /// <param name="msgs">list of printer Notifiication messages</param>
        /// <param name="statusSettings">printer status settings</param>
        internal static void ParseXML(string FileName, string Section, ref PrinterSettings PrnSet, ref PortSettings PortSet, ref List<MsgSettings> msgs, ref List<StatusSettings> statusSettings)
        {
            // Declared outside the try so the catch block can close a reader that ValidateXML
            // created before it threw on a bad version or missing root.
            XmlTextReader xtrReader = null;
            try
            {
                // Creates the reader, hands it back through ref and leaves it positioned just past
                // the LinePrinterConfig start tag, so every later search starts from there.
                ValidateXML(FileName, Section, ref xtrReader);
				// Defensive guard; ValidateXML either assigns a reader or throws before returning.
				if (xtrReader == null)
				{
					throw new Exception("xtrReader is NULL");
				}

                // Must run first, because it fills Notification, Statuses, EntryName and FileName,
                // and those values name the elements the next three calls search for.
                GetPrinterSettings(Section, ref PrnSet, ref xtrReader);
                // An empty Notification value makes GetPrinterNotifications return without
                // reading, so a printer entry may omit notifications entirely.
                GetPrinterNotifications(PrnSet.Notification.GetStr(), ref msgs, ref xtrReader);
                // Likewise, an entry without a StatusSettings attribute skips status-command
                // reading and leaves statusSettings untouched.
                GetPrinterStatusSettings(PrnSet.Statuses.GetStr(), ref statusSettings, ref xtrReader);
                // Port settings are required only when the printer entry has no FileName value.
                // For example, FileName="out.prn" gives a length of 7, so required is false and a
                // missing port element is not reported; with no FileName the length is 0 and a
                // missing element throws.
                GetPortSettings(PrnSet.EntryName.GetStr(), ref PortSet, ref xtrReader, PrnSet.FileName.GetStr().Length == 0);

                // Closed here on success; the catch below closes it on every failure path, so the
                // file handle is released either way.
                if (xtrReader != null)
                    xtrReader.Close();
            }
            catch (Exception er)
            {
                // The reader is closed before any exception is rethrown or wrapped, so the file is
                // not left open after a failed parse.
                if (xtrReader != null)
                    xtrReader.Close();

                // A CommunicationEngineException from a helper passes through unchanged. An
                // XmlException, meaning malformed markup, becomes a CONFIG_ERROR that keeps the
                // original as its inner exception. Anything else, such as a FormatException from a
                // numeric attribute, becomes a SYSTEM_ERROR with code E_UNEXPECTED.
                if (er is CommunicationEngineException)
                    throw er;
                else if (er is XmlException)
                    throw new CommunicationEngineException(
                    CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                    LinePrinterException.ERROR_INVALIDXML,
                    CommunicationEngine.MethodIdentification.CommunicationEngine,
                    "UNKNOWN", "Unexpected Error", er);
                else
                    throw new CommunicationEngineException(
                    CommunicationEngineException.ErrorTypes.SYSTEM_ERROR,
                    LinePrinterException.E_UNEXPECTED,
                    CommunicationEngine.MethodIdentification.CommunicationEngine,
                    "UNKNOWN", "Unexpected Error");

            }
        }

        /// <summary>
        /// Get port xml configuration data for serial, IP, IrDA or BT port
        /// </summary>
        /// <param name="section">element to start search from</param>
        /// <param name="portSet">return port settings structure</param>
        /// <param name="xtrReader">reader opened with xml file</param>
        /// <param name="required">flag if port settings are optional or not in the xml file</param>
        internal static void GetPortSettings(string section, ref PortSettings portSet, ref XmlTextReader xtrReader, bool required)
        {

            // Stays null unless a problem is found; a single throw at the end reports whichever
            // message was set.
            string err = null;

            // A null or empty entry name skips port reading entirely with no error, whatever
            // required says.
            if ((section != null) && (section.Length > 0))
            {
                // Continues the forward search from wherever the notification and status steps
                // left the shared reader.
                if (FindSection(PRINTERPORTS, XmlNodeType.Element, ref xtrReader))
                {

                    // This default is set only once PrinterPorts has been found; a nonempty
                    // BtRetries attribute on the entry overrides it, because attributes are read
                    // afterwards.
                    portSet.BtRetries.Put("1");
                    // Searches forward for the first element whose name equals the printer's
                    // EntryName value, starting inside PrinterPorts.
                    if (FindSection(section, XmlNodeType.Element, ref xtrReader))
                    {

                        // Each attribute is copied as a raw string into the PortSettings field its
                        // case selects. Names are case-sensitive and unknown names are ignored, so
                        // "baud" would not set Baud.
                        for (int i = 0; i < xtrReader.AttributeCount; i++)
                        {
                            xtrReader.MoveToAttribute(i);
                            // Empty attribute values are skipped, so a default such as BtRetries
                            // "1" survives BtRetries="".
                            if (xtrReader.Value.Length != 0)
                            {
                                xtrReader.Value.Trim();

                                switch (xtrReader.Name)
                                {

                                    case "ADDRESS":
                                        portSet.Address.Put(xtrReader.Value);
                                        break;

									case "IPCONNECTRETRIES":
										portSet.IPConnectRetries.Put(xtrReader.Value);
										break;

									case "IPCONNECTRETRYDELAY":
										portSet.IPConnectRetryDelay.Put(xtrReader.Value);
										break;

									case "BTCONNECTRETRIES":
										portSet.BTConnectRetries.Put(xtrReader.Value);
										break;

									case "BTCONNECTRETRYDELAY":
										portSet.BTConnectRetryDelay.Put(xtrReader.Value);
										break;

									case "IRCONNECTRETRIES":
										portSet.IRConnectRetries.Put(xtrReader.Value);
										break;

									case "IRCONNECTRETRYDELAY":
										portSet.IRConnectRetryDelay.Put(xtrReader.Value);
										break;

                                    case "IPPORT":
                                        portSet.IPPort.Put(xtrReader.Value);
                                        break;

                                    case "IPMAXWRITESIZE":
                                        portSet.IRMaxWriteSize.Put(xtrReader.Value);
                                        break;

                                    case "IPMAXREADSIZE":
                                        portSet.IRMaxReadSize.Put(xtrReader.Value);
                                        break;

                                    case "IPDATAWRITETIMEOUT":
                                        portSet.IRDataWriteTimeout.Put(xtrReader.Value);
                                        break;

                                    case "IPWRITEINTERVALTIMEOUT":
                                        portSet.IPWriteIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "IPREADINTERVALTIMEOUT":
                                        portSet.IPReadIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "BTPIN":
                                        portSet.BTPin.Put(xtrReader.Value);
                                        break;

                                    case "BTMAXWRITESIZE":
                                        portSet.BTMaxWriteSize.Put(xtrReader.Value);
                                        break;

                                    case "BTMAXREADSIZE":
                                        portSet.BTMaxReadSize.Put(xtrReader.Value);
                                        break;

                                    case "BTDATAWRITETIMEOUT":
                                        portSet.BTDataWriteTimeout.Put(xtrReader.Value);
                                        break;

                                    case "BTWRITEINTERVALTIMEOUT":
                                        portSet.BTWriteIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "BTREADINTERVALTIMEOUT":
                                        portSet.BTReadIntervalTimeout.Put(xtrReader.Value);
                                        break;

									case "IRDISCOVERYRETRIES":
										portSet.IRDiscoveryRetries.Put(xtrReader.Value);
										break;

									case "IRDISCOVERYDELAY":
										portSet.IRDiscoveryDelay.Put(xtrReader.Value);
										break;

									case "IRServiceName":
										portSet.IRServiceName.Put(xtrReader.Value);
										break;

                                    case "IRMAXWRITESIZE":
                                        portSet.IRMaxWriteSize.Put(xtrReader.Value);
                                        break;

                                    case "IRMAXREADSIZE":
                                        portSet.IRMaxReadSize.Put(xtrReader.Value);
                                        break;

                                    case "IRDATAWRITETIMEOUT":
                                        portSet.IRDataWriteTimeout.Put(xtrReader.Value);
                                        break;

                                    case "IRWRITEINTERVALTIMEOUT":
                                        portSet.IRWriteIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "IRREADINTERVALTIMEOUT":
                                        portSet.IRReadIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "BAUD":
                                        portSet.Baud.Put(xtrReader.Value);
                                        break;

                                    case "CTS":
                                        portSet.CTS.Put(xtrReader.Value);
                                        break;

                                    case "DATABITS":
                                        portSet.DataBits.Put(xtrReader.Value);
                                        break;

                                    case "DSR":
                                        portSet.DSR.Put(xtrReader.Value);
                                        break;

                                    case "DTR":
                                        portSet.DTR.Put(xtrReader.Value);
                                        break;

                                    case "PARITY":
                                        portSet.Parity.Put(xtrReader.Value);
                                        break;

                                    case "PORT":
                                        portSet.ConnectionPort.Put(xtrReader.Value);
                                        break;

                                    case "STOPBITS":
                                        portSet.StopBits.Put(xtrReader.Value);
                                        break;

                                    case "XONXOFF":
                                        portSet.XOnXOff.Put(xtrReader.Value);
                                        break;

                                    case "RTS":
                                        portSet.RTS.Put(xtrReader.Value);
                                        break;

                                    case "BtRetries":
                                        portSet.BtRetries.Put(xtrReader.Value);
                                        break;

                                    case "ReadIntervalTimeout":
                                        portSet.ReadIntervalTimeout.Put(xtrReader.Value);
                                        break;

                                    case "ReadTotalTimeoutConstant":
                                        portSet.ReadTotalTimeoutConstant.Put(xtrReader.Value);
                                        break;

                                    case "ReadTotalTimeoutMultiplier":
                                        portSet.ReadTotalTimeoutMultiplier.Put(xtrReader.Value);
                                        break;

                                    case "WriteTotalTimeoutConstant":
                                        portSet.WriteTotalTimeoutConstant.Put(xtrReader.Value);
                                        break;

                                    case "WriteTotalTimeoutMultiplier":
                                        portSet.WriteTotalTimeoutMultiplier.Put(xtrReader.Value);
                                        break;

                                    case "IPADDRESS":
                                        portSet.IPAddress.Put(xtrReader.Value);
                                        break;

									case "IRModeIRLMP":
										portSet.IRModeIRLMP.Put(xtrReader.Value);
										break;
                                }
                            }
                        }

                        // While the reader sits on an attribute, Read moves past the element's
                        // start tag to its first content node, so this lands on the element's text
                        // when it has any.
                        xtrReader.Read();
                        //var should have a value.
                        if (xtrReader.NodeType == XmlNodeType.Text)
                        {
                            if (xtrReader.Value.Length > 0)
                            {
                                xtrReader.Value.Trim();
                                portSet.Port.Put(xtrReader.Value.Trim());
                            }
                            else
                            {
                                err = "Issue found looking for port text.";
                            }
                        }
                        else
                        {
                            // An empty element, or one whose first child is another element, has
                            // no text node here; that is reported even when required is false.
                            err = "Issue found looking for port text.";
                        }

                    }
                    else
                    {
                        // A missing entry element counts as an error only when required; otherwise
                        // err keeps its value, which is still null on this path.
                        err = ((err == null) && (required == true)) ? "Issue found looking for " + section + " element." : err;
                    }
                }
                else
                {
                    // A missing PrinterPorts element follows the same rule: it is reported only
                    // when the port settings are required.
                    err = ((err == null) && (required == true)) ? "Issue found looking for PrinterPorts element." : err;
                }
                // Every port problem is raised as a CONFIG_ERROR with code ERROR_INVALIDXML, and
                // the specific cause is appended to the message text.
                if (err != null)
                {
                    throw new CommunicationEngineException(
                    CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                    LinePrinterException.ERROR_INVALIDXML,
                    CommunicationEngine.MethodIdentification.CommunicationEngine,
                    "UNKNOWN", "Missing or bad XML file.  " + err);
                }
            }
        }

        /// <summary>
        /// Get a list of printer error messages
        /// </summary>
        /// <param name="section">section to start search in xml file</param>
        /// <param name="msgs">returned list of printer notification messages</param>
        /// <param name="xtrReader">reader opened with xml file</param>
        internal static void GetPrinterNotifications(string section, ref List<MsgSettings>msgs, ref XmlTextReader xtrReader)
        {
            MsgSettings pms = null;
            
            // A null or empty section returns without reading or throwing, which is how ParseXML
            // treats a printer entry with no Notification value.
            if ((section != null) && (section.Length > 0))
            {
            
                // Found by forward search from where GetPrinterSettings left the reader, so
                // Notifications must come after Printers in the file.
                if (FindSection(NOTIFICATIONS, XmlNodeType.Element, ref xtrReader))
                {
                            // The notification set is the first element after Notifications whose
                            // name equals the printer's Notification value.
                            if (FindSection(section, XmlNodeType.Element, ref xtrReader))
                            {
                                // Each Read moves to the next node; the loop gathers consecutive
                                // Message elements and ends at the first node with another name,
                                // normally the set's end tag. Whitespace nodes are dropped by the
                                // reader settings, so line breaks between Message elements do not
                                // end the loop early.
                                while (xtrReader.Read()&& xtrReader.Name== MESSAGE)
                                {
                                    // Values used when an attribute is absent: level 0, search
                                    // mode 1, number 0 and no printer text.
                                    pms = new MsgSettings();
                                    pms.ErrLevel = 0;
                                    pms.ErrMsgSearch = 1;
                                    pms.ErrNum = 0;
                                    pms.ErrPrinterMsg = null;

                                    for (int i = 0; i < xtrReader.AttributeCount; i++)
                                    {
                                        xtrReader.MoveToAttribute(i);
                                        xtrReader.Value.Trim();

                                        switch (xtrReader.Name)
                                        {
                                            case "ErrNo":
                                                // UInt16.Parse throws on text that is not a number
                                                // or does not fit. For example, ErrNo="70000"
                                                // exceeds 65535, and ParseXML reports that as a
                                                // SYSTEM_ERROR rather than a configuration error.
                                                pms.ErrNum = UInt16.Parse(xtrReader.Value);
                                                break;

                                            case "Level":
                                                // byte.Parse accepts only 0 to 255, so Level="256"
                                                // or MsgSearch="-1" throws in the same way.
                                                pms.ErrLevel = byte.Parse(xtrReader.Value);
                                                break;

                                            case "MsgSearch":
                                                pms.ErrMsgSearch = byte.Parse(xtrReader.Value);
                                                break;

                                            case "PrinterMsg":
                                                pms.ErrPrinterMsg = xtrReader.Value;
                                                break;

                                        }
                                    }
                                    // One entry is added for every Message element, even when none
                                    // of its attributes is recognised, so it then holds only the
                                    // defaults.
                                    msgs.Add(pms);
                                }
                            }
                }

                // The check counts the caller's whole list, so entries already in msgs before the
                // call also satisfy it. A named set that is missing, or that has no Message
                // children, leaves the count at zero and throws.
                if (msgs.Count == 0)
                {
                    throw new CommunicationEngineException(
                        CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                        LinePrinterException.ERROR_INVALIDXML,
                        CommunicationEngine.MethodIdentification.CommunicationEngine,
                        "UNKNOWN", "Missing or bad XML file.  Can't find " + section + " element.");
                }
            }
        }


        /// <summary>
        /// Read and validate status string command GetStatusSettings
        /// </summary>
        /// <param name="section">section to start search in xml file </param>
        /// <param name="statusMsgs">return status settings</param>
        /// <param name="xtrReader">reader opened with xml file</param>
        internal static void GetPrinterStatusSettings(string section, ref List<StatusSettings> statusMsgs, ref XmlTextReader xtrReader)
        {
            StatusSettings status = null;
            MsgSettings pms = null;
            // A null or empty section returns without reading or throwing, so status commands are
            // optional per printer entry.
            if ((section != null) && (section.Length > 0))
            {

                // Searched forward from where the notification step stopped, so GetStatusSettings
                // must follow Notifications in the file.
                if (FindSection(GETSTATUSSETTINGS, XmlNodeType.Element, ref xtrReader))
                {
                    // The status set is the first element after GetStatusSettings whose name
                    // equals the printer's StatusSettings value.
                    if (FindSection(section, XmlNodeType.Element, ref xtrReader))
                    {
												// Each Command element starts one StatusSettings
												// object. Its own attributes hold the command
												// strings and delays, and the Message elements that
												// follow it hold the replies to look for.
												while (xtrReader.Read() && (xtrReader.Name == COMMAND))
												{
														status = new StatusSettings();

                                // Attribute values are stored as raw strings; names are matched
                                // case-sensitively and any unknown name is ignored.
                                for (int i = 0; i < xtrReader.AttributeCount;i++)
                                {
                                    xtrReader.MoveToAttribute(i);
                                    xtrReader.Value.Trim();

                                    switch (xtrReader.Name)
                                    {
                                        case "StatusInit":
                                            status.StatusInit.Put(xtrReader.Value);
                                            break;
                                        case "StatusInitDelay":
                                            status.StatusInitDelay.Put(xtrReader.Value);
                                            break;
                                        case "StatusPrefix":
                                            status.StatusPrefix.Put(xtrReader.Value);
                                            break;
                                        case "StatusCommandDelay":
                                            status.StatusCommandDelay.Put(xtrReader.Value);
                                            break;
                                        case "StatusPostfix":
                                            status.StatusPostfix.Put(xtrReader.Value);
                                            break;
																				case "GetStatusCommand":
																						status.GetStatusCommand.Put(xtrReader.Value);
																						break;
                                    }
                                }

																// Reads the Message elements that follow the Command
																// start tag. The first node with another name, such
																// as the Command end tag, stops this loop, and the
																// outer loop's Read then moves to the node after it.
																while (xtrReader.Read() && (xtrReader.Name == MESSAGE))
																{
																		pms = new MsgSettings();

																		// Level has no case in this loop, so ErrLevel stays
																		// at its default of 0 for every status message.
																		pms.ErrLevel = 0;
																		pms.ErrMsgSearch = 1;
																		pms.ErrNum = 0;
																		pms.ErrPrinterMsg = null;

																		for (int i = 0; i < xtrReader.AttributeCount; i++)
																		{
																				xtrReader.MoveToAttribute(i);
																				xtrReader.Value.Trim();

																				switch (xtrReader.Name)
																				{
																						case "ErrNo":
																								pms.ErrNum = UInt16.Parse(xtrReader.Value);
																								break;

                                                        case "MsgSearch":
                                                            pms.ErrMsgSearch = byte.Parse(xtrReader.Value);
                                                            break;

																						case "PrinterMsg":
																								pms.ErrPrinterMsg = xtrReader.Value;
																								break;

																				}
																		}
																		// Each response message is attached to the Command
																		// it follows, not to the caller's notification list.
																		status.msgSettings.Add(pms);
																}

                                // A Command is added even with no Message children, so a set
                                // holding one bare Command still passes the count check below.
                                statusMsgs.Add(status);
														}
                    }

                }
                // As with notifications, the count covers the caller's whole list, so a missing or
                // empty status set throws only if the list was empty to begin with.
                if (statusMsgs.Count == 0)
                {
                    throw new CommunicationEngineException(
                        CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                        LinePrinterException.ERROR_INVALIDXML,
                        CommunicationEngine.MethodIdentification.CommunicationEngine,
                        "UNKNOWN", "Missing or bad XML file.  Can't find " + section + " element.");
                }
            }
        }


        /// <summary>
        /// Open the configuration file and move to find the LinePrinterConfig for reading.
        /// </summary>
        /// <param name="fileName">xml config path and name</param>
        /// <param name="section">section to find</param>
        /// <param name="xtrReader">returned reason primed on the LinePrinterConfig element</param>
        internal static void ValidateXML(string fileName, string section, ref XmlTextReader xtrReader)
        {
            // The existence check runs before the reader is created, so a wrong path gives a
            // CONFIG_ERROR that names the file rather than an I/O exception.
            if (!File.Exists(fileName))
                throw new CommunicationEngineException(
                                CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                                LinePrinterException.ERROR_INVALIDXML,
                                CommunicationEngine.MethodIdentification.CommunicationEngine,
                                "UNKNOWN", "Missing or bad XML file.  Can't find " + fileName + ".");

            // The new reader goes back to the caller through ref at once, so if a later check here
            // throws, the caller's catch can still close it.
            xtrReader = new XmlTextReader(fileName);
            // A null resolver keeps the reader from fetching external DTDs or entities that the
            // file refers to.
            xtrReader.XmlResolver = null;
            // Whitespace nodes are dropped for the whole parse. This lets the Message and Command
            // loops see sibling elements back to back, and it lets GetPortSettings find the entry
            // text directly after the start tag.
            xtrReader.WhitespaceHandling = WhitespaceHandling.None;


            //Make sure the config file starts with the correct information.
            if (FindSection(LINEPRINTERCONFIG, XmlNodeType.Element, ref xtrReader))
            {
                // The node right after the LinePrinterConfig start tag is the one tested, and the
                // test runs only when such a node exists.
                if (xtrReader.Read())
                {
                    xtrReader.Value.Trim();
                    // The error is raised when that node is not text or does not contain the
                    // version string.
                    if ((xtrReader.NodeType != XmlNodeType.Text) || (xtrReader.Value.IndexOf(FORMATVERSION) < 0))
                    {
                        // For example, a first child text of "FormatVersion = 1.0" passes, while a
                        // first child element, or the text "FormatVersion=1.0" without spaces,
                        // fails here.
                        throw new CommunicationEngineException(
                                    CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                                    LinePrinterException.ERROR_INVALIDXML,
                                    CommunicationEngine.MethodIdentification.CommunicationEngine,
                                    "UNKNOWN", "Missing or bad XML file.  Can't find FormatVersion = 1.0 text.");
                    }
                }
            }
            else
            {
                // Raised when the document contains no element named LinePrinterConfig at all.
                throw new CommunicationEngineException(
                            CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                            LinePrinterException.ERROR_INVALIDXML,
                            CommunicationEngine.MethodIdentification.CommunicationEngine,
                            "UNKNOWN", "Missing or bad XML file.  Can't find LinePrinterConfig element.");
            }
        }


        /// <summary>
        /// Find and read prnSettings from the printer section of the xml document
        /// </summary>
        /// <param name="section">section to find</param>
        /// <param name="prnSet">returned printer settings</param>
        /// <param name="xtrReader">reader opened with xml file</param>
        internal static void GetPrinterSettings(string section, ref PrinterSettings prnSet, ref XmlTextReader xtrReader)
        {

            // Collects the first problem found; a single throw at the end reports it.
            string err = null;
            // Unlike the other section readers, an empty or null printer name is an error here,
            // because every later step depends on the entry's values.
            if ((section != null) && (section.Length > 0))
            {
                // Searched forward from just after the version text, so Printers must come before
                // the other configuration sections.
                if (FindSection(PRINTERS, XmlNodeType.Element, ref xtrReader))
                {
                    //set some defaults
                    prnSet.CrLfSeq.Put("0x0D,0x0A");
                    // The defaults written here stand unless the entry overrides them. An empty
                    // attribute counts as absent, so Unicode="" keeps "N" and PrintableLines=""
                    // keeps "0".
                    prnSet.FormFeedSeq.Put("12,13,10");
                    prnSet.PrintableLines.Put("0");
                    prnSet.Unicode.Put("N");

                    // The printer's entry is the first element after Printers whose name equals
                    // the requested section.
                    if (FindSection(section, XmlNodeType.Element, ref xtrReader))
                    {
                        // An entry with no attributes is accepted silently and keeps only the
                        // defaults.
                        if (xtrReader.HasAttributes == true)
                        {
                            for (int i = 0; i < xtrReader.AttributeCount; i++)
                            {
                                xtrReader.MoveToAttribute(i);
                                // Empty values are skipped, so an empty attribute cannot blank out
                                // a default set above.
                                if (xtrReader.Value.Length != 0)
                                {
                                    xtrReader.Value.Trim();
                    
                                    switch (xtrReader.Name)
                                    {
                                        case "BoldOnSeq":
                                            prnSet.BoldOnSeq.Put(xtrReader.Value);
                                            break;

                                        case "BoldOffSeq":
                                            prnSet.BoldOffSeq.Put(xtrReader.Value);
                                            break;

										case "CompressFontSeq":
											prnSet.CompressFontSeq.Put(xtrReader.Value);
											break;

                                        case "CrLfSeq":
                                            prnSet.CrLfSeq.Put(xtrReader.Value);
                                            break;

                                        case "DoubleWideFontSeq":
                                            prnSet.DoubleWideFontSeq.Put(xtrReader.Value);
                                            break;

                                        // Names the element that GetPortSettings later looks for
                                        // after PrinterPorts.
                                        case "EntryName":
                                            prnSet.EntryName.Put(xtrReader.Value);
                                            break;

                                        // A nonempty FileName makes the port settings optional in
                                        // ParseXML.
                                        case "FileName":
                                            prnSet.FileName.Put(xtrReader.Value);
                                            break;

										case "FormFeedSeq":
											prnSet.FormFeedSeq.Put(xtrReader.Value);
											break;

										case "GraphCompressedLinePrefix":
											prnSet.GraphCompressedLinePrefix.Put(xtrReader.Value);
											break;

										case "GraphNoncompressedLinePrefix":
											prnSet.GraphNoncompressedLinePrefix.Put(xtrReader.Value);
											break;

										case "GraphEmptyLinesPrefix":
											prnSet.GraphEmptyLinesPrefix.Put(xtrReader.Value);
											break;

										case "GraphCharHeight":
											prnSet.GraphCharHeight.Put(xtrReader.Value);
											break;

										case "GraphCharWidth":
											prnSet.GraphCharWidth.Put(xtrReader.Value);
                                            break;

										case "GraphModeExitSeq":
											prnSet.GraphModeExitSeq.Put(xtrReader.Value);
                                            break;

										case "GraphModeInitSeq":
											prnSet.GraphModeInitSeq.Put(xtrReader.Value);
                                            break;

										case "GraphNumPins":
											prnSet.GraphNumPins.Put(xtrReader.Value);
                                            break;

										case "GraphPostfixSeq":
											prnSet.GraphPostfixSeq.Put(xtrReader.Value);
                                            break;

										case "GraphPrefixSeq":
											prnSet.GraphPrefixSeq.Put(xtrReader.Value);
                                            break;

										case "GraphXDots":
											prnSet.GraphXDots.Put(xtrReader.Value);
											break;

                                        case "InitSeq":
                                            prnSet.InitSeq.Put(xtrReader.Value);
                                            break;

										case "ItalicOffSeq":
											prnSet.ItalicOffSeq.Put(xtrReader.Value);
											break;

										case "ItalicOnSeq":
											prnSet.ItalicOnSeq.Put(xtrReader.Value);
											break;

										case "NormalFontSeq":
											prnSet.NormalFontSeq.Put(xtrReader.Value);
											break;

                                        // Chooses which set under Notifications
                                        // GetPrinterNotifications will read.
                                        case "Notification":
                                            prnSet.Notification.Put(xtrReader.Value);
                                            break;


										case "PrintableLines":
											prnSet.PrintableLines.Put(xtrReader.Value);
											break;

										case "StrikeOutOffSeq":
											prnSet.StrikeOutOffSeq.Put(xtrReader.Value);
											break;

										case "StrikeOutOnSeq":
											prnSet.StrikeOutOnSeq.Put(xtrReader.Value);
											break;

										case "UnderlineOnSeq":
											prnSet.UnderlineOnSeq.Put(xtrReader.Value);
											break;

										case "UnderlineOffSeq":
											prnSet.UnderlineOffSeq.Put(xtrReader.Value);
											break;

                                        case "Unicode":
                                            prnSet.Unicode.Put(xtrReader.Value);
                                            break;

                                        case "StartupChars":
                                            prnSet.StartupChars.Put(xtrReader.Value);
                                            break;

                                        case "StartupCharsRepeat":
                                            prnSet.StartupCharsRepeat.Put(xtrReader.Value);
                                            break;

                                        case "StartupDelay":
                                            prnSet.StartupDelay.Put(xtrReader.Value);
                                            break;

                                        case "ShutdownChars":
                                            prnSet.ShutdownChars.Put(xtrReader.Value);
                                            break;

                                        case "ShutdownCharsRepeat":
                                            prnSet.ShutdownCharsRepeat.Put(xtrReader.Value);
                                            break;

                                        case "ShutdownDelay":
                                            prnSet.ShutdownDelay.Put(xtrReader.Value);
                                            break;



                                        case "ConfigInit":
                                            prnSet.ConfigInit.Put(xtrReader.Value);
                                            break;

                                        case "ConfigInitDelay":
                                            prnSet.ConfigInitDelay.Put(xtrReader.Value);
                                            break;

                                        case "ConfigPrefix":
                                            prnSet.ConfigPrefix.Put(xtrReader.Value);
                                            break;

                                        case "ConfigCommand":
                                            prnSet.ConfigCommand.Put(xtrReader.Value);
                                            break;

                                        case "ConfigPostfix":
                                            prnSet.ConfigPostfix.Put(xtrReader.Value);
                                            break;

                                        // The attribute name in the file differs from the field it
                                        // fills, so the file must spell it ConfigCommandDelay.
                                        case "ConfigCommandDelay":
                                            prnSet.ConfigCmdDelay.Put(xtrReader.Value);
                                            break;

                                        // Names the set under GetStatusSettings that
                                        // GetPrinterStatusSettings will read.
                                        case "StatusSettings":
                                            prnSet.Statuses.Put(xtrReader.Value);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Set when the forward search reaches the end of the file without finding
                        // the named entry.
                        err = "Issue found looking for " + section + " element.";
                    }
                }
                else
                {
                    err = "Issue found looking for Printers element.";
                }
            }
            else
            {
                // Reached only for a null or empty printer name; no reading has been done.
                err = "Issue found with empty or null printer identifier.";
            }

            // Every printer-settings problem becomes a CONFIG_ERROR with code ERROR_INVALIDXML, so
            // the caller can tell it apart from an I/O or system failure.
            if (err != null)
            {
                throw new CommunicationEngineException(
                    CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                    LinePrinterException.ERROR_INVALIDXML,
                    CommunicationEngine.MethodIdentification.CommunicationEngine,
                    "UNKNOWN", "Missing or bad XML file.  " + err);
            }
        }

        /// <summary>
        /// Find section in xml file
        /// </summary>
        /// <param name="section">section to find</param>
        /// <param name="xtrReader">reader to use.</param>
        /// <returns>reader is at the correct place</returns>
        internal static bool FindSection(string section, XmlNodeType type, ref XmlTextReader xtrReader)
        {
            // Starts as true, so a reader already on a matching node succeeds without moving.
            bool ret = true;

            if ((section != null) && (section.Length > 0))
            {
                // The current node is tested before any Read, so calling twice with the same name
                // leaves the reader where it is instead of finding the next match. The node type
                // must match as well, which keeps an end tag of the same name from counting.
                while (!((xtrReader.Name == section) && (xtrReader.NodeType == type)))
                {
                    // Reaching the end of the file returns false and leaves the reader there, so
                    // every later forward search in the same parse also fails.
                    if (xtrReader.Read() == false)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                // An empty or null name returns false without touching the reader.
                ret = false;
            }
            return ret;
        }



        /// <summary>
        /// Read the XML file for a printer list of friendly names and their entryNames
        /// </summary>
        /// <param name="fileName">path and name of file</param>
        /// <returns>string array with 100 printers max</returns>
        internal static string[,] EnumeratePrinters(string FileName)
        {
            // Stays null when Printers holds no entries, so callers must check for null rather
            // than for an empty array.
            string[,] retPrinters = null;
            XmlTextReader xtrReader = null;
            try
            {
                // Checked before the reader is created, and reported under the EnumeratePrinters
                // method identity, unlike the parse path.
                if (!File.Exists(FileName))
                    throw new CommunicationEngineException(
                            CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                            LinePrinterException.ERROR_INVALIDXML,
                            CommunicationEngine.MethodIdentification.EnumeratePrinters,
                            "EnumeratePrinters", "Missing or bad XML file.");

                // This reader keeps whitespace nodes, but each loop below tests NodeType, so those
                // nodes are simply passed over.
                xtrReader = new XmlTextReader(FileName);
                // A null resolver keeps the reader from fetching external DTDs or entities that
                // the file refers to.
                xtrReader.XmlResolver = null;


                //move to the LinePrinterConfig
                while (xtrReader.Read())
                {
                    // Scans from the top of the file to the first LinePrinterConfig start tag; the
                    // version text is not checked here.
                    if ((xtrReader.NodeType == XmlNodeType.Element) && (xtrReader.Name == LINEPRINTERCONFIG))
                        break;
                }
                // EOF is true only when the loop above ran out of nodes, which means no
                // LinePrinterConfig element was found.
                if (xtrReader.EOF)      //move to the LinePrinterConfig
                    throw new CommunicationEngineException(
                            CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                            LinePrinterException.ERROR_INVALIDXML,
                            CommunicationEngine.MethodIdentification.EnumeratePrinters,
                            "EnumeratePrinters", "Missing or bad XML file.");

                //now find the "Printers"
                while (xtrReader.Read())
                {
                    // Printers is searched only after LinePrinterConfig, so a Printers element
                    // placed earlier in the file is not seen.
                    if ((xtrReader.NodeType == XmlNodeType.Element) && (xtrReader.Name == PRINTERS))
                        break;
                }
                // The same EOF test reports a file that has no Printers element after the root.
                if (xtrReader.EOF)
                    throw new CommunicationEngineException(
                            CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                            LinePrinterException.ERROR_INVALIDXML,
                            CommunicationEngine.MethodIdentification.EnumeratePrinters,
                            "EnumeratePrinters", "Missing or bad XML file.");


                // Counts the rows filled so far, and it also serves as the index of the next row
                // to write.
                int printCount = 0;
                // Fixed capacity of 100 rows. Column 0 holds the element name, which is the
                // identifier ParseXML takes as its section, and column 1 holds the display name.
                string[,] Printers = new string[100, 2];
                Printers.Initialize();


                //get the printer names
                while (xtrReader.Read())
                {
                    // The Printers end tag ends the scan, so elements after it are not listed.
                    if (xtrReader.NodeType == XmlNodeType.EndElement && xtrReader.Name == PRINTERS)
                        break;

                    // Each start element met before that end tag becomes one row.
                    if (xtrReader.NodeType == XmlNodeType.Element)
                    {
                        // The 101st element throws a CONFIG_ERROR instead of writing past row 99.
                        if (printCount >= Printers.GetLength(0))
                            throw new CommunicationEngineException(
                            CommunicationEngineException.ErrorTypes.CONFIG_ERROR,
                            LinePrinterException.ERROR_INVALIDXML,
                            CommunicationEngine.MethodIdentification.EnumeratePrinters,
                            "EnumeratePrinters", "Missing or bad XML file. To many printers.");

                        // The element name is the identifier that ParseXML later looks up under
                        // Printers.
                        Printers[printCount, 0] = xtrReader.Name;
                        // Falls back to the element name when there is no DisplayName. For
                        // example, <P1 DisplayName="Front desk"> gives the row {"P1","Front
                        // desk"}, and <P2/> gives {"P2","P2"}.
                        if (xtrReader.MoveToAttribute("DisplayName") == true)
                        {
                            Printers[printCount, 1] = xtrReader.Value;
                        }
                        else
                        {
                            Printers[printCount, 1] = xtrReader.Name;
                        }
                        printCount++;
                    }
                }

                // Closed before the copy, since only the in-memory array is needed from here on.
                xtrReader.Close();

                // Copies into an array sized exactly to the count; three entries, for example,
                // produce a 3 by 2 result.
                if (printCount > 0)
                {
                    retPrinters = new string[printCount, 2];
                    for (int i = 0; i < printCount; i++)
                    {
                        retPrinters[i, 0] = Printers[i, 0];
                        retPrinters[i, 1] = Printers[i, 1];
                    }
                }

                // Returns null when Printers had no child elements, or the trimmed array
                // otherwise.
                return retPrinters;
            }
            catch (Exception er)
            {

                // Closes the reader on any failure, including XmlException from malformed markup,
                // and then rethrows the exception without wrapping it.
                if (xtrReader != null)
                    xtrReader.Close();
                throw er;
            }
        }
    }
}
