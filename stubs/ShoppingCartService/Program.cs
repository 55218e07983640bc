// A stand-in for the Adventure Works ShoppingCartService that the clients call; it is not part of the product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace ShoppingCartService
{
    [ServiceContract(Namespace = "http://adventure-works.com/2011/06/08/", Name = "ShoppingCartService")]
    public interface IShoppingCartService
    {
        [OperationContract]
        bool AddItemToCart(string productNumber);

        [OperationContract]
        bool RemoveItemFromCart(string productNumber);

        [OperationContract]
        string GetShoppingCart();

        [OperationContract]
        bool CheckOut();
    }

    /// <summary>
    /// One cart per client session; over the sessionless HTTP endpoint, one cart per context instanceId
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class ShoppingCartServiceImpl : IShoppingCartService
    {
        internal const string ContextNamespace = "http://schemas.microsoft.com/ws/2006/05/context";
        static Dictionary<string, List<string>> contexts = new Dictionary<string, List<string>>();

        // One entry per item, in the order added
        List<string> sessionCart = new List<string>();

        /// <summary>
        /// The session's cart; over HTTP, where there is no session, the cart that the call's context names
        /// </summary>
        List<string> Cart
        {
            get { return OperationContext.Current.SessionId != null ? sessionCart : ContextCart(); }
        }

        /// <summary>
        /// The cart of the call's Context header, or a new cart under a new instanceId sent back in the reply
        /// </summary>
        static List<string> ContextCart()
        {
            MessageHeaders headers = OperationContext.Current.IncomingMessageHeaders;
            int index = headers.FindHeader("Context", ContextNamespace);
            lock (contexts)
            {
                if (index < 0)
                {
                    string instanceId = Guid.NewGuid().ToString();
                    OperationContext.Current.OutgoingMessageHeaders.Add(new ContextHeader(instanceId));
                    return contexts[instanceId] = new List<string>();
                }

                XmlDictionaryReader reader = headers.GetReaderAtHeader(index);
                reader.ReadToDescendant("Property", ContextNamespace);
                string id = reader.ReadElementContentAsString();
                List<string> found;
                if (!contexts.TryGetValue(id, out found))
                    throw new FaultException("Unknown instanceId " + id);
                return found;
            }
        }

        public bool AddItemToCart(string productNumber)
        {
            List<string> cart = Cart;
            if (String.IsNullOrWhiteSpace(productNumber))
                return false;

            cart.Add(productNumber);
            return true;
        }

        public bool RemoveItemFromCart(string productNumber)
        {
            List<string> cart = Cart;
            // Take off the last one added, so that the line keeps its place
            int index = cart.LastIndexOf(productNumber);
            if (index < 0)
                return false;

            cart.RemoveAt(index);
            return true;
        }

        public string GetShoppingCart()
        {
            return String.Join(Environment.NewLine,
                Cart.GroupBy(productNumber => productNumber).Select(item => item.Key + ": " + item.Count()));
        }

        public bool CheckOut()
        {
            List<string> cart = Cart;
            if (cart.Count == 0)
                return false;

            cart.Clear();
            return true;
        }
    }

    /// <summary>
    /// The Context header that gives a new cart's instanceId to the client
    /// </summary>
    class ContextHeader : MessageHeader
    {
        string instanceId;

        public ContextHeader(string instanceId)
        {
            this.instanceId = instanceId;
        }

        public override string Name { get { return "Context"; } }

        public override string Namespace { get { return ShoppingCartServiceImpl.ContextNamespace; } }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            writer.WriteStartElement("Property", Namespace);
            writer.WriteAttributeString("name", "instanceId");
            writer.WriteString(instanceId);
            writer.WriteEndElement();
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(ShoppingCartServiceImpl));
            host.AddServiceEndpoint(typeof(IShoppingCartService), new NetTcpBinding(SecurityMode.None),
                "net.tcp://localhost:9000/ShoppingCartService");
            host.AddServiceEndpoint(typeof(IShoppingCartService), new WS2007HttpBinding(SecurityMode.None),
                "http://localhost:9001/ShoppingCartService");
            host.Open();

            Console.WriteLine("ShoppingCartService stand-in listening on {0}; press ENTER to stop",
                String.Join(" and ", host.Description.Endpoints.Select(endpoint => endpoint.Address)));
            Console.ReadLine();
            host.Close();
        }
    }
}
