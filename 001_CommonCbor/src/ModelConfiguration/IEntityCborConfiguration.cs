/*
 * Per-entity CBOR configuration contracts: a composition type plus a typed builder callback.
 */
namespace Common.Cbor.ModelConfiguration
{
    public interface IEntityCborConfiguration
    {
        CborCompositionType CompositionType { get; }
    }

    /// <summary>
    /// Entities must be reference types with parameterless constructors.
    /// </summary>
    public interface IEntityCborConfiguration<TEntity>
        : IEntityCborConfiguration where TEntity : class, new()
    {
        void Configure(EntityConfigurationBuilder<TEntity> builder);        
    }
}
