namespace CymeTix {
	public sealed class Versioning {
		public
			const string Company = "Ixvoto Systems, Inc.";
		public
			const string Product = "";
		public
			const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
		public
			const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
		public
			const string Configuration = "Release";
		/// <summary>
		/// Build numbers are kept as strings, so leading zeros such as those in "0271" are
		/// preserved.
		/// </summary>
		public
			const string BuildNumber = "0271";
		public
			const string BuildMaintenanceNumber = "0";

		// this class only consists of version constants -
		// prevent instances of it from being accidentally created.
		private Versioning () {
		}
	}
}
