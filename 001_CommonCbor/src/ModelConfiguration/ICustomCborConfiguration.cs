using Dahomey.Cbor.Serialization;

namespace Common.Cbor.ModelConfiguration
{
    /// <summary>
    /// Non-generic marker so the scanner can find and hold custom configurations of any type.
    /// </summary>
    public interface ICustomCborConfiguration
    {
    }

    /// <summary>
    /// Lets a type supply its own encoding and decoding. The reader and writer are passed by ref
    /// because they are structs that advance their position as they go.
    /// </summary>
    public interface ICustomCborConfiguration<TEntity> : ICustomCborConfiguration
    {
        TEntity Deserialize(ref CborReader cborReader);
        void Serialize(ref CborWriter writer, TEntity target);
    }
}
