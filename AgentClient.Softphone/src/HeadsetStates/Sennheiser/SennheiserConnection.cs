/*
 * Talks to a local HTTP service for the headset: each command is a JSON body sent to the fixed url
 * plus a target path, and the outcome is reduced to a Response. A successful Login starts a
 * one-second timer whose handler polls CallEvents and turns reported events into the base class's
 * mute, accept or end notifications. Logout sends DELETE to the login target and stops that poll.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Timers;

using AgentClient.Softphone.HeadsetStates;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  public class SennheiserConnection : HeadsetConnection {
    private const string logInAndOutTarget = "Login-Logout";
    private const string callsTarget = "Call";
    private const string muteTarget = "Mute";
    private const string callEventsTarget = "CallEvents";
    private const string logFormat = "{0}{1}:{2}'{3}' -> {4}:'{5}'";
    /// <summary>
    /// Local call id counter. StartCall, Mute and Unmute each advance it, and StartCall sends and
    /// returns the advanced value.
    /// </summary>
    private int currentCallId;
    /// <summary>
    /// Exists only between a successful Login and a successful Logout; CheckForEvents returns at
    /// once while it is null.
    /// </summary>
    private Timer eventTimer;
    private static readonly string url = "http://127.0.0.1:41085/Sennheiser/CallController/ClientPremium0815/";

    /// <summary>
    /// The base constructor has already called Login before this body runs, so the counter is set
    /// to 1 after the login request and after any timer it started.
    /// </summary>
    public SennheiserConnection() {
      currentCallId = 1;
    }

    protected override void CheckForEvents(object sender, ElapsedEventArgs e) {
      if (eventTimer == null)
        return;
      // The timer is stopped while the request runs so that slow responses do not overlap. The
      // restart runs even if deserialization or a handler throws.
      eventTimer.Stop();
      try {
        Response result = this.SendGet(callEventsTarget);
        if(result.IsValid) {
          EventListJson json = Newtonsoft.Json.JsonConvert.DeserializeObject<EventListJson>(result.Value);
          // A payload without a CallEvents list throws here, and the finally block still restarts
          // the timer. Events are applied in list order, so a mute then an unmute in one poll ends
          // unmuted.
          foreach(var eventElement in json.CallEvents) {
            switch (eventElement.Event) {
              case "MuteSoftphone":
                HandleMuteStateChanged(true);
                break;
              case "UnmuteSoftphone":
                HandleMuteStateChanged(false);
                break;
              case "InCallAccepted":
                HandleCallAccepted();
                break;
              case "CallEnded":
                HandleCallEnded();
                break;
              // Hook changes and unknown event names produce no notification.
              case "OffHook":
                break;
              case "OnHook":
                break;
              default:
                break;
            }
          }
        }
      } finally {
        eventTimer.Start();
      }
    }

    private enum HttpMethod
    {
      POST
     ,DELETE
     ,GET
     ,PUT
    }

    /// <summary>
    /// Maps each of the four enum values to its verb. Any other value is logged and yields an empty
    /// string.
    /// </summary>
    private string HttpMethodToString(HttpMethod method) {
      var result = "";
      switch (method) {
        case HttpMethod.POST:
          result="POST";
          break;
        case HttpMethod.DELETE:
          result="DELETE";
          break;
        case HttpMethod.GET:
          result="GET";
          break;
        case HttpMethod.PUT:
          result="PUT";
          break;
        default:
          CrossCutting.Logger.Logger.WarnM("Not Implemented: {0}", method);
          break;
      }
      return result;
    }
      
    /// <summary>
    /// Uses a JSON content type, the process's default credentials and 2000 ms limits on getting
    /// the response and on stream reads. A stalled call can therefore outlast the 1000 ms poll
    /// interval.
    /// </summary>
    private HttpWebRequest PrepareSend(string target,HttpMethod method) {
      var request              = (HttpWebRequest)WebRequest.Create(url + target);
      request.ContentType      = "text/json";
      request.Method           = HttpMethodToString(method);
      request.ReadWriteTimeout = 2000;
      request.Timeout          = 2000;
      request.Credentials      = CredentialCache.DefaultCredentials;
      return request;
    }

    /// <summary>
    /// Returns the UTF-8 body as a valid Response only for status OK. A non-OK status calls Logout.
    /// Any exception is logged and yields Invalid, and the response is closed on every path.
    /// </summary>
    private Response SendGet(string target) {
      Response result = Response.Invalid();
      WebResponse webResponse = null;
      try {
        var request = PrepareSend(target, HttpMethod.GET);
        webResponse = request.GetResponse();
        var httpResponse = webResponse as HttpWebResponse;
        if (httpResponse != null) {
          if (httpResponse.StatusCode == HttpStatusCode.OK) {
            var responseReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
            var responseString = responseReader.ReadToEnd();
            responseReader.Close();
            result = new Response(responseString);
          } else {
            CrossCutting.Logger.Logger.TraceM(logFormat, url, target, "GET", "", httpResponse.StatusCode, "");
            result = Response.Invalid();
            Logout();
          }
        }
      }
      catch (System.Exception ex) {
        CrossCutting.Logger.Logger.Error       (logFormat, url, target, "GET", "", "ERROR", ex.ToString());
        result = Response.Invalid();
      }
      finally {
        if (webResponse != null) {
          webResponse.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only the status counts here: OK gives Valid with an empty Value, and the response body is
    /// not read. GET requests go to SendGet, which ignores content and logExceptions.
    /// </summary>
    private Response Send(string target, HttpMethod method, string content, bool logExceptions = true) {
      if(method == HttpMethod.GET) {
        return SendGet(target);
      }
      Response result = Response.Invalid();
      WebResponse webResponse = null;
      try {
        var request = PrepareSend(target,method);
        var data = Encoding.ASCII.GetBytes(content);
        request.ContentLength = data.Length;
        Stream reqStream = request.GetRequestStream();
        reqStream.Write(data, 0, data.Length);
        reqStream.Close();
        webResponse = request.GetResponse();
        var httpResponse = webResponse as HttpWebResponse;
        if (httpResponse != null) {
          CrossCutting.Logger.Logger.TraceM(logFormat, url, target, method, content, httpResponse.StatusCode, "");

          if (httpResponse.StatusCode == HttpStatusCode.OK) {
            result = Response.Valid();
          }
          else {
            result = Response.Invalid();
          }
        }
      }
      catch (System.Exception ex) {
          if(logExceptions)
            CrossCutting.Logger.Logger.Error(logFormat, url, target, method, content, "ERROR", ex.ToString());
          result = Response.Invalid();
      }
      finally {
        if (webResponse != null) {
          webResponse.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Passing logExceptions false means an unreachable service logs only the "no connection" line.
    /// The timer is created once, so a repeated successful login keeps the existing timer.
    /// </summary>
    protected override bool Login() {
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new SennheiserSettingsJson() );
      var result = Send(logInAndOutTarget, HttpMethod.POST, jsonString, false);
      if (result.IsValid) {
        CrossCutting.Logger.Logger.InfoM("ok");
        if(eventTimer == null) {
          eventTimer = new Timer(1000);
          eventTimer.Elapsed += CheckForEvents;
          eventTimer.Start();
        }
      } else {
        CrossCutting.Logger.Logger.InfoM("no connection");
      }
      return result.IsValid;
    }

    /// <summary>
    /// If the DELETE fails, the timer keeps running and polling continues; Connected is not changed
    /// here.
    /// </summary>
    protected override bool Logout() {
      CrossCutting.Logger.Logger.DebugM("");
      var result = Send(logInAndOutTarget, HttpMethod.DELETE, "{}", true);

      if (result.IsValid && (eventTimer != null)) {
        eventTimer.Stop();
        eventTimer.Elapsed -= CheckForEvents;
        eventTimer = null;
      }
      return result.IsValid;
    }

    /// <summary>
    /// The counter advances before sending, so a failed POST still uses up an id. Starting at 1,
    /// the first call posts 2 and returns 2; on failure it returns 0 and the next call posts 3.
    /// </summary>
    public override int StartCall() {
      CrossCutting.Logger.Logger.DebugM("");
      currentCallId ++;
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new CallJson(currentCallId));
      var result = Send(callsTarget, HttpMethod.POST, jsonString, true);
      if (result.IsValid) {
          return currentCallId;
      }
      return 0;
    }

    /// <summary>
    /// The given id is sent unchanged; the result only reflects whether the service answered OK.
    /// </summary>
    public override bool AcceptCall(int callId) {
      CrossCutting.Logger.Logger.DebugM("callId: " + callId);
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new CallJson(callId));
      var result = Send(callsTarget, HttpMethod.PUT, jsonString, true);
      return result.IsValid;
    }

    public override bool EndCall(int callId) {
      CrossCutting.Logger.Logger.DebugM("callId: " + callId);
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new CallJson(callId));
      var result = Send(callsTarget, HttpMethod.DELETE, jsonString, true);
      return result.IsValid;
    }

    /// <summary>
    /// Mute and Unmute also advance currentCallId, so each one makes the next StartCall id skip a
    /// number.
    /// </summary>
    public override bool Mute() {
      CrossCutting.Logger.Logger.DebugM("");
      currentCallId++;
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new EventJson("MuteHeadset"));
      var result = Send(muteTarget, HttpMethod.PUT, jsonString, true);
      return result.IsValid;
    }

    public override bool Unmute() {
      CrossCutting.Logger.Logger.DebugM("");
      currentCallId++;
      var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject( new EventJson("UnmuteHeadset"));
      var result = Send(muteTarget, HttpMethod.PUT, jsonString, true);
      return result.IsValid;
    }
  }
}
