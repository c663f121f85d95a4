using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SelnoTix.Tests")]
