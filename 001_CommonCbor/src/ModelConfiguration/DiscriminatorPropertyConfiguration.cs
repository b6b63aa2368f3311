/*
 * Fluent builder that adds to a shared SubPropDiscriminatorConfig a test on the discriminator
 * value, paired with the concrete type to use when that test passes. The generic Use checks at
 * compile time that the type derives from TAbstract, while the Type overload has no such check.
 * Each test casts the stored value to TDiscriminator.
 */
using System;
using Common.Cbor.Helpers;

namespace Common.Cbor.ModelConfiguration
{
    public class DiscriminatorPropertyConfiguration<TEntity, TDiscriminator, TAbstract>
    {
        private readonly SubPropDiscriminatorConfig subPropDiscriminatorConfiguration;
        internal DiscriminatorPropertyConfiguration(SubPropDiscriminatorConfig subPropDiscriminatorConfiguration)
        {
            this.subPropDiscriminatorConfiguration = subPropDiscriminatorConfiguration;
        }
        
        public DiscriminatorPropertyConfiguration<TEntity, TDiscriminator, TAbstract>
            Use<TConcrete>(Func<TDiscriminator, bool> check) where TConcrete : TAbstract
        {
            subPropDiscriminatorConfiguration.AddConditionalFactory<TConcrete>(x => check((TDiscriminator)x));
            return this;
        }
        
        public DiscriminatorPropertyConfiguration<TEntity, TDiscriminator, TAbstract>
            Use(Func<TDiscriminator, bool> check, Type elementConfigDataType)
        {
            subPropDiscriminatorConfiguration.AddConditionalFactory(x => check((TDiscriminator)x), elementConfigDataType);
            return this;
        }
    }
}
