/*
 * Exercises the network monitor against real loopback traffic, and FrmSpeed's address lookup. The
 * first test monitors the loopback adapter, pushes 4 MiB over a loopback TCP connection, then
 * polls the adapter's DownloadSpeedKbps until it turns positive. The second shows FrmSpeed
 * normally, then again with every web request sent through an unreachable proxy, and reads the
 * labels the form filled.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using RankSystem.Class;
using Xunit;

namespace Tests
{
    public class NetworkMonitorTests
    {
        [Fact]
        public void LoopbackDownloadShowsWithinTwoTicks()
        {
            var monitor = new NetworkMonitor();
            string lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback).Name;
            // An adapter is matched to the system's loopback interface by its ToString, which must
            // equal the interface name or First throws.
            NetworkAdapter adapter = monitor.Adapters.First(a => a.ToString() == lo);
            // As FrmSpeed's start buttons: stop (before any start here), then start.
            monitor.StopMonitoring();
            monitor.StartMonitoring(adapter);
            try
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // 4 << 20 is 4,194,304 bytes; the client drains every byte into Stream.Null so the
                // adapter's receive counters see a sizable transfer.
                Task server = Task.Run(() =>
                {
                    using (TcpClient c = listener.AcceptTcpClient())
                        c.GetStream().Write(new byte[4 << 20], 0, 4 << 20);
                });
                using (var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
                    client.GetStream().CopyTo(Stream.Null);
                server.Wait();
                listener.Stop();

                Stopwatch watch = Stopwatch.StartNew();
                // Polls every 20 ms for at most 2500 ms. The transfer is already over, so a
                // positive value means the monitor reported a rate covering it within that window.
                while (adapter.DownloadSpeedKbps <= 0 && watch.ElapsedMilliseconds < 2500)
                    Thread.Sleep(20);
                Assert.True(adapter.DownloadSpeedKbps > 0);
            }
            finally
            {
                monitor.StopMonitoring();
            }
        }

        [Fact]
        public void SpeedTabShowsAddressAndPlaceFromCityJson()
        {
            using (var form = new RankSystem.FrmSpeed())
            {
                form.Show();
                Assert.Contains("127.0.0.1", form.Controls.Find("userip", true)[0].Text);
                Assert.Contains("本地网络", form.Controls.Find("label_address", true)[0].Text);
            }
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Port 9 on loopback normally has no listener, so lookups through this proxy fail and
            // the address label keeps only its "IP地址：" prefix.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                using (var offline = new RankSystem.FrmSpeed())
                {
                    offline.Show();
                    Assert.Equal("IP地址：", offline.Controls.Find("userip", true)[0].Text);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
