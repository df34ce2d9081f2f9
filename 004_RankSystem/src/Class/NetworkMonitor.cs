/*
 * Keeps the adapters chosen for monitoring and refreshes each one once a second from a thread-pool
 * timer. StartMonitoring resets an adapter and creates the shared timer on the first add, and
 * StopMonitoring disposes it and forgets every adapter. All three paths lock the same list, so a
 * tick never sees it half-changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

namespace RankSystem.Class
{
    /// <summary>
    /// 网速监控：每秒读一次所监控网卡的收发字节数
    /// </summary>
    public class NetworkMonitor
    {
        private readonly List<NetworkAdapter> monitored = new List<NetworkAdapter>();
        private Timer timer;

        public NetworkMonitor()
        {
            Adapters = NetworkInterface.GetAllNetworkInterfaces().Select(n => new NetworkAdapter(n)).ToArray();
        }

        public NetworkAdapter[] Adapters { get; private set; }

        public void StartMonitoring(NetworkAdapter adapter)
        {
            lock (monitored)
            {
                // Adding the same adapter object again is ignored, so its baseline is not reset.
                if (monitored.Contains(adapter))
                {
                    return;
                }
                adapter.Reset();
                monitored.Add(adapter);
                if (timer == null)
                {
                    timer = new Timer(Tick, null, 1000, 1000);
                }
            }
        }

        public void StopMonitoring()
        {
            lock (monitored)
            {
                timer?.Dispose();
                timer = null;
                monitored.Clear();
            }
        }

        private void Tick(object state)
        {
            lock (monitored)
            {
                foreach (NetworkAdapter adapter in monitored)
                {
                    adapter.Refresh();
                }
            }
        }
    }
}
