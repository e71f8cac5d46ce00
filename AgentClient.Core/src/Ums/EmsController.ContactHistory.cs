/*
 * Fetches contact-history entries from a REST endpoint over emsConnection, searching by a mail
 * address, a phone number or several mail addresses, and turns the reply into CallHistoryEntry
 * lists. Each query appends channel and AllAddress parameters to TransManEndpoint_ContactHistory,
 * sends the URL through DoGetRestRequest, and repeats only when a WebException is thrown, for at
 * most three attempts. The mail-only queries share the lastsearchMailAdress field so that the same
 * address is not searched twice in a row. A non-empty reply goes to BuildListFromHistoryResponse;
 * a disconnected link, an empty reply or an exception gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums
{
  public partial class EmsController : UmsInboundController, IDisposable
  {
    /// <summary>
    /// Hands the address and number to the multi-channel query and copies its sequence into a List.
    /// </summary>
    internal List<CallHistoryEntry> GetContactHistory(string mailaddress, string phonenumber, string subject = "", string direction = "")
    {
      return GetContactHistoryForEmsChannel(mailaddress, phonenumber).ToList();
    }

    /// <summary>
    /// get Transaction from TransMan cupport
    /// </summary>
    /// <param name="mailaddress">Mailaddress</param>
    private List<CallHistoryEntry> GetContactHistoryForEmail(string mailaddress, string subject = "", string direction = "")
    {
      try
      {
        // The ?. keeps this log line from throwing when emsConnection is null, but the IsConnected
        // check below dereferences it directly.
        Logger.DebugM("Mailaddress: '{0}', IsConnected={1}", mailaddress.ToStringOrNull(), emsConnection?.IsConnected);

        // An address that IsMailAddress rejects gives an empty list without any request.
        if (!IsMailAddress(mailaddress, false))
        {
          return new List<CallHistoryEntry>();
        }

        if (!emsConnection.IsConnected)
        {
          return new List<CallHistoryEntry>();
        }

        int counter = 0;
        string response = string.Empty;


        if (!string.IsNullOrEmpty(mailaddress))
        {
          // A repeat of the previous address returns null rather than an empty list, so callers
          // must handle null.
          if (mailaddress == lastsearchMailAdress)
          {
            return null;
          }
          else
          {
            // The address is stored before the request, so the next call with it returns null even
            // if this request fails.
            lastsearchMailAdress = mailaddress;

            // The loop repeats only after a WebException. A non-empty reply ends it through the
            // loop condition, and an empty reply makes DoGetRestRequest return true, which reaches
            // the break. After three exceptions, counter steps from 0 to 3 and the loop ends.
            while (string.IsNullOrEmpty(response) && counter < 3)
            {
              try
              {
                string endPointUrl = TransManEndpoint_ContactHistory;
                endPointUrl += "?channel=mail";
                if (!string.IsNullOrEmpty(mailaddress))
                {
                  endPointUrl = endPointUrl + "&AllAddress=" + mailaddress;
                }

                if (!string.IsNullOrEmpty(subject))
                {
                  endPointUrl = endPointUrl + "&Subject=" + subject;
                }

                if (!string.IsNullOrEmpty(direction))
                {
                  endPointUrl = endPointUrl + "&Direction=" + direction;
                }

                string value = string.Concat(endPointUrl);
                if (DoGetRestRequest(value, out response))
                {
                  break;
                }
              }
              catch (WebException ee)
              {
                Logger.ErrorException("RequestCounter: " + counter, ee);
                counter++;
                // RestLastMailSearech is called after every failed attempt before the next try.
                RestLastMailSearech();
              }
            }
          }
        }

        // An empty response here means all three attempts threw, the single reply was empty, or
        // the address was null or empty.
        if (string.IsNullOrEmpty(response))
        {
          return new List<CallHistoryEntry>();
        }

        return this.BuildListFromHistoryResponse(response);
      }
      catch (Exception eee)
      {
        // Any other exception, including one from parsing, is logged, and the method then falls
        // through to the empty list.
        Logger.ErrorException(eee);
      }

      return new List<CallHistoryEntry>();
    }

    private IEnumerable<CallHistoryEntry> GetContactHistoryForEmsChannel(string mailaddress, string phonenumber)
    {
      try
      {
        // Unlike the mail-only queries, this one asks for four channels at once and keeps no
        // last-search state.
        string channel = "mail,dataset,chat,whatsapp"; // multiple channels are separated by ","

        Logger.Debug("#{0} {1} mailaddress='{2}' channel={3} ", 404, Logger.GetMyFullName(), mailaddress, channel);

        if (!emsConnection.IsConnected)
        {
          return new List<CallHistoryEntry>();
        }

        int counter = 0;
        string response = string.Empty;


        // The mail address is tried first, and the phone number is used only as a fallback.
        if (!string.IsNullOrEmpty(mailaddress))
        {
          while (string.IsNullOrEmpty(response) && counter < 3)
          {
            try
            {
              string endPointUrl = TransManEndpoint_ContactHistory;
              endPointUrl += "?channel=" + channel;
              if (!string.IsNullOrEmpty(mailaddress))
              {
                endPointUrl = endPointUrl + "&AllAddress=" + mailaddress;
                string value = string.Concat(endPointUrl);
                DoGetRestRequest(value, out response);
              }

              // The loop stops after one request whatever it returned; only a thrown WebException
              // skips this line and costs an attempt.
              break;
            }
            catch (WebException ee)
            {
              Logger.ErrorException("RequestCounter: " + counter, ee);
              counter++;
            }
          }
        }

        //telefonnummer
        if (!string.IsNullOrEmpty(phonenumber) && string.IsNullOrEmpty(response))
        {
          // counter carries over from the mail loop, so after three mail exceptions it is already
          // 3 and no phone request is sent. The phone number is tried when the mail address is
          // empty or its reply was empty.
          while (string.IsNullOrEmpty(response) && counter < 3)
          {
            try
            {
              string endPointUrl = TransManEndpoint_ContactHistory;
              endPointUrl += "?channel=" + channel;
              if (!string.IsNullOrEmpty(phonenumber))
              {
                endPointUrl = endPointUrl + "&AllAddress=" + phonenumber;
                string value = string.Concat(endPointUrl);
                DoGetRestRequest(value, out response);
              }

              break;
            }
            catch (WebException ee)
            {
              Logger.ErrorException("RequestCounter: " + counter, ee);
              counter++;
            }
          }
        }


        if (string.IsNullOrEmpty(response))
        {
          return new List<CallHistoryEntry>();
        }

        return this.BuildListFromHistoryResponse(response);
      }
      catch (Exception eee)
      {
        Logger.ErrorException(eee);
      }

      return new List<CallHistoryEntry>();
    }

    /// <summary>
    /// get Transaction from TransMan cupport
    /// </summary>
    /// <param name="mailaddresses">Mailaddresses</param>
    internal List<CallHistoryEntry> GetContactHistoryForEmailAddresses(IEnumerable<string> mailaddresses)
    {
      if (emsConnection.IsConnected)
      {
        try
        {
          // The addresses are merged into one string, which serves both as the AllAddress value
          // and as the repeat-search key.
          string combinedMailaddresses = CombineEmailAddresses(mailaddresses);
          if (!string.IsNullOrEmpty(combinedMailaddresses))
          {
            Logger.Debug("#{0} {1} {2}", 404, Logger.GetMyFullName(), combinedMailaddresses);
            int counter = 0;
            string response = string.Empty;

            // Repeating the last combined search logs this and returns an empty list, unlike the
            // single-address query, which returns null.
            if (combinedMailaddresses == lastsearchMailAdress)
            {
              Logger.InfoM("Do not repeat search for '{0}'", lastsearchMailAdress);
              return new List<CallHistoryEntry>();
            }

            lastsearchMailAdress = combinedMailaddresses;
            while (string.IsNullOrEmpty(response) && counter < 3)
            {
              try
              {
                string endPointUrl = TransManEndpoint_ContactHistory;
                endPointUrl += "?channel=mail";
                endPointUrl = endPointUrl + "&AllAddress=" + combinedMailaddresses;
                string value = string.Concat(endPointUrl);
                if (DoGetRestRequest(value, out response))
                {
                  break;
                }
              }
              catch (WebException ee)
              {
                Logger.ErrorException("RequestCounter: " + counter, ee);
                counter++;
                RestLastMailSearech();
              }
            }

            if (!string.IsNullOrEmpty(response))
            {
              return BuildListFromHistoryResponse(response);
            }
          }
          else
          {
            // With no usable combined address, the last-search state is passed to
            // RestLastMailSearech, and the method returns the empty list below.
            RestLastMailSearech();
          }
        }
        catch (Exception ee)
        {
          Logger.ErrorException(ee);
        }
      }
      return new List<CallHistoryEntry>();
    }

    /// <summary>
    /// Returns true when Send yields null or an empty string and false when it yields text; the
    /// text is passed out through responseValue in both cases.
    /// </summary>
    private bool DoGetRestRequest(string endPoint, out string responseValue)
    {
      responseValue = emsConnection.Send(endPoint, RestMethod.GET, null, null);
      if (string.IsNullOrEmpty(responseValue))
      {
        return true;
      }

      return false;
    }
  }
}
