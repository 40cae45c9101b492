using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using DraraRia.Common;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.LiveCad;
using Esri.ArcGISRuntime.Data;
using GalaSoft.MvvmLight.Messaging;

namespace GarteNor.Bootstrap
{
    /// <summary>
    /// Builds the container from the five assemblies named in Constants.AssemblyNames. Typed
    /// factories hand their arguments to the constructor parameters of the same name, which is how
    /// the application, the command-line args and the views reach the components that need them.
    /// </summary>
    public static class Bootstrapper
    {
        private static readonly string[] AssemblyNames =
        {
            Constants.AssemblyNames.MainAssemblyName,
            Constants.AssemblyNames.ModelsAssemblyName,
            Constants.AssemblyNames.ViewModelsAssemblyName,
            Constants.AssemblyNames.RepositoryAssemblyName,
            Constants.AssemblyNames.CommonAssemblyName
        };

        /// <summary>
        /// [IocSingleton] interfaces get one shared instance of their ImplementingType, [IocFactory]
        /// interfaces a typed factory, views their view interface, live CAD data parsers
        /// ILiveCadDataParser (so LiveCadParser receives all of them as an array) and every other
        /// class its default interfaces, or itself when it has none. All but the singletons,
        /// factories and the messenger are transient.
        /// </summary>
        public static IWindsorContainer BootstrapContainer()
        {
            var container = new WindsorContainer();

            // Without property injection, settable properties such as WindowBase.ParentView are
            // left to the code that creates the component.
            var propertyInspector = container.Kernel.ComponentModelBuilder.Contributors
                .OfType<PropertiesDependenciesModelInspector>().Single();
            container.Kernel.ComponentModelBuilder.RemoveContributor(propertyInspector);

            container.AddFacility<TypedFactoryFacility>();
            container.Kernel.Resolver.AddSubResolver(new CollectionResolver(container.Kernel, true));

            container.Register(
                Component.For<IMessenger>().Instance(Messenger.Default),
                Component.For<FileInfo>().LifestyleTransient(),
                Component.For<QueryFilter>().LifestyleTransient());

            foreach (var assemblyName in AssemblyNames)
            {
                var assembly = Assembly.Load(assemblyName);

                container.Register(
                    Types.FromAssembly(assembly)
                        .Where(t => t.IsInterface && t.IsDefined(typeof(IocFactoryAttribute), false))
                        .Configure(c => c.AsFactory()),
                    Classes.FromAssembly(assembly)
                        .Where(t => SingletonServices(t).Any())
                        .WithService.Select((t, baseTypes) => SingletonServices(t))
                        .LifestyleSingleton(),
                    Classes.FromAssembly(assembly)
                        .BasedOn<IView>()
                        .If(t => ViewServices(t).Any())
                        .WithService.Select((t, baseTypes) => ViewServices(t))
                        .LifestyleTransient(),
                    Classes.FromAssembly(assembly)
                        .BasedOn<ILiveCadDataParser>()
                        .WithServiceBase()
                        .LifestyleTransient(),
                    Classes.FromAssembly(assembly)
                        .Where(IsRegisteredByDefaultInterfaces)
                        .WithService.DefaultInterfaces()
                        .LifestyleTransient());
            }

            return container;
        }

        /// <summary>
        /// The application is handed in by App itself, so it is never created by the container.
        /// </summary>
        private static bool IsRegisteredByDefaultInterfaces(Type type)
        {
            return !typeof(IView).IsAssignableFrom(type) &&
                   !typeof(ILiveCadDataParser).IsAssignableFrom(type) &&
                   !typeof(IApplication).IsAssignableFrom(type) &&
                   !SingletonServices(type).Any();
        }

        /// <summary>
        /// The interfaces whose [IocSingleton] names this type as their implementation.
        /// </summary>
        private static IEnumerable<Type> SingletonServices(Type type)
        {
            return type.GetInterfaces()
                .Where(i => i.GetCustomAttribute<IocSingletonAttribute>(false)?.ImplementingType == type);
        }

        /// <summary>
        /// A view's own view interfaces (IMainView, IAboutDialog, ...), never IView itself, so a
        /// plain IView dependency is never met by creating a window.
        /// </summary>
        private static IEnumerable<Type> ViewServices(Type type)
        {
            return type.GetInterfaces()
                .Where(i => i != typeof(IView) && typeof(IView).IsAssignableFrom(i));
        }
    }
}
