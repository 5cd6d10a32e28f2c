namespace  ElleLix.HistClient.Util
{

	/// <summary>
	/// NM_LVCACHEHINT. Used in a listview notification message.
	/// </summary>
    internal struct NMLVCACHEHINT
    {
        public NMHDR    hdr;
        public int      iFrom;
        public int      iTo;
    }
}
