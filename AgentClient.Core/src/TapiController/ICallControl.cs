using System;

namespace AgentClient.Core.TapiController;

/// <summary>
/// The interface TapiController.ICallControl contains all possible methods 
/// which could be invoked for a TapiController.AcdCall
/// </summary>
public interface ICallControl
{
    /// <summary>
    /// Sets a reference to an invoking TapiController.AcdCall
    /// </summary>
    AcdCall Call { set; }
    /// <summary>
    /// Answers an incoming TapiController.AcdCall
    /// </summary>
    /// <param name="callback">Callback method</param>
    void Answer(AsyncCallback callback);
    /// <summary>
    /// Starts a blind transfer for given target.
    /// </summary>
    /// <param name="target">Target for the blind transfer</param>
    /// <param name="countryCode">Countrycode of the target</param>
    /// <param name="callback">Callback method</param>
    /// <returns>Typically NULL</returns>
    IAsyncResult Transfer(string target, int countryCode, AsyncCallback callback);
    /// <summary>
    /// Starts a blind transfer for given callable line queue
    /// </summary>
    /// <param name="line">Target for the blind transfer</param>
    /// <param name="callback">Callback method</param>
    /// <returns>Typically NULL</returns>
    IAsyncResult Transfer(AcdLine line, AsyncCallback callback);
    /// <summary>
    /// Starts a blind transfer for given target TapiController.AcdCall
    /// </summary>
    /// <param name="destination">Target for the blind transfer</param>
    /// <param name="callback">Callback method</param>
    /// <returns>Typically NULL</returns>
    IAsyncResult Transfer(AcdCall destination, AsyncCallback callback);
    /// <summary>
    /// Starts a consulation transfer and setups for target a conference Call.
    /// </summary>
    IAsyncResult Conference(AcdCall destination, AsyncCallback callback);
    /// <summary>
    /// Adds a TapiController.AcdCall to an existing conference.
    /// </summary>
    /// <param name="destination">Existing TapiController.AcdCall</param>
    /// <param name="callback">Callback method</param>
    /// <returns>Typically NULL</returns>
    IAsyncResult AddToConference(AcdCall destination, AsyncCallback callback);
    /// <summary>
    /// Removes a TapiController.AcdCall to an existing conference.
    /// </summary>
    /// <param name="destination">Existing TapiController.AcdCall</param>
    /// <param name="callback">Callback method</param>
    /// <returns>Typically NULL</returns>
    IAsyncResult RemoveFromConference(AcdCall destination, AsyncCallback callback);
    /// <summary>
    /// Hold the TapiController.AcdCall.
    /// </summary>
    /// <param name="callback">Callback method</param>
    void Hold(AsyncCallback callback);
    /// <summary>
    /// Unholds the TapiController.AcdCall.
    /// </summary>
    /// <param name="callback">Callback method</param>
    void Unhold(AsyncCallback callback);
    /// <summary>
    /// Drops a TapiController.AcdCall.
    /// </summary>
    void Drop();
}
