// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): the version the program was built against.
using System.Reflection;

[assembly: AssemblyVersion("3.5.1.0")]
[assembly: AssemblyFileVersion("3.5.8080.0")]
