// Stand-in for XLabs.Ioc (not served by any package registry here): the resolver and the simple
// container that the Android head fills and the app reads. Unregistered types resolve to null.
using System;
using System.Collections.Generic;

namespace XLabs.Ioc
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }

    public interface IDependencyContainer
    {
        IDependencyContainer Register<T>(T instance) where T : class;
        IDependencyContainer Register<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface, new();
        IDependencyContainer Register<T>(Func<IResolver, T> factory) where T : class;
        IResolver GetResolver();
    }

    /// <summary>Keeps one registration per type (the last one); a factory runs on every Resolve.</summary>
    public class SimpleContainer : IDependencyContainer, IResolver
    {
        private readonly Dictionary<Type, Func<IResolver, object>> factories = new Dictionary<Type, Func<IResolver, object>>();

        public IDependencyContainer Register<T>(T instance) where T : class => Register<T>(resolver => instance);

        public IDependencyContainer Register<TInterface, TImplementation>() where TInterface : class where TImplementation : class, TInterface, new()
            => Register<TInterface>(resolver => new TImplementation());

        public IDependencyContainer Register<T>(Func<IResolver, T> factory) where T : class
        {
            lock (factories) factories[typeof(T)] = factory;
            return this;
        }

        public IResolver GetResolver() => this;

        public T Resolve<T>() where T : class
        {
            Func<IResolver, object> factory;
            lock (factories) if (!factories.TryGetValue(typeof(T), out factory)) return null;
            return (T)factory(this);
        }
    }

    public static class Resolver
    {
        private static IResolver current;

        public static bool IsSet => current != null;

        public static void SetResolver(IResolver resolver) => current = resolver;

        public static T Resolve<T>() where T : class => current?.Resolve<T>();
    }
}
