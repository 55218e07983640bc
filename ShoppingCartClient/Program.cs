using System;
using System.ServiceModel;
using ShoppingCartClient.ShoppingCartService;


namespace ShoppingCartClient
{
    class Program
    {
        static void Main(string[] args)
        {
            // The service must already be listening. If it is not, the first call throws and the
            // catch below prints the error.
            Console.WriteLine("Press ENTER when the service has started");
            Console.ReadLine();

            try
            {
                // Create a client for the first session with the shopping cart service

                ShoppingCartServiceClient client =
                  new ShoppingCartServiceClient("WS2007HttpBinding_IShoppingCartService");

                // Add items to the shopping cart and checkout
                client.AddItemToCart("WB-H098");
                // The same product is added twice. The printed cart is expected to show it as a
                // count, "WB-H098: 2".
                client.AddItemToCart("WB-H098");
                client.AddItemToCart("SA-M198");

                string shoppingCart = client.GetShoppingCart();
                Console.WriteLine(shoppingCart);

                client.CheckOut();
                Console.WriteLine("Goods purchased");

                // Create a new session and add more items to the shopping cart

                client = new ShoppingCartServiceClient("WS2007HttpBinding_IShoppingCartService");
                // These calls go through the new client. The tests expect this cart to hold none
                // of the first session's items.
                client.AddItemToCart("SA-R127");
                client.AddItemToCart("SA-T872");
                client.AddItemToCart("SA-R127");

                shoppingCart = client.GetShoppingCart();
                Console.WriteLine(shoppingCart);

                // Check out and close the session
                client.CheckOut();
                Console.WriteLine("Goods purchased");
                client.Close();
            }
            catch (Exception e)
            {
                // Any failure still falls through to the final prompt, which the tests rely on.
                Console.WriteLine("Exception: {0}", e.Message);
            }

            Console.WriteLine("Press ENTER to finish");
            Console.ReadLine();
         }
    }
}
