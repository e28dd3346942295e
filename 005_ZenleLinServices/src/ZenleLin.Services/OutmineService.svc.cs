using System;
using MvvmCross.Platform;

namespace ZenleLin.Services.QuaralinEIS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TransactionsClient : System.ServiceModel.ClientBase<ITransactions>, ITransactions {

        private BeginOperationDelegate onBeginTransactionDelegate;
        
        private EndOperationDelegate onEndTransactionDelegate;
        
        private System.Threading.SendOrPostCallback onTransactionCompletedDelegate;
        
        private BeginOperationDelegate onBeginTransactionXMLDelegate;
        
        private EndOperationDelegate onEndTransactionXMLDelegate;
        
        private System.Threading.SendOrPostCallback onTransactionXMLCompletedDelegate;
        
        private BeginOperationDelegate onBeginTransactionFileDelegate;
        
        private EndOperationDelegate onEndTransactionFileDelegate;
        
        private System.Threading.SendOrPostCallback onTransactionFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginVersionDelegate;
        
        private EndOperationDelegate onEndVersionDelegate;
        
        private System.Threading.SendOrPostCallback onVersionCompletedDelegate;
        
        private BeginOperationDelegate onBeginVersionXMLDelegate;
        
        private EndOperationDelegate onEndVersionXMLDelegate;
        
        private System.Threading.SendOrPostCallback onVersionXMLCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public TransactionsClient(EndpointConfiguration endpointConfiguration) :
                base(TransactionsClient.GetBindingForEndpoint(endpointConfiguration), TransactionsClient.GetEndpointAddress(endpointConfiguration)) {
                    
        }

        public TransactionsClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(TransactionsClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
                    
        }

        public TransactionsClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(TransactionsClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
                    
        }

        public TransactionsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
                    
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        
        public event System.EventHandler<TransactionCompletedEventArgs> TransactionCompleted;
        
        public event System.EventHandler<TransactionXMLCompletedEventArgs> TransactionXMLCompleted;
        
        public event System.EventHandler<TransactionFileCompletedEventArgs> TransactionFileCompleted;
        
        public event System.EventHandler<VersionCompletedEventArgs> VersionCompleted;
        
        public event System.EventHandler<VersionXMLCompletedEventArgs> VersionXMLCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ZenleLin.Services.QuaralinEIS.ITransactions.BeginTransaction(string sID, string sAuthID, string sXml, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTransaction(sID, sAuthID, sXml, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ZenleLin.Services.QuaralinEIS.ITransactions.EndTransaction(System.IAsyncResult result) {
            return base.Channel.EndTransaction(result);
        }
        
        private System.IAsyncResult OnBeginTransaction(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sID = ((string)(inValues[0]));
            string sAuthID = ((string)(inValues[1]));
            string sXml = ((string)(inValues[2]));
            return ((ITransactions)(this)).BeginTransaction(sID, sAuthID, sXml, callback, asyncState);
        }
        
        private object[] OnEndTransaction(System.IAsyncResult result) {
            string retVal = ((ITransactions)(this)).EndTransaction(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTransactionCompleted(object state) {
            if ((this.TransactionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TransactionCompleted(this, new TransactionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TransactionAsync(string sID, string sAuthID, string sXml) {
            this.TransactionAsync(sID, sAuthID, sXml, null);
        }
        
        public void TransactionAsync(string sID, string sAuthID, string sXml, object userState) {
            if ((this.onBeginTransactionDelegate == null)) {
                this.onBeginTransactionDelegate = new BeginOperationDelegate(OnBeginTransaction);
            }
            if ((this.onEndTransactionDelegate == null)) {
                this.onEndTransactionDelegate = new EndOperationDelegate(OnEndTransaction);
            }
            if ((this.onTransactionCompletedDelegate == null)) {
                this.onTransactionCompletedDelegate = new System.Threading.SendOrPostCallback(OnTransactionCompleted);
            }
            base.InvokeAsync(this.onBeginTransactionDelegate, new object[] {
                        sID,
                        sAuthID,
                        sXml}, this.onEndTransactionDelegate, this.onTransactionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ZenleLin.Services.QuaralinEIS.ITransactions.BeginTransactionXML(string sID, string sAuthID, object[] xmlDoc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTransactionXML(sID, sAuthID, xmlDoc, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        object[] ZenleLin.Services.QuaralinEIS.ITransactions.EndTransactionXML(System.IAsyncResult result) {
            return base.Channel.EndTransactionXML(result);
        }
        
        private System.IAsyncResult OnBeginTransactionXML(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sID = ((string)(inValues[0]));
            string sAuthID = ((string)(inValues[1]));
            object[] xmlDoc = ((object[])(inValues[2]));
            return ((ITransactions)(this)).BeginTransactionXML(sID, sAuthID, xmlDoc, callback, asyncState);
        }
        
        private object[] OnEndTransactionXML(System.IAsyncResult result) {
            object[] retVal = ((ITransactions)(this)).EndTransactionXML(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTransactionXMLCompleted(object state) {
            if ((this.TransactionXMLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TransactionXMLCompleted(this, new TransactionXMLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TransactionXMLAsync(string sID, string sAuthID, object[] xmlDoc) {
            this.TransactionXMLAsync(sID, sAuthID, xmlDoc, null);
        }
        
        public void TransactionXMLAsync(string sID, string sAuthID, object[] xmlDoc, object userState) {
            if ((this.onBeginTransactionXMLDelegate == null)) {
                this.onBeginTransactionXMLDelegate = new BeginOperationDelegate(OnBeginTransactionXML);
            }
            if ((this.onEndTransactionXMLDelegate == null)) {
                this.onEndTransactionXMLDelegate = new EndOperationDelegate(OnEndTransactionXML);
            }
            if ((this.onTransactionXMLCompletedDelegate == null)) {
                this.onTransactionXMLCompletedDelegate = new System.Threading.SendOrPostCallback(OnTransactionXMLCompleted);
            }
            base.InvokeAsync(this.onBeginTransactionXMLDelegate, new object[] {
                        sID,
                        sAuthID,
                        xmlDoc}, this.onEndTransactionXMLDelegate, this.onTransactionXMLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ZenleLin.Services.QuaralinEIS.ITransactions.BeginTransactionFile(string sAction, string sID, string sAuthID, string sType, byte[] baBytes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTransactionFile(sAction, sID, sAuthID, sType, baBytes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ZenleLin.Services.QuaralinEIS.ITransactions.EndTransactionFile(System.IAsyncResult result) {
            return base.Channel.EndTransactionFile(result);
        }
        
        private System.IAsyncResult OnBeginTransactionFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sAction = ((string)(inValues[0]));
            string sID = ((string)(inValues[1]));
            string sAuthID = ((string)(inValues[2]));
            string sType = ((string)(inValues[3]));
            byte[] baBytes = ((byte[])(inValues[4]));
            return ((ITransactions)(this)).BeginTransactionFile(sAction, sID, sAuthID, sType, baBytes, callback, asyncState);
        }
        
        private object[] OnEndTransactionFile(System.IAsyncResult result) {
            string retVal = ((ITransactions)(this)).EndTransactionFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTransactionFileCompleted(object state) {
            if ((this.TransactionFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TransactionFileCompleted(this, new TransactionFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TransactionFileAsync(string sAction, string sID, string sAuthID, string sType, byte[] baBytes) {
            this.TransactionFileAsync(sAction, sID, sAuthID, sType, baBytes, null);
        }

        public void TransactionFileAsync(string sAction, string sID, string sAuthID, string sType, byte[] baBytes, object userState) {
            if ((this.onBeginTransactionFileDelegate == null)) {
                this.onBeginTransactionFileDelegate = new BeginOperationDelegate(OnBeginTransactionFile);
            }
            if ((this.onEndTransactionFileDelegate == null)) {
                this.onEndTransactionFileDelegate = new EndOperationDelegate(OnEndTransactionFile);
            }
            if ((this.onTransactionFileCompletedDelegate == null)) {
                this.onTransactionFileCompletedDelegate = new System.Threading.SendOrPostCallback(OnTransactionFileCompleted);
            }
            base.InvokeAsync(this.onBeginTransactionFileDelegate, new object[] {
                        sAction,
                        sID,
                        sAuthID,
                        sType,
                        baBytes}, this.onEndTransactionFileDelegate, this.onTransactionFileCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ZenleLin.Services.QuaralinEIS.ITransactions.BeginVersion(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVersion(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ZenleLin.Services.QuaralinEIS.ITransactions.EndVersion(System.IAsyncResult result) {
            return base.Channel.EndVersion(result);
        }
        
        private System.IAsyncResult OnBeginVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ITransactions)(this)).BeginVersion(callback, asyncState);
        }
        
        private object[] OnEndVersion(System.IAsyncResult result) {
            string retVal = ((ITransactions)(this)).EndVersion(result);
            return new object[] {
                    retVal};
        }
        
        private void OnVersionCompleted(object state) {
            if ((this.VersionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.VersionCompleted(this, new VersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void VersionAsync() {
            this.VersionAsync(null);
        }
        
        public void VersionAsync(object userState) {
            if ((this.onBeginVersionDelegate == null)) {
                this.onBeginVersionDelegate = new BeginOperationDelegate(OnBeginVersion);
            }
            if ((this.onEndVersionDelegate == null)) {
                this.onEndVersionDelegate = new EndOperationDelegate(OnEndVersion);
            }
            if ((this.onVersionCompletedDelegate == null)) {
                this.onVersionCompletedDelegate = new System.Threading.SendOrPostCallback(OnVersionCompleted);
            }
            base.InvokeAsync(this.onBeginVersionDelegate, null, this.onEndVersionDelegate, this.onVersionCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ZenleLin.Services.QuaralinEIS.ITransactions.BeginVersionXML(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVersionXML(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        object[] ZenleLin.Services.QuaralinEIS.ITransactions.EndVersionXML(System.IAsyncResult result) {
            return base.Channel.EndVersionXML(result);
        }

        private System.IAsyncResult OnBeginVersionXML(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ITransactions)(this)).BeginVersionXML(callback, asyncState);
        }
        
        private object[] OnEndVersionXML(System.IAsyncResult result) {
            object[] retVal = ((ITransactions)(this)).EndVersionXML(result);
            return new object[] {
                    retVal};
        }
        
        private void OnVersionXMLCompleted(object state) {
            if ((this.VersionXMLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.VersionXMLCompleted(this, new VersionXMLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void VersionXMLAsync() {
            this.VersionXMLAsync(null);
        }
        
        public void VersionXMLAsync(object userState) {
            if ((this.onBeginVersionXMLDelegate == null)) {
                this.onBeginVersionXMLDelegate = new BeginOperationDelegate(OnBeginVersionXML);
            }
            if ((this.onEndVersionXMLDelegate == null)) {
                this.onEndVersionXMLDelegate = new EndOperationDelegate(OnEndVersionXML);
            }
            if ((this.onVersionXMLCompletedDelegate == null)) {
                this.onVersionXMLCompletedDelegate = new System.Threading.SendOrPostCallback(OnVersionXMLCompleted);
            }
            base.InvokeAsync(this.onBeginVersionXMLDelegate, null, this.onEndVersionXMLDelegate, this.onVersionXMLCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ITransactions CreateChannel() {
            return new TransactionsClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ITransactions)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_ITransactions)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ITransactions)) {
                return new System.ServiceModel.EndpointAddress("http://webtest.example/EIS30/Transactions.svc");
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_ITransactions)) {
                return new System.ServiceModel.EndpointAddress("https://trtest.example/EIS30/Transactions.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        public enum EndpointConfiguration {
            
            BasicHttpBinding_ITransactions,
            
            BasicHttpsBinding_ITransactions
        }
        
        private class TransactionsClientChannel : System.ServiceModel.ClientBase<ITransactions>.ChannelBase<ITransactions>, ITransactions {
            
            public TransactionsClientChannel(System.ServiceModel.ClientBase<ITransactions> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginTransaction(string sID, string sAuthID, string sXml, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = sID;
                _args[1] = sAuthID;
                _args[2] = sXml;
                System.IAsyncResult _result = base.BeginInvoke("Transaction", _args, callback, asyncState);
                return _result;
            }
            
            public string EndTransaction(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("Transaction", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginTransactionXML(string sID, string sAuthID, object[] xmlDoc, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = sID;
                _args[1] = sAuthID;
                _args[2] = xmlDoc;
                System.IAsyncResult _result = base.BeginInvoke("TransactionXML", _args, callback, asyncState);
                return _result;
            }
            
            public object[] EndTransactionXML(System.IAsyncResult result) {
                object[] _args = new object[0];
                object[] _result = ((object[])(base.EndInvoke("TransactionXML", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginTransactionFile(string sAction, string sID, string sAuthID, string sType, byte[] baBytes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = sAction;
                _args[1] = sID;
                _args[2] = sAuthID;
                _args[3] = sType;
                _args[4] = baBytes;
                System.IAsyncResult _result = base.BeginInvoke("TransactionFile", _args, callback, asyncState);
                return _result;
            }
            
            public string EndTransactionFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("TransactionFile", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginVersion(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Version", _args, callback, asyncState);
                return _result;
            }
            
            public string EndVersion(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("Version", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginVersionXML(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("VersionXML", _args, callback, asyncState);
                return _result;
            }
            
            public object[] EndVersionXML(System.IAsyncResult result) {
                object[] _args = new object[0];
                object[] _result = ((object[])(base.EndInvoke("VersionXML", _args, result)));
                return _result;
            }
        }
    }
}
