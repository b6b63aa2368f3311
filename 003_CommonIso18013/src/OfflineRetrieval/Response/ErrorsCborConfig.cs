/*
 * Declares that Errors is encoded as a CBOR map; Configure adds no property rules for it.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class ErrorsCborConfig : IEntityCborConfiguration<Errors>
{
    public void Configure(EntityConfigurationBuilder<Errors> builder)
    {
    }

    public CborCompositionType CompositionType => CborCompositionType.Map;
}
