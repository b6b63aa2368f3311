/*
 * Carries a list of namespace strings and stores an explicit null argument as an empty array, so
 * AllowedNamespaces is never null.
 */
using System;

namespace Common.Iso18013.OfflineRetrieval;

public class AllowedNamespacesAttribute : Attribute
{
    public string[] AllowedNamespaces { get; }
    
    public AllowedNamespacesAttribute(params string[] allowedNamespaces)
    {
        AllowedNamespaces = allowedNamespaces ?? Array.Empty<string>();
    }
}
