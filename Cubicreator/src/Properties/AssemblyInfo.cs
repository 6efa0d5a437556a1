[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cubicreator.Tests")]
