namespace  Honeywell.AIDC.CrossPlatform.Print
{
	/// <summary>
	/// Each member's value equals its angle in degrees, so a cast to int gives the rotation
	/// directly, for example 270 for DEGREE_270.
	/// </summary>
	public enum ImageRotation
	{
		// Image Normal
		DEGREE_0 = 0, 
		// Image Rotate 90 degree
		DEGREE_90 = 90, 
		// Image Upside down
		DEGREE_180 = 180, 
		// Image Rotate 270 degree
		DEGREE_270= 270
	}
}
