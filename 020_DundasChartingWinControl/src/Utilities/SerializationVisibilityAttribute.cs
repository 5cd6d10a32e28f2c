namespace Dundas.Charting.WinControl.Utilities
{
	using System;

    /// <summary>
    /// SerializationVisibilityAttribute for indicating when serialization
    /// should persist a particular value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SerializationVisibilityAttribute : Attribute 
	{
		#region Fields

        /// <summary>
        /// Attribute is the value used until the constructor sets one.
        /// </summary>
        private SerializationVisibility visibility = SerializationVisibility.Attribute;

        #endregion Fields
        #region Constructor

        /// <summary>
        /// Public constructor. Initialized instance of the attribute.
        /// </summary>
        /// <param name="visibility">Serialization visibility.</param>
        public SerializationVisibilityAttribute(SerializationVisibility visibility) {
            this.visibility = visibility;
        }

        #endregion Constructor
        #region Properties

        /// <summary>
        /// SerializationVisibility property.
        /// </summary>
        public SerializationVisibility Visibility {
            get {
                return this.visibility;
            }

            set {
                this.visibility = value;
            }
        }

        #endregion Properties
    }
}
