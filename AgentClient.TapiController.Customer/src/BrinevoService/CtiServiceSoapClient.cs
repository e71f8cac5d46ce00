#pragma warning disable 1591

namespace AgentClient.TapiController.Customer.BrinevoService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CallIdResult))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.unify.com/PabxWebService")]
    public class Result : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int resultCodeField;
        
        private ErrorCodeEnum errorCodeEnumField;
        
        private string resultTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ResultCode {
            get {
                return this.resultCodeField;
            }
            set {
                this.resultCodeField = value;
                this.RaisePropertyChanged("ResultCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ErrorCodeEnum ErrorCodeEnum {
            get {
                return this.errorCodeEnumField;
            }
            set {
                this.errorCodeEnumField = value;
                this.RaisePropertyChanged("ErrorCodeEnum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ResultText {
            get {
                return this.resultTextField;
            }
            set {
                this.resultTextField = value;
                this.RaisePropertyChanged("ResultText");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CtiServiceSoapClient : System.ServiceModel.ClientBase<CtiServiceSoap>, CtiServiceSoap {
        public CtiServiceSoapClient() {
        }
        
        public CtiServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CtiServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CtiServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CtiServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public CallIdResult MakeCall(string extension, string destinationNr) {
            return base.Channel.MakeCall(extension, destinationNr);
        }
        
        public CallIdResult MakeCallWithCallerId(string extension, string destinationNr, string callerId) {
            return base.Channel.MakeCallWithCallerId(extension, destinationNr, callerId);
        }
        
        public CallIdResult AnswerCall(string extension) {
            return base.Channel.AnswerCall(extension);
        }
        
        public CallIdResult ClearCall(string extension) {
            return base.Channel.ClearCall(extension);
        }
    }
}

#pragma warning restore 1591
