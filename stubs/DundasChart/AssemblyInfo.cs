// The tests drive the chart UI's internal classes (commands, property pages, context objects).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ElleLix.Tests")]
