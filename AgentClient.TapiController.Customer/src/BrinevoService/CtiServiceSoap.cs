namespace AgentClient.TapiController.Customer.BrinevoService {
    using System.ServiceModel;

    /// <summary>
    /// SOAP contract of the PBX web service (CtiService.asmx) that CtiServiceSoapClient calls; the
    /// messages use the namespace its data types are serialized in.
    /// </summary>
    [ServiceContract(Namespace = PabxService.Namespace)]
    [XmlSerializerFormat(SupportFaults = true)]
    public interface CtiServiceSoap {

        [OperationContract(Action = PabxService.Namespace + "/MakeCall", ReplyAction = "*")]
        CallIdResult MakeCall(string extension, string destinationNr);

        [OperationContract(Action = PabxService.Namespace + "/MakeCallWithCallerId", ReplyAction = "*")]
        CallIdResult MakeCallWithCallerId(string extension, string destinationNr, string callerId);

        [OperationContract(Action = PabxService.Namespace + "/AnswerCall", ReplyAction = "*")]
        CallIdResult AnswerCall(string extension);

        [OperationContract(Action = PabxService.Namespace + "/ClearCall", ReplyAction = "*")]
        CallIdResult ClearCall(string extension);
    }

    internal static class PabxService {
        internal const string Namespace = "http://services.unify.com/PabxWebService";
    }
}
