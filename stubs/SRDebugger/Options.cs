// Stand-in for SRDebugger's options: IOptionsService, its default implementation, OptionDefinition and the
// option attributes. A container's public properties and parameterless void methods become options.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using SRDebugger.Internal;

namespace SRDebugger.Services
{
    /// <summary>
    /// Adding or removing a container raises nothing here, whereas SRDebugger's service also
    /// announces such changes through an OptionsUpdated event.
    /// </summary>
    public interface IOptionsService
    {
        ICollection<OptionDefinition> Options { get; }

        void AddContainer(object obj);

        void RemoveContainer(object obj);
    }
}

namespace SRDebugger.Services.Implementation
{
    // The service SRDebug.Init registers; also a base for a project's own options service.
    public class OptionsServiceImpl : IOptionsService
    {
        private readonly List<OptionDefinition> options = new List<OptionDefinition>();
        private readonly Dictionary<object, IList<OptionDefinition>> containers =
            new Dictionary<object, IList<OptionDefinition>>(ReferenceEqualityComparer.Instance);

        public ICollection<OptionDefinition> Options => options.AsReadOnly();

        public void AddContainer(object obj)
        {
            if (obj == null || containers.ContainsKey(obj))
            {
                return;
            }
            var found = OptionDefinition.Scan(obj);
            containers.Add(obj, found);
            options.AddRange(found);
        }

        public void RemoveContainer(object obj)
        {
            if (obj != null && containers.Remove(obj, out var found))
            {
                options.RemoveAll(found.Contains);
            }
        }

        public void AddOption(OptionDefinition option) => options.Add(option);

        public void RemoveOption(OptionDefinition option) => options.Remove(option);

        public void Clear()
        {
            options.Clear();
            containers.Clear();
        }
    }
}

namespace SRDebugger.Internal
{
    public sealed class OptionDefinition
    {
        private const string DefaultCategory = "Default";

        private OptionDefinition(string name, string category, int sortPriority, Action method, object target, PropertyInfo property)
        {
            Name = name;
            Category = category;
            SortPriority = sortPriority;
            Method = method;
            Target = target;
            Property = property;
        }

        public string Name { get; }

        public string Category { get; }

        public int SortPriority { get; }

        public Action Method { get; }

        public object Target { get; }

        public PropertyInfo Property { get; }

        public bool IsMethod => Method != null;

        public bool IsProperty => Property != null;

        public bool CanWrite => Property?.SetMethod != null && Property.SetMethod.IsPublic;

        public object Value
        {
            get => Property.GetValue(Target);
            set => Property.SetValue(Target, value);
        }

        public static OptionDefinition FromMethod(string name, Action callback, string category = DefaultCategory, int sortPriority = 0) =>
            new OptionDefinition(name, category, sortPriority, callback ?? throw new ArgumentNullException(nameof(callback)), null, null);

        // The options of a container: its own public readable properties and public parameterless void methods
        // (members of object and of the engine stand-in's base classes are left out).
        public static IList<OptionDefinition> Scan(object container)
        {
            var type = container.GetType();
            var found = new List<OptionDefinition>();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (IsOwn(property) && property.GetMethod != null && property.GetMethod.IsPublic && property.GetIndexParameters().Length == 0)
                {
                    found.Add(new OptionDefinition(NameOf(property), CategoryOf(property), SortOf(property), null, container, property));
                }
            }
            foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (IsOwn(method) && !method.IsSpecialName && !method.ContainsGenericParameters && method.ReturnType == typeof(void) &&
                    method.GetParameters().Length == 0)
                {
                    var callback = (Action)Delegate.CreateDelegate(typeof(Action), container, method);
                    found.Add(new OptionDefinition(NameOf(method), CategoryOf(method), SortOf(method), callback, null, null));
                }
            }
            return found;
        }

        private static bool IsOwn(MemberInfo member) =>
            member.DeclaringType != typeof(object) && member.DeclaringType.Assembly != typeof(OptionDefinition).Assembly;

        private static string NameOf(MemberInfo member) => member.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? member.Name;

        private static string CategoryOf(MemberInfo member) => member.GetCustomAttribute<CategoryAttribute>()?.Category ?? DefaultCategory;

        private static int SortOf(MemberInfo member) => member.GetCustomAttribute<SortAttribute>()?.SortPriority ?? 0;
    }
}

// The attributes SRDebugger reads on the members of an options container.
namespace SRDebugger
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }

        public int SortPriority { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }

        public double Increment { get; }
    }
}
