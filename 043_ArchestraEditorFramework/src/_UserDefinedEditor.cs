/*
 * Registers the inherited editor as a COM class and sets its dictionary path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UserDefinedEditor;

/// <summary>
/// AutoDual lets COM clients bind early or late.
/// </summary>
[ProgId("ArchestrA.UserDefined.4")]
[Guid("77255CB3-04E8-4ED6-BBBD-6EC948BB962A")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public sealed class _UserDefinedEditor : UserDefinedEditor.UserDefinedEditor
{       
    // Constructor
    public _UserDefinedEditor()
        : base()
    {
        Dictionary = "ArchestrA:UserDefined4.aaDCT";
    }
}
