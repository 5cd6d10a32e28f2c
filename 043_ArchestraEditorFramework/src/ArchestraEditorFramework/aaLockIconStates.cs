namespace ArchestraEditorFramework
{
	public partial class aaLockIcon
	{
		/// <summary>The values GetLockState returns.</summary>
		public static class aaIconStates
		{
			public const int State_Undefined = 0;
			public const int State_Lock = 1;
			public const int State_Unlock = 2;
			public const int State_LockedInParent = 3;
		}

		/// <summary>The values GetLockState returns, as the device editors name them.</summary>
		public static class TLockIconState
		{
			public const int INS_Locked = 1;
		}
	}
}
