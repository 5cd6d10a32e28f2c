/*
 * Holds one trend pen's settings: visibility, name, color, style, server type and seven expression
 * objects for tag name, limits, description, units, history source and history tag, plus lists for
 * trend data and runtime rows. The expressions are built by a creator in the constructor and
 * recompiled whenever their string is set. The tag-name, limit and pen-name setters notify the
 * editor site only when an error state flips. In design mode a tag-name change can also fill in
 * limits, description and units from the tag. Save and Load stream the settings in one fixed field
 * order, Clone copies each expression and the style through their own Clone, and Dispose releases
 * every expression.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Text;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Database;
using ArchestrA.Common.Util;
using ElleLix.Diagnostics;


namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// A pen is usable only after one of the expression-creator constructors: the parameterless one
    /// leaves every expression and the style null, while Save, Load, Clone, Errors and the string
    /// setters dereference them.
    /// </summary>
    public class aaPenItem: IDisposable
    {
        private bool m_bShow;
        /// <summary>
        /// Trend samples exposed through DataList; Dispose clears this list, and Clone does not
        /// copy it.
        /// </summary>
        private List< aaTrendDataRec> m_list;
        /// <summary>
        /// Runtime rows, plus a second list exposed as BackupList; both start empty and are
        /// replaced whole through their setters.
        /// </summary>
        private List<RTDataRow> m_RTDataRowList;
        private List<RTDataRow> m_BackupList;
        private string m_penName;
        private IExpression m_tagNameExp;
        /// <summary>
        /// Cached result of IsAnExpression. It is refreshed only when the Expression setter sees a
        /// new string, reset to false by Clear, and persisted by Save and Load.
        /// </summary>
        private bool m_tagNameIsExpression;
        private IExpression m_tagDesc;
        private IExpression m_units;
        private IExpression m_histTagExp;
        private Color m_penColor;
        private IExpression m_histSourceExp;
        /// <summary>
        /// Set only by Validate or Load; true when the tag name, minimum or maximum string is
        /// empty.
        /// </summary>
        private bool m_hasErrors;
        /// <summary>
        /// Receives ErrorStateChanged calls; while it is null, as during construction, every
        /// notification is skipped.
        /// </summary>
        private ICustomConfigurationSite m_editorSite;
        private aaPenStyle m_penStyle;
        private IExpression m_minLimitExp;
        private IExpression m_maxLimitExp;
        private int m_rowNumber;
        private aaServerType m_histServerType;
        private string m_penID;
        /// <summary>
        /// Within this class these handle numbers appear only in Dispose's trace messages.
        /// </summary>
        internal int iTagNameExpHandle;
        internal int iMinExpHandle;
        internal int iMaxExpHandle;
        internal int iUnitsHandle;
	internal int iDescHandle;
	internal int iHistSourceHandle;
	internal int iHistTagHandle;
       	/// <summary>
       	/// Allocated with seven zeroed slots by the parameterless constructor; this class never
       	/// reads it.
       	/// </summary>
       	internal int[] userData;
	private string m_UNCPath;
        /// <summary>
        /// True when the most recent tag-name change came from the browser; the Expression setter
        /// reads it through UpdateMinMax and UpdateDescription, then clears it.
        /// </summary>
        private bool m_browserPenExpression;
        private bool m_penValidated;

        /// <summary>
        /// Starts true; this class only exposes it through IsFirstTime.
        /// </summary>
        private bool m_isFirstTime = true;

        /// <summary>
        /// Invariant-culture provider passed to Convert.ToInt32 when Save writes the pen color.
        /// </summary>
        IFormatProvider provider = new System.Globalization.CultureInfo(CultureInfo.InvariantCulture.ToString());

        /// <summary>
        /// Per-pen generator used only by GetRandomColor.
        /// </summary>
        private Random rnd = new Random();

        public List<RTDataRow> BackupList
        {
           get
            {
                return m_BackupList;
            }
            set
            {
                m_BackupList = value;
            }
        }

        public List<RTDataRow> RTDataRowList
        {
            get
            {
                return m_RTDataRowList;
            }
            set
            {
                m_RTDataRowList = value;
            }
        }

        public string PenID
        {
            get
            {
                return m_penID;
            }
            set
            {
                m_penID = value;
            }
        }

        public string UNCPath
        {
            get
            {
                return m_UNCPath;
            }
            set
            {
                m_UNCPath = value;
            }
        }

        /// <summary>
        /// Creates the empty lists and the user-data array, but no expressions or style.
        /// </summary>
        public aaPenItem()
        {
            userData = new int[7];
            m_list = new List<aaTrendDataRec>();
            m_RTDataRowList = new List<RTDataRow>();
            m_BackupList = new List<RTDataRow>();
        }

        /// <summary>
        /// Chains with row number -1, so the default branch never picks the fixed blue color.
        /// </summary>
        public aaPenItem(IExpressionCreator expcreator, aaPenItem src)
            : this(expcreator, src, -1)
        {
        }

        /// <summary>
        /// The parameterless constructor runs first so the lists exist before InitializeData
        /// creates the expressions.
        /// </summary>
        public aaPenItem(IExpressionCreator expcreator, aaPenItem src, int rowNumber)
            : this()
        {
            InitializeData(expcreator, src, rowNumber);
        }

        internal ICustomConfigurationSite EditorSite
        {
            set
            {
                m_editorSite = value;
            }
        }

        public bool IsFirstTime
        {
            get
            {
                return m_isFirstTime;
            }
            set
            {
                m_isFirstTime = value;
            }
        }

        public List<aaTrendDataRec> DataList
        {
            get
            {
                return m_list;
            }
            set
            {
                m_list = value;
            }

        }

        public IExpression TagNameExpression
        {
            get
            {
                return m_tagNameExp;
            }
            set
            {
                m_tagNameExp = value;
            }
        }

        public IExpression TagDescriptionEx
        {
            get
            {
                return m_tagDesc;
            }
            set
            {
                m_tagDesc = value;
            }
        }

        public IExpression TagUnitsEx
        {
            get
            {
                return m_units;
            }
            set
            {
                m_units = value;
            }
        }

        public IExpression MinLimitExpression
        {
            get
            {
                return m_minLimitExp;
            }
            set
            {
                m_minLimitExp = value;
            }
        }

        public IExpression MaxLimitExpression
        {
            get
            {
                return m_maxLimitExp;
            }
            set
            {
                m_maxLimitExp = value;
            }
        }

        public IExpression HistSourceExp
        {
            get
            {
                return m_histSourceExp;
            }
            set
            {
                m_histSourceExp = value;
            }
        }

        public IExpression HistTagExp
        {
            get
            {
                return m_histTagExp;
            }
            set
            {
                m_histTagExp = value;
            }
        }

        public string Expression
        {
            get
            {
                if (m_tagNameExp != null)
                {
                    return m_tagNameExp.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                // The old error state and whether the text differs are both captured before
                // assignment, because the compile below replaces them.
                bool wasInError = m_tagNameExp.HasError;
                bool valueChanged = m_tagNameExp.ExpressionString != value;

                m_tagNameExp.ExpressionString = value;
                // Compiled here with no compile data; Validate later compiles with real data.
                m_tagNameExp.Compile(null);

                // fire error state change event only if the error state updated.
                if (wasInError != m_tagNameExp.HasError && m_editorSite != null)
                {
                    m_editorSite.ErrorStateChanged();
                }

                // only do the following if the value has really changed
                if (valueChanged)
                {
                    // Runs after Compile so IsExpression reflects the new string. UpdateMinMax and
                    // UpdateDescription read ExpressionLastChangeIsBrowser before it is cleared
                    // below, so a browser pick fills in the tag fields for exactly this one
                    // change; moving the reset earlier would stop that.
                    TagNameIsExpression = IsAnExpression(m_tagNameExp.ExpressionString);
                    UpdateMinMax();
                    UpdateDescription();
                    ExpressionLastChangeIsBrowser = false;
                }
                
            }
        }

        public string MinimumLimitStr
        {
            get
            {
                if (m_minLimitExp != null)
                {
                    return m_minLimitExp.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                // Unlike Expression, this setter does not track whether the text changed and
                // starts no follow-up updates.
                bool wasInError = m_minLimitExp.HasError;

                m_minLimitExp.ExpressionString = value;
                m_minLimitExp.Compile(null);

                // fire error state change event only if the error state updated.
                if (wasInError != m_minLimitExp.HasError && m_editorSite != null)
                {
                    m_editorSite.ErrorStateChanged();
                }
            }
        }

        public string MaximumLimitStr
        {
            get
            {
                if (m_maxLimitExp != null)
                {
                    return m_maxLimitExp.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                bool wasInError = m_maxLimitExp.HasError;

                m_maxLimitExp.ExpressionString = value;
                m_maxLimitExp.Compile(null);

                // fire error state change event only if the error state updated.
                if (wasInError != m_maxLimitExp.HasError && m_editorSite != null)
                {
                    m_editorSite.ErrorStateChanged();
                }
            }
        }

        public string HistSourceStr
        {

            get
            {
                if (m_histSourceExp != null)
                {
                    return m_histSourceExp.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                // Recompiles but never notifies the editor site, so a history-source change does
                // not affect the reported error state.
                m_histSourceExp.ExpressionString = value;
                m_histSourceExp.Compile(null);
            }
        }

        public string HistTagStr
        {
            get
            {
                if (m_histTagExp != null)
                {
                    return m_histTagExp.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                m_histTagExp.ExpressionString = value;
                m_histTagExp.Compile(null);
            }
        }

        public bool Show
        {
            get
            {
                return m_bShow;
            }
            set
            {
                m_bShow = value;
            }
        }

        public string PenName
        {
            get
            {
                return m_penName;
            }
            set
            {
                // Notifies only when the name flips between empty and non-empty, with null counted
                // as empty: null to "Pen1" fires, "Pen1" to "Pen2" does not.
                bool wasEmpty = string.IsNullOrEmpty(m_penName);
                m_penName = value;
                if (wasEmpty != string.IsNullOrEmpty(m_penName) && m_editorSite != null)
                {
                    m_editorSite.ErrorStateChanged();
                }
            }
        }

        public string TagDescriptionStr
        {
            get
            {
                if (m_tagDesc != null)
                {
                    return m_tagDesc.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                m_tagDesc.ExpressionString = value;
                m_tagDesc.Compile(null);
            }
        }

        public string TagUnitsStr
        {
            get
            {
                if (m_units != null)
                {
                    return m_units.ExpressionString;
                }
                return string.Empty;
            }
            set
            {
                m_units.ExpressionString = value;
                m_units.Compile(null);
            }
        }

        public Color PenColor
        {
            get
            {
                return m_penColor;
            }
            set
            {
                m_penColor = value;
            }
        }

        public string Errors
        {
            get
            {
                // Joins only the tag-name, minimum and maximum error strings with " \n"; with no
                // errors at all the result is " \n \n", not an empty string.
                StringBuilder errors = new StringBuilder();
                errors.Append(m_tagNameExp.ErrorString);
                errors.Append(" \n");
                errors.Append(m_minLimitExp.ErrorString);
                errors.Append(" \n");
                errors.Append(m_maxLimitExp.ErrorString);
                return errors.ToString();
            }
        }

        internal aaPenStyle PenStyle
        {
            get
            {
                return m_penStyle;
            }
            set
            {
                m_penStyle = value;
            }
        }

        internal bool HasErrors
        {
            get
            {
                return m_hasErrors;
            }
        }

        internal int RowNumber
        {
            get
            {
                return m_rowNumber;
            }
            set
            {
                m_rowNumber = value;
            }
        }

        internal aaServerType HistServerType
        {
            get
            {
                return m_histServerType;
            }
            set
            {
                m_histServerType = value;
            }
        }

        internal bool TagNameIsExpression
        {
            get
            {
                return m_tagNameIsExpression;
            }
            set
            {
                m_tagNameIsExpression = value;
            }
        }

        internal bool PenValidated
        {
            get
            {
                return m_penValidated;
            }
            set
            {
                m_penValidated = value;
            }
        }

        internal bool ExpressionLastChangeIsBrowser
        {
            get
            {
                return m_browserPenExpression;
            }
            set
            {
                m_browserPenExpression = value;
            }
        }

        private bool IsAnExpression(string expressionString)
        {
            // The result comes from the compiled tag-name expression's IsExpression flag.
            return TagNameExpression.IsExpression;   
        }

        private void UpdateDescription()
        {
            // Applies only in design mode after a browser pick. A dotted name such as
            // "Tank1.Level" gets description "Tank1.Level.Description" and units
            // "Tank1.Level.EngUnits".
            if (TrendClient.IsDesignMode && ExpressionLastChangeIsBrowser)
            {
                if (Expression.Contains("."))
                {
                    TagDescriptionStr = Expression + ".Description";
                    TagUnitsStr = Expression + ".EngUnits";
                }
                else
                {
                    if (string.IsNullOrEmpty(TagDescriptionStr)) { TagDescriptionStr = string.Empty; }
                    if (string.IsNullOrEmpty(TagUnitsStr)) { TagUnitsStr = string.Empty; }
                }
            }            
        }

        private void UpdateMinMax()
        {
            // Limits are touched only in design mode. Either the tag name is an expression or
            // constant, or it is a plain tag picked from the browser without errors.
            if (TrendClient.IsDesignMode)
            {
                // An expression or constant tag name has no tag attributes to bind, so limits that
                // are not constants, or have errors, fall back to "0" and "100"; valid constant
                // limits the user typed are kept.
                if (TagNameExpression.IsExpression || TagNameExpression.IsConstant)
                {
                    if (!MinLimitExpression.IsConstant || MinLimitExpression.HasError)
                    {
                        MinimumLimitStr = "0";
                    }

                    if (!MaxLimitExpression.IsConstant || MaxLimitExpression.HasError)
                    {
                        MaximumLimitStr = "100";
                    }
                }

                // update min max only when LAST expression updated from browser and the Pen has NO error
                else if (!TagNameExpression.HasError && ExpressionLastChangeIsBrowser)
                {
                    // A dotted tag binds its limits to tag attributes, e.g. "Tank1.Level" gives
                    // "Tank1.Level.TrendLo" and "Tank1.Level.TrendHi".
                    if (Expression.Contains("."))
                    {
                        MinimumLimitStr = Expression + ".TrendLo";
                        MaximumLimitStr = Expression + ".TrendHi";
                    }
                    else
                    {
                        // Without a dot, only empty limits get defaults, so limits already set
                        // survive.
                        if (string.IsNullOrEmpty(MinimumLimitStr)) { MinimumLimitStr = "0"; }

                        if (string.IsNullOrEmpty(MaximumLimitStr)) { MaximumLimitStr = "100"; }
                    }
                }
            }
        }

        /// <summary>
        /// Copies settings, expressions, style and row number into a fresh pen. The data lists,
        /// editor site, validation flags, error flag and UNC path are not copied, so the copy
        /// starts with empty lists and no site.
        /// </summary>
        public aaPenItem Clone()
        {
            aaPenItem o = new aaPenItem();
            o.m_bShow = this.m_bShow;
            o.m_penName = this.m_penName;
            o.m_penID = this.m_penID;
            o.m_tagNameExp = m_tagNameExp.Clone();
            o.m_minLimitExp = m_minLimitExp.Clone();
            o.m_maxLimitExp = m_maxLimitExp.Clone();
            o.m_tagDesc = m_tagDesc.Clone();
            o.m_units = m_units.Clone();
            o.m_penColor = m_penColor;
            o.m_histTagExp = m_histTagExp.Clone();
            o.m_histSourceExp = m_histSourceExp.Clone();
            o.m_histServerType = m_histServerType;

            o.m_penStyle = m_penStyle.Clone();
            o.m_rowNumber = m_rowNumber;

            o.m_tagNameIsExpression = m_tagNameIsExpression;
            
            // These four copies may be empty whatever the source allowed; minimum and maximum keep
            // their cloned setting.
            o.m_tagDesc.AllowEmptyExpressionString = true;
            o.m_units.AllowEmptyExpressionString = true;
            o.m_histSourceExp.AllowEmptyExpressionString = true;
            o.m_histTagExp.AllowEmptyExpressionString = true;
            
            return o;
        }

        private void InitializeData(IExpressionCreator expcreator, aaPenItem src, int rowNumber)
        {
            m_tagNameExp = expcreator.CreateExpression();
            m_minLimitExp = expcreator.CreateExpression();
            m_maxLimitExp = expcreator.CreateExpression();
            m_tagDesc = expcreator.CreateExpression();
            m_units = expcreator.CreateExpression();
            m_histSourceExp = expcreator.CreateExpression();
            m_histTagExp = expcreator.CreateExpression();

            // Every expression starts out expecting a string expression; only the default branch
            // below narrows six of them to string constants.
            m_tagNameExp.ExpectedExpressionType = aaExpressionType.StringExpression;
            m_minLimitExp.ExpectedExpressionType = aaExpressionType.StringExpression;
            m_maxLimitExp.ExpectedExpressionType = aaExpressionType.StringExpression;
            m_tagDesc.ExpectedExpressionType= aaExpressionType.StringExpression;
            m_units.ExpectedExpressionType= aaExpressionType.StringExpression;
            m_histSourceExp.ExpectedExpressionType = aaExpressionType.StringExpression;
            m_histTagExp.ExpectedExpressionType = aaExpressionType.StringExpression;

            if (src != null)
            {
                // Copied through the public setters, so each value is recompiled; m_editorSite is
                // still null here, so no error notification fires.
                Show = src.Show;
                PenName = src.PenName;
                // The tag name is set before the limits, so the source's own limits overwrite any
                // defaults UpdateMinMax applies.
                Expression = src.Expression;
                TagDescriptionStr = src.TagDescriptionStr;
                PenColor = src.PenColor;
                HistTagStr = src.HistTagStr;
                HistSourceStr = src.HistSourceStr;
                TagUnitsStr = src.TagUnitsStr;
                MinimumLimitStr = src.MinimumLimitStr;
                MaximumLimitStr = src.MaximumLimitStr;

                m_penStyle = new aaPenStyle(0, 0, 0, 0, 3, 2);
                // The style object is copied from the source, so style edits on either pen stay
                // separate.
                m_penStyle = src.PenStyle != null ? src.PenStyle.Clone() : null;
                
                HistServerType = src.HistServerType;
            }
            else // default
            {
                Show = true;
                PenName = string.Empty;
                Expression = string.Empty;
                TagDescriptionStr = string.Empty;
                HistSourceStr= string.Empty;

                // Row 1 is always blue; every other row, including the -1 of the two-argument
                // constructor, gets a random color.
                if (rowNumber == 1)
                {
                    PenColor = Color.Blue;
                }
                else
                {
                    PenColor = GetRandomColor();
                }

                // The ID joins the color name, the current millisecond and the incremented
                // counter, e.g. "Blue" at millisecond 347 with counter 5 gives "Blue3475".
                TrendClient.ID++;
                m_penID = PenColor.Name + DateUtil.GetLocalCurrentTime().Millisecond.ToString()
                    + TrendClient.ID.ToString();
                    
                HistTagStr = string.Empty;
                TagUnitsStr = string.Empty;
                // Limits default to "0" and "100", which Validate treats as non-empty.
                MinimumLimitStr = "0";
                MaximumLimitStr = "100";
                m_penStyle = new aaPenStyle(1, 0, 0, 0, 3, 2);
                HistServerType = aaServerType.INSQL;

                // The expected types are switched after the defaults above were assigned; the tag
                // name keeps expecting a string expression.
                TagDescriptionEx.ExpectedExpressionType = aaExpressionType.StringConstant;
                TagUnitsEx.ExpectedExpressionType = aaExpressionType.StringConstant;
                MinLimitExpression.ExpectedExpressionType = aaExpressionType.StringConstant;
                MaxLimitExpression.ExpectedExpressionType = aaExpressionType.StringConstant;
                HistSourceExp.ExpectedExpressionType = aaExpressionType.StringConstant;
                HistTagExp.ExpectedExpressionType = aaExpressionType.StringConstant;

                // Description, units, history source and history tag may be empty; minimum and
                // maximum do not get this permission.
                TagDescriptionEx.AllowEmptyExpressionString = true;
                TagUnitsEx.AllowEmptyExpressionString = true;
                HistSourceExp.AllowEmptyExpressionString = true;
                HistTagExp.AllowEmptyExpressionString = true;
            }
            // Set on both branches, so the source's row number is never carried over.
            m_rowNumber = rowNumber;
        }

        /// <summary>
        /// Resets values to a new pen's defaults but keeps the pen ID, the expected expression
        /// types and the data lists; the color is always blue, whatever the row.
        /// </summary>
        internal void Clear()
        {
            Show = true;
            PenName = string.Empty;

            // Going through the Expression setter may run UpdateMinMax, so the limit defaults are
            // assigned afterwards and take precedence.
            Expression = string.Empty;
            TagDescriptionStr = string.Empty;
            TagUnitsStr = string.Empty;
            PenColor = Color.Blue;
            HistTagStr = string.Empty;
            HistSourceStr= string.Empty;
            TagUnitsStr = string.Empty;
            MinimumLimitStr = "0";
            MaximumLimitStr = "100";

            m_penStyle = new aaPenStyle(1, 0, 0, 0, 3, 2);
            HistServerType = aaServerType.INSQL;
            m_tagNameIsExpression = false;

            // Notifies at the end even when no setter above saw a state change.
            if (m_editorSite != null)
            {
                m_editorSite.ErrorStateChanged();
            }
        }

        /// <summary>
        /// Compiles the tag name, limits, description and units against the given data; the history
        /// source and history tag are not compiled here.
        /// </summary>
        internal void Validate(ICompiledData compileData)
        {
            m_tagNameExp.Compile(compileData);
            m_minLimitExp.Compile(compileData);
            m_maxLimitExp.Compile(compileData);
            m_tagDesc.Compile(compileData);
            m_units.Compile(compileData);

            // Compile errors are not counted: the flag is true only when the tag name, minimum or
            // maximum string is empty, e.g. tag "Tank1.Level" with an empty minimum gives true.
            m_hasErrors = false;
            m_hasErrors |= string.IsNullOrEmpty(Expression);
            m_hasErrors |= string.IsNullOrEmpty(MinimumLimitStr);
            m_hasErrors |= string.IsNullOrEmpty(MaximumLimitStr);

            PenValidated = true;
        }

        /// <summary>
        /// Writes the fields in a fixed order that Load reads back one for one; adding or moving a
        /// field here requires the same change in Load.
        /// </summary>
        public void Save(IBinaryWriter writer)
        {
            m_tagNameExp.Save(writer);
            writer.Write(m_bShow);
            // A null name is written as an empty string.
            writer.Write(m_penName != null ? m_penName : string.Empty);
            m_tagDesc.Save(writer);
            m_units.Save(writer);
            writer.Write(System.Convert.ToInt32(m_penColor.ToArgb(), provider));
            m_histTagExp.Save(writer);
            m_histSourceExp.Save(writer);
            
            // Each known server type is written as its own integer value; any other value is saved
            // as INSQL.
            int type = 0;
            switch(m_histServerType)
            {
                case aaServerType.INSQL:
                    type = Convert.ToInt32(aaServerType.INSQL);
                    break;
                case aaServerType.WWIOLTrending:
                    type = Convert.ToInt32(aaServerType.WWIOLTrending);
                    break;
                case aaServerType.WWSqlServer:
                    type = Convert.ToInt32(aaServerType.WWSqlServer);
                    break;
                case aaServerType.WWRuntime:
                    type = Convert.ToInt32(aaServerType.WWRuntime);
                    break;
                default:
                    type = Convert.ToInt32(aaServerType.INSQL);
                    break;
            }
            writer.Write(type);

            m_minLimitExp.Save(writer);
            m_maxLimitExp.Save(writer);

            // The six style integers follow in the order Load assigns them.
            writer.Write(m_penStyle.Width);
            writer.Write(m_penStyle.Style);
            writer.Write(m_penStyle.Decimal);
            writer.Write(m_penStyle.Format);
            writer.Write(m_penStyle.Type);
            writer.Write(m_penStyle.RetrievalMode);
            writer.Write(m_hasErrors);
            writer.Write(m_tagNameIsExpression);
        }

        public void Load(IBinaryReader reader)
        {
            // Reads in exactly Save's order into the existing expressions and m_penStyle, so both
            // must already exist. Fields are assigned directly, so nothing is recompiled and no
            // notification fires.
            m_tagNameExp.Load(reader);
            m_bShow = reader.ReadBoolean();
            m_penName = reader.ReadString();
            m_tagDesc.Load(reader);
            m_units.Load(reader);
            m_penColor = Color.FromArgb(reader.ReadInt32());
            m_histTagExp.Load(reader);
            m_histSourceExp.Load(reader);

            // the source field is kept in upper case
            if (m_histSourceExp.ExpectedExpressionType == aaExpressionType.StringConstant 
                && !string.IsNullOrEmpty(m_histSourceExp.ExpressionString))
            {
                // e.g. a constant "server1" is stored as "SERVER1"; a source that is not a
                // constant is left as loaded.
                m_histSourceExp.ExpressionString = m_histSourceExp.ExpressionString.ToUpperInvariant();
            }

            int type = reader.ReadInt32();
            // Only stored values 0 to 3 are cast back to aaServerType; anything else, e.g. 7,
            // falls back to INSQL.
            switch (type)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    m_histServerType = (aaServerType)type;
                    break;
                default:
                    m_histServerType = aaServerType.INSQL;
                    break;
            }

            m_minLimitExp.Load(reader);
            m_maxLimitExp.Load(reader);

            m_penStyle.Width = reader.ReadInt32();
            m_penStyle.Style = reader.ReadInt32();
            m_penStyle.Decimal = reader.ReadInt32();
            m_penStyle.Format = reader.ReadInt32();
            m_penStyle.Type = reader.ReadInt32();
            m_penStyle.RetrievalMode = reader.ReadInt32();
            m_hasErrors = reader.ReadBoolean();
            m_tagNameIsExpression = reader.ReadBoolean();
        }

        public Color GetRandomColor()
        {
            // Each channel comes from Next(0, 255), which yields 0 to 254; the three-argument
            // FromArgb makes the color fully opaque.
            return Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
        }

        /// <summary>
        /// Disposes each expression that exists, then nulls the expressions, the editor site and
        /// the style and empties the trend data list. Save, Clone and the string setters
        /// dereference these fields, so they cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            m_penName = null;

            if (this.m_tagNameExp != null)
            {
                this.m_tagNameExp.Dispose();
                Logger.LogTrace("disposing : " + this.m_tagNameExp.ExpressionString + " handle : " + this.iTagNameExpHandle);
            }
            if (this.m_minLimitExp != null)
            {
                this.m_minLimitExp.Dispose();
                Logger.LogTrace("disposing : " + this.m_minLimitExp.ExpressionString + " handle : " + this.iMinExpHandle);
            }

            if (this.m_maxLimitExp != null)
            {
                this.m_maxLimitExp.Dispose();
                Logger.LogTrace("disposing : " + this.m_maxLimitExp.ExpressionString + " handle : " + this.iMaxExpHandle);
            }

            if (this.m_tagDesc != null)
            {
                this.m_tagDesc.Dispose();
                Logger.LogTrace("disposing : " + this.m_tagDesc.ExpressionString + " handle : " + this.iDescHandle);
            }

            if (this.m_units != null)
            {
                this.m_units.Dispose();
                Logger.LogTrace("disposing : " + this.m_units.ExpressionString + " handle : " + this.iUnitsHandle);
            }

            if (this.m_histSourceExp != null)
            {
                this.m_histSourceExp.Dispose();
                Logger.LogTrace("disposing : " + this.m_histSourceExp.ExpressionString + " handle : " + this.iHistSourceHandle);
            }

            if (this.m_histTagExp != null)
            {
                this.m_histTagExp.Dispose();
                Logger.LogTrace("disposing : " + this.m_histTagExp.ExpressionString + " handle : " + this.iHistTagHandle);
            }

            m_tagNameExp = null;
            m_minLimitExp = null;
            m_maxLimitExp = null;
            m_tagDesc = null;
            m_units = null;
            m_histSourceExp = null;
            m_histTagExp = null;

            m_editorSite = null;

            m_penColor = Color.Empty;

            m_penStyle = null;

            m_list.Clear();
        }   
    }
}
