// Stand-in for the TripLOA web services (a server that cannot be had here). It answers the
// SOAP 1.1 document/literal wrapped requests of the program's own proxies (src/WS_*), routed by
// the URL path (SoapUser.asmx, SoapTrip.asmx, SoapMessage.asmx, SoapGeoRef.asmx), on a loopback
// port that the program reaches as its HTTP proxy. The program's https requests come as CONNECT
// tunnels, answered with TLS under the certificate of CERTIFICATE.pfx (certificate.sh makes it).
// Usage: TripLOAServer.exe PORT CERTIFICATE.pfx
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace TripLOAServer
{
    static class Program
    {
        const string soapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static readonly Dictionary<string, Type> proxies = new Dictionary<string, Type>
        {
            { "SoapUser.asmx", typeof(TripLOAMobile.WS_SoapLogin.SoapUser) },
            { "SoapTrip.asmx", typeof(TripLOAMobile.WS_SoapTrip.SoapTrip) },
            { "SoapMessage.asmx", typeof(TripLOAMobile.WS_SoapMessage.SoapMessage) },
            { "SoapGeoRef.asmx", typeof(TripLOAMobile.WS_GeoRef.SoapGeoRef) },
        };

        static Services services;

        static X509Certificate2 certificate;

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            certificate = new X509Certificate2(args[1], "");
            services = new Services(Seed.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml")));
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("TripLOA services on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (ServeRequest(stream)) { }
                }
                catch (IOException) { }
                catch (AuthenticationException) { }
            }
        }

        /// <summary>
        /// Reads one HTTP request and answers it; false when the connection is to be closed.
        /// </summary>
        static bool ServeRequest(Stream stream)
        {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
                return false;
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (string line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            // A real proxy would connect to the host named in the CONNECT line and relay bytes.
            // This one ignores that host, ends the TLS itself under its own certificate and
            // answers the tunnelled requests in place, so the client has to accept that
            // certificate.
            if (requestLine.StartsWith("CONNECT "))
            {
                Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                using (SslStream tunnel = new SslStream(stream))
                {
                    tunnel.AuthenticateAsServer(certificate);
                    while (ServeRequest(tunnel)) { }
                }
                return false;
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.StartsWith("100"))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            // Only a body sized by Content-Length is read. A chunked request body, which ASP.NET
            // web services accept, is not supported here.
            int length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0;
            byte[] body = new byte[length];
            for (int read = 0; read < length; )
            {
                int n = stream.Read(body, read, length - read);
                if (n == 0)
                    return false;
                read += n;
            }

            string path = requestLine.Split(' ')[1];
            string service = path.Substring(path.LastIndexOf('/') + 1);
            int status = 200;
            string answer;
            Type proxy;
            if (!proxies.TryGetValue(service, out proxy))
            {
                status = 404;
                answer = "";
            }
            else
            {
                try
                {
                    answer = Dispatch(proxy, body);
                }
                catch (Exception e)
                {
                    Exception error = e is TargetInvocationException ? e.InnerException : e;
                    status = 500;
                    answer = Fault(error.GetType().FullName + ": " + error.Message);
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            Write(stream, "HTTP/1.1 " + status + (status == 200 ? " OK" : " Error") + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                + bytes.Length + "\r\n\r\n");
            stream.Write(bytes, 0, bytes.Length);
            return !(headers.TryGetValue("Connection", out value) && value.Equals("close", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reads the parameters of the operation as the proxy wrote them, calls the service of the
        /// same name and writes its answer as the proxy reads it.
        /// </summary>
        static string Dispatch(Type proxy, byte[] body)
        {
            XmlDocument request = new XmlDocument();
            request.Load(new MemoryStream(body));
            XmlElement call = null;
            foreach (XmlNode node in request.GetElementsByTagName("Body", soapNs)[0].ChildNodes)
                if (node is XmlElement)
                    call = (XmlElement)node;
            // The operation is chosen by the local name of the body's element, and the SOAPAction
            // header is ignored, unlike ASP.NET services, which route on that header by default.
            // The call then goes to the Services method of the same name.
            MethodInfo operation = proxy.GetMethod(call.LocalName);
            SoapDocumentMethodAttribute soap = (SoapDocumentMethodAttribute)operation.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0];

            ParameterInfo[] parameters = operation.GetParameters();
            XmlReflectionMember[] members = new XmlReflectionMember[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                members[i] = new XmlReflectionMember { MemberName = parameters[i].Name, MemberType = parameters[i].ParameterType };
            XmlReflectionImporter importer = new XmlReflectionImporter();
            XmlSerializer reader = XmlSerializer.FromMappings(new XmlMapping[] {
                importer.ImportMembersMapping(call.LocalName, soap.RequestNamespace, members, true) })[0];
            object[] arguments = (object[])reader.Deserialize(new XmlNodeReader(call));

            object result = typeof(Services).GetMethod(call.LocalName).Invoke(services, arguments);

            XmlReflectionMember[] resultMember = { new XmlReflectionMember { MemberName = call.LocalName + "Result", MemberType = operation.ReturnType } };
            XmlSerializer writer = XmlSerializer.FromMappings(new XmlMapping[] {
                importer.ImportMembersMapping(call.LocalName + "Response", soap.ResponseNamespace, resultMember, true) })[0];
            StringWriter text = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(text))
            {
                xml.WriteStartElement("soap", "Envelope", soapNs);
                xml.WriteStartElement("Body", soapNs);
                writer.Serialize(xml, new object[] { result });
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            return text.ToString();
        }

        static string Fault(string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + soapNs + "\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message) + "</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>";
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b == -1)
                    return line.Length == 0 ? null : line.ToString();
                if (b != '\r')
                    line.Append((char)b);
            }
            return line.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
