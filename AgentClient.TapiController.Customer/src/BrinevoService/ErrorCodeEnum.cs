#pragma warning disable 1591

namespace AgentClient.TapiController.Customer.BrinevoService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.unify.com/PabxWebService")]
    public enum ErrorCodeEnum {
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        NO_ERROR,
        
        /// <remarks/>
        GENERAL_ERROR,
        
        /// <remarks/>
        IP_ADDRESS_OR_HOST_ACCESS_VIOLATION,
        
        /// <remarks/>
        PABX_SERVER_STATE_NOT_UP,
    }
}

#pragma warning restore 1591
