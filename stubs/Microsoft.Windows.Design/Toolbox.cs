// Stand-in for the designer's toolbox attributes (Microsoft.Windows.Design, Visual Studio's and Blend's
// extensibility API): only the members that the design assembly and its host call.
using System;

namespace Microsoft.Windows.Design
{
    public enum ToolboxBrowsableBehavior
    {
        AddedByDefault = 0,
        CanBeAdded = 1,
        DisabledByDefault = 2
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolboxBrowsableAttribute : Attribute
    {
        public static readonly ToolboxBrowsableAttribute Yes = new ToolboxBrowsableAttribute(true);
        public static readonly ToolboxBrowsableAttribute No = new ToolboxBrowsableAttribute(false);

        public ToolboxBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public ToolboxBrowsableAttribute(ToolboxBrowsableBehavior behavior)
            : this(behavior == ToolboxBrowsableBehavior.AddedByDefault)
        {
        }

        // Whether the toolbox shows the type.
        public bool Browsable { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolboxCategoryAttribute : Attribute
    {
        public ToolboxCategoryAttribute(string category)
        {
            Category = category;
        }

        public string Category { get; }
    }
}
