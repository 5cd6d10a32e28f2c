#region Used namespaces

using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using Dundas.Charting.WinControl.Serialization;
using Dundas.Charting.WinControl.Utilities;

#endregion

namespace Dundas.Charting.WinControl
{
	#region Series formula registry class

	/// <summary>
	/// Series Formula Registry class is a helper class to connect generic series
	/// with the Formula Series that it produces, keep track of same and remove
	/// it when corresponding generic series created.
	/// </summary>
	internal class SeriesFormulaRegistry
	{
        #region Formula Information internal class
	    /// <summary>
		/// Stores information about formula parameters.
		/// </summary>
		internal class FormulaInfo
		{
            internal Series ParentSeries = null;
			internal Series FormulaSeries = null;
			internal string FormulaName = string.Empty;
			internal string Parameters = string.Empty;
            
			internal FormulaInfo(Series parentSeries, Series formulaSeries, string formulaName, string parameters)
			{
                ParentSeries = parentSeries;
				FormulaSeries = formulaSeries;
				// Names are stored lower-case and lookups lower-case the query, so matching
				// ignores case; a null name throws here.
				FormulaName = formulaName.ToLower();
				Parameters = parameters;
			}
		}
		#endregion

		#region Fields

        private ChartUI chartUI = null;
		// Maps generic series to the array of associated formula name(s) and series(s)
		private Hashtable seriesTable = new Hashtable();

		#endregion
        

        #region Constructor

		/// <summary>
		/// Initializes a new instance of class.
		/// </summary>
		internal SeriesFormulaRegistry(ChartUI parent)
		{
            this.chartUI = parent;
		}
		#endregion
        
        #region Getting information

		/// <summary>
		/// Gets the information about all formulas produced by indicated generic series.
		/// </summary>
		/// <param name="series">Generic series.</param>
        /// <param name="doInspect">Inspect changes and update registration.</param>
		/// <returns>Array of the formula information objects.</returns>
		internal ArrayList GetFormulaInfoArray(Series series, bool doInspect)
		{
            if(doInspect)
            {
                // Stale entries are dropped before the lookup.
                this.InspectChanges(series);
            }
			// An unknown series gets an empty list added, so even a plain lookup registers the
			// series as a key.
			if(seriesTable.ContainsKey(series))
			{
				return (ArrayList)seriesTable[series];
			}

			ArrayList formulas = new ArrayList();
			seriesTable.Add(series, formulas);
			return formulas;
		}

		/// <summary>
		/// Adds formula information to the table.
		/// </summary>
		/// <param name="series">Generic series.</param>
		/// <param name="newSeries">New series created by the formula.</param>
		/// <param name="formulaName">Formula name.</param>
		/// <param name="parameters">Parameters.</param>
		internal void AddFormulaInfo(Series series, Series newSeries, string formulaName, string parameters)
		{
            // Only one live entry per series and formula name; if one exists the call is ignored
            // and its series and parameters stay as they are.
            FormulaInfo formulaInfo = this.GetFormulaInfo(series, formulaName);
            if(formulaInfo == null)
            {
                ArrayList formulaInfoArray = this.GetFormulaInfoArray(series, true);
                formulaInfoArray.Add(new FormulaInfo(series, newSeries, formulaName, parameters));
            }
		}
        
		/// <summary>
		/// Deletes formula information from the table.
		/// </summary>
		/// <param name="series">Generic series.</param>
		/// <param name="formulaName">Formula name.</param>
		internal void DeleteFormulaInfo(Series series, string formulaName)
		{
            FormulaInfo formulaInfo = this.GetFormulaInfo(series, formulaName);
            if(formulaInfo != null)
            {
                ArrayList formulaInfoArray = this.GetFormulaInfoArray(series, true);
                formulaInfoArray.Remove(formulaInfo);
            }
		}

		/// <summary>
		/// Gets the information about formula and parameters produced by the specified generic series.
		/// </summary>
		/// <param name="series">Generic series.</param>
		/// <param name="formulaName">Formula name.</param>
        ///<returns>Information.</returns>
		internal FormulaInfo GetFormulaInfoNoInspect(Series series, string formulaName)
		{
			// Skips inspection, so the entry found may name a formula series no longer in the
			// chart.
			ArrayList formulaInfoArray = this.GetFormulaInfoArray(series, false);

			// Find entry with same formula name
            foreach(FormulaInfo formulaInfo in formulaInfoArray)
            {
				if(formulaInfo.FormulaName == formulaName.ToLower())
				{
                    return formulaInfo;
				}
			}

            return null;
		}

        /// <summary>
		/// Gets the information about formula and parameters produced by the specified generic series.
		/// </summary>
		/// <param name="series">Generic series.</param>
		/// <param name="formulaName">Formula name.</param>
        ///<returns>Information.</returns>
        internal FormulaInfo GetFormulaInfo(Series series, string formulaName)
		{
			ArrayList formulaInfoArray = this.GetFormulaInfoArray(series, true);

			// Find entry with same formula name
            foreach(FormulaInfo formulaInfo in formulaInfoArray)
            {
				if(formulaInfo.FormulaName == formulaName.ToLower())
				{
					// The first entry with a matching name decides; null if its formula series has
					// left the chart.
					if(series.chart.Series.IndexOf(formulaInfo.FormulaSeries) != -1)
					{
						return formulaInfo;
					}
					else
					{
						return null;
					}
				}
			}

			return null;
		}
        
        /// <summary>
		/// Verifies the series produced by any formula.
		/// </summary>
		/// <param name="_series">Generic series.</param>
		private void InspectChanges(Series _series)
		{
			// The series must belong to a chart; only that chart is read, and every registered
			// series is checked against it.
			Chart chart = _series.chart;
            ArrayList formulaInfoArray = null;
            // Removals are collected and done after the loops because changing a Hashtable or
            // ArrayList while enumerating it throws.
            ArrayList seriesInRemovalArray = new ArrayList();

            // go through all the series in the registry
			foreach(Series series in seriesTable.Keys)
			{
                // if a series isnt attached to the chart anymore (it's been removed),
                // we mark it for removal from the registry
                if (!chart.Series.Contains(series))
                {
                    seriesInRemovalArray.Add(series);
                }
                else
                {
                    // if it is attached to the chart, we go through each formula for the
                    // series. We mark each formula that isnt attached to the chart for
                    // removal.
                    formulaInfoArray = (ArrayList)seriesTable[series];
                    
                    ArrayList formulasToRemove = new ArrayList();
                    foreach (FormulaInfo formulaInfo in formulaInfoArray)
                    {
				        if (!chart.Series.Contains(formulaInfo.FormulaSeries))
				        {
				            formulasToRemove.Add(formulaInfo);
				        }
                    }

                    // Actually perform the removal on all the  formulas that were marked for
                    // removal
                    foreach (FormulaInfo formulaInfo in formulasToRemove)
                    {
                        formulaInfoArray.Remove(formulaInfo);
                    }  
                }
			}
            
            // Remove all the series from the registry that have been removed from the main chart
            foreach (Series series in seriesInRemovalArray)
            {
                seriesTable.Remove(series);
            }
		}

		/// <summary>
		/// Gets the information about formula and parameters produced by the specified generic series.
		/// </summary>
		/// <param name="series">Generic series.</param>
		/// <param name="type">Command type naming the formula.</param>
		/// <returns>Formula information object.</returns>
		internal FormulaInfo GetFormulaInfo(Series series, ChartCommandType type)
		{
			return this.GetFormulaInfo(series, type.ToString());
		}
		/// <summary>
		/// Gets a source series for the Formula series.
		/// </summary>
		/// <param name="formulaSeries">Formula series.</param>
		/// <returns>Source series of the formula series.</returns>
		internal Series GetParentSeries(Series formulaSeries)
		{
            Series parentSeries = null;
			ArrayList formulaInfoArray = null;

            ICollection seriesList = this.seriesTable.Keys;
            Series[] series = new Series[seriesList.Count];
            // Keys are copied because InspectChanges removes entries from seriesTable.
            seriesList.CopyTo(series, 0);
            for(int seriesIndex = 0; seriesIndex < series.Length; seriesIndex++)
            {
                this.InspectChanges(series[seriesIndex]);
            }

			foreach(Series tmpSeries in seriesTable.Keys)
			{
				formulaInfoArray = (ArrayList)this.seriesTable[tmpSeries];
					
				foreach(FormulaInfo formulaInfo in formulaInfoArray)
					{
						// Reference match; with several owners the first in hashtable order, which
						// is unspecified, is returned, and null when none matches.
						if(formulaInfo.FormulaSeries == formulaSeries)
						{
						    return formulaInfo.ParentSeries;
						}
					}
				}

            return parentSeries;
		}
        
		/// <summary>
		/// Gets the parameters of the formula that produced the Formula series.
		/// </summary>
		/// <param name="formulaSeries">Formula series.</param>
		/// <returns>Parameters of the formula.</returns>
		internal string GetFormulaParams(Series formulaSeries)
		{
			ArrayList formulaInfoArray = null;
			// Keys are copied because the inspecting lookup can remove entries; no match gives an
			// empty string.
			foreach(Series series in new ArrayList(seriesTable.Keys))
			{
				formulaInfoArray = this.GetFormulaInfoArray(series, true);
                
                // Find series entry with same formula name
                foreach(FormulaInfo formulaInfo in formulaInfoArray)
                {
					if(formulaInfo.FormulaSeries == formulaSeries)
					{
					    return formulaInfo.Parameters;
					}
				}
			}

            return string.Empty;
		}
        
        /// <summary>
		/// Check if a certain series has a certain formula.
		/// </summary>
		/// <param name="series">Series to check.</param>
		/// <param name="formulaName">Formula name.</param>
		/// <returns>Is present formula with a given name for the specified formula series.</returns>
		internal bool IsPresentFormula(Series series, string formulaName)
		{
            // True only when an entry exists and its formula series is still in the chart.
            return (this.GetFormulaInfo(series, formulaName) != null);
		}
		#endregion
	}
	#endregion
}
