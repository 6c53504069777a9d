namespace Veltefen.Tracker
{
    /// <summary>
    /// What App.StartStatus reports; the Connection, Server, Authentication and Response values
    /// come from a failed registration.
    /// </summary>
    public enum StartStatusEnum
    {
        StartNotCalled,
        Loading,
        OK,
        PathInaccessible,
        GenericError,
        ConnectionError,
        ServerError,
        AuthenticationFailure,
        ResponseError
    }

    /// <summary>
    /// Off logs events and sends the log; Low keeps no log; High keeps no log and no system info.
    /// </summary>
    public enum TBPrivacyMode
    {
        Off,
        Low,
        High
    }

    /// <summary>
    /// Kind of licence key the calling program holds; sent as its number in the LICENSING section.
    /// </summary>
    public enum KeyType
    {
        Unknown,
        Trial,
        Full
    }

    /// <summary>
    /// Message kinds of MessageCheck; AllMessageType asks for every kind. The number goes to the
    /// server and comes back before the ':' of the message.
    /// </summary>
    public enum MessageType
    {
        AllMessageType,
        SkinDisable,
        SurveyPopup
    }

    /// <summary>
    /// The server answers NewerVersionAvailable or Already (no newer version) by number; the
    /// others are the client's own outcomes.
    /// </summary>
    public enum VersionCheckReturn
    {
        NewerVersionAvailable,
        Already,
        ConnectionError,
        AuthenticationFailure,
        ServerError,
        ResponseError,
        FunctionNotAvailable
    }

    public enum LicenseReturn
    {
        OK,
        ConnectionError,
        AuthenticationFailure,
        ServerError,
        ResponseError,
        FunctionNotAvailable
    }

    public enum ConnectionReturn
    {
        ConnectionOK,
        ConnectionError,
        AuthenticationFailure,
        ServerError
    }

    /// <summary>
    /// Results of the unmanaged exports. They share return values with privacy modes, statuses and
    /// message counts, and with the -2 to -6 codes of the other calls, so the failures sit below.
    /// </summary>
    public enum ErrorCodes
    {
        SUCCESS = 1,
        FAILED = 0,
        RESOURCE_FREE_FAILURE = -7,
        MULTISESSION_NOTENABLED = -8
    }

    public enum FileLocation
    {
        Default,
        StringPath,
        RegistryKey
    }
}
