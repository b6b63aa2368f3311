/*
 * Fluent helper that registers pairs of a test and a factory over a property value of type TProp
 * on a shared AbstractConstructorConfig. Each Use casts the stored object back to TProp and
 * returns this for chaining.
 */
using Common.Cbor.Helpers;
using System;

namespace Common.Cbor.ModelConfiguration
{
    public class AbstractConstructorConfiguration<TEntity, TProp>
    {
        private readonly AbstractConstructorConfig constructorConfiguration;

        internal AbstractConstructorConfiguration(AbstractConstructorConfig constructorConfiguration)
        {
            this.constructorConfiguration = constructorConfiguration;
        }

        public AbstractConstructorConfiguration<TEntity, TProp> Use<TConcrete>(
            Func<TProp, bool> predicate,
            Func<TProp, TConcrete> constructor)
        {
            constructorConfiguration.AddConditionalFactory(x=> predicate((TProp)x), y=> constructor((TProp)y));
            return this;
        }
    }
}
