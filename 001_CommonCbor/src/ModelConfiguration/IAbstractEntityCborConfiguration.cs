using Common.Cbor.ModelConfiguration.Composition;

namespace Common.Cbor.ModelConfiguration
{
    /// <summary>
    /// For abstract entities, sets up the member whose value picks the concrete type.
    /// </summary>
    public interface IAbstractEntityCborConfiguration<TEntity> : IAbstractEntityCborConfiguration, IEntityCborConfiguration
        where TEntity : class
    {
        void ConfigureDiscriminator(EntityConfigurationBuilder<TEntity> builder);
    }
}
