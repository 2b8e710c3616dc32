using System;
using System.Collections.Specialized;
using System.Net;
using System.Threading;
using Microsoft.Windows.Design.Metadata;

namespace Infragistics.Windows.Design
{
    internal static class Utility
    {
        internal const string TelemetryUrlVariable = "INFRAGISTICS_DESIGN_TELEMETRY_URL";

        // Posts the report as form fields to the address in INFRAGISTICS_DESIGN_TELEMETRY_URL; nothing when it is unset.
        // A foreground thread: the designer goes on at once, and a short-lived host still delivers the report before it exits.
        internal static void SendWebRequest(RequestData data)
        {
            // Read on every call, so setting or clearing the variable takes effect from the next
            // report.
            string url = Environment.GetEnvironmentVariable(TelemetryUrlVariable);
            if (string.IsNullOrEmpty(url))
                return;

            new Thread(() =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        // A form-encoded POST: spaces become '+', so "Read attributes" arrives as
                        // "action=Read+attributes". A malformed address throws here and is caught
                        // below.
                        client.UploadValues(new Uri(url), new NameValueCollection
                        {
                            { "assembly", data.AssemblyName },
                            { "version", data.Version },
                            { "action", data.Action }
                        });
                    }
                }
                catch (Exception)
                {
                    // A usage report never fails the designer.
                }
            }).Start();
        }

        // Reports the type's use the first time the designer asks for its metadata.
        internal static void AddTelemetryAttributes(AttributeTableBuilder builder, Type type)
        {
            // The callback's type is the control's, so the report names its assembly, e.g.
            // XamTreemap.v19.1, not the design assembly.
            builder.AddCallback(type, callbackBuilder =>
                SendWebRequest(new RequestData(callbackBuilder.CallbackType.Assembly, "Used " + callbackBuilder.CallbackType.Name)));
        }
    }
}
