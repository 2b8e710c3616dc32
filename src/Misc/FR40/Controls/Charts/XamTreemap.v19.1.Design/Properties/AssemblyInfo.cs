using Microsoft.Windows.Design.Metadata;
using Infragistics.Controls.Charts.XamTreemapDesign;

[assembly: ProvideMetadata(typeof(MetadataStore))]
