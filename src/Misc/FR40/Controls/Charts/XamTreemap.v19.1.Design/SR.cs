using System.Resources;

namespace Infragistics.Controls.Charts.XamTreemapDesign
{
    internal static class SR
    {
        /// <summary>
        /// The base name Infragistics.Controls.Charts.XamTreemapDesign.Strings must match the
        /// embedded resources, or every lookup throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager _resources = new ResourceManager(typeof(SR).Namespace + ".Strings", typeof(SR).Assembly);

        // The text of that name from Strings.resx; null for a name that it lacks.
        internal static string GetString(string name)
        {
            return _resources.GetString(name);
        }
    }
}
