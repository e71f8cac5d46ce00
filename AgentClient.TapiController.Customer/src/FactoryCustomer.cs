/*
 * Chooses and implements telephony control for a customer. The factory returns a Brinevo instance
 * for one customer id. Brinevo forwards answer, clear and make-call requests to a SOAP CTI web
 * service whose address is read from the registry. Each service result passes through GetHandle,
 * which logs it and returns 0. Brinevo also keeps a per-line dictionary of call objects that
 * callers fill with AddCall and drain with RemoveCall.
 */
using Microsoft.Win32;
using System;
using AgentClient.CrossCutting.Logger;
using AgentClient.TapiController.Customer.BrinevoService;
using System.Collections.Generic;

namespace AgentClient.TapiController.Customer
{
    public class FactoryCustomer
    {
        /// <summary>
        /// Only a kid of 52 yields an implementation; any other value returns null, so callers must
        /// check the result.
        /// </summary>
        public static ITapiFunction Create(int kid)
        {
            if (kid == 52)
            {
                return new Brinevo();
            }

            return null;
        }
    }
    public interface ITapiFunction
    {
        int Hold(string ownNumber);
        int Answer(string ownNumber);
        int Unhold(string ownNumber);
        int Drop(string ownNumber);
        int BlindTransfer(string ownNumber, string target);
        int MakeCall(string ownNumber, string destination);
        int MakeCall(string ownNumber, string destination, string fakedCallerNumber);
        void AddCall(string line, object tapiCall);
        object RemoveCall(string line);
    }
    internal class Brinevo : ITapiFunction
    {
        private CtiServiceSoap ctiService;
        const string KeyAgent = @"Software\telviTix\ACD TAPI Controller";
        private Dictionary<string, object> callList = new Dictionary<string, object>();
        /// <summary>
        /// Builds a plain BasicHttpBinding client. Errors from the registry read or from creating
        /// the client are logged rather than thrown.
        /// </summary>
        public Brinevo()
        {
            System.ServiceModel.BasicHttpBinding b = new System.ServiceModel.BasicHttpBinding();
            string wsuri = "http://localhost:4308/CtiService.asmx";

            try
            {
                // A stored "Parameter" value replaces the localhost default; when the value is
                // missing, the localhost default is kept. CreateSubKey
                // creates the key if it is absent.
                wsuri = (string)Registry.LocalMachine.CreateSubKey(KeyAgent).GetValue("Parameter", wsuri);
            }
            catch (Exception ex)
            {
                // Also reached when the stored value is not a string: the cast fails before the
                // assignment, so wsuri keeps the localhost default.
                Logger.ErrorException(ex);
            }
            try
            {
                Logger.Debug("{0} WS:{1}", Logger.GetMyFullName(), wsuri);
                this.ctiService = new CtiServiceSoapClient(b, new System.ServiceModel.EndpointAddress(wsuri));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        public int Hold(string ownNumber)
        {
            return 0;
        }
        public int Answer(string ownNumber)
        {
            return GetHandle(this.ctiService.AnswerCall(this.ConvertNumberToE164(ownNumber)));
        }
        public int Unhold(string ownNumber)
        {
            return 0;
        }
        public int Drop(string ownNumber)
        {
            return GetHandle(this.ctiService.ClearCall(this.ConvertNumberToE164(ownNumber)));
        }
        public int BlindTransfer(string ownNumber, string target)
        {
            return 0;
        }
        public int MakeCall(string ownNumber, string destination)
        {
            return GetHandle(this.ctiService.MakeCall(this.ConvertNumberToE164(ownNumber), destination));
        }
        public int MakeCall(string ownNumber, string destination, string fakedCallerNumber)
        {
            try
            {
                Logger.Debug("{0} ownNumber={1} destination={2}", Logger.GetMyFullName(), ownNumber, destination);
                // This overload alone is wrapped in try/catch, so any failure here, including a
                // null fakedCallerNumber reaching AddNumber, is logged and yields 0.
                return GetHandle(this.ctiService.MakeCallWithCallerId(this.ConvertNumberToE164(ownNumber), destination, AddNumber(fakedCallerNumber)));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return 0;
            }
        }
        /// <summary>
        /// Adds leading zeros: "123" becomes "0123" and then "00123"; "0123" skips the first step
        /// and also ends as "00123"; "00123" becomes "000123".
        /// </summary>
        private string AddNumber(string fakedCallerNumber)
        {
            if (!fakedCallerNumber.StartsWith("0"))
                fakedCallerNumber = "0" + fakedCallerNumber;

            return "0" + fakedCallerNumber;
        }
        /// <summary>
        /// Logs the error code, text and call id, then returns 0 whatever the outcome.
        /// </summary>
        private int GetHandle(CallIdResult callIdResult)
        {
            Logger.Debug("{0} ErrorCode={1} Text={2} CallId={3}", Logger.GetMyFullName(), callIdResult.ErrorCodeEnum, callIdResult.ResultText, callIdResult.CallId);
            return 0;
        }
        /// <summary>
        /// Returns the number unchanged; each service call passes the own number through here.
        /// </summary>
        private string ConvertNumberToE164(string number)
        {
            return number;
        }
        /// <summary>
        /// An existing entry for the same line is replaced, so each line holds at most one call
        /// object.
        /// </summary>
        public void AddCall(string line, object tapiCall)
        {
            if (callList.ContainsKey(line))
            {
                callList.Remove(line);
            }
            callList.Add(line, tapiCall);
        }
        /// <summary>
        /// Returns null when the line has no stored call; otherwise the entry is removed and
        /// returned, so a repeat call for that line returns null.
        /// </summary>
        public object RemoveCall(string line)
        {
            object result = null;

            if (callList.ContainsKey(line))
            {
                result = callList[line];
                callList.Remove(line);
            }
            return result;
        }
    }
}
