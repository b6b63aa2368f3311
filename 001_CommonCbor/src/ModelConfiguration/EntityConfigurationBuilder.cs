/*
 * Gives the caller's Configure method a typed way to reach the members of one entity. Each call
 * returns a fluent configuration object bound to the same EntityCborConfiguration, so all edits
 * land in that entity's member list.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace Common.Cbor.ModelConfiguration
{
    public class EntityConfigurationBuilder<TEntity>
    {
        private readonly EntityCborConfiguration entityCborConfiguration;

        internal EntityConfigurationBuilder(EntityCborConfiguration entityCborConfiguration)
        {
            this.entityCborConfiguration = entityCborConfiguration;
        }

        public PropertyConfiguration<TEntity, TProp> Property<TProp>(Expression<Func<TEntity, TProp>> keyExpression)
        {
            // The cast holds because GetMemberExpression builds a MemberConfigHelper in every case
            // where it returns.
            return new PropertyConfiguration<TEntity, TProp>((MemberConfigHelper)Helpers.GetMemberExpression(keyExpression), entityCborConfiguration);
        }

        public CustomMapConfiguration<TEntity, string, TValue> CustomStringMap<TValue>(string key, bool isRequired = false)
        {
            if (entityCborConfiguration.CompositionType != CborCompositionType.Map)
                throw new Exception($"Only maps can use this");
            return new CustomMapConfiguration<TEntity, string, TValue>(key, entityCborConfiguration, isRequired);
        }

        public PropertyConfiguration<TEntity, TProp> Property<TProp>(PropertyInfo propertyInfo)
        {
            var configHelper = new MemberConfigHelper(propertyInfo);
            // The member's type must equal TProp exactly, so requesting a string property as
            // Property<object> throws.
            if (configHelper.GetMemberInfoType() != typeof(TProp))
                throw new Exception($"{propertyInfo.Name} is not a {typeof(TProp).Name}");
            return new PropertyConfiguration<TEntity, TProp>(configHelper, entityCborConfiguration);
        }
    }
}
