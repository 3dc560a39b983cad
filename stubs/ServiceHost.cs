// Stand-in for System.ServiceModel.ServiceHost, which .NET 10 lacks (it has only the WCF client):
// only what the start calls. It serves one singleton over SOAP 1.1 on HTTP, as BasicHttpBinding
// does, with an HttpListener: each POSTed envelope's body names an operation of the contract,
// whose parameters are read with DataContractSerializer, and the reply or a fault goes back.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;

namespace System.ServiceModel
{
    public class ServiceHost
    {
        private readonly Object instance;
        private readonly Uri[] baseAddresses;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<String, MethodInfo> operations = new Dictionary<String, MethodInfo>();
        private String ns;

        public ServiceHost(Object singletonInstance, params Uri[] baseAddresses)
        {
            instance = singletonInstance;
            this.baseAddresses = baseAddresses;
        }

        /// <summary>
        /// The binding argument is ignored in this stub, which always speaks SOAP 1.1 over HTTP and
        /// builds its address from the first base address only; WCF configures the endpoint from
        /// the binding and picks the base address that matches its scheme.
        /// </summary>
        public void AddServiceEndpoint(Type implementedContract, Binding binding, String address)
        {
            ns = implementedContract.GetCustomAttribute<ServiceContractAttribute>().Namespace;
            foreach (MethodInfo method in implementedContract.GetMethods())
            {
                OperationContractAttribute operation = method.GetCustomAttribute<OperationContractAttribute>();
                if (operation != null)
                {
                    operations[XmlConvert.EncodeLocalName(operation.Name ?? method.Name)] = method;
                }
            }
            String prefix = new Uri(baseAddresses[0], address).ToString();
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
        }

        public void Open()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Close()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    Answer(listener.GetContext());
                }
                catch (Exception)
                {
                    // The host was closed, or the client went away before its reply.
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            Message reply;
            try
            {
                reply = Reply(context.Request.InputStream);
            }
            catch (Exception fault)
            {
                fault = fault is TargetInvocationException ? fault.InnerException : fault;
                reply = Message.CreateMessage(MessageVersion.Soap11, new FaultCode("Server"), fault.Message, null);
                context.Response.StatusCode = 500;
            }
            MemoryStream buffer = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                reply.WriteMessage(writer);
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.Close(buffer.ToArray(), true);
        }

        private Message Reply(Stream request)
        {
            Message message = Message.CreateMessage(XmlReader.Create(request), Int32.MaxValue, MessageVersion.Soap11);
            XmlDictionaryReader body = message.GetReaderAtBodyContents();
            String name = body.LocalName;
            MethodInfo method;
            // This stub chooses the operation by the body element's name and namespace and ignores
            // the SOAPAction header, unlike WCF, which by default dispatches on the message's
            // action.
            if (body.NamespaceURI != ns || !operations.TryGetValue(name, out method))
            {
                throw new InvalidOperationException("Unknown operation " + name);
            }
            ParameterInfo[] parameters = method.GetParameters();
            Object[] arguments = new Object[parameters.Length];
            if (!body.IsEmptyElement)
            {
                body.ReadStartElement();
                for (Int32 i = 0; i < parameters.Length; i++)
                {
                    arguments[i] = new DataContractSerializer(parameters[i].ParameterType, parameters[i].Name, ns).ReadObject(body);
                }
            }
            Object result = method.Invoke(instance, arguments);
            return Message.CreateMessage(MessageVersion.Soap11, null, new ReplyBody(name, ns, method.ReturnType, result));
        }

        private class ReplyBody : BodyWriter
        {
            private readonly String name;
            private readonly String ns;
            private readonly Type type;
            private readonly Object result;

            public ReplyBody(String name, String ns, Type type, Object result) : base(true)
            {
                this.name = name;
                this.ns = ns;
                this.type = type;
                this.result = result;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(name + "Response", ns);
                if (type != typeof(void))
                {
                    new DataContractSerializer(type, name + "Result", ns).WriteObject(writer, result);
                }
                writer.WriteEndElement();
            }
        }
    }
}
