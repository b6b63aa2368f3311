/*
 * Shape of a JSON Web Key Set: a keys array whose entries carry key type, id, use, algorithm,
 * curve, coordinates and an x5c chain.
 */
namespace GarviRex.Common.Unified.Features.HealthCards;

public class JwkDto
{
    public Key[] keys { get; set; }

    public class Key
    {
        public string kty { get; set; }
        public string kid { get; set; }
        public string use { get; set; }
        public string alg { get; set; }
        public string crv { get; set; }
        public string x { get; set; }
        public string y { get; set; }
        public string[] x5c { get; set; }
    }
}
