using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("21.1.0.0")]
[assembly: AssemblyFileVersion("21.1.0.0")]

// The tests read the program's settings (Properties.Settings is internal).
[assembly: InternalsVisibleTo("SnapPlus.Tests")]
