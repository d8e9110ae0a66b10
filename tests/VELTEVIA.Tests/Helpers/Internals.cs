using System.Reflection;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// Reaches the program's own fields and handlers, which its views keep private.
    /// </summary>
    static class Internals
    {
        const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs a private method of <paramref name="owner"/>, e.g. an event handler as its event
        /// would.
        /// </summary>
        public static object Call(object owner, string method, params object[] arguments)
        {
            return owner.GetType().GetMethod(method, Instance).Invoke(owner, arguments);
        }
    }
}
