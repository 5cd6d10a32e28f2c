namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Windows POINT data structure.
	/// </summary>

	internal struct POINT
	{
		private int     x;
		private int     y;
	}
}
