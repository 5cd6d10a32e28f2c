using melretro.GBI.Common.Attributes;

// Marks the assembly as holding graphics bulk import plug-ins, so the wizard loads it.
[assembly: GBIAssemblyPlugin]
