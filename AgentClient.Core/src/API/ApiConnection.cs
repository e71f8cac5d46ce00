/*
 * Runs a loopback TCP server for the API protocol. A background thread accepts clients, each
 * client gets its own reading thread, and all reading threads feed one shared circular buffer
 * under a lock. Received bytes are cut into frames at the end marker and decoded into a header id
 * and a '|'-separated payload. ApiMessage.FabricateMessage turns each frame into a typed message,
 * which goes to the ApiMessageRouter. Send frames outgoing messages with ApiHeader and writes them
 * to the single client held in Client; setting Listen to false stops the listener, closes that
 * client and ends the accept loop.
 */
namespace AgentClient.Core.API
{
  using System.Globalization;

  using AgentClient.Core.Communication;
  using AgentClient.CrossCutting;
  using System;
  using System.Net;
  using System.Net.Sockets;
  using System.Reflection;
  using System.Text;
  using System.Threading;

  using AgentClient.CrossCutting.Logger;

  /// <summary>
  /// The Api Connection.
  /// </summary>
  internal class ApiConnection
  {
    #region Fields

    private readonly ApiMessageRouter apiMessageRouter;

    /// <summary>
    /// Collects bytes from every client thread until a complete frame is present; it is also the
    /// lock object for the whole receive path, so only one frame is parsed at a time.
    /// </summary>
    private readonly IBuffer readBuffer = new CircularBuffer(32767);

    /// <summary>
    /// Serializes Send, so two callers never interleave their frames on the stream.
    /// </summary>
    private readonly object outTransferringSyncAcd = new object();

    /// <summary>
    /// Holds the array filled by the most recent Read; every client thread assigns it, so it is
    /// only set and consumed inside the readBuffer lock.
    /// </summary>
    private byte[] buffer;

    private TcpListener tcpListener;

    private Thread listenThread;

    /// <summary>
    /// The client that Send writes to; it is replaced only when null or no longer connected, so
    /// replies go to this one client while every connected client can still deliver requests.
    /// </summary>
    private TcpClient client;

    /// <summary>
    /// Loop flag of ListenForClients; the listen thread checks it at least every 500 ms.
    /// </summary>
    private bool listen = false;

    private const string Separator = "|";

    /// <summary>
    /// Start and end markers as one-character strings, stripped from decoded text in
    /// ReadDataFromBuffer; frame splitting itself searches for the end byte directly.
    /// </summary>
    private readonly string startChar = Convert.ToChar(0x0F).ToString(CultureInfo.InvariantCulture);

    private readonly string endChar = Convert.ToChar(0x10).ToString(CultureInfo.InvariantCulture);
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiConnection"/> class.
    /// </summary>
    /// <param name="apiMessageRouter">
    /// The Api message router.
    /// </param>
    internal ApiConnection(ApiMessageRouter apiMessageRouter)
    {
      this.apiMessageRouter = apiMessageRouter;
      // Listening begins during construction, so ClientDisconnected can only be subscribed after
      // the server thread is already running.
      this.StartConnect();
    }

    #endregion

    #region Events

    /// <summary>
    /// Registered callback method, that is called if API Connection is lost.
    /// </summary>
    public event EventHandler ClientDisconnected;

    #endregion

    #region Properties

    /// <summary>
    /// Gets Client.
    /// </summary>
    internal TcpClient Client
    {
      get
      {
        return this.client;
      }
    }

    /// <summary>
    /// Sets Listen.
    /// </summary>
    internal bool Listen
    {
      set
      {
        try
        {
          this.listen = value;

          // Setting true only records the flag; setting false stops the listener, closes the
          // current client and aborts the listen thread, and any failure there is only logged.
          if (this.listen)
            return;

          this.tcpListener.Stop();

          this.client.Close();

          this.listenThread.Abort();
        }
        catch (Exception ex)
        {
          Logger.ErrorException(ex);
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Starts listener.
    /// </summary>
    private void StartConnect()
    {
      try
      {
        this.listen = true;

        IPAddress ipAddress = IPAddress.Parse("127.0.0.1");

        // Bound to the loopback address on port 7000, so only local processes can connect.
        this.tcpListener = new TcpListener(ipAddress, 7000);

        // TcpListener.Start is called on this new thread, in ListenForClients, not here.
        this.listenThread = new Thread(this.ListenForClients);

        this.listenThread.Start();

        Logger.Debug("{0}.{1} server startet", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);

      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Waits for Client-Connection.
    /// </summary>
    private void ListenForClients()
    {
      this.tcpListener.Start();

      while (this.listen)
      {
        // Polling Pending with a 500 ms sleep keeps AcceptTcpClient from blocking, so the loop
        // notices listen turning false within about half a second.
        if (!this.tcpListener.Pending())
        {
          Thread.Sleep(500);

          continue;
        }

        TcpClient newClient = this.tcpListener.AcceptTcpClient();

        Logger.Debug("{0}.{1} client connected", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);

        // Only the first client, or a new one after the current client has disconnected, becomes
        // the Send target; every client still gets a reader thread below.
        if (this.client == null || !this.client.Connected)
          this.client = newClient;

        // Every client Connection gets the own thread
        System.Threading.Thread t = new Thread(this.HandleClientComm);

        t.Start(newClient);
      }
    }

    /// <summary>
    /// Handles the Communication via TCP.
    /// </summary>
    /// <param name="clientToHandle">The Client to Handle.</param>
    private void HandleClientComm(object clientToHandle)
    {
      TcpClient tcpClient = (TcpClient)clientToHandle;

      NetworkStream networkStream = tcpClient.GetStream();

      // Each client thread reads up to 4096 bytes per call into its own array.
      byte[] receiveBuffer = new byte[4096];

      while (true)
      {
        int bytesRead;

        // Receive Data.
        try
        {
          bytesRead = networkStream.Read(receiveBuffer, 0, 4096);

          // Handle received Data.
          lock (this.readBuffer)
          {
            // Another client thread could overwrite the shared field between assignment and use,
            // so both happen under the same lock.
            this.buffer = receiveBuffer;
            this.HandleConnectionDataReceived(bytesRead);
          }
        }
        catch
        {
          // a socket error has occurred
          break;
        }

        // Read returns 0 when the peer closes; HandleConnectionDataReceived ignores that count,
        // then the loop ends and the client is closed.
        if (bytesRead == 0)
        {
          // the client has disconnected from the server
          break;
        }
      }

      tcpClient.Close();
    }

    /// <summary>
    /// Sends data with Api-Protocol. 
    /// </summary>
    /// <param name="message">
    /// The Api-Message with MessageId and Data.
    /// </param>
    internal void Send(ApiMessage message)
    {
      // The lock is held across framing and writing and is released in finally on every path.
      System.Threading.Monitor.Enter(this.outTransferringSyncAcd);

      try
      {
        if (FillDataCache(message))
        {
          // ATTENTION!!! first the DataCache must be filled, then bannerCache
          ApiHeader header = new ApiHeader(message.Id);
          message.Timestamp = DateTime.Now;

          // Fills the HeaderSize bytes that FillDataCache left empty at the front; both compute
          // the size from the same id string, so the header fits exactly. For example, id 12
          // yields start, '1', '2', '|'.
          Array.ConstrainedCopy(header.GetData(), 0, message.SendDataCache, 0, header.HeaderSize);

          Logger.Debug(
            "#{4} -{3} TX-> | Live-Channel | {2} send: {0} Bytes Data={1}",
            message.SendDataCache.Length,
            ApiMessage.GetLogAbleData(message.LastDataCache),
            message,
            "Api",
            (int)message.Id);

          // With no connected client the message is dropped and ClientDisconnected is raised
          // instead; the same event follows any exception while sending.
          if (this.Client != null && this.Client.Connected)
          {
            // Emit Data
            NetworkStream networkStream = this.Client.GetStream();
            networkStream.Write(message.SendDataCache, 0, message.SendDataCache.Length);
            networkStream.Flush();
          }
          else
          {
            // Inform listeners: Client is disconnected
            if (this.ClientDisconnected != null)
              this.ClientDisconnected(this, EventArgs.Empty);
          }
        }
      }
      catch (SocketException ex)
      {
        Logger.ErrorException(ex);

        // Inform listeners: Client is disconnected
        if (this.ClientDisconnected != null)
          this.ClientDisconnected(this, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);

        // Inform listeners: Client is disconnected
        if (this.ClientDisconnected != null)
          this.ClientDisconnected(this, EventArgs.Empty);
      }
      finally
      {
        Monitor.Exit(this.outTransferringSyncAcd);
      }
    }

    /// <summary>
    /// Prepares data for sending.
    /// </summary>
    /// <param name="message">
    /// The message.
    /// </param>
    /// <returns>
    /// The success.
    /// </returns>
    private static bool FillDataCache(ApiMessage message)
    {
      try
      {
        // The payload ends with the end marker; the start marker and the first '|' come from the
        // header, so Data holds only the fields after it.
        message.LastDataCache = $"{message.Data}{Convert.ToChar(0x10)}";

        byte[] lastDataCacheBytes = GlobalConstantValues.Encoding.GetBytes(message.LastDataCache);
        string messageId = ((int)message.Id).ToString(CultureInfo.InvariantCulture);
        // Mirrors ApiHeader.HeaderSize: the id's digits, counting a '-' sign, plus start marker
        // and separator. For example, Id 12 with Data "1|0" gives 4 header bytes plus 4 payload
        // bytes, 8 in all.
        int headerSize = messageId.Length + 2;

        message.SendDataCache = new byte[headerSize + lastDataCacheBytes.Length];

        Array.ConstrainedCopy(lastDataCacheBytes, 0, message.SendDataCache, headerSize, lastDataCacheBytes.Length);

        return true;
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
        return false;
      }
    }

    /// <summary>
    /// Handles received Data.
    /// </summary>
    /// <param name="sender"></param>
    private void HandleConnectionDataReceived(int sender)
    {
      // Monitor is re-entrant, so taking readBuffer again after HandleClientComm already holds it
      // does not block.
      Monitor.Enter(this.readBuffer);

      try
      {
        int packageSize = sender;

        // Zero or negative counts, such as the 0 from a closing peer, add nothing.
        if (packageSize <= 0)
          return;

        this.readBuffer.Write(this.buffer, 0, packageSize);

        this.ReadDataFromBuffer();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
        // A failure anywhere in parsing discards all buffered bytes, including any partial
        // following frame, so parsing restarts with the next data received.
        this.readBuffer.Reset();
      }
      finally
      {
        Monitor.Exit(this.readBuffer);
      }
    }

    /// <summary>
    /// Parses Data from Cache.
    /// </summary>
    private void ReadDataFromBuffer()
    {
      Monitor.Enter(this.readBuffer);

      try
      {
        // Drains the whole buffer, then writes back whatever follows the first end marker, so
        // afterwards the buffer holds only unparsed bytes.
        byte[] bufferedData = this.readBuffer.Read(this.readBuffer.Count);
        int endIndex = Array.IndexOf(bufferedData, (byte)0x10);

        if (endIndex < 0)
        {
          // Message not complete yet, keep it for the next read
          if (bufferedData.Length > 0)
            this.readBuffer.Write(bufferedData, 0, bufferedData.Length);
          return;
        }

        if (bufferedData.Length > endIndex + 1)
          this.readBuffer.Write(bufferedData, endIndex + 1, bufferedData.Length - endIndex - 1);

        // The frame copy includes the end byte; bytes before a start marker stay in the text, and
        // Replace removes markers wherever they occur.
        byte[] headerDataSource = new byte[endIndex + 1];
        Array.Copy(bufferedData, headerDataSource, endIndex + 1);

        string messageContent = GetMessageData(headerDataSource);

        // Remove Start- and End Chars
        messageContent = messageContent.Replace(this.startChar, string.Empty);
        messageContent = messageContent.Replace(this.endChar, string.Empty);

        // Line breaks are removed anywhere in the text, payload included.
        messageContent = messageContent.Replace("\r\n", "");

        // Find Separator
        int seperatorIndex = messageContent.IndexOf(Separator, StringComparison.Ordinal);
        string headerData;
        string messageData;

        if (seperatorIndex < 0)
        {
          headerData = messageContent;

          // it could be that there is no data in this message. For example ApiAnableToSetReadyRequest has no data
          messageData = string.Empty;
        }
        else
        {
          // Split into headerdata and messagedata
          headerData = messageContent.Substring(0, seperatorIndex);

          // Afterwards you have the message Data without a separator as first character
          messageData = messageContent.Substring(seperatorIndex + 1);
        }

        // Create Header instance
        ApiHeader apiHeader = new ApiHeader(headerData);

        // A failure to build or route one message is logged and does not stop parsing of later
        // frames from the same read.
        try
        {
          // Dispatch to Factory
          ApiMessage message = ApiMessage.FabricateMessage(apiHeader, messageData);

          // Dispatch to Router
          this.apiMessageRouter.HandleMessage(message);
        }
        catch (Exception ex)
        {
          Logger.ErrorException(ex);
        }

        // Parse further complete messages from the same read
        if (Array.IndexOf(bufferedData, (byte)0x10, endIndex + 1) >= 0)
          this.ReadDataFromBuffer();
      }
      finally
      {
        Monitor.Exit(this.readBuffer);
      }
    }

    /// <summary>
    /// Gets LastAppDataCache.
    /// </summary>
    private static string GetMessageData(byte[] content)
    {
      // Uses the same GlobalConstantValues.Encoding that FillDataCache uses to encode.
      return GlobalConstantValues.Encoding.GetString(content);
    }
    #endregion
  }
}
