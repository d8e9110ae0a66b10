// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Utility;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The services of a work item, by the type they are registered under. <see cref="Get{TService}"/>
    /// looks in this work item, then in each parent, and answers null when none has it. A service
    /// registered by type only (the module loader's [Service] classes) is built by injection in
    /// its work item the first time it is asked for.
    /// </summary>
    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> onDemand = new Dictionary<Type, Type>();

        internal ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>Raised after a service instance was added (or built), with the service as data.</summary>
        public event EventHandler<DataEventArgs<object>> Added;

        /// <summary>The service registered under <typeparamref name="TService"/> here or up the chain, or null.</summary>
        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        /// <summary>Registers <paramref name="service"/> under <typeparamref name="TService"/>.</summary>
        public void Add<TService>(TService service)
        {
            Store(typeof(TService), service);
        }

        internal object Get(Type serviceType)
        {
            for (WorkItem item = owner; item != null; item = item.Parent)
            {
                object service = item.Services.GetLocal(serviceType);
                if (service != null)
                {
                    return service;
                }
            }
            return null;
        }

        /// <summary>Registers <paramref name="implementation"/> under <paramref name="serviceType"/>, built when first asked for.</summary>
        internal void AddOnDemand(Type serviceType, Type implementation)
        {
            onDemand.Add(serviceType, implementation);
        }

        private object GetLocal(Type serviceType)
        {
            object service;
            if (services.TryGetValue(serviceType, out service))
            {
                return service;
            }
            Type implementation;
            if (onDemand.TryGetValue(serviceType, out implementation))
            {
                onDemand.Remove(serviceType);
                service = owner.BuildNew(implementation);
                Store(serviceType, service);
                return service;
            }
            return null;
        }

        private void Store(Type serviceType, object service)
        {
            services.Add(serviceType, service);
            if (Added != null)
            {
                Added(this, new DataEventArgs<object>(service));
            }
        }
    }
}
