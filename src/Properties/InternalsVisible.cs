using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FentaTra.Tests")]
