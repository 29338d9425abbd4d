/*
 * One shared instance forwards exceptions and event texts to the log object of the infrastructure
 * passed with each call, so it serves any module's infrastructure.
 */
using System;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// Writes the modules' errors and events into the program's log.
    /// </summary>
    public class ProtocolSender
    {
        private static readonly ProtocolSender instance = new ProtocolSender();

        public static ProtocolSender Instance
        {
            get { return instance; }
        }

        public void LogException(Exception exception, DesignerInfrastructure infrastructure)
        {
            infrastructure.LogObject.LogException(exception);
        }

        public void LogEvent(string text, DesignerInfrastructure infrastructure)
        {
            infrastructure.LogObject.LogEvent(text);
        }
    }
}
