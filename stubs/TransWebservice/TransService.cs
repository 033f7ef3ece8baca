// Stand-in for the transfer web service: the HTTP and SOAP side. It listens with HttpListener,
// answers a GET on trans.asmx with a small page, unwraps the DataSet from a SOAP 1.1 request,
// lets TransferHandler compute the answer and wraps that answer DataSet into the response.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace TransWebservice
{
    public sealed class TransService : IDisposable
    {
        public const string DefaultPrefix = "http://localhost:59530/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNs = "http://tempuri.org/";
        private const string SchemaNs = "http://www.w3.org/2001/XMLSchema";

        private readonly HttpListener _listener = new HttpListener();
        private readonly TransferHandler _handler;
        private Thread _loop;

        public TransService(string dataFolder, string prefix = DefaultPrefix)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            _handler = new TransferHandler(DataFolder);
            _listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
        }

        public string DataFolder { get; }

        public void Start()
        {
            _listener.Start();
            _loop = new Thread(Listen) { IsBackground = true, Name = "TransService" };
            _loop.Start();
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
                _loop?.Join(2000);
            }
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                bool isService = path.EndsWith("/trans.asmx", StringComparison.OrdinalIgnoreCase);
                if (!isService)
                {
                    Send(context.Response, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not found"));
                }
                else if (context.Request.HttpMethod == "GET")
                {
                    // A GET gives this one fixed page, also for a query such as ?WSDL, unlike an
                    // ASP.NET .asmx service, which by default answers a GET with a help page
                    // listing its web methods and answers ?WSDL with the service description.
                    string page = "<html><head><title>trans</title></head><body><h1>trans</h1>"
                        + "<p>Stand-in transfer web service: PostData, GetData, ClearDownloads.</p></body></html>";
                    Send(context.Response, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));
                }
                else if (context.Request.HttpMethod == "POST")
                {
                    AnswerSoap(context);
                }
                else
                {
                    Send(context.Response, 405, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Method not allowed"));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Request failed: " + ex.Message);
                context.Response.Abort();
            }
        }

        private void AnswerSoap(HttpListenerContext context)
        {
            string method = null;
            try
            {
                DataSet request = ReadRequest(context.Request, out method);
                DataSet answer = _handler.Handle(method, request);
                answer.AcceptChanges();
                byte[] bytes = WriteEnvelope(w =>
                {
                    w.WriteStartElement(method + "Response", ServiceNs);
                    w.WriteStartElement(method + "Result", ServiceNs);
                    answer.WriteXmlSchema(w);
                    answer.WriteXml(w, XmlWriteMode.DiffGram);
                    w.WriteEndElement();
                    w.WriteEndElement();
                });
                Send(context.Response, 200, "text/xml; charset=utf-8", bytes);
            }
            catch (Exception ex)
            {
                // A request that could not be read or names no known method is the caller's fault.
                bool clientFault = method == null || ex is NotSupportedException;
                SendFault(context.Response, clientFault ? "soap:Client" : "soap:Server", ex.Message);
            }
        }

        /// <summary>Finds Envelope/Body/&lt;Method&gt;/ds and reads the DataSet in it; method stays null on failure.</summary>
        private static DataSet ReadRequest(HttpListenerRequest httpRequest, out string method)
        {
            method = null;
            var doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(httpRequest.InputStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                doc.Load(reader);
            }
            XmlElement body = FirstChild(doc.DocumentElement, "Body", SoapNs);
            XmlElement call = body == null ? null : FirstChild(body, null, ServiceNs);
            XmlElement dsElement = call == null ? null : FirstChild(call, "ds", ServiceNs);
            if (dsElement == null)
            {
                throw new InvalidDataException("Kein SOAP-Aufruf mit Parameter ds im Body.");
            }
            string action = (httpRequest.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            if (action.Length > 0 && action != ServiceNs + call.LocalName)
            {
                throw new InvalidDataException("SOAPAction " + action + " passt nicht zu " + call.LocalName + ".");
            }

            var ds = new DataSet();
            foreach (XmlNode node in dsElement.ChildNodes)
            {
                if (node.LocalName == "schema" && node.NamespaceURI == SchemaNs)
                {
                    ds.ReadXmlSchema(new XmlNodeReader(node));
                }
                else if (node.LocalName == "diffgram")
                {
                    ds.ReadXml(new XmlNodeReader(node), XmlReadMode.DiffGram);
                }
            }
            method = call.LocalName;
            return ds;
        }

        private static XmlElement FirstChild(XmlElement parent, string localName, string ns)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement e && e.NamespaceURI == ns && (localName == null || e.LocalName == localName))
                {
                    return e;
                }
            }
            return null;
        }

        private static void SendFault(HttpListenerResponse response, string code, string message)
        {
            byte[] bytes = WriteEnvelope(w =>
            {
                w.WriteStartElement("soap", "Fault", SoapNs);
                w.WriteElementString("faultcode", code);
                w.WriteElementString("faultstring", message);
                w.WriteEndElement();
            });
            Send(response, 500, "text/xml; charset=utf-8", bytes);
        }

        private static byte[] WriteEnvelope(Action<XmlWriter> writeBody)
        {
            var buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                writeBody(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return buffer.ToArray();
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] bytes)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }
}
