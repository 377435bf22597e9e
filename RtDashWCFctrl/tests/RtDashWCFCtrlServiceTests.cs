/*
 * Checks the service end to end through a real HTTP channel: ServiceFixture opens it with the
 * host's own Open on a free loopback port and builds a client, and each test instance starts the
 * runtime before its test runs. Expected values come from the machine's interfaces under
 * /sys/class/net and from environment variables the tests set, so a Linux-style filesystem is
 * assumed. Parallel execution is turned off because tests change shared runtime state and
 * process-wide environment variables.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using RtDashWCFctrl.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RtDashWCFctrl.Tests
{
    /// <summary>
    /// Serves the service on a free loopback port as the host does, and gives a client channel.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        readonly ServiceHost host;
        readonly ChannelFactory<RtDashWCFCtrlInterface> factory;

        public ServiceFixture()
        {
            // Port 0 makes the OS choose a free port; the listener is stopped right away so the
            // host can bind the same number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            host = Program.Open(port.ToString());
            // The client uses the same binding and the address the host actually opened, so both
            // ends match.
            factory = new ChannelFactory<RtDashWCFCtrlInterface>(new BasicHttpBinding(), host.Description.Endpoints[0].Address);
            Client = factory.CreateChannel();
        }

        public RtDashWCFCtrlInterface Client { get; private set; }

        public void Dispose()
        {
            // Abort drops the client channels at once without a closing handshake; the host is
            // closed after that.
            factory.Abort();
            host.Close();
        }
    }

    public class RtDashWCFCtrlServiceTests : IClassFixture<ServiceFixture>
    {
        /// <summary>
        /// Status codes as the tests expect them: 0 success, 1 runtime not started, 2 bad argument.
        /// </summary>
        const uint Done = 0, NotStarted = 1, BadArgument = 2;

        readonly RtDashWCFCtrlInterface client;

        public RtDashWCFCtrlServiceTests(ServiceFixture fixture)
        {
            client = fixture.Client;
            // xUnit builds a new instance for every test while sharing the fixture, so the runtime
            // is initialised again before each test, even after one that stopped it.
            Assert.Equal(Done, client.InitRuntime());
        }

        /// <summary>
        /// This machine's network interfaces in index order, as the runtime counts its adapters.
        /// </summary>
        static string[] Adapters()
        {
            // Sorting by each interface's ifindex file gives the kernel's order, e.g. lo with
            // index 1 before eth0 with 2; int.Parse accepts the file's trailing newline.
            return new DirectoryInfo("/sys/class/net").GetDirectories()
                .OrderBy(d => int.Parse(File.ReadAllText(Path.Combine(d.FullName, "ifindex"))))
                .Select(d => d.Name).ToArray();
        }

        [Fact]
        public void GetDataGivesTheValue()
        {
            Assert.Equal("You entered: 42", client.GetData(42));
        }

        [Fact]
        public void GetDataUsingDataContractAddsTheSuffixOnlyWhenBoolValueIsTrue()
        {
            // The suffix is appended to the string as sent, so "Hello " becomes "Hello Suffix".
            Assert.Equal("Hello Suffix", client.GetDataUsingDataContract(new CompositeType { BoolValue = true, StringValue = "Hello " }).StringValue);
            Assert.Equal("Hello ", client.GetDataUsingDataContract(new CompositeType { BoolValue = false, StringValue = "Hello " }).StringValue);
        }

        [Fact]
        public void GetDataUsingDataContractFaultsOnANullComposite()
        {
            // The service's ArgumentNullException reaches the client as a FaultException or a
            // subclass of it, hence ThrowsAny.
            Assert.ThrowsAny<FaultException>(() => client.GetDataUsingDataContract(null));
        }

        [Fact]
        public void AStoppedRuntimeAnswersNotStartedAndLeavesOutputsAsTheyWere()
        {
            Assert.Equal(Done, client.SvcUninRuntimeEnvironment());
            // Starting at 7, apart from the 1 and 2 the runtime reports elsewhere, shows whether
            // anything was written.
            byte status = 7;
            Assert.Equal(NotStarted, client.SvcGetDashStatus(ref status));
            Assert.Equal(7, status);
            Assert.Equal(NotStarted, client.SvcIsDashWorked());
            Assert.Equal(Done, client.InitRuntime());
            Assert.Equal(Done, client.SvcIsDashWorked());
        }

        [Fact]
        public void GetNetAdapterCountCountsTheMachinesInterfaces()
        {
            byte count = 0;
            Assert.Equal(Done, client.SvcGetNetAdapterCount(ref count));
            // The count is carried in a byte, so the comparison holds only for at most 255
            // interfaces.
            Assert.Equal(Adapters().Length, count);
        }

        [Fact]
        public void GetAdapterConnectionNameGivesTheNamesInIndexOrder()
        {
            string[] adapters = Adapters();
            for (int n = 0; n < adapters.Length; n++)
            {
                // Capacity 64 sets the size of the buffer the runtime writes the name into.
                StringBuilder name = new StringBuilder(64);
                // Through the ref parameter the updated builder comes back in the reply and
                // replaces name.
                Assert.Equal(Done, client.SvcGetAdapterConnectionName(n, ref name));
                Assert.Equal(adapters[n], name.ToString());
            }
        }

        [Fact]
        public void GetAdapterConnectionNameRefusesBadArguments()
        {
            StringBuilder name = new StringBuilder(64);
            // An index equal to the count is one past the last valid adapter.
            Assert.Equal(BadArgument, client.SvcGetAdapterConnectionName(Adapters().Length, ref name));
            Assert.Equal(BadArgument, client.SvcGetAdapterConnectionName(-1, ref name));
            name = null;
            // A null builder is refused with status 2 rather than a fault.
            Assert.Equal(BadArgument, client.SvcGetAdapterConnectionName(0, ref name));
        }

        [Fact]
        public void GetDashAdapterConnectionNameGivesTheFirstAdapterThatIsNotLoopback()
        {
            string[] adapters = Adapters();
            StringBuilder name = new StringBuilder(64);
            Assert.Equal(Done, client.SvcGetDashAdapterConnectionName(ref name));
            // Expected: the first interface in index order other than lo, or the first interface
            // when lo is the only one.
            Assert.Equal(adapters.FirstOrDefault(a => a != "lo") ?? adapters[0], name.ToString());
        }

        [Fact]
        public void GetDashFWVersionCutsTheVersionToTheLengthPassed()
        {
            // The service runs in this same process and loads the runtime here, so the runtime
            // sees this variable.
            Environment.SetEnvironmentVariable("RTDASH_FW_VERSION", "2.15.7");
            try
            {
                StringBuilder version = new StringBuilder(64);
                Assert.Equal(Done, client.SvcGetDashFWVersion(ref version, 64));
                Assert.Equal("2.15.7", version.ToString());
                // With length 5 four characters come back, so "2.15.7" becomes "2.15".
                Assert.Equal(Done, client.SvcGetDashFWVersion(ref version, 5));
                Assert.Equal("2.15", version.ToString());
                Assert.Equal(BadArgument, client.SvcGetDashFWVersion(ref version, 0));
            }
            finally
            {
                // Clearing the variable keeps later tests from seeing it.
                Environment.SetEnvironmentVariable("RTDASH_FW_VERSION", null);
            }
        }

        [Fact]
        public void GetDashStatusTurnsFromWorkingToRebootAfterTheRequest()
        {
            byte status = 0;
            Assert.Equal(Done, client.SvcGetDashStatus(ref status));
            // 1 is the state before the reboot request; after it the same query reports 2.
            Assert.Equal(1, status);
            Assert.Equal(Done, client.SvcSetReboot2GetBIOSCertification());
            Assert.Equal(Done, client.SvcGetDashStatus(ref status));
            Assert.Equal(2, status);
        }

        [Fact]
        public void GetDashPinCodeReadsTheControllersCode()
        {
            uint pin = 99;
            Assert.Equal(Done, client.SvcGetDashPinCode(ref pin));
            // Without RTDASH_PIN_CODE the runtime writes 0, replacing the 99 sent in.
            Assert.Equal(0u, pin);
            Environment.SetEnvironmentVariable("RTDASH_PIN_CODE", "4321");
            try
            {
                Assert.Equal(Done, client.SvcGetDashPinCode(ref pin));
                Assert.Equal(4321u, pin);
            }
            finally
            {
                Environment.SetEnvironmentVariable("RTDASH_PIN_CODE", null);
            }
        }

        [Fact]
        public void DebugCallsAnswerDone()
        {
            Assert.Equal(Done, client.SvcDebug());
            Assert.Equal(Done, client.SvcDebug2());
            Assert.Equal(Done, client.SvcDebug3());
        }
    }
}
