// Stand-in for the parts of the designer's extensibility API (Visual Studio's and Blend's) that the design
// assembly names in its usings and does not use: one empty type for each namespace.
namespace Microsoft.Windows.Design.Model
{
    public abstract class ModelItem
    {
    }
}

namespace Microsoft.Windows.Design.Features
{
    public abstract class FeatureProvider
    {
    }
}

namespace Microsoft.Windows.Design.Policy
{
    public abstract class ItemPolicy
    {
    }
}

namespace Microsoft.Windows.Design.Interaction
{
    public abstract class Adorner
    {
    }
}
