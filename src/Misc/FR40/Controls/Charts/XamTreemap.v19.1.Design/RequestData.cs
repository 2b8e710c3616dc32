using System.Reflection;

namespace Infragistics.Windows.Design
{
    // One usage report: which assembly, and what the designer did with it.
    internal class RequestData
    {
        public RequestData(Assembly assembly, string action)
        {
            // Name is the simple name without version or culture, e.g. XamTreemap.v19.1; Version
            // prints four parts, e.g. 1.0.0.0.
            AssemblyName name = assembly.GetName();
            AssemblyName = name.Name;
            Version = name.Version.ToString();
            Action = action;
        }

        public string AssemblyName { get; }
        public string Version { get; }
        public string Action { get; }
    }
}
