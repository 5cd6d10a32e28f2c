/*
 * Holds on/off flags for the alarm grid's context menu entries and stores them in a binary stream
 * in a fixed order. Save writes 24 booleans: the 22 flag properties plus two constant true
 * placeholders. Load reads the same 24 values in the same order and discards the placeholders, so
 * both methods must change together or every later flag shifts by one. Both methods swallow any
 * exception, so a short or failing stream leaves a mix of updated and previous values and the
 * caller is never told.
 */
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class ContextMenu
    {
        #region Public Properties
        /// <summary>
        /// Every flag is a plain get/set with no change notification, unlike the color and list
        /// classes, so changing a flag raises no event and nothing redraws on its own.
        /// </summary>
        public bool AckAll
        {
            get { return m_AckAll; }
            set { m_AckAll = value; }
        }

        public bool AckOthers
        {
            get { return m_AckOthers; }
            set { m_AckOthers = value; }
        }

        public bool AckSelectedGroups
        {
            get { return m_AckSelectedGroups; }
            set { m_AckSelectedGroups = value; }
        }

        public bool AckSelected
        {
            get { return m_AckSelected; }
            set { m_AckSelected = value; }
        }

        public bool AckSelectedPriorities
        {
            get { return m_AckSelectedPriorities; }
            set { m_AckSelectedPriorities = value; }
        }

        public bool AckSelectedTags
        {
            get { return m_AckSelectedTags; }
            set { m_AckSelectedTags = value; }
        }

        public bool AckVisible
        {
            get { return m_AckVisible; }
            set { m_AckVisible = value; }
        }

        public bool Freeze
        {
            get { return m_Freeze; }
            set { m_Freeze = value; }
        }

        public bool Requery
        {
            get { return m_Requery; }
            set { m_Requery = value; }
        }

        public bool Sort
        {
            get { return m_Sort; }
            set { m_Sort = value; }
        }

        public bool Statistics
        {
            get { return m_Statistics; }
            set { m_Statistics = value; }
        }

        public bool Hidden
        {
            get { return m_Hidden; }
            set { m_Hidden = value; }
        }

        public bool HideAll
        {
            get { return m_HideAll; }
            set { m_HideAll = value; }
        }

        public bool HideOthers
        {
            get { return m_HideOthers; }
            set { m_HideOthers = value; }
        }

        public bool HideSelected
        {
            get { return m_HideSelected; }
            set { m_HideSelected = value; }
        }

        public bool HideSelectedGroups
        {
            get { return m_HideSelectedGroups; }
            set { m_HideSelectedGroups = value; }
        }

        public bool HideSelectedPriorities
        {
            get { return m_HideSelectedPriorities; }
            set { m_HideSelectedPriorities = value; }
        }

        public bool HideSelectedTags
        {
            get { return m_HideSelectedTags; }
            set { m_HideSelectedTags = value; }
        }

        public bool HideVisible
        {
            get { return m_HideVisible; }
            set { m_HideVisible = value; }
        }

        public bool UnhideAll
        {
            get { return m_UnhideAll; }
            set { m_UnhideAll = value; }
        }

        // for the Menu in the Alarm Client FVA.
        public bool Reset
        {
            get { return m_Reset; }
            set { m_Reset = value; }
        }

        public bool Favorites
        {
            get { return m_Favorites; }
            set { m_Favorites = value; }
        }


        #endregion

        #region "Private Member Variables"

        /// <summary>
        /// Every flag starts true. A new instance, or a Load that stops before reaching a flag,
        /// leaves that menu entry enabled.
        /// </summary>
        private bool m_AckAll = true;
        private bool m_AckOthers = true;
        private bool m_AckSelectedGroups = true;
        private bool m_AckSelected = true;
        private bool m_AckSelectedPriorities = true;
        private bool m_AckSelectedTags = true;
        private bool m_AckVisible = true;
        private bool m_Freeze = true;
        private bool m_Requery = true;
        private bool m_Sort = true;
        private bool m_Statistics = true;
        private bool m_Hidden = true;
        private bool m_HideAll = true;
        private bool m_HideOthers = true;
        private bool m_HideSelected = true;
        private bool m_HideSelectedGroups = true;
        private bool m_HideSelectedPriorities = true;
        private bool m_HideSelectedTags = true;
        private bool m_HideVisible = true;
        private bool m_UnhideAll = true;
        private bool m_Reset = true;
        private bool m_Favorites = true;

        #endregion

        #region Public Methods
        /// <summary>
        /// Nothing to initialize here; the field initializers already give the all-true state.
        /// </summary>
        public ContextMenu()
        { }

        /// <summary>
        /// Stream layout is not the declaration order: AckSelected comes before AckSelectedGroups,
        /// and Favorites follows AckVisible. Load depends on this exact sequence.
        /// </summary>
        public void Save(IBinaryWriter writer)
        {
            try
            {
                writer.Write(this.AckAll);
                writer.Write(this.AckOthers);
                writer.Write(this.AckSelected);
                writer.Write(this.AckSelectedGroups);
                writer.Write(this.AckSelectedPriorities);
                writer.Write(this.AckSelectedTags);
                writer.Write(this.AckVisible);
                writer.Write(this.Favorites);
                // A constant in this position keeps the later values at fixed offsets; Load reads
                // it into a local and ignores it.
                writer.Write(true); //active
                writer.Write(this.Freeze);
                writer.Write(this.Hidden);
                writer.Write(this.HideAll);
                writer.Write(this.HideOthers);
                writer.Write(this.HideSelected);
                writer.Write(this.HideSelectedGroups);
                writer.Write(this.HideSelectedPriorities);
                writer.Write(this.HideSelectedTags);
                writer.Write(this.HideVisible);
                // Second placeholder slot. Load reads it into the unused local unack so that
                // Requery and the flags after it line up.
                writer.Write(true); // Unack for compatibility prior to 2014
                writer.Write(this.Requery);
                writer.Write(this.Reset);
                writer.Write(this.Sort);
                writer.Write(this.Statistics);
                writer.Write(this.UnhideAll);
            }
            catch
            { }
        }

        /// <summary>
        /// Each value is assigned through its property setter, which only stores the field, so
        /// loading raises no events.
        /// </summary>
        public void Load(IBinaryReader reader)
        {
            // If the stream ends part way, the flags read so far keep their new values and the
            // rest keep what they held before; no exception reaches the caller.
            try
            {
                this.AckAll = reader.ReadBoolean();
                this.AckOthers = reader.ReadBoolean();
                this.AckSelected = reader.ReadBoolean();
                this.AckSelectedGroups = reader.ReadBoolean();
                this.AckSelectedPriorities = reader.ReadBoolean();
                this.AckSelectedTags = reader.ReadBoolean();
                this.AckVisible = reader.ReadBoolean();
                this.Favorites = reader.ReadBoolean();
                // Read only to advance the reader past the placeholder written by Save; the value
                // is dropped.
                bool active =reader.ReadBoolean();

                this.Freeze = reader.ReadBoolean();
                this.Hidden = reader.ReadBoolean();
                this.HideAll = reader.ReadBoolean();
                this.HideOthers = reader.ReadBoolean();
                this.HideSelected = reader.ReadBoolean();
                this.HideSelectedGroups = reader.ReadBoolean();
                this.HideSelectedPriorities = reader.ReadBoolean();
                this.HideSelectedTags = reader.ReadBoolean();
                this.HideVisible = reader.ReadBoolean();

                // Likewise read only to skip the second placeholder, so Requery is read from the
                // right position.
                bool unack = reader.ReadBoolean();

                this.Requery = reader.ReadBoolean();
                this.Reset = reader.ReadBoolean();
                this.Sort = reader.ReadBoolean();
                this.Statistics = reader.ReadBoolean();
                this.UnhideAll = reader.ReadBoolean();
            }
            catch
            { }
        }
        #endregion

        #region NestedEnd
        /// <summary>
        /// folding ended here
        /// </summary>
        public class Class1
        {
            public Class1() { }
        }
        #endregion
    }
}
