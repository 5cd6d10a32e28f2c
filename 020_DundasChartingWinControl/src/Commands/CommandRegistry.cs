/*
 * Maps each chart command type to one shared executor object, kept in a list indexed by the enum
 * value minus 1000. The static constructor fills the list once, before any lookup, by calling
 * Register for each executor. Executors that serve several related types are created once per
 * type, and the chart-type, palette and annotation executors are found by scanning the enum names.
 * GetCommand fetches one executor by type, and GetCommands returns all registered ones in index
 * order. A small wrapper type at the end pairs a command with a parameter string so it can be run
 * later against a selected object.
 */
using System.Collections;
using System.Windows.Forms;
using System;
using System.Security;
using System.Security.Permissions;

namespace Dundas.Charting.WinControl.Commands
{
	/// <summary>
	/// Registry of the chart commands.
	/// </summary>
	internal class CommandRegistry
	{
        /// <summary>
        /// Fixed ordered list of command types. It starts with load/save, clipboard and print, then
        /// the 3D, legend, chart type, palette and annotation groups, then editing, z-order, axis
        /// toggles and financial indicators, and ends with the Separator and Spacer entries.
        /// </summary>
        internal static ChartCommandType[] DefaultCommands = new ChartCommandType[]
            {
                ChartCommandType.LoadGroup,
                ChartCommandType.SaveGroup,
                ChartCommandType.Copy,
                ChartCommandType.Paste,
                ChartCommandType.Print,
                ChartCommandType.PrintPreview,
                
                ChartCommandType.Toggle3DGroup,                
                ChartCommandType.Rotate3DGroup,
                ChartCommandType.Modify3DPerspectiveGroup,
                ChartCommandType.Modify3DPointDepthGroup,
                ChartCommandType.Modify3DPointGapGroup,
                
                ChartCommandType.ToggleLegend,
                
                ChartCommandType.SelectChartGroup,
                ChartCommandType.SelectPaletteGroup,
                ChartCommandType.AddAnnotationGroup,
                
                
                ChartCommandType.Delete,
                ChartCommandType.Properties,
                
                ChartCommandType.BringToFront,
                ChartCommandType.SendToBack,
                
                ChartCommandType.ToggleMajorGridLines,
                ChartCommandType.ToggleMinorGridLines,
                ChartCommandType.ToggleInterlacedAxes,
                ChartCommandType.ToggleReverseAxes, 
                ChartCommandType.FinancialIndicatorsGroup,
                ChartCommandType.Separator,
                ChartCommandType.Spacer                
                
            };

        /// <summary>
        /// The list must exist before RegisterCommands runs, because Register writes into it; as a
        /// static constructor this runs once, before the first access to any static member.
        /// </summary>
        static CommandRegistry()
        {
            registry = new ArrayList();
            RegisterCommands();
        }

        
		internal static CommandExecutor GetCommand(ChartCommandType type)
		{
            // Command type values start the table at 1000, so a type whose numeric value is 1005
            // maps to slot 5.
            int index = ((int)type - 1000);
            // Register fills the slots between registered types with null, so a type that falls
            // inside the list but was never registered is rejected here, as is one past its end. A
            // value below 1000 gives a negative index, which the ArrayList indexer rejects with
            // ArgumentOutOfRangeException instead of the ArgumentException below.
            if (index < registry.Count && registry[index]!=null)
            {
                return (CommandExecutor)registry[index];
            }
            else
            {
                // The message text is built by ChartUI.FormatString from the key
                // NotSupportedCommand, with the type name as argument.
                throw new ArgumentException(ChartUI.FormatString("NotSupportedCommand", type.ToString()));
            }
		}


        internal static CommandExecutor[] GetCommands()
        {
            // Copies the non-null slots into a fresh array, so callers get the executors in
            // ascending type order without the gaps and cannot add to or remove from the registry
            // through the result.
            ArrayList commands = new ArrayList();
            foreach(CommandExecutor cmd in registry)
            {
                if (cmd != null)
                    commands.Add(cmd);
            }
            return (CommandExecutor[])commands.ToArray(typeof(CommandExecutor));
        }


        /// <summary>
        /// Executors indexed by command type value minus 1000, with null in the gaps. Written only
        /// through Register during static construction.
        /// </summary>
        private static ArrayList registry;

        
        private static void Register(CommandExecutor cmd)
        {
            // Uses the same offset as GetCommand, so both agree on where each type lives.
            int index = ((int)cmd.Type - 1000);
            if (registry.Count - 1 < index)
            {
                // Pads with nulls until the slot exists. With Count 3 and index 5, the loop runs
                // for i = 2, 3 and 4 and adds three nulls, giving Count 6, so slot 5 is valid. If
                // the slot already exists, no padding happens.
                for (int i = registry.Count - 1; i < index; i++)
                {
                    registry.Add(null);
                }
            }
            
            // A later registration for the same type overwrites the earlier executor in place.
            registry[index] = cmd;
        }


        private static void RegisterCommands()
        {
            // Register standart commands
            Register(new CommandSeparator());
            Register(new CommandSpacer());
            Register(new CommandUserDefined()); 
            
            Register(new CommandCopy());
            Register(new CommandPaste());

            // Save/Load commands
            Register(new CommandLoad(ChartCommandType.LoadGroup));
            // One CommandLoad or CommandSave instance is created per type; the type each instance
            // carries decides its slot.
            Register(new CommandLoad(ChartCommandType.LoadAll));
            Register(new CommandLoad(ChartCommandType.LoadAppearance));
            Register(new CommandLoad(ChartCommandType.ResetAppearance));
            Register(new CommandSave(ChartCommandType.SaveGroup));
            Register(new CommandSave(ChartCommandType.SaveImage));
            Register(new CommandSave(ChartCommandType.SaveAppearance));
            Register(new CommandSave(ChartCommandType.SaveAll));            
            Register(new CommandDelete());

            // Print commands
            Register(new CommandPrint());
            Register(new CommandPrintPreview());
            
            // Toggle 3D commands
            Register(new CommandToggle3D(ChartCommandType.Toggle3DGroup));
            Register(new CommandToggle3D(ChartCommandType.Toggle3D));
            Register(new CommandToggle3D(ChartCommandType.Toggle3DClustered));
            Register(new CommandToggle3D(ChartCommandType.Toggle3DRightAngle));

            Register(new CommandPropertySheets());
            
            // 3D manipullation commands
            Register(new CommandModify3D(ChartCommandType.Rotate3DGroup));
            Register(new CommandModify3D(ChartCommandType.RotateUp));
            Register(new CommandModify3D(ChartCommandType.RotateDown));
            Register(new CommandModify3D(ChartCommandType.RotateLeft));
            Register(new CommandModify3D(ChartCommandType.RotateRight));
            Register(new CommandModify3D(ChartCommandType.Modify3DPerspectiveGroup));
            Register(new CommandModify3D(ChartCommandType.Modify3DPerspectiveDec));
            Register(new CommandModify3D(ChartCommandType.Modify3DPerspectiveInc));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointDepthGroup));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointDepthDec));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointDepthInc));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointGapGroup));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointGapDec));
            Register(new CommandModify3D(ChartCommandType.Modify3DPointGapInc));

            Register(new CommandToggleLegend());
            Register(new CommandAnnotationFrontBack(ChartCommandType.BringToFront));
            Register(new CommandAnnotationFrontBack(ChartCommandType.SendToBack));
            Register(new CommandAxes(ChartCommandType.ToggleMajorGridLines));
            Register(new CommandAxes(ChartCommandType.ToggleMinorGridLines));
            Register(new CommandAxes(ChartCommandType.ToggleInterlacedAxes));
            Register(new CommandAxes(ChartCommandType.ToggleReverseAxes));
            Register(new CommandSelectChart(ChartCommandType.SelectChartGroup));

            // register commands for chart types
            string[] chartNames = System.Enum.GetNames(typeof(ChartCommandType));
            foreach(string name in chartNames)
            {
                // SelectChartGroup also starts with SelectChart, so this loop registers it again
                // and replaces the instance added just above with an equivalent one; only the bare
                // name SelectChart is excluded.
                if (name.StartsWith("SelectChart") && name.CompareTo("SelectChart") != 0)
                    Register(new CommandSelectChart((ChartCommandType)System.Enum.Parse(typeof(ChartCommandType), name)));
            }


            Register(new CommandSelectPalette(ChartCommandType.SelectPaletteGroup));
            // register commands for chart palettes
            chartNames = System.Enum.GetNames(typeof(ChartCommandType));
            foreach(string name in chartNames)
            {
                // As with chart types, SelectPaletteGroup matches the prefix too and is
                // re-registered here with an equivalent instance.
                if (name.StartsWith("SelectPalette") && name.CompareTo("SelectPalette")!=0)
                    Register(new CommandSelectPalette((ChartCommandType)System.Enum.Parse(typeof(ChartCommandType), name)));
            }

            // annotations
            chartNames = System.Enum.GetNames(typeof(ChartCommandType));
            foreach(string name in chartNames)
            {
                // Picks up both single annotation types and annotation group types by suffix, each
                // getting its own CommandAnnotation instance.
                if (name.EndsWith("Annotation") || name.EndsWith("AnnotationGroup"))
                    Register(new CommandAnnotation((ChartCommandType)System.Enum.Parse(typeof(ChartCommandType), name)));
            }

            // Financial indicators
            Register(new CommandFinancialIndicators(ChartCommandType.FinancialIndicatorsGroup));
            Register(new CommandFinancialIndicators(ChartCommandType.MovingAverage));
            Register(new CommandFinancialIndicators(ChartCommandType.ExponentialMovingAverage));
            Register(new CommandFinancialIndicators(ChartCommandType.TriangularMovingAverage));
            Register(new CommandFinancialIndicators(ChartCommandType.WeightedMovingAverage));
            Register(new CommandFinancialIndicators(ChartCommandType.Forecasting));
            Register(new CommandFinancialIndicators(ChartCommandType.TypicalPrice));
            Register(new CommandFinancialIndicators(ChartCommandType.MedianPrice));
            Register(new CommandFinancialIndicators(ChartCommandType.WeightedClose));
            Register(new CommandFinancialIndicators(ChartCommandType.Envelopes));
            Register(new CommandFinancialIndicators(ChartCommandType.BollingerBands));
            // Built with a parameterless constructor, so its slot is decided by the Type it
            // reports rather than by an argument passed here.
            Register(new CommandErrorBarFinancialIndicator()); 

        }

        /// <summary>
        /// Asks the .NET code access security system whether the given permission is granted; it
        /// only reports the result and does not demand the permission.
        /// </summary>
        internal static bool IsAllowed(CodeAccessPermission codeAccessPermision)
        {
            return SecurityManager.IsGranted(codeAccessPermision);
        }
    }

    
    /// <summary>
    /// Pairs a command with the parameter string it should run with, so the call can be made later
    /// once the target object is known. Execute passes the stored parameters to Command.Execute
    /// along with that object.
    /// </summary>
    internal class CommandWaitMouse
    {
        internal Command Command;
        /// <summary>
        /// The empty default is replaced by the constructor argument, including null if null is
        /// passed.
        /// </summary>
        internal string Parameters = String.Empty;

        internal CommandWaitMouse(Command command, string parameters)
        {
            Command = command;
            Parameters = parameters;
        }

        internal void Execute(object selectedObject)
        {
            Command.Execute(selectedObject, Parameters);
        }

    }
}
