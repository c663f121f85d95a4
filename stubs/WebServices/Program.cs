// Stands in for the product's back-end services (the ASMX/basicHttp SOAP services and the JSON APIs
// that SelnoTix.Foundation.BeldeZa calls), which these machines lack: an ASP.NET Core listener on
// 127.0.0.1 that answers SOAP 1.1 in the shapes of SelnoTix.Foundation.BeldeZa's contracts. What a job sends is kept (in the
// data folder's kept/ folder), what a job looks up is read from the data folder, the customer-code
// service always refuses. See README_WebServices.md.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace WebServicesStandIn
{
    public static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public static int Main(string[] args)
        {
            int port = 0;
            string dataDir = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--parent" && i + 1 < args.Length && int.TryParse(args[++i], out int parent))
                    new Thread(() => WatchParent(parent)) { IsBackground = true }.Start();
                else if (port == 0 && int.TryParse(args[i], out int p)) port = p;
                else if (dataDir == null) dataDir = args[i];
                else return Usage();
            }
            if (port <= 0 || dataDir == null) return Usage();
            var services = new Services(new Store(Path.GetFullPath(dataDir)));

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            app.Run(context => Handle(context, services));
            app.Start();
            Console.WriteLine("WebServices stand-in listening on http://127.0.0.1:" + port + "/, data in " + services.Store.DataDir);
            Console.Out.Flush();
            app.WaitForShutdown();
            return 0;
        }

        private static async Task Handle(HttpContext context, Services services)
        {
            string body = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
            string service = Path.GetFileNameWithoutExtension(context.Request.Path.Value.TrimEnd('/').Split('/').Last());
            XElement operation = null, header = null;
            if (body.TrimStart().StartsWith("<"))
            {
                try
                {
                    var root = XDocument.Parse(body).Root;
                    operation = root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault();
                    header = root.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
                }
                catch (System.Xml.XmlException) { }
            }
            if (operation == null)
            {
                // JSON / REST: answered from answers/rest/<path> in the data folder.
                string path = context.Request.Path.Value.Trim('/');
                string file = path.Split('/').Contains("..") ? null : services.Store.Answer("rest", path.Replace('/', Path.DirectorySeparatorChar));
                context.Response.StatusCode = file == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                if (file != null) await context.Response.WriteAsync(File.ReadAllText(file));
                return;
            }
            XElement envelope;
            try
            {
                var call = new Call(service, operation, header);
                var response = new XElement(call.Ns + (call.Operation + "Response"));
                object result = services.Invoke(call);
                if (result != null) response.Add(new XElement(call.Ns + (call.Operation + "Result"), Services.Content(result)));
                Qualify(response, call.Ns);
                envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", response));
            }
            catch (Fault fault)
            {
                context.Response.StatusCode = 500;
                envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                    new XElement(Soap + "Body", new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", fault.Message))));
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            await context.Response.WriteAsync("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>Puts every element without a namespace into the operation's namespace (the
        /// contracts keep their data in it), leaving DataSet schema and diffgram parts as they are.</summary>
        private static void Qualify(XElement element, XNamespace ns)
        {
            foreach (var e in element.DescendantsAndSelf().Where(e => e.Name.Namespace == XNamespace.None && !e.Ancestors().Any(a => a.Name.LocalName == "diffgram")))
                e.Name = ns + e.Name.LocalName;
        }

        /// <summary>Ends the stand-in once the process that started it (a test run) is gone.</summary>
        private static void WatchParent(int pid)
        {
            while (true)
            {
                Thread.Sleep(2000);
                try
                {
                    using var parent = Process.GetProcessById(pid);
                    if (parent.HasExited) Environment.Exit(0);
                }
                catch (ArgumentException)
                {
                    Environment.Exit(0);
                }
            }
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: WebServices <port> <data folder> [--parent pid]");
            return 2;
        }
    }

    /// <summary>The service's answer when it refuses a request: a SOAP fault with this text.</summary>
    public class Fault : Exception
    {
        public Fault(string message) : base(message) { }
    }

    /// <summary>One SOAP request: the service file (ControlPanel, TELREREXService...), the operation
    /// (the body element's name), its namespace and its arguments by element name.</summary>
    public class Call
    {
        public string Service { get; }
        public string Operation { get; }
        public XNamespace Ns { get; }
        public XElement Request { get; }
        /// <summary>The SOAP header (e.g. the SelnoTixCredentials header of the scheduled-flight upload), or null.</summary>
        public XElement Header { get; }

        public Call(string service, XElement request, XElement header)
        {
            Header = header;
            Service = service;
            Request = request;
            Operation = request.Name.LocalName;
            Ns = request.Name.Namespace;
        }

        public XElement Element(params string[] names) =>
            Request.Elements().FirstOrDefault(e => names.Any(n => string.Equals(n, e.Name.LocalName, StringComparison.OrdinalIgnoreCase)));

        public string this[params string[] names] => Element(names)?.Value ?? string.Empty;

        public int Int(params string[] names) => int.TryParse(this[names], out int v) ? v : 0;
        public long Long(params string[] names) => long.TryParse(this[names], out long v) ? v : 0;
    }
}
