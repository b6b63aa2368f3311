/*
 * Holds the per-member and polymorphism settings that the fluent builders fill in and Verify
 * indexes. MemberCborConfiguration records how one member is keyed or ordered and how it is
 * encoded. SubPropDiscriminatorConfig picks a concrete type for a member from another member's
 * value, and AbstractConstructorConfig couples an abstract type's discriminating member with
 * guarded factory functions.
 */
using System;
using System.Collections.Generic;
using Dahomey.Cbor;
using Dahomey.Cbor.Serialization;
using Common.Cbor.ModelConfiguration;

namespace Common.Cbor.ModelConfiguration
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class MemberCborConfiguration
    {
        public MemberCborConfiguration(EntityCborConfiguration entityCborConfiguration, IConfigHelper configHelper)
        {
            // Array members start required and map members start optional; IsRequired and
            // IsOptional can change this afterward.
            IsRequired = entityCborConfiguration.CompositionType == CborCompositionType.Array;
            EntityCborConfiguration = entityCborConfiguration;
            ConfigHelper = configHelper;
            // DefaultValue is taken from the member's declared type at creation, so an int member
            // gets 0 and a string member gets null.
            DefaultValue = GetDefault(ConfigHelper.GetMemberInfoType());
        }

        public EntityCborConfiguration EntityCborConfiguration { get; }
        /// <summary>
        /// Holds a string, ulong or long, depending on which Has*Key method set it.
        /// </summary>
        public object KeyValue { get; set; }
        public bool DoubleEncode { get; set; }
        public bool IsInlineArray { get; set; }
        public SubPropDiscriminatorConfig SubPropDiscriminatorConfig { get; set; }
        public bool IsRequired { get; set; }
        public bool AsNull { get; set; }
        public object DefaultValue { get; set; }
        /// <summary>
        /// A boxed int set by HasOrder; Verify sorts array elements by it.
        /// </summary>
        public object OrderValue { get; set; }
        public Action<byte[], object> OnDoubleEncode { get; set; }
        public IConfigHelper ConfigHelper { get; }

        public override string ToString()
        {
            return
                $"\nParentType=({EntityCborConfiguration.TargetType.Name})" +
                $"\nMember=({ConfigHelper})" +
                $"\nKeyValue=({KeyValue})" +
                $"\nOrderValue=({OrderValue})" +
                $"\nDoubleEncode={DoubleEncode}" +
                $"\nIsInlineArray={IsInlineArray}" +
                $"\nIsRequired={IsRequired}" +
                $"\nHasDiscriminatorConfig={SubPropDiscriminatorConfig != null}\n";
        }

        /// <summary>
        /// Value types get a zero-initialised instance, for example false for bool; reference types
        /// get null.
        /// </summary>
        public static object GetDefault(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Treats null and the type's default as equal: for an int member 0 counts as default, but
        /// for a string member only null does, so "abc" does not.
        /// </summary>
        public bool IsDefaultValue(object item)
        {
            return item == null || item.Equals(DefaultValue);
        }
    }

    internal class SubPropDiscriminatorConfig
    {
        public SubPropDiscriminatorConfig(Func<object, object> keyFunc)
        {
            KeyFunc = keyFunc;
        }
        public Func<object, object> KeyFunc { get; }

        public List<SubPropConditionalFactory> Factories = new List<SubPropConditionalFactory>();

        public void AddConditionalFactory<T>(Func<object, bool> guardFunction)
        {
            Factories.Add(new SubPropConditionalFactory
            {
                GuardFunction = guardFunction,
                TargetType = typeof(T)
            });
        }
        public void AddConditionalFactory(Func<object, bool> guardFunction, Type elementConfigDataType)
        {
            Factories.Add(new SubPropConditionalFactory
            {
                GuardFunction = guardFunction,
                TargetType = elementConfigDataType
            });
        }
        /// <summary>
        /// Evaluates the key once, then returns the TargetType of the first factory whose guard
        /// accepts it, so registration order decides between overlapping guards. Returns null when
        /// none match.
        /// </summary>
        public Type GetDiscriminatedType(object target)
        {
            var targetKey = KeyFunc(target);
            foreach (var factory in Factories)
            {
                if (factory.GuardFunction(targetKey))
                {
                    return factory.TargetType;
                }
            }

            return null;
        }
    }

    internal class SubPropConditionalFactory
    {
        public Func<object, bool> GuardFunction { get; set; }
        public Type TargetType { get; set; }
    }

    internal class AbstractConstructorConfig
    {
        public AbstractConstructorConfig(MemberCborConfiguration discriminatingMemberConfig)
        {
            DiscriminatingMemberConfig = discriminatingMemberConfig;
        }

        public MemberCborConfiguration DiscriminatingMemberConfig { get; }

        /// <summary>
        /// Kept in registration order; each entry pairs a guard on the discriminator value with a
        /// function that produces an object.
        /// </summary>
        public List<AbstractConditionalFactory> Factories = new List<AbstractConditionalFactory>();

        public void AddConditionalFactory(Func<object, bool> guardFunction, Func<object, object> typeFactory)
        {
            Factories.Add(new AbstractConditionalFactory
            {
                GuardFunction = guardFunction,
                AbstractFactory = typeFactory
            });
        }
    }

    internal class AbstractConditionalFactory
    {
        public Func<object, bool> GuardFunction { get; set; }
        public Func<object, object> AbstractFactory { get; set; }
    }
}
