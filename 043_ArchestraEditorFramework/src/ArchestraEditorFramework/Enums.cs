namespace ArchestraEditorFramework
{
	/// <summary>
	/// Lock states as aaLockIcon.GetLockState returns them: 0 undefined, 1 locked (in this object),
	/// 2 unlocked, 3 locked in the parent, which the editor can't change.
	/// </summary>
	public enum LockState
	{
		Undefined = 0,
		Locked = 1,
		Unlocked = 2,
		LockedDisabled = 3,
	}

	/// <summary>A lock state that compares with the int GetLockState returns.</summary>
	public struct ArchestraLockState
	{
		private readonly int m_State;

		private ArchestraLockState(int state)
		{
			m_State = state;
		}

		public static explicit operator ArchestraLockState(LockState state)
		{
			return new ArchestraLockState((int)state);
		}

		public static implicit operator int(ArchestraLockState state)
		{
			return state.m_State;
		}
	}

	/// <summary>Lock state of an attribute the parent has locked: the editor can't write it.</summary>
	public static class aaLockState
	{
		public const int Permanent = 3;
	}

	public static class AALockIcon
	{
		public const int LOCK_FORCED_ON = 3;
	}

	/// <summary>A protected value is one locked in the parent (lock state 3).</summary>
	public enum SecurityValue
	{
		Protected = 3,
	}

	/// <summary>What the attribute browser of an aaTextBoxMxReference lets the user pick.</summary>
	public enum ArchestrABrowserMode
	{
		WriteOnly,
		localReference,
	}

	/// <summary>The kind of reference an aaTextBoxMxReference holds.</summary>
	public enum ArchestrAMxDataType
	{
		MxSelectReference,
		aaExplicitLocalString,
	}
}
