using System.Reflection;

namespace Quaretix.InShop.Designer.Modules.Actions
{
    /// <summary>
    /// Calls the public method of a subclass by its name, with the given arguments.
    /// </summary>
    public class ModuleMethodInvoker
    {
        /// <summary>
        /// A name that no public method with that many parameters carries gives null, so a module
        /// may leave out the calls it does not answer. An exception of the method itself is thrown
        /// as it is.
        /// </summary>
        public object InvokeMethod(string methodName, params object[] parameters)
        {
            parameters = parameters ?? new object[0];
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (method.Name != methodName || method.GetParameters().Length != parameters.Length) continue;
                try
                {
                    return method.Invoke(this, parameters);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            return null;
        }
    }
}
