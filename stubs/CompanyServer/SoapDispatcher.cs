// Stand-in for the company's SOAP web services (ASMX, SOAP 1.1, document/literal, wrapped): the
// generic part. It reads the operation named by the body's element, the arguments from its child
// elements and writes the result and the out parameters back, all with XmlSerializer as the
// generated client proxies do (DataSet and DataTable results included); an error becomes a SOAP
// fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CompanyServer
{
    /// <summary>
    /// Answers one wrapped document/literal SOAP 1.1 call by reflection: the first element in the
    /// Body picks a public instance method declared on the operations object, each child element
    /// named after a parameter is deserialized with an XmlSerializer cached per type and element
    /// name, and the result and out parameters are serialized into an "&lt;Operation&gt;Response"
    /// element. Any exception, including one thrown inside the operation, becomes a soap:Fault
    /// returned with isFault set.
    /// </summary>
    public sealed class SoapDispatcher
    {
        public const string ServiceNamespace = "http://webservices.mobile.obmeno.melvaro.com/";

        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private static readonly Dictionary<string, XmlSerializer> Serializers = new Dictionary<string, XmlSerializer>();

        private readonly object _operations;

        private readonly object _lock = new object();

        /// <summary>
        /// The public instance methods that the operations' class declares are the operations.
        /// </summary>
        public SoapDispatcher(object operations)
        {
            _operations = operations;
        }

        /// <summary>
        /// Answers one SOAP request: the response envelope, or a fault with isFault set.
        /// </summary>
        public byte[] Dispatch(Stream request, out bool isFault)
        {
            string faultCode = "soap:Server";
            try
            {
                var document = new XmlDocument();
                document.Load(request);

                var nsm = new XmlNamespaceManager(document.NameTable);
                nsm.AddNamespace("soap", SoapNamespace);
                var body = document.SelectSingleNode("/soap:Envelope/soap:Body", nsm);
                var call = body?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                // The operation is chosen from the body element's name alone and the SOAPAction
                // header is ignored, unlike ASMX, which routes by SOAPAction by default.
                MethodInfo method = call == null ? null : _operations.GetType().GetMethod(call.LocalName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method == null || call.NamespaceURI != ServiceNamespace)
                {
                    faultCode = "soap:Client";
                    throw new InvalidOperationException("Operazione sconosciuta: " + call?.LocalName);
                }

                ParameterInfo[] parameters = method.GetParameters();
                var args = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    args[i] = parameters[i].IsOut ? null : ReadArgument(call, parameters[i]);
                }

                object result;
                // All calls share one operations object and run one at a time under this lock,
                // unlike ASMX, which creates a service instance per request and runs requests in
                // parallel.
                lock (_lock)
                {
                    try
                    {
                        result = method.Invoke(_operations, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                }

                isFault = false;
                return WriteEnvelope(writer =>
                {
                    writer.WriteStartElement(method.Name + "Response", ServiceNamespace);
                    if (method.ReturnType != typeof(void))
                    {
                        WriteValue(writer, method.ReturnType, ResultName(method), result);
                    }
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        if (parameters[i].IsOut)
                        {
                            WriteValue(writer, parameters[i].ParameterType.GetElementType(), parameters[i].Name, args[i]);
                        }
                    }
                    writer.WriteEndElement();
                });
            }
            catch (Exception ex)
            {
                isFault = true;
                return WriteEnvelope(writer =>
                {
                    writer.WriteStartElement("soap", "Fault", SoapNamespace);
                    writer.WriteElementString("faultcode", faultCode);
                    writer.WriteElementString("faultstring", ex.Message);
                    writer.WriteElementString("detail", string.Empty);
                    writer.WriteEndElement();
                });
            }
        }

        /// <summary>
        /// A missing argument element gives the parameter type's default value.
        /// </summary>
        private static object ReadArgument(XmlElement call, ParameterInfo parameter)
        {
            XmlElement element = call.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(e => e.LocalName == parameter.Name && e.NamespaceURI == ServiceNamespace);
            if (element == null)
            {
                return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }

            using (var reader = new XmlNodeReader(element))
            {
                return GetSerializer(parameter.ParameterType, parameter.Name).Deserialize(reader);
            }
        }

        /// <summary>
        /// The result element is "&lt;Operation&gt;Result" unless the return value names it, as
        /// [return: XmlArray("exceptionList")] does.
        /// </summary>
        private static string ResultName(MethodInfo method)
        {
            var array = method.ReturnParameter.GetCustomAttribute<XmlArrayAttribute>();
            if (array != null && !string.IsNullOrEmpty(array.ElementName))
            {
                return array.ElementName;
            }
            var element = method.ReturnParameter.GetCustomAttribute<XmlElementAttribute>();
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                return element.ElementName;
            }
            return method.Name + "Result";
        }

        /// <summary>
        /// A null value is left out, which the client reads back as null.
        /// </summary>
        private static void WriteValue(XmlWriter writer, Type type, string name, object value)
        {
            if (value == null)
            {
                return;
            }
            GetSerializer(type, name).Serialize(writer, value);
        }

        private static XmlSerializer GetSerializer(Type type, string elementName)
        {
            string key = type.AssemblyQualifiedName + "|" + elementName;
            lock (Serializers)
            {
                if (!Serializers.TryGetValue(key, out XmlSerializer serializer))
                {
                    serializer = new XmlSerializer(type, new XmlRootAttribute(elementName) { Namespace = ServiceNamespace });
                    Serializers.Add(key, serializer);
                }
                return serializer;
            }
        }

        private static byte[] WriteEnvelope(Action<XmlWriter> writeBody)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                    writer.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
                    writer.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
                    writer.WriteStartElement("soap", "Body", SoapNamespace);
                    writeBody(writer);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return stream.ToArray();
            }
        }
    }
}
