// Stand-in for StrangeIoC's injector: a small working replacement written from the game's calls.
// Bindings map a type (and an optional name) to a class, a singleton or a value; [Inject]
// properties and fields are filled from them, then [PostConstruct] methods run. Bindings marked
// CrossContext live in one binder that every context falls back on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }
    public InjectAttribute(object name) { this.name = name; }
    public object name { get; }
}

/// <summary>
/// PostConstruct here takes no priority, so several such methods run in the order reflection
/// returns them; StrangeIoC's attribute accepts a priority that orders them.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder
    {
        IInjectionBinding Bind<T>();
        T GetInstance<T>();
        object GetInstance(Type type, object name = null);
        void Inject(object target, IDictionary<Type, object> extra = null);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder _binder;
        internal readonly List<Type> Keys = new List<Type>();
        internal object Name;
        internal Type ValueType;
        internal object Value;
        internal bool Singleton;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            _binder = binder;
            Keys.Add(key);
            binder.Add(this);
        }

        public IInjectionBinding Bind<T>() { Keys.Add(typeof(T)); return this; }
        public IInjectionBinding To<T>() { ValueType = typeof(T); return this; }
        public IInjectionBinding ToSingleton() { Singleton = true; return this; }
        public IInjectionBinding ToValue(object value) { Value = value; return this; }
        public IInjectionBinding ToName(object name) { Name = name; return this; }

        public IInjectionBinding CrossContext()
        {
            _binder.Remove(this);
            InjectionBinder.Cross.Add(this);
            return this;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        /// <summary>The bindings that all contexts share.</summary>
        internal static readonly InjectionBinder Cross = new InjectionBinder();
        private readonly List<InjectionBinding> _bindings = new List<InjectionBinding>();

        internal void Add(InjectionBinding b) => _bindings.Add(b);
        internal void Remove(InjectionBinding b) => _bindings.Remove(b);
        internal void Clear() => _bindings.Clear();

        public IInjectionBinding Bind<T>() => new InjectionBinding(this, typeof(T));
        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        private InjectionBinding Find(Type type, object name) =>
            _bindings.LastOrDefault(b => b.Keys.Contains(type) && Equals(b.Name, name))
            ?? (this == Cross ? null : Cross.Find(type, name));

        public object GetInstance(Type type, object name = null)
        {
            // A missing binding throws InvalidOperationException here, where StrangeIoC throws its
            // own InjectionException.
            var b = Find(type, name) ?? throw new InvalidOperationException("No binding for " + type.Name + (name == null ? "" : " named " + name));
            if (b.Value != null) return b.Value;
            var instance = Create(b.ValueType ?? type);
            if (b.Singleton) b.Value = instance;
            Inject(instance);
            return instance;
        }

        private object Create(Type type)
        {
            var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => GetInstance(p.ParameterType)).ToArray());
        }

        public void Inject(object target, IDictionary<Type, object> extra = null)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (var member in t.GetMembers(all | BindingFlags.DeclaredOnly))
                {
                    var inject = member.GetCustomAttribute<InjectAttribute>();
                    if (inject == null) continue;
                    var type = member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;
                    var value = inject.name == null && extra != null && extra.TryGetValue(type, out var v) ? v : GetInstance(type, inject.name);
                    if (member is PropertyInfo prop) prop.SetValue(target, value);
                    else ((FieldInfo)member).SetValue(target, value);
                }
            }
            foreach (var m in target.GetType().GetMethods(all).Where(m => m.GetCustomAttribute<PostConstructAttribute>() != null))
                m.Invoke(target, null);
        }
    }
}
