using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Interfaces
{
    /// <summary>
    /// The rights of the user who runs the designer.
    /// </summary>
    public static class OSSecurity
    {
        [DllImport("libc")]
        private static extern uint geteuid();

        /// <summary>
        /// On Linux and other Unix systems the administrator is root; on Windows a member of the
        /// Administrators group.
        /// </summary>
        public static bool IsAdmin()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                return geteuid() == 0;
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Starting the designer again with an administrator's rights is not possible here (the
        /// system has no elevation prompt), so this starts nothing and gives false; the caller
        /// then keeps the program running.
        /// </summary>
        public static bool RestartElevated()
        {
            return false;
        }
    }
}
