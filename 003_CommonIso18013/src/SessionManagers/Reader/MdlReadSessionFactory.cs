/*
 * Creates reader session handles that share one serializer, deserializer, BLE transport provider
 * and trust provider. Configure only stores the options and always reports true; WaitForRead then
 * passes the options held at that moment, with the caller's engage callback, to a new
 * MdlReadSessionHandle, so later Configure calls do not change handles already made.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;

namespace Common.Iso18013.SessionManagers.Reader;

public class MdlReadSessionFactory : IMdlReadSessionFactory
{
    private readonly ICborSerializer serializer;
    private readonly ICborDeserializer deserializer;
    private readonly IBleTransportProvider bleTransportProvider;
    private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
    private IMdlReadConfigurationOptions currentConfig;

    public MdlReadSessionFactory(ICborSerializer serializer, ICborDeserializer deserializer, IBleTransportProvider bleTransportProvider, IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider)
    {
        this.serializer = serializer;
        this.deserializer = deserializer;
        this.bleTransportProvider = bleTransportProvider;
        this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
    }

    public Task<bool> Configure(IMdlReadConfigurationOptions mdlReadConfigurationOptions)
    {
        currentConfig = mdlReadConfigurationOptions;
        return Task.FromResult(true);
    }

    public IMdlReadSessionHandle WaitForRead(Func<IMdlReadEngageRequest, CancellationToken, Task> handleEngage)
    {
        // If Configure has not run, the handle is given a null configuration.
        return new MdlReadSessionHandle(serializer, deserializer, bleTransportProvider, issuingAuthorityTrustProvider, currentConfig, handleEngage);
    }
}
