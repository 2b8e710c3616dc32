// Stand-in for the designer's metadata API (Microsoft.Windows.Design.Metadata, Visual Studio's and Blend's
// extensibility API): the design assembly names its provider, the provider builds a table, the designer reads it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Windows.Design.Metadata
{
    public interface IProvideAttributeTable
    {
        AttributeTable AttributeTable { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ProvideMetadataAttribute : Attribute
    {
        public ProvideMetadataAttribute(Type metadataProviderType)
        {
            MetadataProviderType = metadataProviderType;
        }

        public Type MetadataProviderType { get; }
    }

    public delegate void AttributeCallback(AttributeCallbackBuilder builder);

    /// <summary>
    /// Here the callback only learns the type. The designer's own AttributeCallbackBuilder also has
    /// AddCustomAttributes, so a real callback can add attributes to the table, which this stub
    /// cannot.
    /// </summary>
    public sealed class AttributeCallbackBuilder
    {
        internal AttributeCallbackBuilder(Type callbackType)
        {
            CallbackType = callbackType;
        }

        // The type whose metadata the designer asked for.
        public Type CallbackType { get; }
    }

    public class AttributeTableBuilder
    {
        // A type's own attributes are kept under the member name null.
        private readonly Dictionary<(Type, string), List<Attribute>> _attributes = new Dictionary<(Type, string), List<Attribute>>();
        private readonly Dictionary<Type, List<AttributeCallback>> _callbacks = new Dictionary<Type, List<AttributeCallback>>();

        public void AddCustomAttributes(Type type, params Attribute[] attributes)
        {
            AddCustomAttributes(type, null, attributes);
        }

        public void AddCustomAttributes(Type ownerType, string memberName, params Attribute[] attributes)
        {
            if (!_attributes.TryGetValue((ownerType, memberName), out List<Attribute> list))
                _attributes.Add((ownerType, memberName), list = new List<Attribute>());
            list.AddRange(attributes);
        }

        public void AddCallback(Type type, AttributeCallback callback)
        {
            if (!_callbacks.TryGetValue(type, out List<AttributeCallback> list))
                _callbacks.Add(type, list = new List<AttributeCallback>());
            list.Add(callback);
        }

        public AttributeTable CreateTable()
        {
            return new AttributeTable(_attributes, _callbacks);
        }
    }

    public sealed class AttributeTable
    {
        private readonly Dictionary<(Type, string), List<Attribute>> _attributes;
        private readonly Dictionary<Type, List<AttributeCallback>> _callbacks;
        private readonly HashSet<Type> _calledTypes = new HashSet<Type>();

        internal AttributeTable(Dictionary<(Type, string), List<Attribute>> attributes, Dictionary<Type, List<AttributeCallback>> callbacks)
        {
            _attributes = attributes;
            _callbacks = callbacks;
        }

        public IEnumerable<Type> AttributedTypes
        {
            get { return _attributes.Keys.Select(key => key.Item1).Concat(_callbacks.Keys).Distinct(); }
        }

        public IEnumerable<Attribute> GetCustomAttributes(Type type)
        {
            return GetCustomAttributes(type, null);
        }

        public IEnumerable<Attribute> GetCustomAttributes(Type ownerType, string memberName)
        {
            // A type's callbacks run once, the first time the designer asks for that type.
            if (_calledTypes.Add(ownerType) && _callbacks.TryGetValue(ownerType, out List<AttributeCallback> callbacks))
            {
                foreach (AttributeCallback callback in callbacks)
                    callback(new AttributeCallbackBuilder(ownerType));
            }
            return _attributes.TryGetValue((ownerType, memberName), out List<Attribute> list) ? list : Enumerable.Empty<Attribute>();
        }
    }
}
