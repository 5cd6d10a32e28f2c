/*
 * Models the binding rule for a template's graphic, whose binding key is split into a template
 * part and a graphic part at its last dot and rebuilt from them on read. The context is derived
 * from whether the template part is set. The automatic alignments choose Stretch or Center by
 * comparing the binding key with the corrected form of Key. Thumbnails are kept only as file paths
 * through GalaxyUtils. Attribute rules that share this graphic rule listen to its ExistsInGalaxy
 * and ActionIfExists changes to set their import status.
 */
using melretro.GBI.Common.Interfaces;
using System.Windows;
using System.Windows.Media;

namespace melretro.GBI.Common.Models
{
    public class GalaxyBindingGraphicRule : GalaxyBindingRule, IGalaxyGraphicRule
    {
        #region Variables
        private string m_aaTemplate;
        private string m_aaGraphic;
        private string m_folderPath;
        private ActionIfExists m_actionIfExists;
        private ImportHorizontalAlignment m_horizontalAlignment;
        private ImportVerticalAlignment m_verticalAlignment;
        private string sourceThumbnailPath;
        private string targetThumbnailPath;
        #endregion

        
        #region Properties
        public string FolderPath { get; set; }

        /// <summary>
        /// Raises change notifications on every assignment, even when the value is unchanged.
        /// </summary>
        public ImportHorizontalAlignment HorizontalAlignment
        {
            get { return m_horizontalAlignment; }
            set
            {
                RaisePropertyChanging(() => HorizontalAlignment);
                m_horizontalAlignment = value;
                RaisePropertyChanged(() => HorizontalAlignment);
            }
        }

        public ImportVerticalAlignment VerticalAlignment
        {
            get { return m_verticalAlignment; }
            set
            {
                RaisePropertyChanging(() => VerticalAlignment);
                m_verticalAlignment = value;
                RaisePropertyChanged(() => VerticalAlignment);
            }
        }

        #region GetHorizontalAlignment/GetVerticalAlignment
        public System.Windows.HorizontalAlignment GetHorizontalAlignment()
        {
            switch (HorizontalAlignment)
            {
                case ImportHorizontalAlignment.Left:
                    return System.Windows.HorizontalAlignment.Left;
                case ImportHorizontalAlignment.Center:
                    return System.Windows.HorizontalAlignment.Center;
                case ImportHorizontalAlignment.Right:
                    return System.Windows.HorizontalAlignment.Right;
                case ImportHorizontalAlignment.Stretch:
                    return System.Windows.HorizontalAlignment.Stretch;
                case ImportHorizontalAlignment.Automatic:
                    // Automatic stretches only when the binding key still equals what Key itself
                    // corrects to. If the base correction leaves "Pump" as is, Key "Pump" with
                    // BindingKey "Pump" gives Stretch, while BindingKey "$Pump.Big" gives Center.
                    if (BindingKey == getGalaxyCompatibleName(Key))
                        return System.Windows.HorizontalAlignment.Stretch;
                    else
                        return System.Windows.HorizontalAlignment.Center;
                default:
                    return System.Windows.HorizontalAlignment.Stretch;
            }
        }

        public System.Windows.VerticalAlignment GetVerticalAlignment()
        {
            switch (VerticalAlignment)
            {
                case ImportVerticalAlignment.Top:
                    return System.Windows.VerticalAlignment.Top;
                case ImportVerticalAlignment.Middle:
                    // Middle maps to the WPF Center value.
                    return System.Windows.VerticalAlignment.Center;
                case ImportVerticalAlignment.Bottom:
                    return System.Windows.VerticalAlignment.Bottom;
                case ImportVerticalAlignment.Stretch:
                    return System.Windows.VerticalAlignment.Stretch;
                case ImportVerticalAlignment.Automatic:
                    if (BindingKey == getGalaxyCompatibleName(Key))
                        return System.Windows.VerticalAlignment.Stretch;
                    else
                        return System.Windows.VerticalAlignment.Center;
                default:
                    return System.Windows.VerticalAlignment.Stretch;
            }
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// The base constructor's BindingKey assignment already runs this class's setter and fills
        /// AATemplate and AAGraphic from the key; new rules default to imported with Replace.
        /// </summary>
        public GalaxyBindingGraphicRule(string key) : base(key)
        {
            Imported = true;
            ActionIfExists = ActionIfExists.Replace;

            m_folderPath = Context == GalaxyGraphicContext.GraphicToolbox ? AATemplate : AAGraphic;
        }

        /// <summary>
        /// Copies another graphic rule. Assigning Context has no effect, because Context is derived
        /// from AATemplate, which BindingKey sets. Thumbnails are read from the source's paths and
        /// saved again through GalaxyUtils, which sets this rule's paths.
        /// </summary>
        public GalaxyBindingGraphicRule(IGalaxyGraphicRule graphicRule) : this(graphicRule.Key)
        {
            ActionIfExists = graphicRule.ActionIfExists;
            Context = graphicRule.Context;
            BindingKey = graphicRule.BindingKey;
            SourceThumbnail = graphicRule.SourceThumbnail;
            TargetThumbnail = graphicRule.TargetThumbnail;
            ExistsInGalaxy = graphicRule.ExistsInGalaxy;
            Imported = graphicRule.Imported;
        }
        #endregion

        #region Methods
        #region Context
        /// <summary>
        /// Automation when a non-blank template part exists, otherwise GraphicToolbox; the setter
        /// discards any value, so the template part alone decides.
        /// </summary>
        public GalaxyGraphicContext Context
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(m_aaTemplate))
                    return GalaxyGraphicContext.Automation;
                return GalaxyGraphicContext.GraphicToolbox;
            }
            set { }
        }
        #endregion

        #region AATemplate
        public string AATemplate
        {
            get { return m_aaTemplate; }
            set
            {
                if (m_aaTemplate == value)
                    return;

                m_aaTemplate = value;

                // BindingKey is rebuilt from this part, so its change is announced as well.
                RaisePropertyChanged(() => AATemplate);
                RaisePropertyChanged(() => BindingKey);
            }
        }
        #endregion

        #region AAGraphic
        /// <summary>
        /// Trace of the steps, assuming the base correction keeps these strings: "$Pump" has no dot
        /// and loses the dollar sign to give "Pump"; "$Pump.Main" keeps its dot; "Pump.Main_"
        /// becomes "Pump_Main_" and then "Pump_Main". So only keys that begin with "$" keep their
        /// dots and reach the setter as several parts.
        /// </summary>
        protected override string getGalaxyCompatibleName(string name)
        {
            var result = base.getGalaxyCompatibleName(name);
            
            if(result.StartsWith("$") && !result.Contains("."))
                result = result.Substring(1);

            if (!result.StartsWith("$")) result = result.Replace(".", "_");

            while (result.EndsWith("_"))
            {
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        public string AAGraphic
        {
            get { return m_aaGraphic; }
            set
            {
                if (m_aaGraphic == value)
                    return;

                m_aaGraphic = value;

                RaisePropertyChanged(() => AAGraphic);
                RaisePropertyChanged(() => BindingKey);
            }
        }
        #endregion

        #region BindingKey
        public override string BindingKey
        {
            get
            {
                if(!string.IsNullOrEmpty(AATemplate))
                    return AATemplate + "." + AAGraphic;
                return m_aaGraphic;
            }
            set
            {
                var newValue = getGalaxyCompatibleName(value);
                // Set here directly because this override never calls the base setter.
                BindingKeyWasCorrected = newValue != value;
                string _aaTemplate, _aaGraphic;
                if (!string.IsNullOrEmpty(newValue))
                {
                    // Empty segments are dropped, so consecutive dots do not create empty parts.
                    var children = newValue.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

                    if (children.Length > 0)
                    {
                    
                        if (children.Length == 2)
                        {
                            _aaTemplate = children[0];
                            _aaGraphic = children[1];
                        }
                        else if (children.Length == 1)
                        {
                            _aaTemplate = "";
                            _aaGraphic = children[0];
                        }
                        else
                        {
                            // With three or more segments, everything but the last forms the
                            // template part; for example "$A.B.C" gives template "$A.B" and
                            // graphic "C".
                            _aaTemplate = string.Join(".", children, 0, children.Length - 1);
                            _aaGraphic = children[children.Length - 1];
                        }
                    }
                    else
                    {
                        // Nothing is left after splitting, so both parts are cleared.
                        _aaTemplate = "";
                        _aaGraphic = "";
                    }
                }
                else
                {
                    _aaTemplate = "";
                    _aaGraphic = "";
                }
                
                // Each part's setter raises its own BindingKey notification and skips unchanged
                // values, so whichever part changes last announces the complete key.
                AAGraphic = _aaGraphic;
                AATemplate = _aaTemplate;
            }
        }
        #endregion
        #endregion

        #region Thumbnail
        /// <summary>
        /// Only the file path is kept; every read loads the image again from that path through
        /// GalaxyUtils.
        /// </summary>
        public ImageSource SourceThumbnail
        {
            get { return GalaxyUtils.LoadThumbnail(sourceThumbnailPath); }
            set
            {
                RaisePropertyChanging(() => SourceThumbnail);
                // Saving assigns the path where the image was written.
                GalaxyUtils.SaveThumbnail(value, out sourceThumbnailPath);
                RaisePropertyChanged(() => SourceThumbnail);
            }
        }

        public ImageSource TargetThumbnail
        {
            get { return GalaxyUtils.LoadThumbnail(targetThumbnailPath); }
            set
            {
                RaisePropertyChanging(() => TargetThumbnail);
                GalaxyUtils.SaveThumbnail(value, out targetThumbnailPath);
                RaisePropertyChanged(() => TargetThumbnail);
            }
        }
        #endregion

        #region ActionIfExists
        /// <summary>
        /// GalaxyBindingAttributeRule listens for this property name to recompute its import
        /// status.
        /// </summary>
        public ActionIfExists ActionIfExists
        {
            get { return m_actionIfExists; }
            set
            {
                if (m_actionIfExists == value)
                    return;

                RaisePropertyChanging(() => ActionIfExists);
                m_actionIfExists = value;
                RaisePropertyChanged(() => ActionIfExists);
            }
        }
        #endregion
    }
}
