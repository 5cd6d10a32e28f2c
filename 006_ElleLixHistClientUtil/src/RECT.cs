namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Windows RECT data structure.
	/// RECT coordinates are signed 32-bit values.
	/// </summary>
    internal struct RECT
    {
        internal int left;
        internal int top;
        internal int right;
        internal int bottom;
    }
}
