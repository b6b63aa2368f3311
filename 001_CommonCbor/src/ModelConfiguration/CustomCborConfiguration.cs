/*
 * The non-generic base lets the serializer hold custom configurations for any type in one
 * collection and call them with plain objects. The generic subclass forwards to an
 * ICustomCborConfiguration<T> and casts the target to T on serialize, which throws
 * InvalidCastException for an object of another type.
 */
using Dahomey.Cbor.Serialization;

namespace Common.Cbor.ModelConfiguration
{
    internal abstract class CustomCborConfiguration
    {
        public abstract object Deserialize(ref CborReader cborReader);
        public abstract void Serialize(ref CborWriter writer, object target);
    }

    internal class CustomCborConfiguration<T>  : CustomCborConfiguration
    {
        private readonly ICustomCborConfiguration<T> customCborConfiguration;

        public CustomCborConfiguration(ICustomCborConfiguration<T> customCborConfiguration)
        {
            this.customCborConfiguration = customCborConfiguration;
        }

        public override object Deserialize(ref CborReader cborReader)
        {
            return customCborConfiguration.Deserialize(ref cborReader);
        }

        public override void Serialize(ref CborWriter writer, object target)
        {
            customCborConfiguration.Serialize(ref writer, (T)target);
        }
    }
}
