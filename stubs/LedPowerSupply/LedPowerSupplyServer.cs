// Stands in for the LED lighting power supply (a network-connected light controller with 8
// channels). It answers, on 127.0.0.1, the ASCII commands that 004's LedLightController and
// LedPowerUnit/LedPowerController send, and keeps the values set so that they can be read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LedPowerSupply
{
    /// <summary>
    /// Protocol (one command per line, CR LF):
    /// <code>
    /// "@" ch(2 hex digits, FF = all channels) command value [checksum] CR LF
    /// </code>
    /// Commands: F intensity (over-drive: flash time), S light mode (over-drive: flash delay),
    /// L on/off, V over-drive voltage, M query, E address setting ("@00E01" + address). On FF a
    /// value list "v0/v1/..." sets channel 0, 1, ... and a single value sets every channel.
    /// A normal unit takes a checksum after the command: the byte sum of the command modulo 256
    /// as two hex digits (either case). An over-drive unit takes none.
    /// Replies: "@" ch "O" (done) or "@" ch "N" code (1 checksum, 2 command, 3 channel or value).
    /// The reply to M carries the channel state: normal "F255.S07.L1" (intensity, light mode,
    /// on/off), over-drive "F0250S0000V0255" (flash time, flash delay, voltage).
    /// </summary>
    public class LedPowerSupplyServer
    {
        public const int Channels = 8;

        private readonly Dictionary<char, int[]> values = new Dictionary<char, int[]>();
        private readonly Dictionary<string, string> addresses = new Dictionary<string, string>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener = null;

        /// <summary>true: over-drive unit (commands without checksum).</summary>
        public readonly bool OverDrive;

        public LedPowerSupplyServer(bool over_drive = false)
        {
            OverDrive = over_drive;
            foreach (char c in "FSLV")
            {
                values[c] = new int[Channels];
            }
        }

        /// <summary>The port listened on (the one bound when Start was given 0).</summary>
        public int Port { get; private set; }

        /// <summary>Listens on 127.0.0.1:port (0 takes a free port) until Stop.</summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread t = new Thread(acceptLoop);
            t.IsBackground = true;
            t.Start(listener);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (clients)
            {
                foreach (TcpClient c in clients)
                {
                    c.Close();
                }
                clients.Clear();
            }
        }

        /// <summary>The value last set on channel ch with command F, S, L or V.</summary>
        public int GetValue(char command, int ch)
        {
            lock (values)
            {
                return values[command][ch];
            }
        }

        /// <summary>The address last set with command E and the given code ("01", "05"), or null.</summary>
        public string GetAddress(string code)
        {
            lock (values)
            {
                string a;
                return addresses.TryGetValue(code, out a) ? a : null;
            }
        }

        private void acceptLoop(object state)
        {
            TcpListener l = (TcpListener)state;
            try
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(c);
                    }
                    Thread t = new Thread(serve);
                    t.IsBackground = true;
                    t.Start(c);
                }
            }
            catch (SocketException)
            {
                // stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void serve(object state)
        {
            TcpClient c = (TcpClient)state;
            try
            {
                NetworkStream s = c.GetStream();
                List<byte> line = new List<byte>();
                int b;
                while ((b = s.ReadByte()) >= 0)
                {
                    if (b != '\n')
                    {
                        line.Add((byte)b);
                        continue;
                    }
                    string reply = Answer(Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r')) + "\r\n";
                    line.Clear();
                    byte[] data = Encoding.ASCII.GetBytes(reply);
                    s.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                // connection closed
            }
            finally
            {
                c.Close();
                lock (clients)
                {
                    clients.Remove(c);
                }
            }
        }

        /// <summary>The reply to one command line (without its CR LF).</summary>
        public string Answer(string line)
        {
            if (line.Length < 4 || line[0] != '@')
            {
                return "@00N2";
            }
            string body = line;
            string head = "@" + line.Substring(1, 2);
            if (!OverDrive)
            {
                int sum;
                body = line.Substring(0, line.Length - 2);
                if (body.Length < 4
                    || !int.TryParse(line.Substring(line.Length - 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out sum)
                    || sum != checksum(body))
                {
                    return head + "N1";
                }
            }
            int ch;
            if (!int.TryParse(body.Substring(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ch)
                || (ch >= Channels && ch != 0xff))
            {
                return head + "N3";
            }
            char cmd = body[3];
            string arg = body.Substring(4);
            lock (values)
            {
                if (cmd == 'M')
                {
                    if (ch == 0xff)
                    {
                        return head + "N3";
                    }
                    return head + "O" + (OverDrive
                        ? "F" + values['F'][ch].ToString("d4") + "S" + values['S'][ch].ToString("d4") + "V" + values['V'][ch].ToString("d4")
                        : "F" + values['F'][ch].ToString("d3") + ".S" + values['S'][ch].ToString("d2") + ".L" + values['L'][ch].ToString("d1"));
                }
                if (cmd == 'E')
                {
                    if (arg.Length < 2)
                    {
                        return head + "N3";
                    }
                    addresses[arg.Substring(0, 2)] = arg.Substring(2);
                    return head + "O";
                }
                if (!values.ContainsKey(cmd))
                {
                    return head + "N2";
                }
                string[] list = arg.Split('/');
                int[] v = new int[list.Length];
                for (int i = 0; i < list.Length; i++)
                {
                    if (!int.TryParse(list[i], NumberStyles.None, CultureInfo.InvariantCulture, out v[i]))
                    {
                        return head + "N3";
                    }
                }
                if (ch != 0xff && v.Length != 1)
                {
                    return head + "N3";
                }
                for (int i = 0; i < Channels; i++)
                {
                    if (ch == 0xff && v.Length == 1 || ch == i)
                    {
                        values[cmd][i] = v[0];
                    }
                    else if (ch == 0xff && i < v.Length)
                    {
                        values[cmd][i] = v[i];
                    }
                }
                return head + "O";
            }
        }

        private static int checksum(string text)
        {
            int sum = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(text))
            {
                sum += b;
            }
            return sum & 0xff;
        }
    }
}
