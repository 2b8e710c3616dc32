// Stand-in for the XamTreemap control assembly (Infragistics'): the 19 types that the design assembly names,
// each with the properties that it names, as plain properties (WPF cannot load here).
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Derives from nothing here. The real XamTreemap is a WPF control, so its GetProperties() also
    /// returns the many inherited control properties, which the example and the tests never see
    /// with this stub.
    /// </summary>
    public class XamTreemap
    {
        public NodeBinderCollection NodeBinders { get; set; }
        public ValueMapperCollection ValueMappers { get; set; }
        public string LayoutType { get; set; }
        public string LayoutOrientation { get; set; }
        public int ShowingDepth { get; set; }
        public double ItemMinSize { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public object ItemsSourceRoot { get; set; }
        public int ActualShowingDepth { get; set; }
        public object DefaultStyle { get; set; }
        public ValueMapperCollection CustomValueMappers { get; set; }
        public object ToolTipStyle { get; set; }
    }

    public class TreemapNode
    {
        public string Text { get; set; }
        public object Fill { get; set; }
        public double CornerRadius { get; set; }
    }

    public class NodesPanel
    {
    }

    public class NodeBinder
    {
        public string TargetTypeName { get; set; }
        public string ValuePath { get; set; }
        public string TextPath { get; set; }
        public string ItemsSourcePath { get; set; }
        public object NodeStyle { get; set; }
        public string ToolTipMemberPath { get; set; }
        public object ToolTipContentTemplate { get; set; }
    }

    public class NodeBinderCollection : Collection<NodeBinder>
    {
    }

    public class ValueMapper
    {
        public string TargetName { get; set; }
        public string TargetProperty { get; set; }
        public string ValueTypeName { get; set; }
        public string ValuePath { get; set; }
        public string MappingMode { get; set; }
    }

    public class ValueMapperCollection : Collection<ValueMapper>
    {
    }

    public class GroupValueMapper : ValueMapper
    {
        public string GroupValues { get; set; }
        public int Order { get; set; }
    }

    public class RangeMapper : ValueMapper
    {
        public double DataMinimum { get; set; }
        public double DataMaximum { get; set; }
        public double ActualDataMinimum { get; set; }
        public double ActualDataMaximum { get; set; }
    }

    public class DoubleMapper : RangeMapper
    {
        public double From { get; set; }
        public double To { get; set; }
    }

    public class ColorMapper : RangeMapper
    {
        public string From { get; set; }
        public string To { get; set; }
    }

    public class RadialColorMapper : RangeMapper
    {
        public string From { get; set; }
        public string To { get; set; }
    }

    public class TreemapNodeClickEventArgs : EventArgs
    {
        public TreemapNode Node { get; set; }
        public object MouseEventArgs { get; set; }
    }

    public class TreemapNodeMouseEventArgs : EventArgs
    {
        public TreemapNode Node { get; set; }
        public object MouseEventArgs { get; set; }
    }

    public class TreemapNodeMouseWheelEventArgs : EventArgs
    {
        public TreemapNode Node { get; set; }
        public object MouseEventArgs { get; set; }
    }

    public class LayoutTypeChangedEventArgs : EventArgs
    {
        public string NewLayoutType { get; set; }
    }

    public class LayoutOrientationChangedEventArgs : EventArgs
    {
        public string NewLayoutOrientation { get; set; }
    }
}

namespace Infragistics.Controls.Charts.AutomationPeers
{
    public class XamTreemapAutomationPeer
    {
        public XamTreemap Treemap { get; set; }
        public object CurrentView { get; set; }
    }

    public class TreemapNodeAutomationPeer
    {
    }
}
