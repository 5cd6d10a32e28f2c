// Stand-in for the design-time converters and editors of the chart library that part 020 names
// in its attributes but does not hold. Written from their uses in 020.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>Expandable object converter that shows no text for the object itself.</summary>
	public class NoNameExpandableObjectConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Axis interval: a number, or "Auto" for 0; hideNotSet leaves "NotSet" (NaN) out of the values.</summary>
	public class AxisIntervalValueConverter : DoubleConverter
	{
		internal bool hideNotSet = true;

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList values = new ArrayList { 0.0 };
			if (!hideNotSet)
				values.Add(double.NaN);
			return new StandardValuesCollection(values);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is double d)
			{
				if (double.IsNaN(d)) return "NotSet";
				if (d == 0) return "Auto";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string s)
			{
				if (string.Equals(s, "Auto", StringComparison.OrdinalIgnoreCase)) return 0.0;
				if (string.Equals(s, "NotSet", StringComparison.OrdinalIgnoreCase)) return double.NaN;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>Element position as "Auto" or "x, y, width, height".</summary>
	public class ElementPositionConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string s)
			{
				if (s.Trim().Length == 0 || string.Equals(s.Trim(), "Auto", StringComparison.OrdinalIgnoreCase))
					return new ElementPosition();
				string[] parts = s.Split(new[] { (culture ?? CultureInfo.CurrentCulture).TextInfo.ListSeparator[0], ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length != 4)
					throw new ArgumentException("Position must be 'Auto' or 'x, y, width, height'.");
				float[] v = new float[4];
				for (int i = 0; i < 4; i++)
					v[i] = float.Parse(parts[i].Trim(), culture ?? CultureInfo.CurrentCulture);
				return new ElementPosition(v[0], v[1], v[2], v[3]);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is ElementPosition p)
				return p.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Edits a [Flags] enumeration value with a checked list.</summary>
	public class FlagsEnumUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (service == null || value == null)
				return value;
			Type enumType = value.GetType();
			long current = Convert.ToInt64(value, CultureInfo.InvariantCulture);
			CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
			foreach (object v in Enum.GetValues(enumType))
			{
				long bits = Convert.ToInt64(v, CultureInfo.InvariantCulture);
				if (bits != 0 && (bits & (bits - 1)) == 0)
					list.Items.Add(v, (current & bits) == bits);
			}
			service.DropDownControl(list);
			long result = 0;
			foreach (object v in list.CheckedItems)
				result |= Convert.ToInt64(v, CultureInfo.InvariantCulture);
			return Enum.ToObject(enumType, result);
		}
	}

	/// <summary>Picks a command name for a CommandUI from the chart's commands.</summary>
	public class CommandUINameEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			CommandUI commandUI = context?.Instance as CommandUI;
			ChartUI chartUI = commandUI?.backupChartUI;
			if (service == null || chartUI == null)
				return value;
			ListBox list = new ListBox { BorderStyle = BorderStyle.None };
			AddNames(list, chartUI.Commands);
			list.SelectedItem = value;
			list.Click += (s, e) => service.CloseDropDown();
			service.DropDownControl(list);
			return list.SelectedItem ?? value;
		}

		internal static void AddNames(ListBox list, CommandCollection commands)
		{
			foreach (Command command in commands)
			{
				list.Items.Add(command.Name);
				AddNames(list, command.SubCommands);
			}
		}
	}
}

namespace Dundas.Charting.WinControl
{
	/// <summary>Collection editor for the command collections; remembers the element being added
	/// so that its properties stay editable while it has no chart yet.</summary>
	internal class CommandElementCollectionEditor : CollectionEditor
	{
		internal static object addedElement;

		public CommandElementCollectionEditor(Type type) : base(type) { }

		protected override Type CreateCollectionItemType()
		{
			if (CollectionType == typeof(CommandCollection)) return typeof(Command);
			if (CollectionType == typeof(CommandUIItemCollection)) return typeof(CommandUIItem);
			return base.CreateCollectionItemType();
		}

		protected override object CreateInstance(Type itemType)
		{
			object element = base.CreateInstance(itemType);
			addedElement = element;
			return element;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			CommandElementCollection collection = value as CommandElementCollection;
			if (collection != null) collection.editModeActive = true;
			try
			{
				return base.EditValue(context, provider, value);
			}
			finally
			{
				if (collection != null)
				{
					collection.editModeActive = false;
					collection.EndEdit();
				}
				addedElement = null;
			}
		}
	}

	/// <summary>Picks the command of a toolbar or context menu item.</summary>
	internal class CommandUIItemCommandEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			CommandUIItem item = context?.Instance as CommandUIItem;
			if (service == null || item == null || item.ChartUI == null)
				return value;
			ListBox list = new ListBox { BorderStyle = BorderStyle.None };
			Design.CommandUINameEditor.AddNames(list, item.ChartUI.Commands);
			list.SelectedItem = (value as Command)?.Name;
			list.Click += (s, e) => service.CloseDropDown();
			service.DropDownControl(list);
			return list.SelectedItem != null ? item.ChartUI.Commands.FindCommand((string)list.SelectedItem) : value;
		}
	}
}
