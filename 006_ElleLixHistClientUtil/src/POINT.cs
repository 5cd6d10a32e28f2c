namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Windows POINT data structure.
	/// </summary>

	internal struct POINT
	{
		private long    x;
		private long    y;
	}
}
