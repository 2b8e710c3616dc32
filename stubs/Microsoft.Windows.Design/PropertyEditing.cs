// Stand-in for the designer's property editing API (Microsoft.Windows.Design.PropertyEditing, Visual Studio's and
// Blend's extensibility API): the types that a collection editor offers as new items.
using System;

namespace Microsoft.Windows.Design.PropertyEditing
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class NewItemTypesAttribute : Attribute
    {
        public NewItemTypesAttribute(params Type[] types)
        {
            Types = types;
        }

        public Type[] Types { get; }
    }
}
