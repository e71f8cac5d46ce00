/*
 * Pairs a data check request with its response. On each read it derives three values from them:
 * the response handle, the round-trip time and the check mode.
 */
using System;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class DataCheckResponseEventArgs : EventArgs
    {
        private readonly DataCheckRequest checkRequest;
        private readonly DataCheckResponse checkResponse;

        public DataCheckResponseEventArgs(DataCheckRequest checkRequest, DataCheckResponse checkResponse)
        {
            this.checkRequest = checkRequest;
            this.checkResponse = checkResponse;
        }

        public DataCheckResponse CheckResponse
        {
            get {
                return checkResponse;
            }
        }

        public DataCheckRequest CheckRequest
        {
            get {
                return checkRequest;
            }
        }

        public string Handle
        {
            get {
                return checkResponse.Handle;
            }
        }

        /// <summary>
        /// The response's received time minus the request's sent time: a request sent at 10:00:00.2
        /// and answered at 10:00:01.5 gives 1.3 seconds. A null request or response throws on read.
        /// </summary>
        public TimeSpan ResponseTime
        {
            get {
                return checkResponse.ReceivedTime.Subtract(checkRequest.SentTime);
            }
        }

        public DataCheckMode DataCheckMode
        {
            get {
                return checkResponse.CheckResponseData.DataCheckMode;
            }
        }
    }
}
