using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Diagnostics;


namespace Dundas.Charting.WinControl.Commands
{
	/// <summary>
	/// Base class of the chart commands.
	/// </summary>
	internal class CommandExecutor
	{
        /// <summary>
        /// Style of the command.
        /// </summary>
        protected ToggleStyle style;
		/// <summary>
		/// Current shortcut of property.
		/// </summary>
		protected System.Windows.Forms.Shortcut shortcut = System.Windows.Forms.Shortcut.None;
		/// <summary>
		/// Command Image name.
		/// </summary>
		protected string imageName = null;
		/// <summary>
		/// Command type.
		/// </summary>
        protected ChartCommandType type = ChartCommandType.UserDefined;
		/// <summary>
		/// Name of the command.
		/// </summary>
		protected string name = string.Empty;
		/// <summary>
		/// Text of ther command.
		/// </summary>
		protected string text = string.Empty;
		/// <summary>
		/// Description of the command.
		/// </summary>
		protected string description = string.Empty;
        /// <summary>
        /// Command's Params strings
        /// </summary>
        protected StringDictionary Params = new StringDictionary();

		#region Constructors

		/// <summary>
		/// Constructor (main).
		/// </summary>
		/// <param name="type">A <see cref="ChartCommandType"/> specifying the type of the command.</param>
		internal CommandExecutor(ChartCommandType type)
		{
			// The type must be set before SetDefaultItems, because the name and every resource key
			// are derived from it.
			this.type = type;
			SetDefaultItems();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the command type.
		/// </summary>
		internal ChartCommandType Type
		{
			get { return type; }
		}

		/// <summary>
		/// Gets the command name. Used as a key.
		/// </summary>
		internal string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the command text. Used in menu items.
		/// </summary>
		internal string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets the command description. Used as a tooltip.
		/// </summary>
		internal string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Gets the keyboard shortcut. Used in menu items.
		/// </summary>
		internal System.Windows.Forms.Shortcut Shortcut
		{
			get { return shortcut; }
		}

		/// <summary>
		/// Gets the image name. 
		/// </summary>
		internal string ImageName
		{
			get { return GetImageName(); }
		}

		/// <summary>
		/// Gets the command popup style.
		/// </summary>
        internal CommandPopupStyle PopUpStyle
		{
			get { return GetCommandPopupStyle(); }
		}

		/// <summary>
		/// Gets the command supported elements.
		/// </summary>
		internal ContextElementType SupportedElements
		{
			get { return GetSupportedElements(); }
		}

		/// <summary>
        /// Gets the sub commands.
		/// </summary>
        internal CommandExecutor[] SubCommands
		{
			get
			{
                ArrayList list = new ArrayList();
                CommandExecutor cmdExecutor;
				foreach (ChartCommandType cType in GetSubCommandTypes())
				{
                    // Create command executor
                    cmdExecutor = CommandRegistry.GetCommand(cType);
                    // Sub command types with no registered executor are skipped instead of leaving
                    // null entries in the array.
                    if (cmdExecutor != null)
                    {
                        list.Add(cmdExecutor);
                    }
				}
                return (CommandExecutor[])list.ToArray(typeof(CommandExecutor));
			}
		}

		/// <summary>
		/// Gets whether this command interface type.
		/// </summary>
		internal CommandInterfaceType CommandInterfaceType
		{
			get { return GetCommandIType(); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Indicates if the command supports toggling
		/// </summary>
		/// <returns></returns>
		internal virtual bool IsSupportState()
		{
			return false;
		}

		/// <summary>
		/// Gets a state of the command. For commands that supports toggling.
		/// </summary>
		/// <param name="cmd">A <see cref="Command"/> that should be manipulated.</param>
		/// <param name="context">A Context object.</param>
        /// <param name="parameters">Command's parameters.</param>
		/// <returns>Toggle state of the command.</returns>
        internal virtual bool GetToggleState(Command cmd, object context, string parameters)
		{
			return false;
		}

		/// <summary>
		/// Gets an enable state of the command.
		/// </summary>
		/// <param name="cmd">A <see cref="Command"/> that should be manipulated.</param>
		/// <param name="context">A Context object.</param>
        /// <returns>Toggle state of the command.</returns>
        internal bool GetEnableState(Command cmd, object context)
        {
            return GetEnableState(cmd, context, cmd.Parameters);
        }

		/// <summary>
		/// Gets an enable state of the command.
		/// </summary>
		/// <param name="cmd">A <see cref="Command"/> that should be manipulated.</param>
		/// <param name="context">A Context object.</param>
        /// <param name="parameters">Command's parameters.</param>
		/// <returns>Toggle state of the command.</returns>
        internal virtual bool GetEnableState(Command cmd, object context, string parameters)
		{
			// Check if command supports state
			if (!this.IsSupportState())
			{
				// Commands without toggle support are always enabled.
				return true;
			}

			// Create merge context
			ICollection mergeContext = CreateMergeContext(cmd, context, parameters, ContextElementType.None);
			bool state = true;
			foreach (ObjectInfo objInfo in mergeContext)
			{
				// Enabled only if every merged element supports this command; an empty context
				// leaves the state true.
				state = state && objInfo.IsAplicable(this.GetSupportedElements());
			}
			return state;
		}

		/// <summary>
		/// Execute a command. 
		/// </summary>
		/// <param name="cmd">A <see cref="Command"/> that should be manipulated.</param>
		/// <param name="selectedObject">Additional argument the command can proceed.</param>
        /// <param name="parameters">Command's parameters.</param>
        /// <returns>A <see cref="CommandResult"/> holding information about the results of the command execution.</returns>
        internal virtual CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			// Check if chart is initialized properly.
			if (cmd.ChartUI == null)
			{
				// The returned message is a resource key formatted by ChartUI, not literal text.
				return new CommandResult(false, ChartUI.FormatString("CommandChartNotInitialized"));
			}
			return new CommandResult();
		}

		#endregion

		#region Protected and Internal Virtual Methods

		/// <summary>
		/// Gets the sub command types.
		/// </summary>
		protected internal virtual ChartCommandType[] GetSubCommandTypes()
		{
			return new ChartCommandType[0];
		}

		/// <summary>
		/// Gets the command supported elements.
		/// </summary>
		protected internal virtual ContextElementType GetSupportedElements()
		{
			return ContextElementType.Any;
		}

		/// <summary>
		/// Gets whether this command is a commandbar container or a single menu item.
		/// </summary>
        protected internal virtual CommandInterfaceType GetCommandIType()
		{
			return CommandInterfaceType.Executable;
		}

		/// <summary>
		/// Gets the command popup style.
		/// </summary>
        protected internal virtual CommandPopupStyle GetCommandPopupStyle()
		{
            return CommandPopupStyle.Menu;
		}


		/// <summary>
		/// Sets the default items from the resources like Text, Description etc.
		/// </summary>
		protected virtual void SetDefaultItems()
		{
			string shortcutText = string.Empty;
			this.name = this.type.ToString();
			this.description = LoadProperty("Description");
			this.text = LoadProperty("Text");
			this.imageName = LoadProperty("Image");
			// LoadProperty returns an empty string rather than null for a missing resource, so
			// comparing with string.Empty is enough here.
			if (this.imageName == string.Empty)
			{
				// GetImageName and callers expect a non-null name, so a command without an "Image"
				// resource falls back to its own name.
				this.imageName = this.name; // Important that this is not null
			}
			shortcutText = LoadProperty("Shortcut");
			if (shortcutText != string.Empty)
			{
				// Parsing ignores case, and an unknown shortcut name in the resources throws
				// ArgumentException out of the constructor.
				this.shortcut = (System.Windows.Forms.Shortcut)System.Enum.Parse(typeof(System.Windows.Forms.Shortcut), shortcutText, true);                
            }
        }

		/// <summary>
		/// Gets the ImageList element.
		/// </summary>
		protected virtual string GetImageName()
		{
			if (this.imageName != string.Empty)
			{
                // Builds a resource path such as
                // "<namespace>.SourceCode.Commands.Images::Properties" from the ChartUI namespace
                // and the image name.
                return string.Format("{0}.{1}::{2}", typeof(ChartUI).Namespace, "SourceCode.Commands.Images", imageName);
			}
			return this.imageName;
		}

		/// <summary>
		/// Loads a specified property of the command.
		/// </summary>
		/// <param name="propertyName">Name of the Property to load.</param>
		/// <returns>Property requested.</returns>
		protected string LoadProperty(string propertyName)
		{
            // Resource keys have the form "<command name>.<property>", for example
            // "Properties.Text".
            string text = ChartUI.StringRes.GetString(string.Format("{0}.{1}", this.name, propertyName));
            if (text == null)
            {
                return string.Empty;
            }
            return text;
		}

		/// <summary>
		/// Converts a simple string into a string list.
		/// </summary>
        /// <param name="p">String to convert on StringDictionary.</param>
        /// <returns>String seperated by comma converted to StringDictionary object.</returns>
		internal static System.Collections.Specialized.StringDictionary ParseParams(string p)
		{
			System.Collections.Specialized.StringDictionary s = new System.Collections.Specialized.StringDictionary();
			string propName = "";
			// Hide correct commas (with "\")
			p = p.Replace("\\,", ";");
			foreach (string propValue in p.Split(","[0]))
			{
                // Only the part before the second "=" is kept; for "a=b=c" the value is "b".
                string[] pv = propValue.Split("="[0]);
                // Pieces without "=" are dropped, and a later duplicate key overwrites an earlier
                // one.
                if (pv.Length > 1)
                {
                    // Keys are trimmed and lowered so lookups match names like "area" or "series"
                    // regardless of case.
                    propName = pv[0].Trim().ToLower();
                    s[propName] = pv[1].Trim().Replace(";", ",");
                }
			}
			return s;
		}
		#endregion

		#region Private Context methods

		/// <summary>
		/// Creates list of chart element from context element type.
		/// </summary>
		/// <param name="cmd">Command object.</param>
		/// <param name="contextType">Context type of elements.</param>
		/// <param name="first">Return only first item in the collection, or all of the elements.</param>
        /// <returns>List of chart elements.</returns>
		internal ArrayList GetChartElements(Command cmd, ContextElementType contextType, bool first)
		{
			ArrayList al = new ArrayList();
			Chart chart = cmd.ChartUI.ChartControl;
			switch (contextType)
			{
				case ContextElementType.ChartArea:
					if (chart.ChartAreas.Count > 0)
					{
						if (first)
						{
							al.Add(ObjectInfo.Get(chart.ChartAreas[0], chart));
						}
						else
						{
							foreach (ChartArea chartArea in chart.ChartAreas)
							{
								al.Add(ObjectInfo.Get(chartArea, chart));
							}
						}
					}
					break;

				case ContextElementType.Legend:
					if (chart.Legends.Count > 0)
					{
						if (first)
						{
							al.Add(ObjectInfo.Get(chart.Legends[0], chart));
						}
						else
						{
							foreach (Legend legend in chart.Legends)
							{
								al.Add(ObjectInfo.Get(legend, chart));
							}
						}
					}
					break;

				case ContextElementType.Series:
					if (chart.Series.Count > 0)
					{
                        // Get Series formula registry
                        SeriesFormulaRegistry reg = cmd.ChartUI.SeriesFormulaRegistry;

						if (first)
						{
                            // Get the first non formula series
							foreach (Series series in chart.Series)
							{
                                // Series that have a parent in the formula registry are skipped,
                                // so only non formula series are returned.
                                if (reg.GetParentSeries(series) == null)
                                {
								    al.Add(ObjectInfo.Get(series, chart));
                                    // With first set, only the first non formula series is taken,
                                    // which may not be chart.Series[0].
                                    break;
                                }
							}
						}
						else
						{
                            // Add all non formula series
							foreach (Series series in chart.Series)
							{
                                if (reg.GetParentSeries(series) == null)
                                {
								    al.Add(ObjectInfo.Get(series, chart));
                                }
							}
						}
					}
					break;

                case ContextElementType.Title:
                    if (chart.Titles.Count > 0)
                    {
                        if (first)
                        {
                            al.Add(ObjectInfo.Get(chart.Titles[0], chart));
                        }
                        else
                        {
                            foreach (Title chartTitle in chart.Titles)
                            {
                                al.Add(ObjectInfo.Get(chartTitle, chart));
                            }
                        }
                    }
                    break;

				// Other element types yield an empty list.
				default: break;
			}
			return al;
		}

		/// <summary>
		/// Creates a merge context params specified.
		/// </summary>
		/// <param name="cmd">A <see cref="Command"/> object.</param>
		/// <param name="context">Single object or list of objects that should be processed.</param>
        /// <param name="parameters">Commands parameters.</param>
		/// <param name="contextFilter">If specified, only objects that are filtered to this elements will be processed.</param>
		/// <returns>List of <see cref="ObjectInfo"/></returns>
		internal ArrayList CreateMergeContext(Command cmd, object context, string parameters, ContextElementType contextFilter)
		{
			Hashtable ht = new Hashtable();
			Chart chart = cmd.ChartUI.ChartControl;
			ContextElementType contextType = cmd.GetSupportedElements();
			// ContextElementType.None is zero, so a filter of None keeps the command's own
			// supported elements.
			if (contextFilter != 0)
			{
				contextType = contextFilter;
			}

			// Get object info from context
			if (context != null)
			{
				if (context is IEnumerable)
				{
					foreach (object o in (IEnumerable)context)
					{
						ObjectInfo objInfo = ObjectInfo.Get(o, chart);
						object objContext = objInfo.GetContextObject();
						// The hashtable is keyed by context object, so the same element given
						// twice, or reached both from the context and the parameters, is added
						// once.
						if (objContext != null &&
							objInfo.IsAplicable(contextType) &&
							!ht.ContainsKey(objContext))
						{
							ht.Add(objContext, objInfo);
						}
					}
				}
				else
				{
					ObjectInfo objInfo = ObjectInfo.Get(context, chart);
					object objContext = objInfo.GetContextObject();
					if (objContext != null &&
						objInfo.IsAplicable(contextType) &&
						!ht.ContainsKey(objContext))
					{
						ht.Add(objContext, objInfo);
					}
				}
			}

			// Process params
			string ct = contextType.ToString().ToLower().Replace("chartarea","area").Replace("axis","axes");
			if (parameters != null && parameters != string.Empty)
			{
				StringDictionary args = ParseParams(parameters);
				foreach (string key in args.Keys)
				{
					// Merge with param names
					if (ct.IndexOf(key) !=  -1)
					{
						// Values are comma separated after ParseParams restored escaped commas,
						// for example "area=Area1,Area2".
						string[] names = args[key].Split(","[0]);
						if (key.CompareTo("area") == 0)
						{
							foreach (string name in names)
							{
								// Unknown area, series or legend names are skipped silently.
								if (chart.ChartAreas.GetIndex(name) != -1)
								{
									object context1 = chart.ChartAreas[name];
									if (!ht.ContainsKey(context1))
									{
										ht.Add(context1, ObjectInfo.Get(context1, chart));
									}
								}
							}
						}
						else if (key.CompareTo("series") == 0)
						{
							foreach (string name in names)
							{
								if (chart.Series.GetIndex(name) != -1)
								{
									object context1 = chart.Series[name];
									if (!ht.ContainsKey(context1))
									{
										ht.Add(context1, ObjectInfo.Get(context1, chart));
									}
								}
							}
						}
                        else if (key.CompareTo("title") == 0)
                        {
                            foreach (string value in names)
                            {
                                try
                                {
                                    // Titles are chosen by zero-based index; non-numeric or out of
                                    // range values are ignored.
                                    int index = int.Parse(value);
                                    if (index >= 0 && index < chart.Titles.Count)
                                    {
                                        object context1  = chart.Titles[index];
                                        if (!ht.ContainsKey(context1))
                                        {
                                            ht.Add(context1, ObjectInfo.Get(context1, chart));
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
						else if (key.CompareTo("legend") == 0)
						{
							foreach (string name in names)
							{
								if (chart.Legends.GetIndex(name) != -1)
								{
									object context1 = chart.Legends[name];
									if (!ht.ContainsKey(context1))
									{
										ht.Add(context1, ObjectInfo.Get(context1, chart));
									}
								}
							}
						}
                        else if (key.CompareTo("annotation") == 0)
                        {
                            foreach (string name in names)
                            {
                                // Every annotation with a matching name is added, not only the
                                // first.
                                foreach (Annotation ann in chart.Annotations)
                                {
                                    if (ann.Name == name)
                                    {
                                        object context1 = ann;
                                        if (!ht.ContainsKey(context1))
                                        {
                                            ht.Add(context1, ObjectInfo.Get(context1, chart));
                                        }                                    
                                    }                                
                                }
                            }
                        }
						else if (key.CompareTo("axes") == 0)
						{
							foreach (string axis in names)
							{
								// Axis values take the form "AreaName:axis", such as "Default:y2";
								// axis names are compared case-sensitively, and an unknown axis
								// name adds nothing.
								string[] names2 = axis.Split(":"[0]);
								if (names2.Length == 2 && chart.ChartAreas.GetIndex(names2[0]) != -1 )
								{
									ChartArea chartArea = chart.ChartAreas[names2[0]];
									Axis axisObject = null;
									if ((names2[1] == "x") || (names2[1] == "x1"))
									{
										axisObject = chartArea.AxisX;
									}
									else if (names2[1] == "x2")
									{
										axisObject = chartArea.AxisX2;
									}
									else if ((names2[1] == "y") || (names2[1] == "y1"))
									{
										axisObject = chartArea.AxisY;
									}
									else if (names2[1] == "y2")
									{
										axisObject = chartArea.AxisY2;
									}

									if (axisObject != null && !ht.ContainsKey(axisObject))
									{
										ht.Add(axisObject, ObjectInfo.Get(axisObject, chart));
									}
								}
							}
						}
						else if (key.CompareTo("point") == 0)
						{
							foreach (string ser in names)
							{
								// Get series name without escape characters
								string[] names2 = ser.Split(":"[0]);
								// Point values take the form "SeriesName:index", such as
								// "Series1:3"; malformed or out of range entries are ignored.
								if (names2.Length == 2 && chart.Series.GetIndex(names2[0]) != -1)
								{
									Series series = chart.Series[names2[0]];
									try
									{
										int index = int.Parse(names2[1]);
										if (index >= 0 && index < series.Points.Count)
										{
											DataPoint context1 = series.Points[index];
											if (!ht.ContainsKey(context1))
											{
												ht.Add(context1, ObjectInfo.Get(context1, chart));
											}
										}
									}
									catch
									{
									}
								}
							}
						}
					}
				}
			}
			// The order of the result follows the hashtable, not the order of the context or the
			// parameters.
			return new ArrayList(ht.Values);
		}
		#endregion
	}
}
