/*
 * Configures IssuerSignedItem as a CBOR map where ElementIdentifier decides the CLR type used for
 * ElementValue, through prefix rules and exact names from KnownDataElements.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IssuerSignedItemCborConfig : IEntityCborConfiguration<IssuerSignedItem>
{
    public CborCompositionType CompositionType => CborCompositionType.Map;

    public void Configure(EntityConfigurationBuilder<IssuerSignedItem> builder)
    {
        var cfg = builder.Property(x => x.ElementIdentifier).Discriminates(x => x.ElementValue);
        // Prefix matches: age_over_ gives bool, online_token_ and online_url_ give string,
        // biometric_template_ gives byte[].
        cfg.Use<bool>(x => x.StartsWith("age_over_"))
            .Use<string>(x => x.StartsWith("online_token_"))
            .Use<byte[]>(x => x.StartsWith("biometric_template_"))
            .Use<string>(x => x.StartsWith("online_url_"));
        // Each known element's name adds an exact-match rule for its declared DataType.
        foreach (var elementConfig in KnownDataElements.All)
            cfg.Use(x => x == elementConfig.Key, elementConfig.DataType);
    }
}
