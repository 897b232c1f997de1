/*
 * Callback signature for print progress events: a sender object plus PrintProgressEventArgs.
 */
namespace Honeywell.AIDC.CrossPlatform.Print
{
	public delegate void PrintProgressEventHandler (object source, PrintProgressEventArgs e);
}
