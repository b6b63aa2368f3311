/*
 * Holds the JWS header fields that GetJwkHeaderFromToken reads: compression, algorithm and key id.
 */
namespace GarviRex.Common.Unified.Features.HealthCards;

public class JwsKey
{
    public string zip { get; set; }
    public string alg { get; set; }
    public string kid { get; set; }
}
