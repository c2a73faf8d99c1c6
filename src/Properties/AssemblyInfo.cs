using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyProduct("WebServer")]
[assembly: InternalsVisibleTo("WebServer.Tests")]
