using System;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// A custom designer serializer class.
	/// </summary>
	public class WinChartDesignerSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer
	{
		#region Overriden methods.
		/// <summary>
		/// Serializes the specified object into a CodeDom object.
		/// </summary>
		/// <param name="manager">Serialization manager.</param>
		/// <param name="value">Object to serialize.</param>
		/// <returns>Statement(s) representing the serialized object.</returns>
		public override object Serialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object value) 
		{
			// Mark the chart that it should be serialized
			bool serializationValue = false;
			// Saves the previous flag so that a nested or repeated serialization of the same chart
			// gets its earlier state back at the end, instead of having it cleared.
			if(value is Chart)
			{
				serializationValue = ((Chart)value).serializing;
				((Chart)value).serializing = true;
			}


			object codeObject = null;

			// Get the serializer for the Chart's base class (because we don't need to serialize some of the Chart specific properties and need to use a custom DataSource name of None).
			CodeDomSerializer s = (CodeDomSerializer)manager.GetSerializer(typeof(Chart).BaseType, typeof(CodeDomSerializer));
			// If no serializer is registered for the base type, codeObject stays null and null is
			// returned.
			if( s != null )
			{
				codeObject = s.Serialize( manager, value );

				// We use custom name for the DataSource of "None" to make a design time support better.
				if(codeObject is CodeStatementCollection && value is Chart)
				{
					// Add reference to the data source at the end of the Chart initialization
					// nameExp.DataSource = this.dataSourceObject
					Chart chart = (Chart)value;
					// Only a string DataSource other than "(none)" is written. The string is used
					// as a member name on the form, so "ordersTable" becomes chart.DataSource =
					// this.ordersTable.
					if( chart.DataSource != null && chart.DataSource is string && (string)chart.DataSource != "(none)" )
					{
						CodeStatementCollection stmts = (CodeStatementCollection)codeObject;

						// Null when the manager cannot name the chart; no assignment is written
						// then.
						CodeExpression nameExp = SerializeToReferenceExpression(manager, value);

						if(nameExp != null)
						{
							CodeAssignStatement statement = new CodeAssignStatement(
								new CodePropertyReferenceExpression(
								nameExp,
								"DataSource"
								),
								new CodePropertyReferenceExpression(
								new CodeThisReferenceExpression(),
								(string)chart.DataSource
								)
								);
							// Appended after the statements from the base serializer, so the data
							// source is assigned after the chart's other properties.
							stmts.Add( statement );
						}
					}
				}
			}
		
			// Puts back the flag saved above.
			if(value is Chart)
			{
				((Chart)value).serializing = serializationValue;
			}

			return codeObject;
		}

		/// <summary>
		/// Deserializes the specified CodeDom object into the actual object.
		/// </summary>
		/// <param name="manager">Serialization manager.</param>
		/// <param name="codeObject">CodeDom object to deserialize.</param>
		/// <returns>Objects representing the CodeDom object.</returns>
		public override object Deserialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object codeObject) 
		{
			CodeDomSerializer s = (CodeDomSerializer)manager.GetSerializer(typeof(Chart).BaseType, typeof(CodeDomSerializer));
			// Returns null when no serializer is registered for the base type.
			if( s != null )
			{
				return s.Deserialize( manager, codeObject );
			}

			return null;
		}
		#endregion // Methods
	}
}
