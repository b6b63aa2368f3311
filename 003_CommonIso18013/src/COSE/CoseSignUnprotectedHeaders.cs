using System.Collections.Generic;

namespace Common.Iso18013.COSE;

/// <summary>
/// Unprotected COSE headers of a signed message; x5chain holds one DER certificate or an array of them.
/// </summary>
public sealed class CoseSignUnprotectedHeaders
{
    public ArrayOrSingle<byte[]> X5Chain { get; set; }
}

/// <summary>
/// A CBOR value that is either one item or an array of items; at most one of the two is set.
/// </summary>
public sealed class ArrayOrSingle<T>
{
    public T SingleValue { get; set; }
    public List<T> ArrayValues { get; set; }
}

/// <summary>
/// COSE header labels beyond those of RFC 8152.
/// </summary>
public static class HeaderKeyEx
{
    public const uint x5chain = 33;
}
