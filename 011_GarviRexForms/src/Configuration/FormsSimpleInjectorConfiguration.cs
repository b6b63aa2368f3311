/*
 * Registers the app's services, command and query handlers, API client and CBOR serializers with a
 * SimpleInjector container, then verifies it. Registrations without a lifestyle are transient, so
 * each resolve builds a new instance. Storage, mDL session and trust types are singletons. The
 * Refit API client sits behind one shared Lazy, so BuildHttpClient runs on first use rather than
 * during configuration. Verify comes last because SimpleInjector locks the container after it, so
 * every registration has to be made first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using Refit;
using SimpleInjector;
using Common.Iso18013.SessionManagers.Present;
using Common.Iso18013.SessionManagers.Reader;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Credentials.Configuration;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.CredentialLogs.Domain;
using GarviRex.Forms.CredentialLogs.Services;
using GarviRex.Forms.Features.ConcealedCarryPermit.Services;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Forms.Features.Mdl.Domain;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VerifyYou;
using GarviRex.Forms.Features.VerifyYou.RemoteVerifyYou;
using GarviRex.Forms.Features.WildLife;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;
using GarviRex.Forms.Mediator;
using GarviRex.Forms.Network;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Services;
using Common.Cbor.Serialization;
using Common.Cbor.Deserialization;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using GarviRex.Forms.Features.FaceTec.Services;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Forms.Features.FeatureManagement;

namespace GarviRex.Forms.Configuration;

public static class FormsSimpleInjectorConfiguration
{
    public static void Configure(Container container, IEnumerable<Assembly> assemblies)
    {
        container.Register<ILogger, Logger>();
        container.Register<IAlertView, AlertView>();
        // The mediator receives the container's resolve method as a delegate, so it looks handlers
        // up by type each time it dispatches.
        container.Register<IAsyncMediator>(() => new AsyncMediator(container.GetInstance));
        container.Register<IBarcodeParser, BarcodeParser>();
        container.Register<ILoginSettings, LoginSettings>();
        container.Register<IAppLinkProcessor, AppLinkProcessor>();
        container.Register<IRemoteVerifyYouPopupProvider, RemoteVerifyYouPopupProvider>();
        // ApiService is registered both as itself and as IService<IApiClient>; both are transient,
        // so each resolve yields a separate instance.
        container.Register<ApiService>();
        container.Register<IService<IApiClient>, ApiService>();
        container.Register<IOpenUrlService, WebLinkService>();
        container.Register<IWildlifeService, WildlifeService>();
        container.Register<ICredentialService, CredentialService>();
        container.Register<IHealthCardService, HealthCardService>();
        container.Register<IConcealedCarryPermitService, ConcealedCarryPermitService>();
        container.Register<IVehicleRegistrationService, VehicleRegistrationService>();
        container.Register<IMedicaidCardService, MedicaidCardService>();
        container.Register<IMdlService, MdlService>();
        // The options, trust provider, session factories, clock and the repositories below are
        // singletons shared by every transient consumer.
        container.Register<IMdlOptions, MdlOptions>(Lifestyle.Singleton);
        container.Register<IIssuingAuthorityTrustProvider, InMemoryIssuingAuthorityTrustProvider>(Lifestyle.Singleton);
        container.Register<IMdlPresentSessionFactory, MdlPresentSessionFactory>(Lifestyle.Singleton);
        container.Register<IMdlReadSessionFactory, MdlReadSessionFactory>(Lifestyle.Singleton);
        container.Register<IClockProvider, DefaultClockProvider>(Lifestyle.Singleton);
        container.Register<IConfigStateHelper, ConfigStateHelper>();
        container.Register<ICredentialCacheService, CredentialCacheService>();
        container.Register<IPresentLogService, PresentLogService>();
        container.Register<ICredentialRepository, CredentialRepository>(Lifestyle.Singleton);
        container.Register<ICredentialLogRepository, CredentialLogRepository>(Lifestyle.Singleton);
        container.Register<IMdlShareLogRepository, MdlShareLogRepository>(Lifestyle.Singleton);
        container.Register<ISQLiteService, SQLiteService>(Lifestyle.Singleton);
        container.Register<IFaceTecManager, FaceTecManager>();
        container.Register<CameraPermissionService>();
        container.Register<FineLocationPermissionService>();
        container.Register<BluetoothPermissionService>();
        container.Register<IMdlMapperService, MdlMapperService>();
        container.Register<IMdlPermissionService, MdlPermissionsService>();
        container.Register<IMdlDownloadService, MdlDownloadService>();
        container.Register<IMdlUsageService, MdlUsageService>();
        container.Register<IVehicleRenewalPopupService, VehicleRenewalPopupService>();

        // Refit builds the client only when Value is first read, so IAppSettings has to be
        // resolvable at that moment, not while Configure runs.
        container.RegisterInstance(new Lazy<IApiClient>(() => RestService.For<IApiClient>(BuildHttpClient())));

        // Each open generic is bound to every non-generic implementation found in the given
        // assemblies; SimpleInjector fails if two types handle the same closed interface.
        container.Register(typeof(Torvevik.Core.Common.Commands.ICommandHandler<,>), assemblies);
        container.Register(typeof(Torvevik.Core.Common.Commands.ICommandHandler<>), assemblies);
        container.Register(typeof(Torvevik.Core.Common.Queries.IQueryHandler<,>), assemblies);

        container.Register<ISharedSecretProvider, MobileSharedSecretProvider>();
        // A delegate is needed to pass TimeSpan.Zero, which constructor injection cannot supply;
        // the secret provider is resolved on each creation.
        container.Register<VerifyYouProvider>(() => new VerifyYouProvider(container.GetInstance<ISharedSecretProvider>(), TimeSpan.Zero));

        container.Register<IFeatureProvider, FeatureProvider>();

        // The CBOR model scan runs once, over the assembly holding DeviceRequest, and both
        // singleton lambdas return parts of that one result.
        var scanner = new global::Common.Cbor.ModelConfiguration.ConfigurationScanner();
        scanner.Scan(typeof(global::Common.Iso18013.OfflineRetrieval.Request.DeviceRequest).Assembly);
        var result = scanner.Build();
        container.Register<ICborSerializer>(() => result.Serializer, Lifestyle.Singleton);
        container.Register<ICborDeserializer>(() => result.Deserializer, Lifestyle.Singleton);

        // Throws if any registration cannot be built; the Lazy factory is not invoked, so no HTTP
        // client is created here.
        container.Verify();

        // Called only from the Lazy factory; it captures the container to read the API URL and
        // default public key.
        HttpClient BuildHttpClient()
        {
            var appSettings = container.GetInstance<IAppSettings>();
            // The delegate lets the handler read App.CurrentUserState when it runs, not a value
            // copied here; redirects reach the caller unfollowed.
            var handler = new AuthenticatedHttpClientHandler(() => App.CurrentUserState, appSettings.DefaultPublicKey)
            {
                AllowAutoRedirect = false
            };
            // new Uri throws if ApiUrl is not a valid absolute URI, which surfaces on first use of
            // the client.
            return new HttpClient(handler)
            {
                BaseAddress = new Uri(appSettings.ApiUrl),
                Timeout = TimeSpan.FromSeconds(100)
            };
        }
    }
}
