using System;
using System.Runtime.InteropServices;

namespace ag
{
    internal static class UnsafeNativeMethods
    {
        public enum RpcAuthnLevel
        {
            Default = 0,
        }

        public enum RpcImpLevel
        {
            Identify = 2,
        }

        [Flags]
        public enum EoleAuthenticationCapabilities
        {
            None = 0,
        }

        [DllImport("ole32.dll")]
        public static extern uint CoInitializeSecurity(IntPtr pSecDesc, int cAuthSvc, IntPtr asAuthSvc, IntPtr pReserved1, RpcAuthnLevel dwAuthnLevel, RpcImpLevel dwImpLevel, IntPtr pAuthList, EoleAuthenticationCapabilities dwCapabilities, IntPtr pReserved3);
    }
}
