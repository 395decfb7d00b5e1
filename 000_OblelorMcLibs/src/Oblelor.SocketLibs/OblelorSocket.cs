using System;
using System.Net.Sockets;
using System.Text;

namespace Oblelor.SocketLibs
{
    /// <summary>
    /// A TCP client for the machine's network devices (e.g. the LED lighting power supply).
    /// Replies are ASCII lines ending with a newline.
    /// </summary>
    public class OblelorSocket
    {
        private TcpClient client = null;
        private NetworkStream stream = null;
        private string ipAddress = string.Empty;

        /// <summary>Connect, send and receive time-out [ms].</summary>
        private const int Timeout = 3000;

        public OblelorSocket()
        {
        }

        /// <summary>Address of the last OpenClient.</summary>
        public string IpAddress
        {
            get { return ipAddress; }
        }

        public bool Opened
        {
            get { return client != null && client.Connected; }
        }

        /// <summary>Connects to address:port; throws when the device does not answer.</summary>
        public void OpenClient(string address, int port)
        {
            Close();
            ipAddress = address;
            TcpClient c = new TcpClient();
            try
            {
                IAsyncResult ar = c.BeginConnect(address, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(Timeout))
                {
                    throw new SocketException((int)SocketError.TimedOut);
                }
                c.EndConnect(ar);
            }
            catch
            {
                c.Close();
                throw;
            }
            c.NoDelay = true;
            c.SendTimeout = Timeout;
            c.ReceiveTimeout = Timeout;
            client = c;
            stream = c.GetStream();
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
            }
            client = null;
            stream = null;
        }

        public void Send(byte[] data, int length)
        {
            if (stream == null)
            {
                throw new InvalidOperationException("Socket is not opened.");
            }
            stream.Write(data, 0, length);
        }

        /// <summary>
        /// Reads one reply: up to max bytes, until a newline arrives or the peer closes. Throws on
        /// time-out and when the peer closed without answering. Returns the number of bytes read.
        /// </summary>
        public int Receive(ref string data, int max)
        {
            if (stream == null)
            {
                throw new InvalidOperationException("Socket is not opened.");
            }
            byte[] buff = new byte[max];
            int count = 0;
            while (count < max)
            {
                int n = stream.Read(buff, count, max - count);
                if (n <= 0)
                {
                    if (count == 0)
                    {
                        throw new System.IO.IOException("Connection closed by " + ipAddress);
                    }
                    break;
                }
                count += n;
                if (Array.IndexOf(buff, (byte)'\n', count - n, n) >= 0)
                {
                    break;
                }
            }
            data = Encoding.ASCII.GetString(buff, 0, count);
            return count;
        }
    }
}
