using System.Collections.Generic; 

namespace ElleLix.Database.ConnectionManager
{
	/// <summary>
	/// Summary description for DCMParameters. This maintains a collection 
	/// of DCM Paremeter objects.
	/// </summary>
	public class DCMParameters
	{

		/// <summary>
		/// Lookup by name. It can hold fewer entries than the list, because unnamed parameters are
		/// not keyed.
		/// </summary>
		Dictionary<string, DCMParameter> m_DCMParameters;
		/// <summary>
		/// Keeps insertion order, which the positional indexer and Length rely on.
		/// </summary>
		List<DCMParameter> m_listDCMParam; 
		public DCMParameters()
		{
            m_DCMParameters = new Dictionary<string, DCMParameter>();
            m_listDCMParam = new List<DCMParameter>(); 		
		}

		public void Add(string sKey, DCMParameter param)
		{
            // The dictionary is written first, so a duplicate or null key throws before the list
            // changes and the two stay consistent.
            m_DCMParameters.Add(sKey, param);
			m_listDCMParam.Add(param);
		}

        public void Add(DCMParameter param)
        {
            // A parameter with no name goes into the list only and cannot be found by name. The
            // Name must be set before Add to be keyed.
            if (param.Name != null && param.Name.Length > 0)
			{
                m_DCMParameters.Add(param.Name, param);	//the dictionary is by Name
			}
            m_listDCMParam.Add(param);
        }

        public void Clear()
        {
            m_DCMParameters.Clear();
            m_listDCMParam.Clear();
        }

		public int Length
		{
			get
			{
				// Counts the list, so unnamed parameters are included.
				return m_listDCMParam.Count;
			}
		}

		/// <summary>
		/// Indexer. Allows access to the collection simply using array notation.
		/// </summary>
		public DCMParameter this[int index]
		{
			get
			{
				return (DCMParameter) m_listDCMParam[index];
			}
		}

		public DCMParameter this[string sKey]
		{
			get
			{
                // A missing name returns null instead of throwing. A null key still throws
                // ArgumentNullException.
                if (m_DCMParameters.ContainsKey(sKey) == true)
				{
					return (DCMParameter) m_DCMParameters[sKey];
				}
				else
				{
					return null; 
				}
			}
		}

	}


}
