using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Windows.Design
{
    // A property category that reports, for its control, the first time the designer reads it.
    internal class CategoryAttributeAnalytics : CategoryAttribute
    {
        private readonly Assembly _assembly;
        private readonly string _controlName;

        public CategoryAttributeAnalytics(string category, Assembly assembly, string controlName)
            : base(category)
        {
            _assembly = assembly;
            _controlName = controlName;
        }

        // CategoryAttribute calls this once, when its Category is first read.
        protected override string GetLocalizedString(string value)
        {
            // Each attribute object reports once, e.g. "Read category Treemap of XamTreemap". The
            // base gives null for names outside its standard set, which leaves Category as given.
            Utility.SendWebRequest(new RequestData(_assembly, "Read category " + value + " of " + _controlName));
            return base.GetLocalizedString(value);
        }
    }
}
