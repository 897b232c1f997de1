namespace Honeywell.Mobility.DataCollection
  {
    /// <summary>
    /// Handles BarcodeReader.BarcodeRead: a bar code has been read.
    /// </summary>
    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs e);

    /// <summary>
    /// Handles BarcodeReader.ScannerNotify: a port has changed its state.
    /// </summary>
    public delegate void ScannerNotifyEventHandler(object sender, ScannerNotifyEventArgs e);

    /// <summary>
    /// Handles BarcodeReader.BarcodeReadError: the scanner reported an error.
    /// </summary>
    public delegate void BarcodeReadErrorEventHandler(object sender, BarcodeReadErrorEventArgs e);
  }
