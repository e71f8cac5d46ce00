/*
 * Holds one client connection profile: customer identity, two server host/port pairs, proxy
 * settings, service, layout and download config ids, and converts it to and from
 * semicolon-separated strings. Address setters pass values through MakeCleanHost, so dotted
 * numeric addresses are stored in normalized form. When UseWsConfig is true, ServerAddress1
 * returns a WebSocket URL derived by GetWsConfig, which looks up the stored host and port in an
 * embedded XML table. GetWsConfig switches UseWsConfig back to false whenever no URL can be built,
 * so reading the URL properties can change what ServerAddress1 returns next. Serialize clears
 * UseWsConfig first so the stored string keeps the raw address.
 */
namespace AgentClient.Core.Communication
{
  using System;
  using System.Text;
  using AgentClient.Core.Enums;
  using System.Xml;
  using AgentClient.CrossCutting.Logger;

  /// <summary>
  /// The Serializable attribute covers runtime serialization of the fields; it is separate from the
  /// semicolon format written by Serialize and read by Deserialize.
  /// </summary>
  [Serializable]
  public class ClientInitData : IClientInitData
  {
    private string customerName;
    private int customerId;
    /// <summary>
    /// Either a host or IP address, or an absolute URI; IsWsConfig tells the two cases apart by
    /// testing only this field.
    /// </summary>
    private string serverAddress1;
    /// <summary>
    /// Raw second address; WsUrl2 returns it unchanged when serverAddress1 is already an absolute
    /// URI.
    /// </summary>
    private string serverAddress2;
    /// <summary>
    /// Normalized by MakeCleanHost on set and trimmed on every read through ProxyAddress.
    /// </summary>
    private string proxyAddress;
    private short serverPort1;
    private short serverPort2;
    private short proxyPort;
    private bool useProxy;
    private bool useHttp;
    private Service service;
    /// <summary>
    /// Written only by SerializeDataForWebservice; Serialize and Deserialize do not carry it.
    /// </summary>
    private ServiceProviderLayouts layout;
    private int blendingDownloadConfigId;
    private int clientDownloadConfigId;
    private string downloadHash;
    private string wsUrl;

    public string CustomerName
    {
      get
      {
        return this.customerName;
      }

      set
      {
        this.customerName = value;
      }
    }

    public int CustomerId
    {
      get
      {
        return this.customerId;
      }

      set
      {
        this.customerId = value;
      }
    }

    /// <summary>
    /// Builds the primary WebSocket URL from serverAddress1 and serverPort1 unless serverAddress1
    /// is already an absolute URI, in which case that URI is returned as stored.
    /// </summary>
    public string WsUrl1
    {
      get
      {
        if (!this.IsWsConfig)
        {
          // Each read calls GetWsConfig, which reparses the XML table and may set UseWsConfig to
          // false as a side effect.
          var wsUrl1 = this.GetWsConfig(this.serverAddress1, this.serverPort1.ToString(), false);

          // If the primary lookup produced no wss URL (GetWsConfig then returns the raw address)
          // but the backup lookup did, the backup URL is used instead. WsUrl2 is only evaluated
          // when the first test is true, because the && short-circuits.
          if (!wsUrl1.ToLower().StartsWith("wss") && this.WsUrl2.ToLower().StartsWith("wss"))
            return this.WsUrl2;
          else
            return wsUrl1;
        }
        else
        {
          return this.serverAddress1;
        }
      }
    }

    /// <summary>
    /// Backup URL: GetWsConfig with secondUrl set adds "-backup" to the first host label and raises
    /// any explicit port by one; when serverAddress1 is a URI, the stored second address or an
    /// empty string is returned.
    /// </summary>
    public string WsUrl2
    {
      get
      {
        if (!this.IsWsConfig)
          return this.GetWsConfig(this.serverAddress2, this.serverPort2.ToString(), true);
        else if (this.serverAddress2 != null)
          return this.serverAddress2;
        else
          return string.Empty;
      }
    }

    /// <summary>
    /// While UseWsConfig is true, callers get the derived WebSocket URL; otherwise they get the
    /// stored host. Reading it with UseWsConfig true can itself set UseWsConfig to false inside
    /// GetWsConfig.
    /// </summary>
    public string ServerAddress1
    {
      get
      {
        if (this.UseWsConfig)
          return this.WsUrl1;
        else
          return this.serverAddress1;
      }

      set
      {
        this.serverAddress1 = MakeCleanHost(value);
      }
    }

    public string ServerAddress2
    {
      get
      {
        return this.serverAddress2;
      }

      set
      {
        this.serverAddress2 = MakeCleanHost(value);
      }
    }

    public string ProxyAddress
    {
      get
      {
        // Trims on read and writes the trimmed value back, so later reads return it already
        // trimmed.
        if (!string.IsNullOrEmpty(this.proxyAddress))
          this.proxyAddress = this.proxyAddress.Trim();

        return this.proxyAddress;
      }

      set
      {
        this.proxyAddress = MakeCleanHost(value);
      }
    }

    public short ServerPort1
    {
      get
      {
        return this.serverPort1;
      }

      set
      {
        this.serverPort1 = value;
      }
    }

    public short ServerPort2
    {
      get
      {
        return this.serverPort2;
      }

      set
      {
        this.serverPort2 = value;
      }
    }

    public short ProxyPort
    {
      get
      {
        return this.proxyPort;
      }

      set
      {
        this.proxyPort = value;
      }
    }

    public bool UseProxy
    {
      get
      {
        return this.useProxy;
      }

      set
      {
        this.useProxy = value;
      }
    }

    public bool UseHttp
    {
      get
      {
        return this.useHttp;
      }

      set
      {
        this.useHttp = value;
      }
    }

    public Service Service
    {
      get
      {
        return this.service;
      }

      set
      {
        this.service = value;
      }
    }

    public ServiceProviderLayouts Layout
    {
      get
      {
        return this.layout;
      }

      set
      {
        this.layout = value;
      }
    }

    public int ClientDownloadConfigId
    {
      get
      {
        return this.clientDownloadConfigId;
      }

      set
      {
        this.clientDownloadConfigId = value;
      }
    }

    public int BlendingDownloadConfigId
    {
      get
      {
        return this.blendingDownloadConfigId;
      }

      set
      {
        this.blendingDownloadConfigId = value;
      }
    }

    /// <summary>
    /// Combines customer id and client config id with a semicolon, e.g. ids 42 and 7 give "42;7".
    /// </summary>
    public string UniqueId
    {
      get
      {
        return this.customerId + ";" + this.clientDownloadConfigId;
      }
    }

    /// <summary>
    /// Yields e.g. "Name (SomeService), HTTP, Proxy"; the suffixes appear only when the matching
    /// flags are set, in that order.
    /// </summary>
    public string Description
    {
      get
      {
        StringBuilder description = new StringBuilder(string.Format("{0} ({1})", this.CustomerName, this.Service));

        if (this.UseHttp)
          description.Append(", HTTP");

        if (this.useProxy)
          description.Append(", Proxy");

        return description.ToString();
      }
    }

    public string DownloadHash
    {
      get
      {
        return this.downloadHash;
      }

      set
      {
        this.downloadHash = value;
      }
    }

    public int RowIndex
    {
      get;
      set;
    }

    /// <summary>
    /// When true, ServerAddress1 returns WsUrl1 instead of the stored host. GetWsConfig and
    /// Serialize set it to false.
    /// </summary>
    public bool UseWsConfig
    {
      get;
      set;
    }

    /// <summary>
    /// True only when serverAddress1 parses as an absolute, well-formed URI; any exception from the
    /// check counts as false.
    /// </summary>
    private bool IsWsConfig
    {
      get
      {
        try
        {
          return Uri.IsWellFormedUriString(this.serverAddress1, UriKind.Absolute);
        }
        catch
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Argument {10} (service) is printed first; the second "Proxy=" label shows the useProxy flag
    /// ({8}), not an address. Raw fields are used, so no WebSocket lookup happens here.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{10} {0} ({1}) Server1={2}:{3} Server2={4}:{5} Proxy={6}:{7}, Proxy={8}, Http:{9}, Config id={11}, Blending config id={12}",
      this.customerName,
      this.customerId,
      this.serverAddress1,
      this.serverPort1,
      this.serverAddress2,
      this.serverPort2,
      this.proxyAddress,
      this.proxyPort,
      this.useProxy,
      this.useHttp,
      this.service,
      this.ClientDownloadConfigId,
      this.BlendingDownloadConfigId);
    }

    /// <summary>
    /// Reads the positional layout written by Serialize: 0 name, 1 id, 2 and 3 first address and
    /// port, 4 and 5 second address and port, 6 and 7 proxy address and port, 8 HTTP flag, 9 proxy
    /// flag, 10 service, 11 client config id, 13 hash, 14 blending config id. Index 12 is written
    /// empty and not read. Layout, RowIndex and UseWsConfig keep their defaults.
    /// </summary>
    public static ClientInitData Deserialize(string serializedData)
    {
      var data = new DataItems(serializedData.Split(';'));
      var ret = new ClientInitData();
      ret.CustomerName = data[0].GetString(string.Empty);
      ret.CustomerId = data[1].GetInt(0);
      // Goes through the property setter, so MakeCleanHost normalizes the address on the way in;
      // the same holds for the second and proxy addresses.
      ret.ServerAddress1 = data[2].GetString(string.Empty);
      ret.ServerPort1 = data[3].GetShort(0);
      ret.ServerAddress2 = data[4].GetString(string.Empty);
      ret.ServerPort2 = data[5].GetShort(0);
      ret.ProxyAddress = data[6].GetString(string.Empty);
      ret.ProxyPort = data[7].GetShort(0);
      ret.UseHttp = data[8].GetBool(false);
      ret.UseProxy = data[9].GetBool(false);

      // A profile that uses the proxy is forced onto HTTP, so "0" at index 8 with "1" at index 9
      // is read back with UseHttp true.
      if (ret.UseProxy && !ret.UseHttp)
        ret.UseHttp = true;

      // The value 1 passed to GetInt is the fallback service value used for this position.
      ret.Service = (Service)data[10].GetInt(1);
      ret.ClientDownloadConfigId = data[11].GetInt(0);
      ret.DownloadHash = data[13].GetString(string.Empty);
      ret.BlendingDownloadConfigId = data[14].GetInt(0);

      return ret;
    }

    /// <summary>
    /// Writes fifteen fields, each followed by ';', in the order Deserialize reads them. Changing
    /// the order or dropping the empty field at index 12 shifts every later index on the reading
    /// side.
    /// </summary>
    public static string Serialize(ClientInitData initData)
    {
      // Clearing the flag on the passed object makes ServerAddress1 below return the stored host
      // instead of the derived WebSocket URL; the caller's object keeps UseWsConfig false
      // afterwards.
      initData.UseWsConfig = false;

      StringBuilder serializedData = new StringBuilder();
      serializedData.Append(initData.CustomerName + ";");
      serializedData.Append(initData.CustomerId.ToString("d") + ";");
      serializedData.Append(initData.ServerAddress1 + ";");
      serializedData.Append(initData.ServerPort1.ToString("d") + ";");
      serializedData.Append(initData.ServerAddress2 + ";");
      serializedData.Append(initData.ServerPort2.ToString("d") + ";");
      serializedData.Append(initData.ProxyAddress + ";");
      serializedData.Append(initData.ProxyPort.ToString("d") + ";");
      serializedData.Append((initData.UseHttp ? "1" : "0") + ";");
      serializedData.Append((initData.UseProxy ? "1" : "0") + ";");
      serializedData.Append(((int)initData.Service).ToString("d") + ";");
      serializedData.Append(initData.ClientDownloadConfigId.ToString("d") + ";");
      // Empty placeholder at index 12 keeps DownloadHash at 13 and the blending id at 14, where
      // Deserialize expects them.
      serializedData.Append(";");
      serializedData.Append(initData.DownloadHash + ";");
      serializedData.Append(initData.BlendingDownloadConfigId + ";");
      return serializedData.ToString();
    }

    /// <summary>
    /// Differs from Serialize: starts with "0;", then the layout number and a '|' before the name,
    /// omits the empty index 12 and the blending config id, and ends with the hash without a
    /// trailing ';'. With layout 2 and name "X" it begins "0;2|X;".
    /// </summary>
    public string SerializeDataForWebservice()
    {
      StringBuilder serializedData = new StringBuilder();
      serializedData.Append("0;");
      serializedData.Append(((int)this.layout).ToString("d") + "|");
      serializedData.Append(this.CustomerName + ";");
      serializedData.Append(this.CustomerId.ToString("d") + ";");
      // Read through the getter without clearing UseWsConfig, so if that flag is true the derived
      // WebSocket URL is sent instead of the stored host.
      serializedData.Append(this.ServerAddress1 + ";");
      serializedData.Append(this.ServerPort1.ToString("d") + ";");
      serializedData.Append(this.ServerAddress2 + ";");
      serializedData.Append(this.ServerPort2.ToString("d") + ";");
      serializedData.Append(this.ProxyAddress + ";");
      serializedData.Append(this.ProxyPort.ToString("d") + ";");
      serializedData.Append((this.UseHttp ? "1" : "0") + ";");
      serializedData.Append((this.UseProxy ? "1" : "0") + ";");
      serializedData.Append(((int)this.Service).ToString("d") + ";");
      serializedData.Append(this.ClientDownloadConfigId.ToString("d") + ";");

      serializedData.Append(this.DownloadHash);
      return serializedData.ToString();
    }

    /// <summary>
    /// Requires name, nonzero customer id, and both addresses with nonzero ports; proxy, service
    /// and config ids are not checked. ServerAddress1 is read through its getter, so with
    /// UseWsConfig true this runs a table lookup.
    /// </summary>
    public bool ContainsValidData()
    {
      if (string.IsNullOrEmpty(this.CustomerName))
        return false;

      if (this.CustomerId == 0)
        return false;

      if (string.IsNullOrEmpty(this.ServerAddress1))
        return false;

      if (this.ServerPort1 == 0)
        return false;

      if (string.IsNullOrEmpty(this.ServerAddress2))
        return false;

      if (this.ServerPort2 == 0)
        return false;

      return true;
    }

    /// <summary>
    /// Rebuilds a value of exactly four dot-separated parts through integer conversion, dropping
    /// leading zeros. Anything else, including host names, URIs and null, is returned unchanged.
    /// </summary>
    private static string MakeCleanHost(string host)
    {
      try
      {
        if (host != null)
        {
          string[] hostSegs = host.Split('.');
          if (hostSegs.Length == 4)
          {
            int[] hostInts = new int[4];
            for (int n = 0; n < 4; n++)
            {
              // A part that does not parse, such as "a" or an empty part, throws here; the catch
              // below then returns the input unchanged, e.g. "my.host.example.org" stays as it
              // was.
              hostInts[n] = Convert.ToInt32(hostSegs[n]);
            }

            return string.Format("{0}.{1}.{2}.{3}", hostInts[0], hostInts[1], hostInts[2], hostInts[3]);
          }
        }

        return host;
      }
      catch
      {
        return host;
      }
    }

    private string GetWsConfig(string serverAddress, string serverPort, bool secondUrl = false)
    {
      // Starts with the raw address, so every failure path below returns the caller's input rather
      // than a partial URL.
      string ws = serverAddress;
      try
      {
        // Embedded lookup table: each server element carries a name and a urlPart and lists the ip
        // host and port pairs that belong to it. A urlPart may end in ":port", which is handled
        // below. The string is parsed anew on every call.
        string config = @"<root> <!-- Backup jeweils apiXYZ-backup.callrouting.example -->
	<!-- provider A -->
	<server name=""om201"" urlPart=""api200.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.10"" port=""7000"" />
			<ip host=""203.0.113.10"" port=""7100"" />
			<ip host=""203.0.113.11"" port=""7000"" />
			<ip host=""203.0.113.11"" port=""7100"" />
			<ip host=""203.0.113.12"" port=""443"" />
		</sockets>
	</server>
	<server name=""acd200"" urlPart=""api200.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.10"" port=""7006"" />
			<ip host=""203.0.113.10"" port=""7106"" />
			<ip host=""203.0.113.11"" port=""7006"" />
			<ip host=""203.0.113.11"" port=""7106"" />
			<ip host=""203.0.113.13"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd201"" urlPart=""api200.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.10"" port=""7005"" />
			<ip host=""203.0.113.10"" port=""7105"" />
			<ip host=""203.0.113.10"" port=""80"" />
			<ip host=""203.0.113.11"" port=""7005"" />
			<ip host=""203.0.113.11"" port=""7105"" />
			<ip host=""203.0.113.12"" port=""80"" />	
		</sockets>
	</server>

    <server name=""acd201"" urlPart=""api200.callrouting.example:20000"">
		<sockets>
            <ip host=""tunnel.partnernet.example"" port=""20002"" />
		</sockets>
	</server>
	<!-- provider B -->
	<server name=""om221"" urlPart=""api220.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.14"" port=""7001"" />
			<ip host=""203.0.113.14"" port=""7101"" />
			<ip host=""203.0.113.15"" port=""7001"" />
			<ip host=""203.0.113.15"" port=""7101"" />
		</sockets>
	</server>
	<server name=""acd221"" urlPart=""api220.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.14"" port=""7003"" />
			<ip host=""203.0.113.14"" port=""7103"" />
			<ip host=""203.0.113.15"" port=""7003"" />
			<ip host=""203.0.113.15"" port=""7103"" />
		</sockets>
	</server>
	<server name=""acd222"" urlPart=""api220.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.14"" port=""7000"" />
			<ip host=""203.0.113.14"" port=""7100"" />
			<ip host=""203.0.113.15"" port=""7000"" />
			<ip host=""203.0.113.15"" port=""7100"" />
			<ip host=""203.0.113.16"" port=""7000"" />
			<ip host=""203.0.113.16"" port=""7100"" />
		</sockets>
	</server>
	<server name=""acd223"" urlPart=""api220.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.14"" port=""7002"" />
			<ip host=""203.0.113.14"" port=""7102"" />
		</sockets>
	</server>

	<!-- provider C -->
	<server name=""om401"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7000"" />
			<ip host=""203.0.113.17"" port=""7100"" />
			<ip host=""203.0.113.18"" port=""7000"" />
			<ip host=""203.0.113.18"" port=""7100"" />
			<ip host=""203.0.113.19"" port=""7000"" />
			<ip host=""203.0.113.19"" port=""7100"" />
		</sockets>
	</server>
	<server name=""om402"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7999"" />
			<ip host=""203.0.113.17"" port=""7998"" />
			<ip host=""203.0.113.18"" port=""7999"" />
			<ip host=""203.0.113.18"" port=""7998"" />
			<ip host=""203.0.113.19"" port=""7999"" />
			<ip host=""203.0.113.19"" port=""7998"" />
		</sockets>
	</server>
	<server name=""om403"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7003"" />
			<ip host=""203.0.113.17"" port=""7103"" />
			<ip host=""203.0.113.17"" port=""80"" />
			<ip host=""203.0.113.18"" port=""7003"" />
			<ip host=""203.0.113.18"" port=""7103"" />
			<ip host=""203.0.113.19"" port=""7003"" />
			<ip host=""203.0.113.19"" port=""7103"" />
			<ip host=""203.0.113.19"" port=""80"" />
			<ip host=""203.0.113.20"" port=""7003"" />
		</sockets>
	</server>
	<server name=""om404"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7004"" />
			<ip host=""203.0.113.17"" port=""7104"" />
			<ip host=""203.0.113.18"" port=""7004"" />
			<ip host=""203.0.113.18"" port=""7104"" />
			<ip host=""203.0.113.19"" port=""7004"" />
			<ip host=""203.0.113.19"" port=""7104"" />
		</sockets>
	</server>
	<server name=""om405"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7005"" />
			<ip host=""203.0.113.17"" port=""443"" />
			<ip host=""203.0.113.18"" port=""7005"" />
			<ip host=""203.0.113.19"" port=""7005"" />
			<ip host=""203.0.113.19"" port=""443"" />
		</sockets>
	</server>
	<server name=""om408"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7008"" />
			<ip host=""203.0.113.18"" port=""7008"" />
		</sockets>
	</server>
	<server name=""acd400"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7703"" />
			<ip host=""203.0.113.17"" port=""7803"" />
			<ip host=""203.0.113.18"" port=""7703"" />
			<ip host=""203.0.113.18"" port=""7803"" />
			<ip host=""203.0.113.21"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd401"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7701"" />
			<ip host=""203.0.113.17"" port=""7801"" />
			<ip host=""203.0.113.22"" port=""7801"" />
			<ip host=""203.0.113.19"" port=""7701"" />
			<ip host=""203.0.113.19"" port=""7801"" />
		</sockets>
	</server>
	<server name=""acd402"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7700"" />
			<ip host=""203.0.113.17"" port=""7800"" />
			<ip host=""203.0.113.22"" port=""7800"" />
			<ip host=""203.0.113.19"" port=""7700"" />
			<ip host=""203.0.113.19"" port=""7800"" />
			<ip host=""203.0.113.18"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd403"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7011"" />
			<ip host=""203.0.113.17"" port=""7111"" />
			<ip host=""203.0.113.18"" port=""7011"" />
			<ip host=""203.0.113.18"" port=""7111"" />
		</sockets>
	</server>
	<server name=""acd404"" urlPart=""api400.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.17"" port=""7704"" />
			<ip host=""203.0.113.17"" port=""7804"" />
			<ip host=""203.0.113.18"" port=""7704"" />
			<ip host=""203.0.113.18"" port=""7804"" />
		</sockets>
	</server>

	<!-- provider D -->
	<server name=""om501"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7001"" />
			<ip host=""203.0.113.23"" port=""7101"" />
			<ip host=""203.0.113.24"" port=""80"" />
			<ip host=""203.0.113.25"" port=""7001"" />
			<ip host=""203.0.113.25"" port=""7101"" />
			<ip host=""203.0.113.26"" port=""7001"" />
		</sockets>
	</server>
	<server name=""acd500"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7005"" />
			<ip host=""203.0.113.23"" port=""7105"" />
			<ip host=""203.0.113.27"" port=""80"" />
			<ip host=""203.0.113.25"" port=""7005"" />
			<ip host=""203.0.113.25"" port=""7105"" />
			<ip host=""203.0.113.26"" port=""7005"" />
			<ip host=""203.0.113.26"" port=""7105"" />
		</sockets>
	</server>
	<server name=""acd501"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7000"" />
			<ip host=""203.0.113.23"" port=""7100"" />
			<ip host=""203.0.113.25"" port=""7000"" />
			<ip host=""203.0.113.25"" port=""7100"" />
			<ip host=""203.0.113.26"" port=""7000"" />
			<ip host=""203.0.113.26"" port=""7100"" />
		</sockets>
	</server>
	<server name=""acd502"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7003"" />
			<ip host=""203.0.113.23"" port=""7103"" />
			<ip host=""203.0.113.25"" port=""7003"" />
			<ip host=""203.0.113.25"" port=""7103"" />
			<ip host=""203.0.113.26"" port=""7003"" />
			<ip host=""203.0.113.26"" port=""7103"" />
		</sockets>
	</server>
	<server name=""acd503"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.25"" port=""7004"" />
			<ip host=""203.0.113.26"" port=""7004"" />
		</sockets>
	</server>
	<server name=""acd504"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7011"" />
			<ip host=""203.0.113.28"" port=""7001"" />
			<ip host=""203.0.113.28"" port=""7101"" />
			<ip host=""203.0.113.25"" port=""7011"" />
			<ip host=""203.0.113.29"" port=""7001"" />
			<ip host=""203.0.113.26"" port=""7101"" />
		</sockets>
	</server>
	<server name=""acd506"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7899"" />
			<ip host=""203.0.113.26"" port=""7899"" />
		</sockets>
	</server>
	<server name=""acd507"" urlPart=""api500.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7006"" />
			<ip host=""203.0.113.23"" port=""7106"" />
			<ip host=""203.0.113.26"" port=""7006"" />
			<ip host=""203.0.113.26"" port=""7106"" />
		</sockets>
	</server>

	<!-- provider E -->
	<server name=""om601"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.30"" port=""7000"" />
			<ip host=""203.0.113.30"" port=""7100"" />
			<ip host=""203.0.113.31"" port=""80"" />
			<ip host=""203.0.113.32"" port=""7000"" />
			<ip host=""203.0.113.32"" port=""7100"" />
		</sockets>
	</server>
	<server name=""acd650"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.33"" port=""7005"" />
			<ip host=""203.0.113.33"" port=""7105"" />
			<ip host=""203.0.113.34"" port=""7005"" />
			<ip host=""203.0.113.34"" port=""7105"" />
		</sockets>
	</server>
	<server name=""acd651"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.30"" port=""7001"" />
			<ip host=""203.0.113.30"" port=""7101"" />
			<ip host=""203.0.113.30"" port=""80"" />
			<ip host=""203.0.113.35"" port=""7001"" />
			<ip host=""203.0.113.35"" port=""7101"" />
			<ip host=""203.0.113.36"" port=""80"" />
			<ip host=""203.0.113.37"" port=""80"" />
			<ip host=""203.0.113.38"" port=""80"" />
			<ip host=""203.0.113.32"" port=""7001"" />
			<ip host=""203.0.113.32"" port=""7101"" />
			<ip host=""203.0.113.34"" port=""7000"" />
			<ip host=""203.0.113.34"" port=""7101"" />
			<ip host=""203.0.113.39"" port=""7000"" />
			<ip host=""203.0.113.39"" port=""7101"" />
			<ip host=""203.0.113.40"" port=""7001"" />
			<ip host=""203.0.113.40"" port=""7101"" />
			<ip host=""203.0.113.35"" port=""7001"" />
			<ip host=""203.0.113.35"" port=""7101"" />
		</sockets>
	</server>
	<server name=""acd652"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.30"" port=""7003"" />
			<ip host=""203.0.113.30"" port=""7103"" />
			<ip host=""203.0.113.41"" port=""7003"" />
			<ip host=""203.0.113.41"" port=""7103"" />
			<ip host=""203.0.113.40"" port=""7003"" />
			<ip host=""203.0.113.40"" port=""7103"" />
			<ip host=""203.0.113.32"" port=""7003"" />
			<ip host=""203.0.113.32"" port=""7103"" />
			<ip host=""203.0.113.42"" port=""7003"" />
			<ip host=""203.0.113.42"" port=""7103"" />
		</sockets>
	</server>
	<server name=""acd653"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.32"" port=""7002"" />
			<ip host=""203.0.113.32"" port=""7102"" />
			<ip host=""203.0.113.43"" port=""7002"" />
			<ip host=""203.0.113.43"" port=""7102"" />
		</sockets>
	</server>
	<server name=""acd654"" urlPart=""api600.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.33"" port=""7006"" />
            <ip host=""203.0.113.33"" port=""7106"" />
            <ip host=""203.0.113.34"" port=""7006"" />      
            <ip host=""203.0.113.34"" port=""7106"" />
        </sockets>
	</server>

	<!-- provider F -->
	<server name=""om701"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7001"" />
			<ip host=""203.0.113.44"" port=""7101"" />
			<ip host=""203.0.113.45"" port=""80"" />
		</sockets>
	</server>
	<server name=""om702"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7040"" />
			<ip host=""203.0.113.44"" port=""7140"" />
		</sockets>
	</server>
	<server name=""om703"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7041"" />
			<ip host=""203.0.113.44"" port=""7141"" />
		</sockets>
	</server>
	<server name=""acd700"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7000"" />
			<ip host=""203.0.113.44"" port=""7100"" />
			<ip host=""203.0.113.44"" port=""80"" />
			<ip host=""203.0.113.46"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7000"" />
			<ip host=""203.0.113.47"" port=""7100"" />
		</sockets>
	</server>
	<server name=""acd701"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.48"" port=""7002"" />
			<ip host=""203.0.113.48"" port=""7102"" />
			<ip host=""203.0.113.48"" port=""80"" />
			<ip host=""203.0.113.49"" port=""80"" />
			<ip host=""203.0.113.50"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd702"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7003"" />
			<ip host=""203.0.113.44"" port=""7103"" />
			<ip host=""203.0.113.51"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7003"" />
			<ip host=""203.0.113.47"" port=""7103"" />
		</sockets>
	</server>
	<server name=""acd703"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7004"" />
			<ip host=""203.0.113.44"" port=""7104"" />
			<ip host=""203.0.113.52"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7004"" />
			<ip host=""203.0.113.47"" port=""7104"" />
		</sockets>
	</server>
	<server name=""acd704"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7005"" />
			<ip host=""203.0.113.44"" port=""7105"" />
			<ip host=""203.0.113.53"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7005"" />
			<ip host=""203.0.113.47"" port=""7105"" />
		</sockets>
	</server>
	<server name=""acd705"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7006"" />
			<ip host=""203.0.113.44"" port=""7106"" />
			<ip host=""203.0.113.54"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7006"" />
			<ip host=""203.0.113.47"" port=""7106"" />
		</sockets>
	</server>
	<server name=""acd706"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7007"" />
			<ip host=""203.0.113.50"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7007"" />
		</sockets>
	</server>
	<server name=""acd707"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7008"" />
			<ip host=""203.0.113.55"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7008"" />
		</sockets>
	</server>
	<server name=""acd708"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7009"" />
			<ip host=""203.0.113.56"" port=""80"" />
			<ip host=""203.0.113.47"" port=""7009"" />
		</sockets>
	</server>
	<server name=""acd720"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7020"" />
			<ip host=""203.0.113.44"" port=""7120"" />
			<ip host=""203.0.113.47"" port=""7020"" />
			<ip host=""203.0.113.47"" port=""7120"" />
		</sockets>
	</server>
	<server name=""acd721"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7021"" />
			<ip host=""203.0.113.44"" port=""7121"" />
			<ip host=""203.0.113.47"" port=""7021"" />
			<ip host=""203.0.113.47"" port=""7121"" />
			<ip host=""203.0.113.46"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd722"" urlPart=""api700.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.44"" port=""7022"" />
		</sockets>
	</server>
	<!-- provider F Kunden -->
	<server name=""acd730"" urlPart=""api730.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.57"" port=""80"" />
			<ip host=""203.0.113.57"" port=""7030"" />
			<ip host=""203.0.113.57"" port=""7130"" />
		</sockets>
	</server>
	<server name=""acd731"" urlPart=""api730.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.58"" port=""7031"" />
			<ip host=""203.0.113.58"" port=""7131"" />
		</sockets>
	</server>
	<server name=""acd740"" urlPart=""api730.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.59"" port=""7040"" />
			<ip host=""203.0.113.59"" port=""7140"" />
		</sockets>
	</server>
	<server name=""acd760"" urlPart=""api730.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.60"" port=""7060"" />
			<ip host=""203.0.113.60"" port=""7160"" />
			<ip host=""203.0.113.60"" port=""80"" />
		</sockets>
	</server>
	<server name=""acd761"" urlPart=""api730.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.60"" port=""7061"" />
			<ip host=""203.0.113.60"" port=""7161"" />
		</sockets>
	</server>
	<!-- provider G -->
	<server name=""om806"" urlPart=""api800.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.61"" port=""7031"" />
			<ip host=""203.0.113.61"" port=""7131"" />
			<ip host=""203.0.113.20"" port=""7031"" />
			<ip host=""203.0.113.20"" port=""7131"" />
		</sockets>
	</server>
	<server name=""acd800"" urlPart=""api800.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.61"" port=""7701"" />
			<ip host=""203.0.113.20"" port=""7701"" />
			<ip host=""203.0.113.61"" port=""7801"" />
			<ip host=""203.0.113.20"" port=""7801"" />
		</sockets>
	</server>
	<server name=""acd801"" urlPart=""api800.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.61"" port=""7700"" />
			<ip host=""203.0.113.20"" port=""7700"" />
			<ip host=""203.0.113.61"" port=""7800"" />
			<ip host=""203.0.113.20"" port=""7800"" />
			<ip host=""203.0.113.62"" port=""7700"" />
			<ip host=""203.0.113.62"" port=""7800"" />
			<ip host=""203.0.113.63"" port=""7700"" />
			<ip host=""203.0.113.63"" port=""7800"" />
		</sockets>
	</server>
	<server name=""acd803"" urlPart=""api800.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.61"" port=""7010"" />
		</sockets>
	</server>
	<!-- customer A -->
	<server name=""om242"" urlPart=""api242.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.64"" port=""7000"" />
		</sockets>
	</server>
	<server name=""acd242"" urlPart=""api242.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.64"" port=""7001"" />
		</sockets>
	</server>
	<!-- customer B -->
	<server name=""om280"" urlPart=""api280.callrouting.example"">
		<sockets>
			<ip host=""192.168.82.15"" port=""7001"" />
		</sockets>
	</server>
	<server name=""acd280"" urlPart=""api280.callrouting.example"">
		<sockets>
			<ip host=""192.168.82.15"" port=""7000"" />
		</sockets>
	</server>
	<server name=""acd281"" urlPart=""api281.callrouting.example"">
		<sockets>
			<ip host=""192.168.84.14"" port=""7000"" />
		</sockets>
	</server>
	<!-- customer C -->
	<server name=""om291"" urlPart=""api291.callrouting.example"">
		<sockets>
			<ip host=""192.168.178.215"" port=""7000"" />
		</sockets>
	</server>
	<server name=""acd291"" urlPart=""api291.callrouting.example"">
		<sockets>
			<ip host=""192.168.178.215"" port=""7001"" />
		</sockets>
	</server>
	<!-- customer D -->
	<server name=""om300"" urlPart=""api300.callrouting.example"">
		<sockets>
			<ip host=""10.237.79.116"" port=""7000"" />
		</sockets>
	</server>
	<server name=""acd300"" urlPart=""api300.callrouting.example"">
		<sockets>
			<ip host=""10.237.79.116"" port=""7001"" />
		</sockets>
	</server>
	<!-- customer E -->
	<server name=""acd310"" urlPart=""api310.callrouting.example"">
		<sockets>
			<ip host=""10.128.132.7"" port=""7000"" />
			<ip host=""172.25.252.1"" port=""8887"" />
		</sockets>
	</server>
	<!-- customer F -->
	<server name=""acd340"" urlPart=""api340.callrouting.example"">
		<sockets>
			<ip host=""203.0.113.23"" port=""7000"" />
			<ip host=""172.17.251.20"" port=""7000"" />
		</sockets>
	</server>
	<!-- customer G -->
	<server name=""acd315"" urlPart=""api315.callrouting.example"">
		<sockets>
			<ip host=""10.10.10.4"" port=""7000"" />
			<ip host=""10.10.10.5"" port=""7000"" />
		</sockets>
	</server>
             <!-- dev system -->
	<server name=""acddev"" urlPart=""api100.callrouting.example"">
		<sockets>
			<ip host=""172.20.100.70"" port=""9202"" />
		</sockets>
	</server>
    <server name=""om_dev"" urlPart=""api100.callrouting.example"">
		<sockets>
			<ip host=""172.20.100.247"" port=""7001"" />
		</sockets>
	</server>
</root>
";
        XmlDocument xml = new XmlDocument();
        // The string starts directly with the root element, so FirstChild is that element.
        xml.LoadXml(config);

        // Host and port are compared as exact strings, so the address must match the table text
        // exactly; MakeCleanHost has already removed leading zeros from numeric addresses.
        string focusedNode = "//ip[@host=\"" + serverAddress + "\" and @port=\"" + serverPort + "\"]";
        // "//" searches the whole document, and SelectSingleNode returns the first match in
        // document order, so a host and port listed under several servers resolve to the earliest
        // entry.
        XmlNode node = xml.FirstChild.SelectSingleNode(focusedNode);
        string customerName = this.CustomerName;
        // A null CustomerName throws on Trim; the catch below then logs it, clears UseWsConfig and
        // returns the raw address.
        customerName = customerName.Trim();
        // Spaces become '+' for the URL path, e.g. " My Name " becomes "My+Name".
        customerName = customerName.Replace(" ", "+");
        // Used only in the trace message below.
        string serverName = serverAddress + ":" + serverPort;

        // The ip element sits inside sockets inside server, so the grandparent is the server
        // element whose urlPart is wanted; no match yields an empty string.
        string url = node != null && node.ParentNode != null && node.ParentNode.ParentNode != null ? node.ParentNode.ParentNode.Attributes["urlPart"].Value : string.Empty;

        // A urlPart such as "a.b.c:20000" gives port 20000 and url "a.b.c"; without a colon, port
        // stays 0 and url is used as is.
        string[] urlParts = url.Split(':');
        int port = 0;
        if (urlParts.Length > 1)
        {
          int.TryParse(urlParts[1], out port);
          url = urlParts[0];
        }

        // For the backup URL, "-backup" is added to the first label: "a.b.c" becomes
        // "a-backup.b.c." and then loses its trailing dot.
        if (secondUrl)
        {
          string[] urlSegs = url.Split('.');
          url = string.Empty;
          for (int i = 0; i < urlSegs.Length; i++)
          {
            url += urlSegs[i];
            if (i == 0)
            {
              url += "-backup";
            }

            url += ".";
          }

          // When no server matched, url is "", the loop yields "-backup.", and trimming gives
          // "-backup"; that value is rejected as "no address" further down.
          if (url.Length > 2)
          {
            url = url.Substring(0, url.Length - 1);
          }
        }

        // An explicit port is kept and, for the backup URL, raised by one: 20000 becomes 20001.
        if (port > 0)
        {
          if (secondUrl)
            port++;

          url += ":" + port;
        }

        // Server name from the same server element, placed in the URL path; empty when no ip entry
        // matched.
        string serverId = node != null && node.ParentNode != null && node.ParentNode.ParentNode != null ? node.ParentNode.ParentNode.Attributes["name"].Value : string.Empty;
        Logger.TraceM("Convert Agentenserver-IP " + serverName + " to CUC URL: " + url + " for " + serverId);

        // Both an empty result and the lone "-backup" mean the lookup found nothing; ws keeps the
        // raw address and WebSocket use is turned off.
        if (string.IsNullOrEmpty(url) || url == "-backup")
        {
          Logger.InfoM("Keine Adresse gefunden! Websockets können nicht verwendet werden!");
          this.UseWsConfig = false;
        }
        else if (url.Contains("XXX"))
        {
          Logger.InfoM("Dummy-Adresse gefunden! Websockets können nicht verwendet werden!");
          this.UseWsConfig = false;
        }
        else
        {
          ws = string.Format("wss://{2}/clientusercontrol/{1}/{0}", customerName, serverId, url);
        }
      }
      catch (Exception ex)
      {
        Logger.InfoM("Exception: " + ex.Message + ". Websockets werden nicht verwendet!");
        this.UseWsConfig = false;
      }

      // ws is null only when the address passed in was null, so callers receive an empty string
      // rather than null.
      if (ws == null)
        return string.Empty;
      else
        return ws;
    }
  }
}
