using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ShoppingCartClient.ShoppingCartService;
using System.Windows;

namespace ShoppingCartGUIClient
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This field is replaced on every click and disposed when that click's using block ends.
        /// </summary>
        ShoppingCartServiceClient proxy = null;
        /// <summary>
        /// This stays null until the first successful add captures it. It is the only thing that
        /// ties separate clicks to one cart.
        /// </summary>
        IDictionary<string, string> context = null;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Window loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Window unloaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Invokes the service to add an item to the shopping cart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each click opens a fresh proxy. Without the context set below, its calls would
                // not reach the cart filled by earlier clicks.
                using (proxy = new ShoppingCartServiceClient("WS2007HttpBinding_IShoppingCartService"))
                {
                    // The context must be set on this channel before its first call so that the
                    // call carries it.
                    IContextManager contextManager = proxy.InnerChannel.GetProperty<IContextManager>();

                    //Set the context to the prior context
                    if (context != null)
                        contextManager.SetContext(context);

                    //Call the service method to add an item to the shopping cart
                    proxy.AddItemToCart(txtProductNumber.Text);

                    //Capture the new context
                    if (context == null)
                    {
                        // After the first call, the channel holds the context returned with the
                        // reply. Indexing "instanceId" throws if that key is absent, and the catch
                        // below reports it.
                        context = contextManager.GetContext();
                        MessageBox.Show(context["instanceId"], "New context created", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                    //Get the contents of the shopping cart
                    txtShoppingCartContents.Text = proxy.GetShoppingCart();                                                                     
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a service that is not running, ends up here.
                MessageBox.Show(ex.Message, "Error adding item to cart", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Invokes the service to remove an item from the shopping cart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btmRemoveItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using(proxy = new ShoppingCartServiceClient("WS2007HttpBinding_IShoppingCartService"))
                {
                    // The context captured by the first add is reused, so removal applies to the
                    // same cart.
                    IContextManager contextManager = proxy.InnerChannel.GetProperty<IContextManager>();

                    //Restore the context
                    contextManager.SetContext(context);

                    //Call the service method to remove an item from the shopping cart
                    proxy.RemoveItemFromCart(txtProductNumber.Text);
               
                    //Get the contents of the shopping cart
                   txtShoppingCartContents.Text = proxy.GetShoppingCart();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error removing item to cart", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Invokes the service to clear the shopping cart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (proxy = new ShoppingCartServiceClient("WS2007HttpBinding_IShoppingCartService"))
                {
                    // The context is not cleared after checkout, so later adds keep using the same
                    // instanceId.
                    IContextManager contextManager = proxy.InnerChannel.GetProperty<IContextManager>();

                    //Restore the context
                    contextManager.SetContext(context);
                    
                    //Call the service method to clear the shopping cart
                    proxy.CheckOut();

                    //Clear the textbox
                    txtShoppingCartContents.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error checking out", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

    }
}
