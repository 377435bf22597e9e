/*
 * WCF service contract for setting up and tearing down a runtime and querying network adapters and
 * DASH firmware, status and PIN. Every operation after the two sample calls returns a uint result
 * code, and several hand data back through ref parameters.
 */
using System;
using System.ServiceModel;
using System.Text;

namespace RtDashWCFctrl
{
    [ServiceContract]
    public interface RtDashWCFCtrlInterface
    {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);

        [OperationContract]
        uint InitRuntime();

        [OperationContract]
        uint SvcUninRuntimeEnvironment();

        /// <summary>
        /// nAdapter picks which adapter to name; the name is written back into the ref
        /// StringBuilder.
        /// </summary>
        [OperationContract]
        uint SvcGetAdapterConnectionName(int nAdapter, ref System.Text.StringBuilder ConnectionName);

        [OperationContract]
        uint SvcGetDashAdapterConnectionName(ref System.Text.StringBuilder ConnectionName);

        /// <summary>
        /// The count comes back in a byte, so it can only express 0 to 255 adapters.
        /// </summary>
        [OperationContract]
        uint SvcGetNetAdapterCount(ref byte nCount);

        [OperationContract]
        uint SvcGetDashFWVersion(ref System.Text.StringBuilder strFWVersion, int nLength);

        [OperationContract]
        uint SvcGetDashStatus(ref byte dashStatus);

        [OperationContract]
        uint SvcIsDashWorked();

        [OperationContract]
        uint SvcSetReboot2GetBIOSCertification();

        /// <summary>
        /// The PIN arrives as an unsigned 32-bit number in the ref argument, not as text.
        /// </summary>
        [OperationContract]
        uint SvcGetDashPinCode(ref UInt32 strPinCode);

        [OperationContract]
        uint SvcDebug();

        [OperationContract]
        uint SvcDebug2();

        [OperationContract]
        uint SvcDebug3();
    }
}
