/*
 * Wraps one network interface and turns the change in its IPv4 byte counters between two reads
 * into download and upload rates in KB per second.
 */
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace RankSystem.Class
{
    /// <summary>
    /// 网卡：NetworkMonitor 每秒测得的下载、上传速度（KB/S）
    /// </summary>
    public class NetworkAdapter
    {
        private readonly NetworkInterface nic;
        /// <summary>
        /// Byte counters and the Stopwatch timestamp from the previous Refresh; a time of 0 means
        /// there is no baseline yet.
        /// </summary>
        private long received, sent, time;

        internal NetworkAdapter(NetworkInterface nic)
        {
            this.nic = nic;
        }

        public double DownloadSpeedKbps { get; private set; }

        public double UploadSpeedKbps { get; private set; }

        /// <summary>
        /// 重新开始测量：速度归零，记下当前收发字节数
        /// </summary>
        internal void Reset()
        {
            time = 0;
            DownloadSpeedKbps = UploadSpeedKbps = 0;
            Refresh();
        }

        /// <summary>
        /// 读取收发字节数，得出上次读取以来的速度
        /// </summary>
        internal void Refresh()
        {
            IPv4InterfaceStatistics s = nic.GetIPv4Statistics();
            long now = Stopwatch.GetTimestamp();
            // The first read after Reset only records a baseline, so both speeds stay 0 until the
            // next read.
            if (time != 0)
            {
                double seconds = (double)(now - time) / Stopwatch.Frequency;
                // Example: 512000 more bytes received over 2 seconds gives 512000 / 1024 / 2 =
                // 250.
                DownloadSpeedKbps = (s.BytesReceived - received) / 1024.0 / seconds;
                UploadSpeedKbps = (s.BytesSent - sent) / 1024.0 / seconds;
            }
            received = s.BytesReceived;
            sent = s.BytesSent;
            time = now;
        }

        public override string ToString()
        {
            return nic.Name;
        }
    }
}
