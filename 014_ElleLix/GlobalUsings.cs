// The snap-in names the licensing library as "Licensing.X" from inside namespace ElleLix.IDE: that
// name reaches melretro.Licensing here.
global using Licensing = melretro.Licensing;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ElleLix.Tests")]
