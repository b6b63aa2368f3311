/*
 * Holds the settings for presenting a credential in one object whose readonly fields are fixed
 * once by the constructor; every argument but the debug options is required, and omitted debug
 * options stay null, so any code reading PresentDebugOptions must allow for that.
 */
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Present;

public sealed class MdlPresentConfigurationOptions
{
    public readonly string MdlKeyIdentifier;
    public readonly IssuerSigned IssuerSigned;
    public readonly MdlPresentAuthOption PresentAuthOption;
    public readonly MdlPresentBleTransportOptions MdlPresentBleTransportOptions;
    public readonly MdlPresentDebugOptions PresentDebugOptions;

    public MdlPresentConfigurationOptions(string mdlKeyIdentifier, IssuerSigned issuerSigned, MdlPresentAuthOption presentAuthOption, MdlPresentBleTransportOptions mdlPresentBleTransportOptions, MdlPresentDebugOptions presentDebugOptions = null)
    {
        MdlKeyIdentifier = mdlKeyIdentifier;
        IssuerSigned = issuerSigned;
        PresentAuthOption = presentAuthOption;
        MdlPresentBleTransportOptions = mdlPresentBleTransportOptions;
        PresentDebugOptions = presentDebugOptions;
    }
}
