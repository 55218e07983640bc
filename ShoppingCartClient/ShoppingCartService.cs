namespace ShoppingCartClient.ShoppingCartService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://adventure-works.com/2011/06/08/", ConfigurationName="ShoppingCartClient.ShoppingCartService.ShoppingCartService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ShoppingCartService {
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=true, IsTerminating=false, Action="http://adventure-works.com/2011/06/08/ShoppingCartService/AddItemToCart", ReplyAction="http://adventure-works.com/2011/06/08/ShoppingCartService/AddItemToCartResponse" +
            "")]
        bool AddItemToCart(string productNumber);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, IsTerminating=false, Action="http://adventure-works.com/2011/06/08/ShoppingCartService/RemoveItemFromCart", ReplyAction="http://adventure-works.com/2011/06/08/ShoppingCartService/RemoveItemFromCartRes" +
            "ponse")]
        bool RemoveItemFromCart(string productNumber);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, IsTerminating=false, Action="http://adventure-works.com/2011/06/08/ShoppingCartService/GetShoppingCart", ReplyAction="http://adventure-works.com/2011/06/08/ShoppingCartService/GetShoppingCartResponse")]
        string GetShoppingCart();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, IsTerminating=true, Action="http://adventure-works.com/2011/06/08/ShoppingCartService/CheckOut", ReplyAction="http://adventure-works.com/2011/06/08/ShoppingCartService/CheckOutResponse")]
        bool CheckOut();
    }
}

namespace ShoppingCartClient.ShoppingCartService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShoppingCartServiceClient : System.ServiceModel.ClientBase<ShoppingCartClient.ShoppingCartService.ShoppingCartService>, ShoppingCartClient.ShoppingCartService.ShoppingCartService {
        
        public ShoppingCartServiceClient() {
        }
        
        public ShoppingCartServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShoppingCartServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShoppingCartServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShoppingCartServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool AddItemToCart(string productNumber) {
            return base.Channel.AddItemToCart(productNumber);
        }
        
        public bool RemoveItemFromCart(string productNumber) {
            return base.Channel.RemoveItemFromCart(productNumber);
        }
        
        public string GetShoppingCart() {
            return base.Channel.GetShoppingCart();
        }
        
        public bool CheckOut() {
            return base.Channel.CheckOut();
        }
    }
}
