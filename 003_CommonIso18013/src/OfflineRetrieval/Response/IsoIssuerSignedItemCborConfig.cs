/*
 * Configures IsoIssuerSignedItem as a CBOR map in which ElementIdentifier decides the type of
 * ElementValue. Prefix rules give bool for age_over_ names, string for online_token_ and
 * online_url_ names, and byte[] for biometric_template_ names.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IsoIssuerSignedItemCborConfig : IEntityCborConfiguration<IsoIssuerSignedItem>
{
    public CborCompositionType CompositionType => CborCompositionType.Map;
    
    public void Configure(EntityConfigurationBuilder<IsoIssuerSignedItem> builder)
    {
        var elementIdentifierPropertyBuilder = builder.Property(x => x.ElementIdentifier);
        var elementValuePropertyBuilder = elementIdentifierPropertyBuilder
            .Discriminates(x => x.ElementValue)
            .Use<bool>(x => x.StartsWith("age_over_"))
            .Use<string>(x => x.StartsWith("online_token_"))
            .Use<byte[]>(x => x.StartsWith("biometric_template_"))
            .Use<string>(x => x.StartsWith("online_url_"));

        foreach (var elementConfig in KnownDataElements.IsoElements)
        {
            // Each known ISO element adds an exact-name rule. The lambda captures the
            // per-iteration foreach variable, so each rule keeps its own key.
            elementValuePropertyBuilder.Use(x => x == elementConfig.Key, elementConfig.DataType);
        }
    }
}
