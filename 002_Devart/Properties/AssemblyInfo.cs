// The test project reaches the part's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
