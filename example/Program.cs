/*
 * Finds the design assembly by the control assembly's file name and asks each metadata provider it
 * names for an attribute table. Each table is read twice: once per type for the toolbox, then once
 * per public property for the property grid. The stub table runs a type's callbacks on the first
 * read of that type, which falls in the toolbox pass.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Infragistics.Controls.Charts;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.PropertyEditing;

// Does the WPF designer's part: loads the design assembly beside the control assembly, creates its metadata
// providers and prints what the toolbox and the property grid show.
class Program
{
    static void Main()
    {
        Assembly control = typeof(XamTreemap).Assembly;
        // A control assembly named XamTreemap.v19.1 in bin gives bin/XamTreemap.v19.1.Design.dll,
        // and LoadFrom throws when that file is absent.
        string designPath = Path.Combine(Path.GetDirectoryName(control.Location), control.GetName().Name + ".Design.dll");
        Assembly design = Assembly.LoadFrom(designPath);

        foreach (ProvideMetadataAttribute provide in design.GetCustomAttributes<ProvideMetadataAttribute>())
        {
            // The provider type needs a public parameterless constructor and must implement
            // IProvideAttributeTable, or this line throws.
            AttributeTable table = ((IProvideAttributeTable)Activator.CreateInstance(provide.MetadataProviderType)).AttributeTable;

            Console.WriteLine("Toolbox:");
            foreach (Type type in table.AttributedTypes)
            {
                var attributes = table.GetCustomAttributes(type);
                // Types with no ToolboxBrowsable attribute, or only false ones, are left out, and
                // a missing category prints as empty brackets.
                if (attributes.OfType<ToolboxBrowsableAttribute>().Any(browsable => browsable.Browsable))
                    Console.WriteLine("  {0} [{1}]", type.Name, attributes.OfType<ToolboxCategoryAttribute>().FirstOrDefault()?.Category);
            }

            Console.WriteLine("Property grid:");
            foreach (Type type in table.AttributedTypes)
            {
                Console.WriteLine("  {0}", type.FullName);
                foreach (PropertyInfo property in type.GetProperties())
                {
                    var attributes = table.GetCustomAttributes(type, property.Name).ToList();
                    if (attributes.Count == 0)
                        continue;
                    // The display name falls back to the property's own name, and the stored
                    // converter name is resolved back to a type to print its short name, so
                    // ItemsSourceRoot prints as "ItemsSourceRoot [Treemap]: " with its description
                    // and " Converter: StringConverter".
                    Console.WriteLine("    {0} [{1}]: {2}{3}{4}",
                        attributes.OfType<DisplayNameAttribute>().FirstOrDefault()?.DisplayName ?? property.Name,
                        attributes.OfType<CategoryAttribute>().FirstOrDefault()?.Category,
                        attributes.OfType<DescriptionAttribute>().FirstOrDefault()?.Description,
                        attributes.OfType<TypeConverterAttribute>().Select(converter => " Converter: " + Type.GetType(converter.ConverterTypeName).Name).FirstOrDefault(),
                        attributes.OfType<NewItemTypesAttribute>().Select(newItems => " New items: " + string.Join(", ", newItems.Types.Select(t => t.Name))).FirstOrDefault());
                }
            }
        }
    }
}
