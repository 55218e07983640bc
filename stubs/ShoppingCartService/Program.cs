// A stand-in for the Adventure Works ShoppingCartService that the clients call; it is not part of the product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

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
    /// One cart per client session: one entry per item, in the order added
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class ShoppingCartServiceImpl : IShoppingCartService
    {
        List<string> cart = new List<string>();

        public bool AddItemToCart(string productNumber)
        {
            if (String.IsNullOrWhiteSpace(productNumber))
                return false;

            cart.Add(productNumber);
            return true;
        }

        public bool RemoveItemFromCart(string productNumber)
        {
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
                cart.GroupBy(productNumber => productNumber).Select(item => item.Key + ": " + item.Count()));
        }

        public bool CheckOut()
        {
            if (cart.Count == 0)
                return false;

            cart.Clear();
            return true;
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(ShoppingCartServiceImpl));
            host.AddServiceEndpoint(typeof(IShoppingCartService), new NetTcpBinding(SecurityMode.None),
                "net.tcp://localhost:9000/ShoppingCartService");
            host.Open();

            Console.WriteLine("ShoppingCartService stand-in listening on net.tcp://localhost:9000/ShoppingCartService; press ENTER to stop");
            Console.ReadLine();
            host.Close();
        }
    }
}
