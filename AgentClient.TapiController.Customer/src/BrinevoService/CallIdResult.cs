#pragma warning disable 1591

namespace AgentClient.TapiController.Customer.BrinevoService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.unify.com/PabxWebService")]
    public class CallIdResult : Result {
        
        private string callIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CallId {
            get {
                return this.callIdField;
            }
            set {
                this.callIdField = value;
                this.RaisePropertyChanged("CallId");
            }
        }
    }
}

#pragma warning restore 1591
