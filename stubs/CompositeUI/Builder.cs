// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI) and its
// ObjectBuilder, which cannot be had; written from the program's calls.

using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Injection and wiring on behalf of a work item. Constructor: the one marked
    /// [InjectionConstructor], else the only public one, else the public parameterless one.
    /// A parameter or [ServiceDependency] property of a WorkItem type gets the building work item;
    /// any other gets the service registered under its type up the work-item chain. A [CreateNew]
    /// property gets a new instance built the same way. Wiring hooks [EventPublication] events,
    /// [EventSubscription] methods and [CommandHandler] methods.
    /// </summary>
    internal static class Builder
    {
        private const BindingFlags InstanceMembers =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Create(WorkItem workItem, Type type)
        {
            ConstructorInfo constructor = FindConstructor(type);
            ParameterInfo[] parameters = constructor.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = Resolve(workItem, parameters[i].ParameterType, type);
            }
            return Invoke(constructor, null, arguments);
        }

        public static void InjectProperties(WorkItem workItem, object instance)
        {
            foreach (PropertyInfo property in instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                MethodInfo setter = property.GetSetMethod(true);
                if (setter == null)
                {
                    continue;
                }
                if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
                {
                    Invoke(setter, instance, new[] { Resolve(workItem, property.PropertyType, instance.GetType()) });
                }
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                {
                    Invoke(setter, instance, new[] { workItem.BuildNew(property.PropertyType) });
                }
            }
        }

        public static void Wire(WorkItem workItem, object instance, WorkItem.Wiring wiring)
        {
            Type type = instance.GetType();
            foreach (EventInfo eventInfo in type.GetEvents(InstanceMembers))
            {
                foreach (EventPublicationAttribute publication in eventInfo.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                {
                    wiring.Add(workItem.Broker.AddPublication(publication.Topic, instance, eventInfo));
                }
            }
            foreach (MethodInfo method in type.GetMethods(InstanceMembers))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    wiring.Add(workItem.Broker.AddSubscription(subscription.Topic, instance, method, subscription.ThreadOption));
                }
                foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    Command command = workItem.Commands[handler.CommandName];
                    EventHandler execute = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), instance, method);
                    command.AddHandler(execute);
                    wiring.Add(() => command.RemoveHandler(execute));
                }
            }
        }

        /// <summary>Calls a method or constructor, rethrowing what it threw rather than the wrapper.</summary>
        public static object Invoke(MethodBase method, object target, object[] arguments)
        {
            try
            {
                ConstructorInfo constructor = method as ConstructorInfo;
                return constructor != null ? constructor.Invoke(arguments) : method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static object Resolve(WorkItem workItem, Type type, Type dependant)
        {
            if (typeof(WorkItem).IsAssignableFrom(type) && type.IsInstanceOfType(workItem))
            {
                return workItem;
            }
            object service = workItem.Services.Get(type);
            if (service == null)
            {
                throw new InvalidOperationException(string.Format(
                    "Cannot build {0}: no service of type {1} is registered in its work item or any parent.",
                    dependant.FullName, type.FullName));
            }
            return service;
        }

        private static ConstructorInfo FindConstructor(Type type)
        {
            ConstructorInfo[] constructors = type.GetConstructors();
            foreach (ConstructorInfo constructor in constructors)
            {
                // Where several constructors carry [InjectionConstructor], this stub takes the
                // first one reflection returns, whereas ObjectBuilder throws when more than one
                // constructor is marked.
                if (constructor.IsDefined(typeof(InjectionConstructorAttribute), true))
                {
                    return constructor;
                }
            }
            if (constructors.Length == 1)
            {
                return constructors[0];
            }
            ConstructorInfo parameterless = type.GetConstructor(Type.EmptyTypes);
            if (parameterless == null)
            {
                throw new InvalidOperationException(string.Format(
                    "Cannot build {0}: it has no [InjectionConstructor], no single public constructor and no public parameterless one.",
                    type.FullName));
            }
            return parameterless;
        }
    }
}
