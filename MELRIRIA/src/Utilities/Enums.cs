namespace MELRIRIA.Utilities.Enums
{
    /// <summary>
    /// Where a validation error was found.
    /// </summary>
    public enum ValidationLevel
    {
        Account,
        Client,
        Document,
        Controller
    }

    /// <summary>
    /// Site state; a site answering GetSiteStatus keeps the first value, Open.
    /// </summary>
    public enum SiteStatus
    {
        Open,
        Down,
        SOAPException,
        Unknown
    }

    public enum OpenSpaceEvents
    {
    }

    public enum LogEntryType
    {
        Activity,
        Error
    }

    /// <summary>
    /// Transfer modes; Bindings.xml holds the numeric value.
    /// </summary>
    public enum BindingTransferMode
    {
        Buffered,
        Streamed,
        StreamedRequest,
        StreamedResponse
    }

    /// <summary>
    /// Security modes; Bindings.xml holds the numeric value.
    /// </summary>
    public enum BindingSecurityMode
    {
        None,
        Transport,
        Message,
        TransportWithMessageCredentials,
        TransportCredentialsOnly
    }
}
