// Stand-in for the Zenject DI framework: the installer's bindings, constructor and [Inject] field
// injection, a scene context driven by the engine's frames, and a signal base.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    public interface IInitializable { void Initialize(); }

    public interface ITickable { void Tick(); }

    public class InjectAttribute : Attribute { }

    public class ScopeBinder
    {
        readonly Action asSingle;

        internal ScopeBinder(Action asSingle) { this.asSingle = asSingle; }

        public void AsSingle() { asSingle(); }
    }

    public class DiContainer
    {
        readonly List<KeyValuePair<Type, Lazy<object>>> bindings = new List<KeyValuePair<Type, Lazy<object>>>();

        public void BindInstance<TContract>(TContract instance) { Add(new[] { typeof(TContract) }, () => instance); }

        public ScopeBinder Bind<TContract>() { return Bind<TContract>(new[] { typeof(TContract) }); }

        public ScopeBinder BindInterfacesAndSelfTo<T>() { return Bind<T>(typeof(T).GetInterfaces().Append(typeof(T))); }

        public T Resolve<T>() { return (T)Resolve(typeof(T)); }

        public List<T> ResolveAll<T>() { return bindings.Where(b => b.Key == typeof(T)).Select(b => (T)b.Value.Value).ToList(); }

        ScopeBinder Bind<T>(IEnumerable<Type> contracts) { return new ScopeBinder(() => Add(contracts, () => Instantiate(typeof(T)))); }

        void Add(IEnumerable<Type> contracts, Func<object> create)
        {
            Lazy<object> single = new Lazy<object>(create);
            foreach (Type contract in contracts)
            {
                bindings.Add(new KeyValuePair<Type, Lazy<object>>(contract, single));
            }
        }

        /// <summary>
        /// Several bindings for one type return the first here, unlike Zenject, which throws.
        /// </summary>
        object Resolve(Type type) { return bindings.First(b => b.Key == type).Value.Value; }

        object Instantiate(Type type)
        {
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            object instance = constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            // Only [Inject] fields are filled, unlike Zenject, which also injects properties and
            // methods.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsDefined(typeof(InjectAttribute)))
                {
                    field.SetValue(instance, Resolve(field.FieldType));
                }
            }
            return instance;
        }
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        protected internal DiContainer Container;

        public abstract void InstallBindings();
    }

    public class SceneContext : MonoBehaviour
    {
        public DiContainer Container { get; private set; }
        List<ITickable> tickables;

        void Start()
        {
            Container = new DiContainer();
            // Every MonoInstaller in the scene runs, unlike Zenject, which runs only those listed
            // on the context.
            foreach (MonoInstaller installer in FindObjectsOfType<MonoInstaller>())
            {
                installer.Container = Container;
                installer.InstallBindings();
            }
            Container.ResolveAll<IInitializable>().ForEach(i => i.Initialize());
            tickables = Container.ResolveAll<ITickable>();
        }

        void Update() { tickables.ForEach(t => t.Tick()); }

        void OnDestroy() { Container.ResolveAll<IDisposable>().ForEach(d => d.Dispose()); }
    }

    public abstract class Signal<TParam1, TDerived> where TDerived : Signal<TParam1, TDerived>
    {
        readonly List<Action<TParam1>> listeners = new List<Action<TParam1>>();

        public void Fire(TParam1 p1) { listeners.ToList().ForEach(l => l(p1)); }

        public static TDerived operator +(Signal<TParam1, TDerived> signal, Action<TParam1> listener)
        {
            signal.listeners.Add(listener);
            return (TDerived)signal;
        }

        public static TDerived operator -(Signal<TParam1, TDerived> signal, Action<TParam1> listener)
        {
            signal.listeners.Remove(listener);
            return (TDerived)signal;
        }
    }
}
