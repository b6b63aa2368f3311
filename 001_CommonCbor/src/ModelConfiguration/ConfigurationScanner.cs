/*
 * Collects entity and custom CBOR configuration objects, either by reflecting over assemblies or
 * one at a time, and then builds a serializer and a deserializer from them. Build gives both the
 * same configuration instances by calling each one's generic AddCustomConfig, AddConfig or
 * AddAbstractConfig through reflection. The type argument for that call is taken from the
 * configuration's generic interface. Custom configurations are registered before entity ones, and
 * Verify runs on each mapper once all of them are added. Scan and AddConfiguration can be called
 * any number of times before Build, and the lists only grow.
 */
using Common.Cbor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Common.Cbor.ModelConfiguration
{
    public class ConfigurationScanner
    {
        private readonly List<IEntityCborConfiguration> cborConfigurations = new List<IEntityCborConfiguration>();
        private readonly List<ICustomCborConfiguration> cborCustomConfigurations = new List<ICustomCborConfiguration>();
        public void Scan(params Assembly[] assemblies)
        {
            // Picks concrete public classes that implement the interface and creates each one
            // through its parameterless constructor, so a type without one makes
            // Activator.CreateInstance throw. The query is deferred until AddRange enumerates it.
            var addins = assemblies
                .SelectMany(x => x.GetExportedTypes())
                .Where(x => x.IsPublic && x.IsClass && !x.IsAbstract && typeof(IEntityCborConfiguration).IsAssignableFrom(x))
                .Select(Activator.CreateInstance)
                .Select(x => (IEntityCborConfiguration)x);

            var customAddins = assemblies
                .SelectMany(x => x.GetExportedTypes())
                .Where(x=> x.IsPublic && x.IsClass && !x.IsAbstract && typeof(ICustomCborConfiguration).IsAssignableFrom(x))
                .Select(Activator.CreateInstance)
                .Select(x => (ICustomCborConfiguration)x);
            
            cborConfigurations.AddRange(addins);
            cborCustomConfigurations.AddRange(customAddins);
        }

        public CborMappers Build()
        {
            var deserializer = new Deserialization.DahomeyDeserializer();
            var serializer = new Serialization.DahomeySerializer();
            var mappers = new CborMappers();
            mappers.Deserializer = deserializer;
            mappers.Serializer = serializer;
            Configure(serializer);
            Configure(deserializer);
            return mappers;
        }

        private void Configure(DahomeyBase config)
        {
            var addCustomConfigMethod = config.GetType().GetMethod(nameof(config.AddCustomConfig)) ?? throw new Exception("Cannot find AddCustomConfig");
            var addConfigMethod = config.GetType().GetMethod(nameof(config.AddConfig)) ?? throw new Exception("Cannot find AddConfig");
            var addAbstractConfigMethod = config.GetType().GetMethod(nameof(config.AddAbstractConfig)) ?? throw new Exception("Cannot find AddAbstractConfig");

            foreach (var entity in cborCustomConfigurations)
            {
                // Single throws unless the configuration implements exactly one generic interface;
                // that interface's first type argument is the target type the configuration
                // describes.
                var genericType = entity.GetType()
                    .GetInterfaces()
                    .Single(x => x.IsGenericType)
                    .GetGenericArguments()[0];

                var genericMethod = addCustomConfigMethod.MakeGenericMethod(genericType);
                genericMethod.Invoke(config, new object[] { entity });
            }

            foreach (var entity in cborConfigurations)
            {
                var genericType = entity.GetType()
                    .GetInterfaces().Single(x => x.IsGenericType)
                    .GetGenericArguments()[0];
                // Abstract target types are routed to AddAbstractConfig and every other type to
                // AddConfig.
                if (genericType.IsAbstract)
                {
                    var genericMethod = addAbstractConfigMethod.MakeGenericMethod(genericType);
                    genericMethod.Invoke(config, new object[] { entity });
                }
                else
                {
                    var genericMethod = addConfigMethod.MakeGenericMethod(genericType);
                    genericMethod.Invoke(config, new object[] { entity });
                }
            }
            
            config.Verify();
        }

        // Recommend to use IOC to register individual configurations
        // Keeping this around though for simplicity, if people prefer simple
        // over IOC
        public void AddConfiguration<T>() where T : IEntityCborConfiguration
        {
            // T needs a public parameterless constructor because Activator.CreateInstance is used
            // to create it.
            cborConfigurations.Add((IEntityCborConfiguration)Activator.CreateInstance(typeof(T)));
        }

        public class CborMappers
        {
            public Deserialization.ICborDeserializer Deserializer { get; set; }
            public Serialization.ICborSerializer Serializer { get; set; }

        }
    }
}
