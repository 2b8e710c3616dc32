/*
 * Builds the real provider's table and checks four things: the toolbox entries and their
 * categories, the property grid texts and converters, and the types offered as new value mappers.
 * It also checks that usage reports reach a local HTTP listener, and that reads still succeed when
 * no listener is there. The telemetry variable belongs to the whole process, so every test that
 * sets it clears it again in a finally block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.AutomationPeers;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.PropertyEditing;
using Xunit;

// Each test reads the table as the designer does: the design assembly named after the control's, its
// ProvideMetadata attribute, the provider's AttributeTable. One class, so that the telemetry setting is not shared.
public class MetadataStoreTests
{
    /// <summary>
    /// Same name as Utility.TelemetryUrlVariable, which is internal to the design assembly and so
    /// is repeated here.
    /// </summary>
    const string TelemetryUrl = "INFRAGISTICS_DESIGN_TELEMETRY_URL";

    /// <summary>
    /// Loads by name, so the design assembly must be found beside the test's own output.
    /// GetCustomAttribute throws if the assembly carries more than one ProvideMetadata attribute.
    /// </summary>
    static AttributeTable ReadTable()
    {
        Assembly design = Assembly.Load(typeof(XamTreemap).Assembly.GetName().Name + ".Design");
        Type provider = design.GetCustomAttribute<ProvideMetadataAttribute>().MetadataProviderType;
        return ((IProvideAttributeTable)Activator.CreateInstance(provider)).AttributeTable;
    }

    [Fact]
    public void ToolboxShowsTheControlAndItsSupportingControlsInTheirCategoriesAndHidesTheRest()
    {
        AttributeTable table = ReadTable();

        // Single() makes the test also require exactly one ToolboxBrowsable attribute on every
        // attributed type, and exactly one category on each shown type.
        var shown = table.AttributedTypes
            .Where(type => table.GetCustomAttributes(type).OfType<ToolboxBrowsableAttribute>().Single().Browsable)
            .ToDictionary(type => type, type => table.GetCustomAttributes(type).OfType<ToolboxCategoryAttribute>().Single().Category);

        // 19 is every class in the control stub, the two automation peers included.
        Assert.Equal(19, table.AttributedTypes.Count());
        // The keys are compared as a sequence, so the three types must come in this order as
        // AttributedTypes yields them.
        Assert.Equal(new[] { typeof(XamTreemap), typeof(TreemapNode), typeof(NodesPanel) }, shown.Keys);
        Assert.Equal("Infragistics Treemap", shown[typeof(XamTreemap)]);
        Assert.Equal("Infragistics Treemap Supporting Controls", shown[typeof(TreemapNode)]);
        Assert.Equal("Infragistics Treemap Supporting Controls", shown[typeof(NodesPanel)]);
        // Hidden types need no toolbox category, and the event argument types have none.
        Assert.Empty(table.GetCustomAttributes(typeof(TreemapNodeClickEventArgs)).OfType<ToolboxCategoryAttribute>());
    }

    [Fact]
    public void PropertyGridTextsComeFromTheResources()
    {
        AttributeTable table = ReadTable();

        var itemsSourceRoot = table.GetCustomAttributes(typeof(XamTreemap), "ItemsSourceRoot").ToList();
        Assert.Equal("Gets or sets the item whose children are shown at the top level.", itemsSourceRoot.OfType<DescriptionAttribute>().Single().Description);
        Assert.Equal("ItemsSourceRoot", itemsSourceRoot.OfType<DisplayNameAttribute>().Single().DisplayName);
        Assert.Equal("Treemap", itemsSourceRoot.OfType<CategoryAttribute>().Single().Category);
        // The converter is kept as an assembly-qualified name, not as a Type.
        Assert.Equal(typeof(StringConverter).AssemblyQualifiedName, itemsSourceRoot.OfType<TypeConverterAttribute>().Single().ConverterTypeName);
        Assert.Equal("Treemap Automation", table.GetCustomAttributes(typeof(XamTreemapAutomationPeer), "Treemap").OfType<CategoryAttribute>().Single().Category);

        // No text that the table asks for is missing: every named property has its description.
        var described = table.AttributedTypes.SelectMany(type => type.GetProperties(), (type, property) => table.GetCustomAttributes(type, property.Name).ToList())
            .Where(attributes => attributes.OfType<DisplayNameAttribute>().Any()).ToList();
        // Every public property of every attributed type that has a display name, 49 in all.
        // SR.GetString gives null for a name missing from Strings.resx, which the check below
        // catches as an empty description.
        Assert.Equal(49, described.Count);
        Assert.All(described, attributes => Assert.False(string.IsNullOrEmpty(attributes.OfType<DescriptionAttribute>().Single().Description)));
    }

    [Fact]
    public void ValueMappersEditorOffersTheMappersAsNewItems()
    {
        var newItems = ReadTable().GetCustomAttributes(typeof(XamTreemap), "ValueMappers").OfType<NewItemTypesAttribute>().Single();

        // The order of the new item types matters here as well.
        Assert.Equal(new[] { typeof(GroupValueMapper), typeof(DoubleMapper), typeof(ColorMapper), typeof(RadialColorMapper) }, newItems.Types);
    }

    [Fact]
    public void UsageIsReportedToTheTelemetryAddress()
    {
        int port = FreePort();
        using (HttpListener listener = new HttpListener())
        {
            // HttpListener only accepts prefixes that end in "/".
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Set before ReadTable, because Utility reads the variable again for each report.
            Environment.SetEnvironmentVariable(TelemetryUrl, "http://127.0.0.1:" + port + "/");
            try
            {
                AttributeTable table = ReadTable();
                // Sent while the table is created. The body is form encoded, so spaces become '+',
                // as in "Read+attributes".
                Assert.Equal("assembly=XamTreemap.v19.1&version=1.0.0.0&action=Read+attributes", Receive(listener));

                // The first read of XamTreemap runs its callback. EndsWith is used because the
                // assembly and version fields come first.
                table.GetCustomAttributes(typeof(XamTreemap));
                Assert.EndsWith("action=Used+XamTreemap", Receive(listener));

                Assert.Equal("Treemap", table.GetCustomAttributes(typeof(XamTreemap), "LayoutType").OfType<CategoryAttribute>().Single().Category);
                // Reading Category calls GetLocalizedString, which sends this report. Each step
                // waits for its own report, so reports sent on separate threads cannot arrive out
                // of order.
                Assert.EndsWith("action=Read+category+Treemap+of+XamTreemap", Receive(listener));
            }
            finally
            {
                // Cleared so that later tests post nothing.
                Environment.SetEnvironmentVariable(TelemetryUrl, null);
            }
        }
    }

    [Theory]
    [InlineData(null)]
    [InlineData("http://127.0.0.1:{0}/")]
    public void DesignerWorksWithoutATelemetryListener(string url)
    {
        // With null, nothing is sent at all. With a free port, nothing is listening there, and
        // Utility's thread swallows the failed connection.
        Environment.SetEnvironmentVariable(TelemetryUrl, url == null ? null : string.Format(url, FreePort()));
        try
        {
            AttributeTable table = ReadTable();
            Assert.Equal("Treemap", table.GetCustomAttributes(typeof(XamTreemap), "ItemsSource").OfType<CategoryAttribute>().Single().Category);
            // This first read of XamTreemap runs the callback whose report fails, and the read
            // must still return attributes.
            Assert.NotEmpty(table.GetCustomAttributes(typeof(XamTreemap)));
        }
        finally
        {
            Environment.SetEnvironmentVariable(TelemetryUrl, null);
        }
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port, and stopping the probe releases that port for
        // the caller.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static string Receive(HttpListener listener)
    {
        var context = listener.GetContextAsync();
        // Waits for the next request for up to ten seconds.
        Assert.True(context.Wait(TimeSpan.FromSeconds(10)), "no usage report");
        using (StreamReader reader = new StreamReader(context.Result.Request.InputStream))
        {
            string body = reader.ReadToEnd();
            // Closing the response lets the sender's UploadValues return. The body is read first
            // because closing ends the request.
            context.Result.Response.Close();
            return body;
        }
    }
}
