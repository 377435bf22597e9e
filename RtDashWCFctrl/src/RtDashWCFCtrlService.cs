/*
 * Exposes a native DASH runtime library as service operations: InitRuntime and each Svc-prefixed
 * method forward to a P/Invoke declaration bound to the RtDash library, while GetData and
 * GetDataUsingDataContract work without it. The service methods take ref parameters so the values
 * the runtime writes travel back to the caller in the reply. StringBuilder arguments go to native
 * code by value, and the runtime writes into a buffer sized from the builder's capacity. All
 * runtime state lives inside the native library, not in this class.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RtDashWCFctrl
{
    /// <summary>
    /// Every operation but GetData and GetDataUsingDataContract passes its arguments on to the
    /// DASH runtime and returns the runtime's status code unchanged.
    /// </summary>
    public class RtDashWCFCtrlService : RtDashWCFCtrlInterface
    {
        public string GetData(int value)
        {
            // Example: 42 gives "You entered: 42".
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            // Over the service this exception reaches the caller as a fault, not as a returned
            // value.
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            // The received object is changed in place and returned; with BoolValue false it comes
            // back as it was sent.
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }

        public uint InitRuntime()
        {
            return RuntimeInit();
        }

        public uint SvcUninRuntimeEnvironment()
        {
            return UninRuntimeEnvironment();
        }

        public uint SvcGetAdapterConnectionName(int nAdapter, ref StringBuilder ConnectionName)
        {
            // Only the builder itself goes to native code, and the runtime fills its buffer with
            // the name.
            return GetAdapterConnectionName(nAdapter, ConnectionName);
        }

        public uint SvcGetDashAdapterConnectionName(ref StringBuilder ConnectionName)
        {
            return GetDashAdapterConnectionName(ConnectionName);
        }

        public uint SvcGetNetAdapterCount(ref byte nCount)
        {
            return GetNetAdapterCount(ref nCount);
        }

        public uint SvcGetDashFWVersion(ref StringBuilder strFWVersion, int nLength)
        {
            // nLength is passed apart from the builder's capacity; the tests expect length 5 to
            // turn "2.15.7" into "2.15" and a length of 0 to return status 2.
            return GetDashFWVersion(strFWVersion, nLength);
        }

        public uint SvcGetDashStatus(ref byte dashStatus)
        {
            return GetDashStatus(ref dashStatus);
        }

        public uint SvcIsDashWorked()
        {
            return IsDashWorked();
        }

        public uint SvcSetReboot2GetBIOSCertification()
        {
            return SetReboot2GetBIOSCertification();
        }

        public uint SvcGetDashPinCode(ref UInt32 strPinCode)
        {
            // The PIN arrives as a UInt32 written through the ref, not as text.
            return GetDashPinCode(ref strPinCode);
        }

        public uint SvcDebug()
        {
            return Debug();
        }

        public uint SvcDebug2()
        {
            return Debug2();
        }

        public uint SvcDebug3()
        {
            return Debug3();
        }

        /// <summary>
        /// Declared under another name because an instance InitRuntime with the same signature
        /// exists in this class; EntryPoint still binds it to the library's InitRuntime export.
        /// </summary>
        [DllImport("RtDash", EntryPoint = "InitRuntime")]
        private static extern uint RuntimeInit();

        [DllImport("RtDash")]
        private static extern uint UninRuntimeEnvironment();

        [DllImport("RtDash")]
        private static extern uint GetAdapterConnectionName(int nAdapter, StringBuilder ConnectionName);

        [DllImport("RtDash")]
        private static extern uint GetDashAdapterConnectionName(StringBuilder ConnectionName);

        [DllImport("RtDash")]
        private static extern uint GetNetAdapterCount(ref byte nCount);

        [DllImport("RtDash")]
        private static extern uint GetDashFWVersion(StringBuilder strFWVersion, int nLength);

        [DllImport("RtDash")]
        private static extern uint GetDashStatus(ref byte dashStatus);

        [DllImport("RtDash")]
        private static extern uint IsDashWorked();

        [DllImport("RtDash")]
        private static extern uint SetReboot2GetBIOSCertification();

        [DllImport("RtDash")]
        private static extern uint GetDashPinCode(ref UInt32 strPinCode);

        [DllImport("RtDash")]
        private static extern uint Debug();

        [DllImport("RtDash")]
        private static extern uint Debug2();

        [DllImport("RtDash")]
        private static extern uint Debug3();
    }
}
