// Replacement of the Java print library (not part of the product): its LabelPrinter. See Printer.cs.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace com.honeywell.mobility.print
{
	public class LabelPrinter : Printer
	{
		public new class ExtraSettings : Printer.ExtraSettings { }

		public class VarDictionary : java.util.Hashtable { }

		public LabelPrinter(string profileJson, string printerID, string printerURI, ExtraSettings settings)
			: base(profileJson, printerID, printerURI, settings)
		{
		}

		/// <summary>The label format of the profile, each {Variable} in it filled from the table.</summary>
		public void writeLabel(string format, java.util.Hashtable variables)
		{
			object labels, label = null;
			if (!profile.TryGetValue("Labels", out labels) || !(labels is Dictionary<string, object>) || !((Dictionary<string, object>)labels).TryGetValue(format ?? "", out label))
				throw new PrinterException("The printer has no label format " + format + ".", IPrinterProxy.ERROR_INVALID_PARAMETER);
			write(Regex.Replace((string)label, @"\{(\w+)\}", m => (variables.get(m.Groups[1].Value) as string) ?? ""));
		}
	}
}
