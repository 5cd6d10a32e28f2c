/*
 * Wraps an ADO.NET DbParameter so callers set name, type, direction, size, precision, scale and
 * value through one provider-neutral object. Each setter stores a local copy and writes it into
 * the wrapped parameter, and each getter returns the local copy. Type also sets the OLE DB
 * specific type when the wrapped object is an OleDbParameter. Precision and Scale reach the
 * wrapped object only when it is a SqlParameter.
 */
using System;
using System.Data.Common;

namespace ElleLix.Database.ConnectionManager
{
	/// <summary>
	/// DCMParameter Class
	/// </summary>
	public class DCMParameter
	{
		private string m_Name;
		private System.Data.DbType m_Type;
		private DCMParameterDirection m_Direction;
		private int m_Size;
		private byte m_Precision;
		private byte m_Scale;
		private object m_Value; 

		/// <summary>
		/// Provider parameter that every setter writes through to; being internal, other code in
		/// this assembly can reach it directly.
		/// </summary>
		internal DbParameter m_DbParameter; 
		/// <summary>
		/// Only the local fields are defaulted here; nothing is written to dbParam until a setter
		/// runs, and m_Type stays at default(DbType) without being pushed.
		/// </summary>
		internal DCMParameter(DbParameter dbParam)
		{
			m_DbParameter = dbParam; 
			m_Name = "";
			m_Direction = DCMParameterDirection.Input;
			m_Size = 0;
			m_Precision = 0;
			m_Value = null; 
		}


		/// <summary>
		/// public property Name
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value; 
				// Set the value to the underlying ADO Parameter.
				m_DbParameter.ParameterName = m_Name; 
			}
		}

		/// <summary>
		/// public property Type
		/// </summary>
		public System.Data.DbType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value; 
				m_DbParameter.DbType = m_Type; 
				// Exact type comparison, so a class derived from OleDbParameter skips this
				// mapping.
				if (typeof(System.Data.OleDb.OleDbParameter) == m_DbParameter.GetType())
				{
					System.Data.OleDb.OleDbParameter oledbParam = (System.Data.OleDb.OleDbParameter)m_DbParameter;
					System.Data.DbType dbType = value; 
					switch (dbType)
					{
						case System.Data.DbType.String:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.VarWChar;
							break;
						case System.Data.DbType.Int32:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.Integer;
							break;
						case System.Data.DbType.Int64:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.BigInt;
							break;
						case System.Data.DbType.Decimal:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.Decimal;
							break;
						case System.Data.DbType.DateTime:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.Date;
							break;
						case System.Data.DbType.Single:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.Single;
							break;
						case System.Data.DbType.Double:
							oledbParam.OleDbType = System.Data.OleDb.OleDbType.Double;
							break;
						// Types not listed keep whatever OleDbType the DbType assignment above
						// produced.
						default:
						break;
					}
				}
			}
		}

		/// <summary>
		/// public property Direction
		/// </summary>
		public DCMParameterDirection Direction
		{
			get
			{
				return m_Direction;
			}
			set
			{
				m_Direction = value; 
				// A value outside these four leaves the wrapped parameter's direction unchanged,
				// while the local copy still records it.
				if (m_Direction == DCMParameterDirection.Input)
				{
					m_DbParameter.Direction = System.Data.ParameterDirection.Input; 
				}
				else if (m_Direction == DCMParameterDirection.Output)
				{
					m_DbParameter.Direction = System.Data.ParameterDirection.Output; 
				}
				else if (m_Direction == DCMParameterDirection.InputOutput)
				{
					m_DbParameter.Direction = System.Data.ParameterDirection.InputOutput; 
				}
				else if (m_Direction == DCMParameterDirection.ReturnValue)
				{
					m_DbParameter.Direction = System.Data.ParameterDirection.ReturnValue; 
				}
			}
		}


		/// <summary>
		/// public property Size
		/// </summary>
		public int Size
		{
			get
			{
				return m_Size;
			}
			set
			{
				m_Size = value; 
				// Set the value to the underlying ADO parameter. 
				m_DbParameter.Size = m_Size; 
			}
		}

        /// <summary>
        /// public property Precision
        /// </summary>
        public byte Precision
        {
            get
            {
                return m_Precision;
            }
            set
            {
                // Other providers get no precision, but the value is still saved locally and
                // returned by the getter.
                System.Data.SqlClient.SqlParameter sqlParam = m_DbParameter as System.Data.SqlClient.SqlParameter;
                if (sqlParam != null)
                {
                    sqlParam.Precision = value;
                }

                m_Precision = value;    //save local   
            }
        }

        /// <summary>
        /// public property Scale
        /// </summary>
        public byte Scale
        {
            get
            {
                return m_Scale;
            }
            set
            {
                // As with Precision, only a SqlParameter receives the scale.
                System.Data.SqlClient.SqlParameter sqlParam = m_DbParameter as System.Data.SqlClient.SqlParameter;
                if (sqlParam != null)
                {
                    sqlParam.Scale = value;
                }

                m_Scale = value; //save local
            }
        }

		/// <summary>
		/// public property Value
		/// </summary>
		public object Value
		{
			get
			{
				// Returns the cached copy, not m_DbParameter.Value, so a value the provider writes
				// into the wrapped parameter, such as an output value, is seen only there.
				return m_Value;
			}
			set
			{
				m_Value = value; 
				m_DbParameter.Value = m_Value; 
			}
		}

	}
}
