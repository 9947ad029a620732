/*
 * Builds a WCF BasicHttpBinding for a COM-visible client, either from an XML file or from this
 * object's own settings. GetBinding checks whether a file exists at BindingConfigFilePath. If it
 * does, CreateBindingFromXml parses it. Otherwise the public properties are copied across, and
 * GetTransferMode and GetSecurityMode translate the project's enums into WCF ones. Timeouts are
 * held as minutes and buffer sizes as bytes. Setting BindingConfigFilePath builds the path from
 * BindingFileName, so the file name must be set first; parse failures are reported through
 * OEBindingEvent and yield a null binding.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Xml;

namespace MELRIRIA
{
  [ComVisible(true)]
  [Guid("B466A068-07C5-39E5-B948-E1D67772286F")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Binding
  {
    /// <summary>
    /// Full path of the binding XML file, folder plus BindingFileName; GetBinding tests it and
    /// CreateBindingFromXml loads it.
    /// </summary>
    private string _configPath;
    /// <summary>
    /// Backing list for BindingFileErrors, exposed only through a read-only wrapper.
    /// </summary>
    private ArrayList _bindingErrors;
    /// <summary>
    /// Service address text; WebAddress reads and writes it and EndPoint wraps it.
    /// </summary>
    private string _endPointAddress;
    [ComVisible(false)]
    public delegate void BindingEvent(string message);

    /// <summary>
    /// Raised with the exception message when the XML binding file cannot be read or converted;
    /// with no handler attached, the only sign of failure is the null result.
    /// </summary>
    public event Binding.BindingEvent OEBindingEvent;

    public string BindingFileName { get; set; }

    public string Name { get; set; }

    public int MaxBufferSize { get; set; }

    public int MaxBufferPoolSize { get; set; }

    public double CloseTimeout { get; set; }

    public double OpenTimeout { get; set; }

    public double ReceiveTimeout { get; set; }

    public double SendTimeout { get; set; }

    public bool AllowCookies { get; set; }

    public bool BypassProxyOnLocal { get; set; }

    public bool UseDefaultWebProxy { get; set; }

    public MELRIRIA.Utilities.Enums.BindingTransferMode WebTransferMode { get; set; }

    public MELRIRIA.Utilities.Enums.BindingSecurityMode WebSecurityMode { get; set; }

    /// <summary>
    /// Setting this joins the given folder with the current BindingFileName, so the getter returns
    /// a file path, not the folder that was passed in.
    /// </summary>
    public string BindingConfigFilePath
    {
      get
      {
        return this._configPath;
      }
      set
      {
        // A folder that does not exist falls back to the working directory, so a missing "D:\cfg"
        // becomes the current directory plus a trailing backslash.
        if (!Directory.Exists(value))
          value = Environment.CurrentDirectory + "\\";
        // A backslash is added only when the folder lacks one: "C:\cfg" and "C:\cfg\" both give
        // "C:\cfg\" followed by BindingFileName.
        if (value.EndsWith("\\"))
          this._configPath = value + this.BindingFileName;
        else
          this._configPath = value + "\\" + this.BindingFileName;
      }
    }

    /// <summary>
    /// ArrayList.ReadOnly wraps the list, so callers can read entries but Add or Remove throw
    /// NotSupportedException.
    /// </summary>
    public ArrayList BindingFileErrors
    {
      get
      {
        return ArrayList.ReadOnly(this._bindingErrors);
      }
    }

    /// <summary>
    /// Builds a new EndpointAddress from the address text on every read, so it follows any later
    /// change to WebAddress.
    /// </summary>
    public EndpointAddress EndPoint
    {
      get
      {
        return new EndpointAddress(this._endPointAddress);
      }
    }

    public string WebAddress
    {
      get
      {
        return this._endPointAddress;
      }
      set
      {
        this._endPointAddress = value;
      }
    }

    /// <summary>
    /// These defaults apply only when GetBinding finds no binding file.
    /// </summary>
    public Binding()
    {
      this._endPointAddress = "https://www.fileportal.example/fileservices.svc";
      this._configPath = string.Empty;
      this.Name = "OpenSpaceService.IDFFileService";
      // Timeouts are in minutes: 0.1 becomes 6 seconds in GetBinding, and ReceiveTimeout 10.0
      // becomes 10 minutes.
      this.CloseTimeout = 0.1;
      this.OpenTimeout = 0.1;
      this.ReceiveTimeout = 10.0;
      this.SendTimeout = 0.1;
      this.UseDefaultWebProxy = true;
      this.AllowCookies = false;
      this.BypassProxyOnLocal = false;
      // 1310720 bytes is 1.25 MiB and 524288 bytes is 512 KiB; GetBinding also uses MaxBufferSize
      // as MaxReceivedMessageSize.
      this.MaxBufferSize = 1310720;
      this.MaxBufferPoolSize = 524288;
      this.WebTransferMode = MELRIRIA.Utilities.Enums.BindingTransferMode.Buffered;
      this.WebSecurityMode = MELRIRIA.Utilities.Enums.BindingSecurityMode.Transport;
      // BindingFileName is still unset here, so this yields the working directory alone; assigning
      // BindingConfigFilePath later recomputes the path.
      this._configPath = Environment.CurrentDirectory + this.BindingFileName;
      this._bindingErrors = new ArrayList();
    }

    /// <summary>
    /// The file branch returns CreateBindingFromXml's result, which is null on any read or
    /// conversion failure, so callers should check for null.
    /// </summary>
    public BasicHttpBinding GetBinding()
    {
      BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
      // When a file is present, none of the properties below apply except WebSecurityMode, which
      // the XML path uses only when SecurityMode is absent.
      if (File.Exists(this.BindingConfigFilePath))
        return this.CreateBindingFromXml();
      basicHttpBinding.Name = this.Name;
      // Converts minutes to a TimeSpan, e.g. CloseTimeout 0.1 becomes 00:00:06.
      basicHttpBinding.CloseTimeout = TimeSpan.FromMinutes(this.CloseTimeout);
      basicHttpBinding.OpenTimeout = TimeSpan.FromMinutes(this.OpenTimeout);
      basicHttpBinding.ReceiveTimeout = TimeSpan.FromMinutes(this.ReceiveTimeout);
      basicHttpBinding.SendTimeout = TimeSpan.FromMinutes(this.SendTimeout);
      basicHttpBinding.AllowCookies = this.AllowCookies;
      basicHttpBinding.BypassProxyOnLocal = this.BypassProxyOnLocal;
      basicHttpBinding.UseDefaultWebProxy = this.UseDefaultWebProxy;
      basicHttpBinding.MaxBufferSize = this.MaxBufferSize;
      basicHttpBinding.MaxBufferPoolSize = this.MaxBufferPoolSize;
      // Kept equal to MaxBufferSize, as WCF requires when the transfer mode is buffered.
      basicHttpBinding.MaxReceivedMessageSize = this.MaxBufferSize;
      basicHttpBinding.TransferMode = this.GetTransferMode(this.WebTransferMode);
      basicHttpBinding.Security.Mode = this.GetSecurityMode(this.WebSecurityMode);
      basicHttpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
      basicHttpBinding.MessageEncoding = WSMessageEncoding.Text;
      basicHttpBinding.TextEncoding = Encoding.UTF8;
      return basicHttpBinding;
    }

    /// <summary>
    /// Maps the project's security enum to WCF's; Transport and any value not listed fall to the
    /// default branch.
    /// </summary>
    private BasicHttpSecurityMode GetSecurityMode(MELRIRIA.Utilities.Enums.BindingSecurityMode securityMode)
    {
      switch (securityMode)
      {
        case MELRIRIA.Utilities.Enums.BindingSecurityMode.Message :
          return BasicHttpSecurityMode.Message;
        case MELRIRIA.Utilities.Enums.BindingSecurityMode.None :
          return BasicHttpSecurityMode.None;
        case MELRIRIA.Utilities.Enums.BindingSecurityMode.TransportCredentialsOnly :
          return BasicHttpSecurityMode.TransportCredentialOnly;
        case MELRIRIA.Utilities.Enums.BindingSecurityMode.TransportWithMessageCredentials :
          return BasicHttpSecurityMode.TransportWithMessageCredential;
        default:
          return BasicHttpSecurityMode.Transport;
      }
    }

    /// <summary>
    /// Maps the project's transfer enum to WCF's; Buffered and any value not listed become
    /// TransferMode.Buffered.
    /// </summary>
    private TransferMode GetTransferMode(MELRIRIA.Utilities.Enums.BindingTransferMode transferMode)
    {
      switch (transferMode)
      {
        case MELRIRIA.Utilities.Enums.BindingTransferMode.Streamed :
          return TransferMode.Streamed;
        case MELRIRIA.Utilities.Enums.BindingTransferMode.StreamedRequest :
          return TransferMode.StreamedRequest;
        case MELRIRIA.Utilities.Enums.BindingTransferMode.StreamedResponse :
          return TransferMode.StreamedResponse;
        default:
          return TransferMode.Buffered;
      }
    }

    /// <summary>
    /// Reads settings from child elements of a root element named Bindings. Each element is
    /// optional, and a missing one leaves the BasicHttpBinding default rather than this object's
    /// property. Any exception, whether from a missing Bindings root (null node), malformed XML or
    /// text that will not convert, is passed to OEBindingEvent and turned into a null return.
    /// </summary>
    private BasicHttpBinding CreateBindingFromXml()
    {
      BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
      try
      {
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, external DTDs and entities referenced by the file are not fetched.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(this.BindingConfigFilePath);
        XmlNode xmlNode = xmlDocument.SelectSingleNode("Bindings");
        if (xmlNode.SelectSingleNode("Name") != null)
          basicHttpBinding.Name = xmlNode.SelectSingleNode("Name").InnerText;
        if (xmlNode.SelectSingleNode("CloseTimeout") != null)
          basicHttpBinding.CloseTimeout = TimeSpan.FromMinutes(Convert.ToDouble(xmlNode.SelectSingleNode("CloseTimeout").InnerText, CultureInfo.InvariantCulture));
        if (xmlNode.SelectSingleNode("OpenTimeout") != null)
          basicHttpBinding.OpenTimeout = TimeSpan.FromMinutes(Convert.ToDouble(xmlNode.SelectSingleNode("OpenTimeout").InnerText, CultureInfo.InvariantCulture));
        if (xmlNode.SelectSingleNode("ReceiveTimeout") != null)
          basicHttpBinding.ReceiveTimeout = TimeSpan.FromMinutes(Convert.ToDouble(xmlNode.SelectSingleNode("ReceiveTimeout").InnerText, CultureInfo.InvariantCulture));
        if (xmlNode.SelectSingleNode("SendTimeout") != null)
          basicHttpBinding.SendTimeout = TimeSpan.FromMinutes(Convert.ToDouble(xmlNode.SelectSingleNode("SendTimeout").InnerText, CultureInfo.InvariantCulture));
        if (xmlNode.SelectSingleNode("AllowCookies") != null)
          basicHttpBinding.AllowCookies = Convert.ToBoolean(xmlNode.SelectSingleNode("AllowCookies").InnerText);
        if (xmlNode.SelectSingleNode("BypassProxyOnLocal") != null)
          basicHttpBinding.BypassProxyOnLocal = Convert.ToBoolean(xmlNode.SelectSingleNode("BypassProxyOnLocal").InnerText);
        if (xmlNode.SelectSingleNode("UseDefaultWebProxy") != null)
          basicHttpBinding.UseDefaultWebProxy = Convert.ToBoolean(xmlNode.SelectSingleNode("UseDefaultWebProxy").InnerText);
        if (xmlNode.SelectSingleNode("MaxBufferSize") != null)
          basicHttpBinding.MaxBufferSize = Convert.ToInt32(xmlNode.SelectSingleNode("MaxBufferSize").InnerText);
        if (xmlNode.SelectSingleNode("MaxBufferPoolSize") != null)
          basicHttpBinding.MaxBufferPoolSize = Convert.ToInt32(xmlNode.SelectSingleNode("MaxBufferPoolSize").InnerText);
        if (xmlNode.SelectSingleNode("TransferMode") != null)
        {
          // TransferMode and SecurityMode hold the enum's integer value, not its name; an integer
          // outside the mapped cases ends up as Buffered or Transport.
          MELRIRIA.Utilities.Enums.BindingTransferMode transferMode = (MELRIRIA.Utilities.Enums.BindingTransferMode) Convert.ToInt32(xmlNode.SelectSingleNode("TransferMode").InnerText);
          basicHttpBinding.TransferMode = this.GetTransferMode(transferMode);
        }
        // This is the only setting that falls back to the object's own property when its element
        // is missing.
        if (xmlNode.SelectSingleNode("SecurityMode") != null)
        {
          MELRIRIA.Utilities.Enums.BindingSecurityMode securityMode = (MELRIRIA.Utilities.Enums.BindingSecurityMode) Convert.ToInt32(xmlNode.SelectSingleNode("SecurityMode").InnerText);
          basicHttpBinding.Security.Mode = this.GetSecurityMode(securityMode);
        }
        else
          basicHttpBinding.Security.Mode = this.GetSecurityMode(this.WebSecurityMode);
        basicHttpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
        basicHttpBinding.MessageEncoding = WSMessageEncoding.Text;
        basicHttpBinding.TextEncoding = Encoding.UTF8;
        // Set last so it matches the MaxBufferSize read from the file, or the binding default if
        // the file gave none.
        basicHttpBinding.MaxReceivedMessageSize = basicHttpBinding.MaxBufferSize;
        return basicHttpBinding;
      }
      catch (Exception ex)
      {
        if (this.OEBindingEvent != null)
          this.OEBindingEvent(ex.Message);
        return null;
      }
    }
  }
}
