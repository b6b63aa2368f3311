namespace Common.Cbor.ModelConfiguration
{
    /// <summary>
    /// Non-generic marker for configurations of abstract entities.
    /// </summary>
    public interface IAbstractEntityCborConfiguration
    {
    }

    /// <summary>
    /// For abstract entities, sets up the member whose value picks the concrete type.
    /// </summary>
    public interface IAbstractEntityCborConfiguration<TEntity> : IAbstractEntityCborConfiguration, IEntityCborConfiguration
        where TEntity : class
    {
        void ConfigureDiscriminator(EntityConfigurationBuilder<TEntity> builder);
    }
}
