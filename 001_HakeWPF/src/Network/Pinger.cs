using System;
using System.Diagnostics;
using System.Timers;

namespace Hake_WPF.Network
{
    /// <summary>
    /// Pings the call-centre service at a fixed interval while the connection is connected, and
    /// asks the connection to reconnect when a ping fails.
    /// </summary>
    class Pinger
    {
        private readonly Connection connection;
        private readonly Timer timer;
        private int pingSequence = 0;

        public Pinger(int intervalSeconds, Connection connection)
        {
            this.connection = connection;
            timer = new Timer(intervalSeconds * 1000);
            timer.Elapsed += Ping;
        }

        public void StartPinger()
        {
            timer.Start();
        }

        private async void Ping(object sender, ElapsedEventArgs e)
        {
            if (!connection.IsConnected())
                return;
            try
            {
                await connection.PingAsync(++pingSequence);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error in ping: " + ex.Message);
                connection.Reconnect();
            }
        }
    }
}
