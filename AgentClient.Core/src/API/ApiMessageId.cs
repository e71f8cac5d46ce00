/*
 * Numbers the API messages so that each request has a positive id and its response has the same id
 * negated, for example ApiMakeCallRequest 6 and ApiMakeCallResponse -6. The incoming-call
 * information message has a positive id and no request partner. So do the messages for available
 * states, ability to set ready, outbound call and connected call.
 */
namespace AgentClient.Core.API
{
    public enum ApiMessageId
    {
        StartApiCommunicationRequest = 1,
        StartApiCommunicationResponse = -1,
        IncomingCallInformationResponse = 2,
        ApiBlindTransferRequest = 4,
        ApiBlindTransferResponse = -4,
        StopApiCommunicationRequest = 5,
        StopApiCommunicationResponse = -5,
        ApiMakeCallRequest = 6,
        ApiMakeCallResponse = -6,
        ApiAnswerCallRequest = 10,
        ApiAnswerCallResponse = -10,
        ApiDisconnectCallRequest = 11,
        ApiDisconnectCallResponse = -11,
        ApiPutOnHoldRequest = 12,
        ApiPutOnHoldResponse = -12,
        ApiMakeInquiryRequest = 14,
        ApiMakeInquiryResponse = -14,
        ApiBackRequest = 15,
        ApiBackResponse = -15,
        ApiTransferCallRequest = 16,
        ApiTransferCallResponse = -16,
        ApiConferenceCallRequest = 17,
        ApiConferenceCallResponse = -17,
        ApiLoginAcdRequest = 20,
        ApiLoginAcdResponse = -20,
        ApiLogoutAcdRequest = 21,
        ApiLogoutAcdResponse = -21,
        ApiReadyRequest = 22,
        ApiReadyResponse = -22,
        ApiPauseRequest = 23,
        ApiPauseResponse = -23,
        ApiProductivePauseRequest = 24,
        ApiProductivePauseResponse = -24,
        /// <summary>
        /// Ids 30 to 36 are positive although they are named responses, so the sign alone does not
        /// tell a response from a request.
        /// </summary>
        AvailableAgentStatesResponse = 30,
        AvailableCallStatesResponse = 31,
        ApiAbleToSetReadyResponse = 32,
        ApiOutboundCallResponse = 35,
        ApiCallIsConnectedResponse = 36
    }
}
