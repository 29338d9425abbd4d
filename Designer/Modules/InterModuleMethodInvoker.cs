using System;
using System.Collections.Generic;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Hands a call from one module to another, found by its unique id.
    /// </summary>
    public class InterModuleMethodInvoker
    {
        private readonly Dictionary<Guid, Func<string, object[], object>> receivers = new Dictionary<Guid, Func<string, object[], object>>();

        public void Register(Guid moduleUniqueID, Func<string, object[], object> invokeMethod)
        {
            receivers[moduleUniqueID] = invokeMethod;
        }

        /// <summary>
        /// Null when no module of that id is loaded, or when the method gives nothing back.
        /// </summary>
        public object InvokeModuleMethod(Guid moduleUniqueID, string methodName, params object[] parameters)
        {
            Func<string, object[], object> receiver;
            if (!receivers.TryGetValue(moduleUniqueID, out receiver)) return null;
            return receiver(methodName, parameters ?? new object[0]);
        }
    }
}
