// Stand-in for the Composite UI Application Block (CAB) and its ObjectBuilder: only what the
// bookmark module declares and what the host's part needs. It builds smart parts, fills their
// [CreateNew] properties, and calls [EventSubscription] methods when their topic is fired.
namespace Microsoft.Practices.CompositeUI
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.ObjectBuilder;

    public class WorkItem
    {
        private readonly List<KeyValuePair<string, Action<object, EventArgs>>> subscribers =
            new List<KeyValuePair<string, Action<object, EventArgs>>>();

        public ServiceCollection Services { get; } = new ServiceCollection();

        /// <summary>Only root work items are made here, so the root is this work item.</summary>
        public WorkItem RootWorkItem
        {
            get { return this; }
        }

        /// <summary>Creates a smart part as CAB's SmartParts.AddNew does.</summary>
        public T AddNew<T>()
        {
            return (T)this.BuildNew(typeof(T));
        }

        /// <summary>Calls the subscribers of a topic, as CAB's EventTopics[topic].Fire does.</summary>
        public void Fire(string topic, object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, Action<object, EventArgs>> subscriber in this.subscribers)
            {
                if (subscriber.Key == topic)
                    subscriber.Value(sender, e);
            }
        }

        // A [CreateNew] dependency is built whole, work item included, before it is assigned.
        private object BuildNew(Type type)
        {
            object item = Activator.CreateInstance(type);
            foreach (PropertyInfo property in type.GetProperties())
            {
                if (property.PropertyType == typeof(WorkItem) && property.CanWrite)
                    property.SetValue(item, this, null);
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                    property.SetValue(item, this.BuildNew(property.PropertyType), null);
            }

            foreach (MethodInfo method in type.GetMethods())
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    this.subscribers.Add(new KeyValuePair<string, Action<object, EventArgs>>(
                        subscription.Topic, (sender, e) => method.Invoke(item, new object[] { sender, e })));
                }
            }

            return item;
        }
    }

    public class ServiceCollection
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Add<TService>(TService service)
        {
            this.services[typeof(TService)] = service;
        }

        /// <summary>Gives null for a service that was not added.</summary>
        public TService Get<TService>()
        {
            object service;
            return this.services.TryGetValue(typeof(TService), out service) ? (TService)service : default(TService);
        }
    }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    using System;

    public enum ThreadOption
    {
        UserInterface
    }

    /// <summary>Subscribers are called on the thread that fires the topic.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            this.Topic = topic;
        }

        public string Topic { get; private set; }
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
    }

    public interface ISmartPartInfo
    {
    }

    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }
}

namespace Microsoft.Practices.ObjectBuilder
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CreateNewAttribute : Attribute
    {
    }
}
