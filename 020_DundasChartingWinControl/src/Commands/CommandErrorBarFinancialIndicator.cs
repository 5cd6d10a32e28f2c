/*
 * Adds an error bar series for each target series of a chart command and replaces any error bar
 * series already registered for that source. Targets come from the merge context, or from the
 * chart's series elements when that is empty. For each source series, its formula attributes are
 * saved to a memory stream. The old indicator series is then removed from the chart and the
 * registry, and a new series is built, added and registered. Finally the saved attributes are
 * applied back from the stream.
 */
#region Used namespaces

using System;
using System.IO;
using Dundas.Charting.WinControl;
using System.Collections;

#endregion

namespace Dundas.Charting.WinControl.Commands
{
	/// <summary>
	/// Error bar indicator command handler
	/// </summary>
	internal class CommandErrorBarFinancialIndicator : CommandFinancialIndicators
		{
		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		internal CommandErrorBarFinancialIndicator() : base(ChartCommandType.ErrorBar)
			{
			// Set command name
			EvalName();
			}

		#endregion // Construction

		#region	Command Execution

		/// <summary>
		/// Executes a command.
		/// </summary>
		/// <param name="cmd">Current chart command.</param>
		/// <param name="selectedObject">Currently selected chart object.</param>
		/// <param name="parameters">Additional command parameters.</param>
		/// <returns>Result of the command execution.</returns>
		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
			{
			// Create command result object
			CommandResult commandResult = new CommandResult();

			// Check if new series should be merged with existing one
			ArrayList objectList= CreateMergeContext(cmd, selectedObject, parameters, ContextElementType.Series);
			// Chart series elements are used only when the merge context yields nothing, so merge
			// targets take precedence.
			if(objectList.Count == 0)
				objectList = GetChartElements(cmd, ContextElementType.Series, true);			
			
			foreach(ObjectInfo info in objectList)
				{
				#region Creating error bar

                #region Initialize variables

                SeriesFormulaRegistry registry = cmd.ChartUI.SeriesFormulaRegistry;
                Chart currentChart = cmd.ChartUI.ChartControl;
                Series currentSeries = info.Series;

                #endregion
                
                // Entries without a series are skipped with no effect on the result.
                if (currentSeries != null)
                    {
					#region Store original series attributes

                    // The stream carries the source series' attributes across the whole rebuild.
                    // They must be saved before the old indicator is deleted and applied only
                    // after the new one is registered.
                    using (MemoryStream seriesAttrStream = new MemoryStream())
                        {
                        GetFormulaAttrubutes(registry, currentSeries, seriesAttrStream);

					#endregion

					#region Remove and delete individual series indicators

                        // Removing the existing entry keyed by this series and type name means a
                        // repeated run replaces the error bar series rather than adding a second
                        // one under the same generated name.
                        if (registry.IsPresentFormula(currentSeries, type.ToString()))
                            {
                            // Remove series
                            SeriesFormulaRegistry.FormulaInfo formulaInfo = registry.GetFormulaInfo(currentSeries, type.ToString());
                            if (formulaInfo != null)
                                {
                                // Series removed
                                currentChart.Series.Remove(formulaInfo.FormulaSeries);

                                // Delete formula info
                                registry.DeleteFormulaInfo(currentSeries, type.ToString());
                                }
                            }

					#endregion
					
					#region Create a new error bar series

                        // Create new series
                        Series formulaSeries = new Series(currentSeries.Name + "_" + type.ToString());
                        formulaSeries.ChartType = SeriesChartType.ErrorBar.ToString();

					#region Set default parameters

						// A non-empty parameter string becomes the whole custom attribute set, so
						// none of the defaults below are applied in that case.
						if( parameters != null && parameters != String.Empty )
							{
							formulaSeries.CustomAttributes = parameters;
							}
						else
							{
							// For a source series named "Series1" this yields "Series1:Y", which
							// links the error bars to that series' Y values.
							formulaSeries[ "ErrorBarSeries" ] = currentSeries.Name + ":Y";
							formulaSeries[ "ErrorBarType" ] = "StandardError";
							formulaSeries[ "ErrorBarStyle" ] = "Both";
							}

					#endregion					
					
						// For a source named "Series1" the legend reads "Error Bar (Series1)".
						formulaSeries.LegendText = string.Format( "{0} ({1})", "Error Bar", currentSeries.Name );

                        currentChart.Series.Add(formulaSeries);

                        // Set formula info
                        registry.AddFormulaInfo(currentSeries, formulaSeries, type.ToString(), formulaSeries.CustomAttributes + ",formula=ErrorBar");

						// Apply original series attributes
                        ApplyFormulaAttrubutes(registry, currentSeries, seriesAttrStream);

                    #endregion
                        }
                    }

				#endregion
				}
			
			// Individual series outcomes are not recorded in the result, which is returned as
			// created.
			return commandResult;
			}
		
		#endregion	// Command Execution
		}
	}
