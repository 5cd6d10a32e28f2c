// Stand-in for the chart library's ChartSerializer: saves the chart model as XML, loads it back,
// and resets properties to their defaults, limited by SerializableContent/NonSerializableContent
// ("Class.Property" patterns with * wildcards). The library's core could not be had; this walks
// the stand-in model by reflection.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace Dundas.Charting.WinControl
{
	public class ChartSerializer
	{
		private readonly Chart chart;

		internal ChartSerializer(Chart chart) { this.chart = chart; }

		/// <summary>Properties to include ("" for all), e.g. "*.Back*, Series.Color".</summary>
		public string SerializableContent { get; set; } = "";

		/// <summary>Properties to leave out, e.g. "DataPoint.*, *.Font".</summary>
		public string NonSerializableContent { get; set; } = "";

		#region Content filter

		private static Regex[] Patterns(string content)
		{
			ArrayList list = new ArrayList();
			foreach (string part in (content ?? "").Split(','))
			{
				string p = part.Trim();
				if (p.Length > 0)
					list.Add(new Regex("^" + Regex.Escape(p).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase));
			}
			return (Regex[])list.ToArray(typeof(Regex));
		}

		private Regex[] include, exclude;

		private bool Excluded(string className, string property)
		{
			string name = className + "." + property;
			foreach (Regex r in exclude)
				if (r.IsMatch(name)) return true;
			return false;
		}

		private bool Included(string className, string property)
		{
			if (Excluded(className, property)) return false;
			if (include.Length == 0) return true;
			string name = className + "." + property;
			foreach (Regex r in include)
				if (r.IsMatch(name)) return true;
			return false;
		}

		private void PrepareFilter()
		{
			include = Patterns(SerializableContent);
			exclude = Patterns(NonSerializableContent);
		}

		#endregion

		#region Model walking

		private static bool IsSimple(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Color) || t == typeof(Font) || t == typeof(double[]) || t == typeof(decimal);
		}

		/// <summary>The serialized properties of an element of the model.</summary>
		private static PropertyInfo[] PropertiesOf(object o)
		{
			ArrayList list = new ArrayList();
			foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (p.GetIndexParameters().Length > 0 || !p.CanRead) continue;
				if (o is Chart && p.DeclaringType != typeof(Chart)) continue;
				if (o is Chart && (p.Name == "UI" || p.Name == "Legend" || p.Name == "Serializer" || p.Name == "Cursor" || p.Name == "DataSource")) continue;
				if (p.Name == "Chart" || p.Name == "Axes" || p.Name == "CustomAttributes" && !(o is DataPointAttributes)) continue;
				DesignerSerializationVisibilityAttribute v = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(p, typeof(DesignerSerializationVisibilityAttribute));
				if (v != null && v.Visibility == DesignerSerializationVisibility.Hidden) continue;
				if (IsSimple(p.PropertyType) ? p.CanWrite : true)
					list.Add(p);
			}
			// Custom attributes are written before the properties that read them.
			return (PropertyInfo[])list.ToArray(typeof(PropertyInfo));
		}

		private static object DefaultOf(object template, PropertyInfo p)
		{
			if (template != null)
				return p.GetValue(template, null);
			DefaultValueAttribute d = (DefaultValueAttribute)Attribute.GetCustomAttribute(p, typeof(DefaultValueAttribute));
			return d?.Value;
		}

		private static string ToText(object value)
		{
			if (value == null) return null;
			if (value is double[] values)
			{
				string[] parts = new string[values.Length];
				for (int i = 0; i < values.Length; i++) parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
				return string.Join(";", parts);
			}
			return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}

		private static object FromText(Type type, string text)
		{
			if (type == typeof(double[]))
			{
				string[] parts = text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				double[] values = new double[parts.Length];
				for (int i = 0; i < parts.Length; i++) values[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
				return values;
			}
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
		}

		private static object NewItem(string typeName)
		{
			Type t = typeof(ChartSerializer).Assembly.GetType("Dundas.Charting.WinControl." + typeName, false);
			if (t == null)
				throw new XmlException("Unknown chart element '" + typeName + "'.");
			return Activator.CreateInstance(t);
		}

		private static object TemplateFor(object item) { return Activator.CreateInstance(item.GetType()); }

		#endregion

		#region Save

		public void Save(string fileName)
		{
			using (StreamWriter writer = new StreamWriter(fileName))
				Save(writer);
		}

		public void Save(Stream stream)
		{
			StreamWriter writer = new StreamWriter(stream);
			Save(writer);
			writer.Flush();
		}

		public void Save(TextWriter writer)
		{
			PrepareFilter();
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Chart");
			doc.AppendChild(root);
			WriteObject(root, chart, null);
			doc.Save(writer);
		}

		private void WriteObject(XmlElement element, object o, object template)
		{
			string className = o.GetType().Name;
			foreach (PropertyInfo p in PropertiesOf(o))
			{
				object value = p.GetValue(o, null);
				if (IsSimple(p.PropertyType))
				{
					if (!Included(className, p.Name)) continue;
					string text = ToText(value), def = ToText(DefaultOf(template, p));
					if (text != null && text != def)
						element.SetAttribute(p.Name, text);
				}
				else if (value is IEnumerable items && value is ICollection)
				{
					if (Excluded(className, p.Name)) continue;
					XmlElement list = element.OwnerDocument.CreateElement(p.Name);
					foreach (object item in items)
					{
						XmlElement child = element.OwnerDocument.CreateElement(item.GetType().Name);
						WriteObject(child, item, TemplateFor(item));
						list.AppendChild(child);
					}
					if (list.HasChildNodes) element.AppendChild(list);
				}
				else if (value != null)
				{
					if (Excluded(className, p.Name)) continue;
					XmlElement child = element.OwnerDocument.CreateElement(p.Name);
					object subTemplate = template != null ? p.GetValue(template, null) : null;
					WriteObject(child, value, subTemplate);
					if (child.HasAttributes || child.HasChildNodes) element.AppendChild(child);
				}
			}
		}

		#endregion

		#region Load

		public void Load(string fileName)
		{
			using (StreamReader reader = new StreamReader(fileName))
				Load(reader);
		}

		public void Load(Stream stream) { Load(new StreamReader(stream)); }

		/// <summary>Loads the chart; with no SerializableContent the file replaces the chart's
		/// elements, else only the included properties of same-named elements are set.</summary>
		public void Load(TextReader reader)
		{
			PrepareFilter();
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "Chart")
				throw new XmlException("Not a chart file.");
			chart.serializing = true;
			try
			{
				ReadObject(doc.DocumentElement, chart, include.Length == 0 && exclude.Length == 0);
			}
			finally
			{
				chart.serializing = false;
			}
			chart.Invalidate();
		}

		private void ReadObject(XmlElement element, object o, bool replace)
		{
			string className = o.GetType().Name;
			foreach (PropertyInfo p in PropertiesOf(o))
			{
				if (IsSimple(p.PropertyType))
				{
					XmlAttribute attr = element.Attributes[p.Name];
					if (attr != null && Included(className, p.Name))
						p.SetValue(o, FromText(p.PropertyType, attr.Value), null);
					continue;
				}
				if (Excluded(className, p.Name)) continue;
				XmlElement child = element[p.Name];
				object value = p.GetValue(o, null);
				if (value is IList list && value is ICollection)
				{
					if (replace) list.Clear();
					if (child == null) continue;
					foreach (XmlNode node in child.ChildNodes)
					{
						if (!(node is XmlElement itemElement)) continue;
						object item = null;
						string name = itemElement.GetAttribute("Name");
						if (!replace && name.Length > 0)
							foreach (object existing in list)
								if (name == (existing.GetType().GetProperty("Name")?.GetValue(existing, null) as string))
									item = existing;
						if (item == null)
						{
							if (!replace) continue;
							item = NewItem(itemElement.Name);
							ReadObject(itemElement, item, true);
							list.Add(item);
						}
						else
							ReadObject(itemElement, item, false);
					}
				}
				else if (value != null && child != null)
				{
					ReadObject(child, value, replace);
				}
			}
		}

		#endregion

		#region Reset

		/// <summary>Sets the included properties back to their defaults.</summary>
		public void Reset()
		{
			PrepareFilter();
			ResetObject(chart, null);
			chart.Invalidate();
		}

		private void ResetObject(object o, object template)
		{
			string className = o.GetType().Name;
			foreach (PropertyInfo p in PropertiesOf(o))
			{
				object value = p.GetValue(o, null);
				if (IsSimple(p.PropertyType))
				{
					if (!Included(className, p.Name)) continue;
					if (template == null && Attribute.GetCustomAttribute(p, typeof(DefaultValueAttribute)) == null) continue;
					object def = DefaultOf(template, p);
					if (def is string s && p.PropertyType != typeof(string))
						def = FromText(p.PropertyType, s);
					p.SetValue(o, def, null);
				}
				else if (Excluded(className, p.Name)) continue;
				else if (value is IEnumerable items && value is ICollection)
				{
					foreach (object item in items)
						ResetObject(item, TemplateFor(item));
				}
				else if (value != null)
				{
					ResetObject(value, template != null ? p.GetValue(template, null) : null);
				}
			}
		}

		#endregion
	}
}

namespace Dundas.Charting.WinControl.Serialization
{
	/// <summary>Marks the namespace of the serialization support that 020's files import.</summary>
	internal static class SerializationNamespace
	{
	}
}
