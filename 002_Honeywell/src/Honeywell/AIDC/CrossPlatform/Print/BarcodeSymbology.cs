namespace  Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// Values start at 1, not 0, so a default-initialized BarcodeSymbology matches no named
	/// symbology.
	/// </summary>
	public enum BarcodeSymbology {
		/// <summary>
		/// Code 3 of 9 Barcode. Support alpha-numeric.
		/// </summary>
		SYMBOLOGY_CODE39 = 1, 
		/// <summary>
		/// Code 128 Barcode. Support 128 ASCII character.
		/// </summary>
		SYMBOLOGY_CODE128 = 2
	}
}
