namespace Honeywell.Mobility.DataCollection
  {
    /// <summary>
    /// The symbology settings of an open reader, made with the reader's handle.
    /// </summary>
    public class CSymbology
      {
        private int bcrHandle;

        public CSymbology(int handle)
          {
            bcrHandle = handle;
          }
      }

    /// <summary>
    /// The symbology options of an open reader, made with the reader's handle.
    /// </summary>
    public class CSymbologyOptions
      {
        private int bcrHandle;

        public CSymbologyOptions(int handle)
          {
            bcrHandle = handle;
          }
      }
  }
