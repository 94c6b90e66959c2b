using System.Runtime.CompilerServices;

// The tests read the program's settings (Properties.Settings is internal).
[assembly: InternalsVisibleTo("SnapPlus.Tests")]
