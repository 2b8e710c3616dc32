/*
 * Builds the design-time metadata for a treemap chart control and its related types as an
 * attribute table, which the designer host reads through the AttributeTable property. Each read of
 * that property first checks whether the host process is devenv.exe and whether the designer
 * assembly exposes a ToolboxBrowsableBehavior enum. It then looks up each type by name in the
 * control's assembly and gives it a toolbox-visibility attribute from
 * ConstructToolboxBrowsableAttribute. Its properties get localized descriptions and display names,
 * and on the control and its automation peer also categories. AddCustomAttributes runs last to
 * register the item types offered for the ValueMappers collection, and the builder's table is
 * returned.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Reflection;
using System.Diagnostics;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Policy;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Interaction;
using Infragistics.Controls.Charts;
using Infragistics.Windows.Design;

namespace Infragistics.Controls.Charts.XamTreemapDesign
{
    /// <summary>
    /// The designer finds this class through IProvideAttributeTable and reads AttributeTable. It
    /// holds no instance state, so every read rebuilds the table from scratch.
    /// </summary>
    class MetadataStore : IProvideAttributeTable
    {
        #region AttributeTable & ToolboxMetadataRoot
        /// <summary>
        /// These are raw numbers because the behavior enum is only found at run time, so its
        /// members cannot be named in source. Enum.ToObject turns each number into a value of that
        /// reflected enum type.
        /// </summary>
        private static byte _toolBoxBrowsableBehavior_AddedByDefault = 0; //AddedByDefault
        private static byte _toolBoxBrowsableBehavior_CanBeAdded = 1;     //CanBeAdded
        private static byte _toolBoxBrowsableBehavior_Disabled = 2; //DisabledByDefault

        /// <summary>
        /// Scans the exported types of the assembly that defines ToolboxBrowsableAttribute for one
        /// named ToolboxBrowsableBehavior. FirstOrDefault leaves this null when no such type
        /// exists, and the getter checks that null to decide which attribute form to build. Being a
        /// static initializer, the scan runs once per AppDomain.
        /// </summary>
        internal static Type ToolboxBrowsableBehaviorType = typeof(ToolboxBrowsableAttribute).Assembly.GetExportedTypes().FirstOrDefault(type => type.Name == "ToolboxBrowsableBehavior");

        /// <summary>
        /// Chooses the toolbox attribute from three host cases. With the behavior enum inside
        /// devenv.exe, the value is CanBeAdded when hidden and manually addable, DisabledByDefault
        /// when only hidden, and AddedByDefault otherwise. Inside devenv.exe without the enum, it
        /// is plain Yes or No from hideFromToolbox. Outside devenv.exe, only shouldAddIfNotVS
        /// matters. For example, hide=true, manual=false, shouldAdd=false gives the disabled value,
        /// No, and No in the three cases.
        /// </summary>
        static Attribute ConstructToolboxBrowsableAttribute(bool isVS, bool supportsToolboxBrowsableBehavior, bool hideFromToolbox,
            bool couldBeAddedToToolboxManually, bool shouldAddIfNotVS)
        {
            Attribute toolboxBrowsable = null;

            object tbBrowsableArgument = null;

            // This branch needs both conditions. When isVS is true but the enum was not found,
            // ToolboxBrowsableBehaviorType is null, and Enum.ToObject must not be reached with it.
            if (supportsToolboxBrowsableBehavior && isVS)
            {
                // This test must come before the plain hideFromToolbox test. Otherwise a hidden
                // but manually addable type would fall into the disabled case.
                if (hideFromToolbox && couldBeAddedToToolboxManually)
                {
                    tbBrowsableArgument = Enum.ToObject(ToolboxBrowsableBehaviorType, _toolBoxBrowsableBehavior_CanBeAdded);
                }
                else if (hideFromToolbox)
                {
                    tbBrowsableArgument = Enum.ToObject(ToolboxBrowsableBehaviorType, _toolBoxBrowsableBehavior_Disabled);
                }
                else
                {
                    // Reached whenever hideFromToolbox is false, whatever
                    // couldBeAddedToToolboxManually says. That flag only matters for hidden types.
                    tbBrowsableArgument = Enum.ToObject(ToolboxBrowsableBehaviorType, _toolBoxBrowsableBehavior_AddedByDefault);
                }

                if (tbBrowsableArgument != null)
                    toolboxBrowsable = (Attribute)Activator.CreateInstance(typeof(ToolboxBrowsableAttribute), new object[] { tbBrowsableArgument });
            }
            else if (isVS)
            {
                // This fallback covers devenv.exe hosts whose designer assembly has no behavior
                // enum. It has only two outcomes, so a hidden-but-addable request becomes No here.
                toolboxBrowsable = hideFromToolbox ? ToolboxBrowsableAttribute.No : ToolboxBrowsableAttribute.Yes;
            }
            else
            {
                // Outside devenv.exe the hide and manual-add flags are ignored entirely.
                // Visibility rests only on shouldAddIfNotVS, which the getter derives from whether
                // an asset-library resource string is non-empty.
                toolboxBrowsable = shouldAddIfNotVS ? ToolboxBrowsableAttribute.Yes : ToolboxBrowsableAttribute.No;
            }

            return toolboxBrowsable;
        }

        #region AttributeTable
        /// <summary>
        /// There is no caching here. Every get repeats the process check, the Utility calls and all
        /// the lookups, and returns a new table each time.
        /// </summary>
        public AttributeTable AttributeTable
        {
            get
            {
                // string.Equals here is ordinal and case-sensitive. Only a main module named
                // exactly devenv.exe in lowercase counts as the devenv host.
                bool isVS = Process.GetCurrentProcess().MainModule.ModuleName.Equals("devenv.exe");
                bool supportsToolboxBrowsableBehavior = ToolboxBrowsableBehaviorType != null;

                AttributeTableBuilder builder = new AttributeTableBuilder();
                // Seeds the assembly lookup. Every later component type is resolved by full name
                // from this same assembly, so all the types described below must live beside the
                // control.
                Type componentType = typeof(XamTreemap);
                Assembly assembly = componentType.Assembly;
                Attribute toolboxBrowsableAttribute = null;

                // Called once per table build, before any attribute is added. It receives the
                // control's assembly and a fixed label.
                Utility.SendWebRequest(new RequestData(assembly, "Read attributes"));

                // Assembly.GetType(string) returns null when the name is not found in the
                // assembly. The names used in this getter must therefore match the full type names
                // exactly.
                componentType = assembly.GetType("Infragistics.Controls.Charts.XamTreemap");
                // The control passes hide=false and manual=false. That yields AddedByDefault or
                // Yes inside devenv.exe. Outside it, the result is Yes only when the
                // XamTreemapAssetLibrary resource is non-empty, the same string used as its
                // toolbox category.
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, false, false, !string.IsNullOrEmpty(SR.GetString("XamTreemapAssetLibrary")));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute, new ToolboxCategoryAttribute(SR.GetString("XamTreemapAssetLibrary")));
                // Only the control and its automation peer get these telemetry attributes. Each
                // call follows that type's toolbox attribute.
                Utility.AddTelemetryAttributes(builder, componentType);

                // Each property of the control gets a localized description looked up by a key of
                // the form XamTreemap_<Property>_Property, a display name equal to the property
                // name, and a shared XamTreemap_Properties category. Renaming a property requires
                // matching resource keys.
                builder.AddCustomAttributes(componentType, "NodeBinders",
                    new DescriptionAttribute(SR.GetString("XamTreemap_NodeBinders_Property")),
                    new DisplayNameAttribute("NodeBinders"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ValueMappers",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ValueMappers_Property")),
                    new DisplayNameAttribute("ValueMappers"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "LayoutType",
                    new DescriptionAttribute(SR.GetString("XamTreemap_LayoutType_Property")),
                    new DisplayNameAttribute("LayoutType"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "LayoutOrientation",
                    new DescriptionAttribute(SR.GetString("XamTreemap_LayoutOrientation_Property")),
                    new DisplayNameAttribute("LayoutOrientation"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ShowingDepth",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ShowingDepth_Property")),
                    new DisplayNameAttribute("ShowingDepth"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ItemMinSize",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ItemMinSize_Property")),
                    new DisplayNameAttribute("ItemMinSize"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ItemsSource",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ItemsSource_Property")),
                    new DisplayNameAttribute("ItemsSource"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                // Among all the properties in this table, ItemsSourceRoot alone gets
                // StringConverter. A property grid therefore edits it as text through that
                // converter, whatever its declared type.
                builder.AddCustomAttributes(componentType, "ItemsSourceRoot",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ItemsSourceRoot_Property")),
                    new DisplayNameAttribute("ItemsSourceRoot"),
                    new TypeConverterAttribute(typeof(StringConverter)),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ActualShowingDepth",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ActualShowingDepth_Property")),
                    new DisplayNameAttribute("ActualShowingDepth"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "DefaultStyle",
                    new DescriptionAttribute(SR.GetString("XamTreemap_DefaultStyle_Property")),
                    new DisplayNameAttribute("DefaultStyle"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "CustomValueMappers",
                    new DescriptionAttribute(SR.GetString("XamTreemap_CustomValueMappers_Property")),
                    new DisplayNameAttribute("CustomValueMappers"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));
                builder.AddCustomAttributes(componentType, "ToolTipStyle",
                    new DescriptionAttribute(SR.GetString("XamTreemap_ToolTipStyle_Property")),
                    new DisplayNameAttribute("ToolTipStyle"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemap_Properties"), assembly, "XamTreemap"));

                // From here on, most types pass hide=true, manual=false and shouldAddIfNotVS from
                // an empty literal. Traced through ConstructToolboxBrowsableAttribute, that is the
                // disabled value with the enum, No without it, and No outside devenv.exe.
                componentType = assembly.GetType("Infragistics.Controls.Charts.TreemapNodeClickEventArgs");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                // Non-control types get only description and display name, with no category. Their
                // resource keys are prefixed with the owning type's name, so both event-args
                // classes can have a Node property with separate texts.
                builder.AddCustomAttributes(componentType, "Node",
                    new DescriptionAttribute(SR.GetString("TreemapNodeClickEventArgs_Node_Property")),
                    new DisplayNameAttribute("Node"));
                builder.AddCustomAttributes(componentType, "MouseEventArgs",
                    new DescriptionAttribute(SR.GetString("TreemapNodeClickEventArgs_MouseEventArgs_Property")),
                    new DisplayNameAttribute("MouseEventArgs"));

                // The mapper base type is described here. The concrete mapper types are also
                // registered separately below, and AddCustomAttributes later offers four of them
                // as new items for ValueMappers.
                componentType = assembly.GetType("Infragistics.Controls.Charts.ValueMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "TargetName",
                    new DescriptionAttribute(SR.GetString("ValueMapper_TargetName_Property")),
                    new DisplayNameAttribute("TargetName"));
                builder.AddCustomAttributes(componentType, "TargetProperty",
                    new DescriptionAttribute(SR.GetString("ValueMapper_TargetProperty_Property")),
                    new DisplayNameAttribute("TargetProperty"));
                builder.AddCustomAttributes(componentType, "ValueTypeName",
                    new DescriptionAttribute(SR.GetString("ValueMapper_ValueTypeName_Property")),
                    new DisplayNameAttribute("ValueTypeName"));
                builder.AddCustomAttributes(componentType, "ValuePath",
                    new DescriptionAttribute(SR.GetString("ValueMapper_ValuePath_Property")),
                    new DisplayNameAttribute("ValuePath"));
                builder.AddCustomAttributes(componentType, "MappingMode",
                    new DescriptionAttribute(SR.GetString("ValueMapper_MappingMode_Property")),
                    new DisplayNameAttribute("MappingMode"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.GroupValueMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "GroupValues",
                    new DescriptionAttribute(SR.GetString("GroupValueMapper_GroupValues_Property")),
                    new DisplayNameAttribute("GroupValues"));
                builder.AddCustomAttributes(componentType, "Order",
                    new DescriptionAttribute(SR.GetString("GroupValueMapper_Order_Property")),
                    new DisplayNameAttribute("Order"));

                // The node type is hidden like the others, but its shouldAddIfNotVS comes from the
                // supporting-controls resource. Outside devenv.exe it becomes Yes when that string
                // is non-empty, and it also gets that string as its toolbox category.
                componentType = assembly.GetType("Infragistics.Controls.Charts.TreemapNode");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(SR.GetString("XamTreemapSupportingControlsAssetLibrary")));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute, new ToolboxCategoryAttribute(SR.GetString("XamTreemapSupportingControlsAssetLibrary")));
                builder.AddCustomAttributes(componentType, "Text",
                    new DescriptionAttribute(SR.GetString("TreemapNode_Text_Property")),
                    new DisplayNameAttribute("Text"));
                builder.AddCustomAttributes(componentType, "Fill",
                    new DescriptionAttribute(SR.GetString("TreemapNode_Fill_Property")),
                    new DisplayNameAttribute("Fill"));
                builder.AddCustomAttributes(componentType, "CornerRadius",
                    new DescriptionAttribute(SR.GetString("TreemapNode_CornerRadius_Property")),
                    new DisplayNameAttribute("CornerRadius"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.ColorMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "From",
                    new DescriptionAttribute(SR.GetString("ColorMapper_From_Property")),
                    new DisplayNameAttribute("From"));
                builder.AddCustomAttributes(componentType, "To",
                    new DescriptionAttribute(SR.GetString("ColorMapper_To_Property")),
                    new DisplayNameAttribute("To"));

                // Each of the binder's path and template properties gets its own resource key
                // under the NodeBinder_ prefix.
                componentType = assembly.GetType("Infragistics.Controls.Charts.NodeBinder");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "TargetTypeName",
                    new DescriptionAttribute(SR.GetString("NodeBinder_TargetTypeName_Property")),
                    new DisplayNameAttribute("TargetTypeName"));
                builder.AddCustomAttributes(componentType, "ValuePath",
                    new DescriptionAttribute(SR.GetString("NodeBinder_ValuePath_Property")),
                    new DisplayNameAttribute("ValuePath"));
                builder.AddCustomAttributes(componentType, "TextPath",
                    new DescriptionAttribute(SR.GetString("NodeBinder_TextPath_Property")),
                    new DisplayNameAttribute("TextPath"));
                builder.AddCustomAttributes(componentType, "ItemsSourcePath",
                    new DescriptionAttribute(SR.GetString("NodeBinder_ItemsSourcePath_Property")),
                    new DisplayNameAttribute("ItemsSourcePath"));
                builder.AddCustomAttributes(componentType, "NodeStyle",
                    new DescriptionAttribute(SR.GetString("NodeBinder_NodeStyle_Property")),
                    new DisplayNameAttribute("NodeStyle"));
                builder.AddCustomAttributes(componentType, "ToolTipMemberPath",
                    new DescriptionAttribute(SR.GetString("NodeBinder_ToolTipMemberPath_Property")),
                    new DisplayNameAttribute("ToolTipMemberPath"));
                builder.AddCustomAttributes(componentType, "ToolTipContentTemplate",
                    new DescriptionAttribute(SR.GetString("NodeBinder_ToolTipContentTemplate_Property")),
                    new DisplayNameAttribute("ToolTipContentTemplate"));

                // The panel shares the node's toolbox treatment and category but registers no
                // property metadata. Only its type-level attributes are added.
                componentType = assembly.GetType("Infragistics.Controls.Charts.NodesPanel");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(SR.GetString("XamTreemapSupportingControlsAssetLibrary")));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute, new ToolboxCategoryAttribute(SR.GetString("XamTreemapSupportingControlsAssetLibrary")));

                // Both the requested minimum and maximum and their Actual counterparts are
                // described. Each needs a separate RangeMapper_ resource key.
                componentType = assembly.GetType("Infragistics.Controls.Charts.RangeMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "DataMinimum",
                    new DescriptionAttribute(SR.GetString("RangeMapper_DataMinimum_Property")),
                    new DisplayNameAttribute("DataMinimum"));
                builder.AddCustomAttributes(componentType, "DataMaximum",
                    new DescriptionAttribute(SR.GetString("RangeMapper_DataMaximum_Property")),
                    new DisplayNameAttribute("DataMaximum"));
                builder.AddCustomAttributes(componentType, "ActualDataMinimum",
                    new DescriptionAttribute(SR.GetString("RangeMapper_ActualDataMinimum_Property")),
                    new DisplayNameAttribute("ActualDataMinimum"));
                builder.AddCustomAttributes(componentType, "ActualDataMaximum",
                    new DescriptionAttribute(SR.GetString("RangeMapper_ActualDataMaximum_Property")),
                    new DisplayNameAttribute("ActualDataMaximum"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.DoubleMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "From",
                    new DescriptionAttribute(SR.GetString("DoubleMapper_From_Property")),
                    new DisplayNameAttribute("From"));
                builder.AddCustomAttributes(componentType, "To",
                    new DescriptionAttribute(SR.GetString("DoubleMapper_To_Property")),
                    new DisplayNameAttribute("To"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.RadialColorMapper");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "From",
                    new DescriptionAttribute(SR.GetString("RadialColorMapper_From_Property")),
                    new DisplayNameAttribute("From"));
                builder.AddCustomAttributes(componentType, "To",
                    new DescriptionAttribute(SR.GetString("RadialColorMapper_To_Property")),
                    new DisplayNameAttribute("To"));

                // The two collection types receive only the hidden toolbox attribute, with no
                // property entries.
                componentType = assembly.GetType("Infragistics.Controls.Charts.NodeBinderCollection");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);

                componentType = assembly.GetType("Infragistics.Controls.Charts.ValueMapperCollection");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);

                componentType = assembly.GetType("Infragistics.Controls.Charts.LayoutTypeChangedEventArgs");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "NewLayoutType",
                    new DescriptionAttribute(SR.GetString("LayoutTypeChangedEventArgs_NewLayoutType_Property")),
                    new DisplayNameAttribute("NewLayoutType"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.LayoutOrientationChangedEventArgs");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "NewLayoutOrientation",
                    new DescriptionAttribute(SR.GetString("LayoutOrientationChangedEventArgs_NewLayoutOrientation_Property")),
                    new DisplayNameAttribute("NewLayoutOrientation"));

                // This type is found under the AutomationPeers sub-namespace, so the full name
                // here includes that segment. Like the control, it gets telemetry attributes and
                // categorized properties, under XamTreemapAutomationPeer_Properties.
                componentType = assembly.GetType("Infragistics.Controls.Charts.AutomationPeers.XamTreemapAutomationPeer");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                Utility.AddTelemetryAttributes(builder, componentType);
                builder.AddCustomAttributes(componentType, "Treemap",
                    new DescriptionAttribute(SR.GetString("XamTreemapAutomationPeer_Treemap_Property")),
                    new DisplayNameAttribute("Treemap"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemapAutomationPeer_Properties"), assembly, "XamTreemapAutomationPeer"));
                builder.AddCustomAttributes(componentType, "CurrentView",
                    new DescriptionAttribute(SR.GetString("XamTreemapAutomationPeer_CurrentView_Property")),
                    new DisplayNameAttribute("CurrentView"),
                    new CategoryAttributeAnalytics(SR.GetString("XamTreemapAutomationPeer_Properties"), assembly, "XamTreemapAutomationPeer"));

                // The mouse and mouse-wheel event-args types mirror the click args, exposing Node
                // and MouseEventArgs with keys under their own type-name prefixes.
                componentType = assembly.GetType("Infragistics.Controls.Charts.TreemapNodeMouseEventArgs");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "Node",
                    new DescriptionAttribute(SR.GetString("TreemapNodeMouseEventArgs_Node_Property")),
                    new DisplayNameAttribute("Node"));
                builder.AddCustomAttributes(componentType, "MouseEventArgs",
                    new DescriptionAttribute(SR.GetString("TreemapNodeMouseEventArgs_MouseEventArgs_Property")),
                    new DisplayNameAttribute("MouseEventArgs"));

                componentType = assembly.GetType("Infragistics.Controls.Charts.TreemapNodeMouseWheelEventArgs");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);
                builder.AddCustomAttributes(componentType, "Node",
                    new DescriptionAttribute(SR.GetString("TreemapNodeMouseWheelEventArgs_Node_Property")),
                    new DisplayNameAttribute("Node"));
                builder.AddCustomAttributes(componentType, "MouseEventArgs",
                    new DescriptionAttribute(SR.GetString("TreemapNodeMouseWheelEventArgs_MouseEventArgs_Property")),
                    new DisplayNameAttribute("MouseEventArgs"));

                // The node automation peer is registered with the hidden toolbox attribute only.
                // It is the last lookup before the extra collection metadata is added.
                componentType = assembly.GetType("Infragistics.Controls.Charts.AutomationPeers.TreemapNodeAutomationPeer");
                toolboxBrowsableAttribute = ConstructToolboxBrowsableAttribute(isVS, supportsToolboxBrowsableBehavior, true, false, !string.IsNullOrEmpty(""));

                builder.AddCustomAttributes(componentType, toolboxBrowsableAttribute);


                // Runs after every per-type registration, so the ValueMappers property, already
                // described above, also gets its new-item list before the table is created.
                AddCustomAttributes(builder);

                // Nothing can be added to the table after this point. The designer sees only what
                // the builder held when CreateTable was called.
                return builder.CreateTable();
            }
        }

        /// <summary>
        /// Lists the concrete types a designer collection editor may create for ValueMappers. Only
        /// GroupValueMapper, DoubleMapper, ColorMapper and RadialColorMapper are offered. The base
        /// ValueMapper and RangeMapper registered above are not, so a new mapper type must be added
        /// here to appear as a choice.
        /// </summary>
        private void AddCustomAttributes(AttributeTableBuilder builder)
        {
            builder.AddCustomAttributes(typeof(XamTreemap), "ValueMappers",
               new NewItemTypesAttribute(
                   typeof(GroupValueMapper),
                   typeof(DoubleMapper),
                   typeof(ColorMapper),
                   typeof(RadialColorMapper))
            );
        }
        #endregion AttributeTable

        #endregion AttributeTable & ToolboxMetadataRoot
    }
}
