/*
 * Keeps ISO issuer-signed items in a typed list, exposes them through SignedItems, and replaces
 * the list with a shuffled copy on Shuffle.
 */
using System.Collections.Generic;
using Common.Iso18013.Extensions;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IsoIssuerSignedItems : IssuerSignedItems
{
    public List<IsoIssuerSignedItem> Values { get; set; } = new();
    
    public override IEnumerable<IIssuerSignedItem> SignedItems => Values;

    public override void Shuffle()
    {
        Values = Values.Shuffle();
    }
}
