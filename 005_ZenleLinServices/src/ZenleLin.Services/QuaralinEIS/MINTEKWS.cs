using System;
namespace ZenleLin.Services.QuaralinEIS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="QuaralinEIS.ITransactions")]
    public interface ITransactions {        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITransactions/Transaction", ReplyAction="http://tempuri.org/ITransactions/TransactionResponse")]
        System.IAsyncResult BeginTransaction(string sID, string sAuthID, string sXml, System.AsyncCallback callback, object asyncState);        
        string EndTransaction(System.IAsyncResult result);        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITransactions/TransactionXML", ReplyAction="http://tempuri.org/ITransactions/TransactionXMLResponse")]
        System.IAsyncResult BeginTransactionXML(string sID, string sAuthID, object[] xmlDoc, System.AsyncCallback callback, object asyncState);        
        object[] EndTransactionXML(System.IAsyncResult result);        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITransactions/TransactionFile", ReplyAction="http://tempuri.org/ITransactions/TransactionFileResponse")]
        System.IAsyncResult BeginTransactionFile(string sAction, string sID, string sAuthID, string sType, byte[] baBytes, System.AsyncCallback callback, object asyncState);        
        string EndTransactionFile(System.IAsyncResult result);        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITransactions/Version", ReplyAction="http://tempuri.org/ITransactions/VersionResponse")]
        System.IAsyncResult BeginVersion(System.AsyncCallback callback, object asyncState);        
        string EndVersion(System.IAsyncResult result);        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITransactions/VersionXML", ReplyAction="http://tempuri.org/ITransactions/VersionXMLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.IAsyncResult BeginVersionXML(System.AsyncCallback callback, object asyncState);        
        object[] EndVersionXML(System.IAsyncResult result);
    }}
