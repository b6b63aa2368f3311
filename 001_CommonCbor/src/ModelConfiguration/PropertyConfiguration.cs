/*
 * Provides the fluent calls that set one member's CBOR options on an entity, each returning this
 * so that calls chain. Every call goes through GetMemberConfig, which creates the member's
 * MemberCborConfiguration on first use and reuses it afterwards, so several calls on the same
 * member build up one record. Keys are allowed only on map compositions and order only on arrays;
 * Verify later checks that each member got the one its composition needs. Discriminates and
 * IsAbstractConstructor tie one member's value to the concrete type of another member or of the
 * entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Common.Cbor.ModelConfiguration;

// ReSharper disable once CheckNamespace
namespace Common.Cbor.ModelConfiguration
{
    public class PropertyConfiguration<TEntity, TProp>
    {
        private readonly MemberConfigHelper info;
        private readonly EntityCborConfiguration entityCborConfiguration;

        internal PropertyConfiguration(MemberConfigHelper info, EntityCborConfiguration entityCborConfiguration)
        {
            this.info = info;
            this.entityCborConfiguration = entityCborConfiguration;
        }

        public PropertyConfiguration<TEntity, TProp> HasStringKey(string key)
        {
            if (entityCborConfiguration.CompositionType != CborCompositionType.Map)
                throw new Exception("You cannot set a key on a non-map composition");
            // Keys are stored boxed as string, ulong or long; Verify's duplicate check and
            // sorted-key encoding both depend on this type.
            GetMemberConfig(info.MemberInfo).KeyValue = key;
            return this;
        }


        public PropertyConfiguration<TEntity, TProp> HasUnsignedKey(ulong key)
        {
            if (entityCborConfiguration.CompositionType != CborCompositionType.Map)
                throw new Exception("You cannot set a key on a non-map composition");
            GetMemberConfig(info.MemberInfo).KeyValue = key;
            return this;
        }

        public PropertyConfiguration<TEntity, TProp> HasSignedKey(long key)
        {
            if (entityCborConfiguration.CompositionType != CborCompositionType.Map)
                throw new Exception("You cannot set a key on a non-map composition");
            GetMemberConfig(info.MemberInfo).KeyValue = key;
            return this;
        }

        public PropertyConfiguration<TEntity, TProp> HasOrder(int order)
        {
            if (entityCborConfiguration.CompositionType != CborCompositionType.Array)
                throw new Exception("You cannot set order on a non-array composition");
            GetMemberConfig(info.MemberInfo).OrderValue = order;
            return this;
        }

        public PropertyConfiguration<TEntity, TProp> IsOptional()
        {
            GetMemberConfig(info.MemberInfo).IsRequired = false;
            return this;
        }

        /// <summary>
        /// IsRequired(false) makes the member optional. A required member also takes null in an
        /// array composition (AsNull); IsOptional leaves any earlier AsNull value unchanged.
        /// </summary>
        public PropertyConfiguration<TEntity, TProp> IsRequired(bool isRequired = true)
        {
            GetMemberConfig(info.MemberInfo).IsRequired = isRequired;
            GetMemberConfig(info.MemberInfo).AsNull = isRequired;
            return this;
        }

        public PropertyConfiguration<TEntity, TProp> DoubleEncoded(Action<byte[], TEntity> onDeserialized = null)
        {
            GetMemberConfig(info.MemberInfo).DoubleEncode = true;
            if (onDeserialized != null)
            {
                // Abstract types are rejected only when a callback is given; marking the member
                // double-encoded without one is still allowed.
                if(typeof(TEntity).IsAbstract)
                    throw new Exception($"You cannot specify OnDoubleEncode for abstract types");
                // The callback is stored untyped, so the entity is cast back to TEntity when it
                // runs.
                GetMemberConfig(info.MemberInfo).OnDoubleEncode = (data, entity) => onDeserialized(data, (TEntity)entity);
            }
            return this;
        }

        public PropertyConfiguration<TEntity, TProp> IsInlineArray()
        {
            // Any IEnumerable member qualifies, for example List<int> or an array; the check uses
            // the declared type.
            if (!typeof(IEnumerable).IsAssignableFrom(info.GetMemberInfoType()))
                throw new Exception($"You can only mark IEnumerable items as inline arrays. {info.Name} is not IEnumerable ");
            if (entityCborConfiguration.CompositionType != CborCompositionType.Array)
                throw new Exception($"You can only inline arrays on an array composition. {entityCborConfiguration} is not CborCompositionType.Array ");
            GetMemberConfig(info.MemberInfo).IsInlineArray = true;
            return this;
        }

        public DiscriminatorPropertyConfiguration<TEntity, TProp, TSub> Discriminates<TSub>(
            Expression<Func<TEntity, TSub>> targetProperty)
        {
            // The local info is the member being discriminated, while this.info is the member
            // whose value acts as the key. The config is stored on the target, and KeyFunc reads
            // the key from the whole entity.
            var info = (MemberConfigHelper)Helpers.GetMemberExpression(targetProperty);
            var discriminatorConfiguration =
                new SubPropDiscriminatorConfig(x => this.info.GetValue(x));
            GetMemberConfig(info.MemberInfo).SubPropDiscriminatorConfig =
                discriminatorConfiguration;
            return new DiscriminatorPropertyConfiguration<TEntity, TProp, TSub>(discriminatorConfiguration);
        }

        /// <summary>
        ///     For adding discriminated polymorphic types to an existing list
        ///     That will be ready for deserialization as such LoadUnion
        /// </summary>
        /// <param name="targetProperty"></param>
        /// <typeparam name="TSub"></typeparam>
        /// <returns></returns>
        public DiscriminatorPropertyConfiguration<TEntity, TProp, TSub> Discriminates<TSub>(
            Expression<Func<TEntity, List<TSub>>> targetProperty)
        {
            // Here TSub is the list's element type, so the discriminator picks a type for the
            // list's items; the wiring is otherwise the same as in the single-value overload.
            var info = (MemberConfigHelper)Helpers.GetMemberExpression(targetProperty);
            var discriminatorConfiguration =
                new SubPropDiscriminatorConfig(x =>
                    this.info.GetValue(x));
            GetMemberConfig(info.MemberInfo).SubPropDiscriminatorConfig =
                discriminatorConfiguration;
            return new DiscriminatorPropertyConfiguration<TEntity, TProp, TSub>(discriminatorConfiguration);
        }
        
        public AbstractConstructorConfiguration<TEntity, TProp> IsAbstractConstructor()
        {
            var info = GetMemberConfig(this.info.MemberInfo);
            var discriminatorConfiguration =
                new AbstractConstructorConfig(info);
            // The assignment stores the config on the entity, replacing any earlier one; Verify
            // requires it for abstract types and indexes this member by its key.
            return new AbstractConstructorConfiguration<TEntity, TProp>(entityCborConfiguration.AbstractConstructorConfig = discriminatorConfiguration);
        }

        private MemberCborConfiguration GetMemberConfig(MemberInfo target)
        {
            // Relies on CborConfigurations, which Verify clears, so every configuration call must
            // happen before Verify.
            if (!entityCborConfiguration.CborConfigurations.ContainsKey(target))
                entityCborConfiguration.CborConfigurations[target] = new MemberCborConfiguration(entityCborConfiguration, new MemberConfigHelper(target));

            return entityCborConfiguration.CborConfigurations[target];
        }
    }
}
