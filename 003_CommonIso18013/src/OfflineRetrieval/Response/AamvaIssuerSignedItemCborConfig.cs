/*
 * Configures AamvaIssuerSignedItem as a CBOR map in which the ElementIdentifier value selects the
 * data type used for ElementValue.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class AamvaIssuerSignedItemCborConfig : IEntityCborConfiguration<AamvaIssuerSignedItem>
{
    public CborCompositionType CompositionType => CborCompositionType.Map;
    
    public void Configure(EntityConfigurationBuilder<AamvaIssuerSignedItem> builder)
    {
        var elementIdentifierPropertyBuilder = builder.Property(x => x.ElementIdentifier);
        var elementValuePropertyBuilder = elementIdentifierPropertyBuilder.Discriminates(x => x.ElementValue);

        foreach (var elementConfig in KnownDataElements.AamvaElements)
        {
            // Each known AAMVA element adds an exact-name rule. The lambda captures the
            // per-iteration foreach variable, so every rule compares against its own key.
            elementValuePropertyBuilder.Use(x => x == elementConfig.Key, elementConfig.DataType);
        }
    }
}
