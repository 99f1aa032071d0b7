// GenerateAssemblyInfo is off in the project, so its InternalsVisibleTo item is not emitted; the attribute is given here.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("D4A.Tests")]
