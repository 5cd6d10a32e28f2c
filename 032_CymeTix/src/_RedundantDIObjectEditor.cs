/*
 * Exposes the inherited editor to COM under a fixed ProgId and Guid, and sets its Dictionary
 * property when constructed.
 */
using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.AutoDual)]
[ProgId("ArchestrA.RedundantDIObject.2")]
[Guid("D16864C7-628C-418b-B221-D462B2C04A32")]
public sealed class _RedundantDIObjectEditor : RedundantDIObjectEditor.RedundantDIObjectEditor
{
	private void InitializeComponent()
	{

		CaptionPanel.Name = "CaptionPanel";
		MainTabControl.Name = "MainTabControl";
		Name = "_RedundantDIObjectEditor";
	}


	public _RedundantDIObjectEditor()
	{
		Dictionary = "ArchestrA:RedundantDIObject2.aaDCT";
	}
}
