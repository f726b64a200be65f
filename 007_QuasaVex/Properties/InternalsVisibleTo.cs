using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CyraRa.Tests")]
[assembly: InternalsVisibleTo("QuasaVexExample")]
