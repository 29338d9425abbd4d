using System;
using System.Linq;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// Reads the private fields and calls the private methods of the controls under test; a
    /// member is looked for in the object's type and then in its base types.
    /// </summary>
    static class Private
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

        public static T Field<T>(object owner, string name)
        {
            return Field<T>(owner, owner.GetType(), name);
        }

        public static T Field<T>(object owner, Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return Call(owner, owner.GetType(), name, args);
        }

        public static object Call(object owner, Type type, string name, params object[] args)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }
    }
}
