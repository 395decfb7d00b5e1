/*
 * Drives an LED lighting power unit over a client socket, sending ASCII commands made of "@", a
 * two-digit hex channel, a command letter and zero-padded digits. The channel setters check the
 * Connected flag and compare the request with cached per-channel values. They reopen the socket
 * when needed and send through sendMessage (standard mode, with a checksum) or sendMessageOD
 * (overdrive mode, without one). They then usually update their caches once the shared noComError
 * flag shows the exchange did not fail. An InitOpen variant has to run first: it stores the
 * address and port, sets up two timers and reads each channel's current settings into the caches.
 * After a successful exchange a 60-second timer closes the idle socket, and a 200 ms timer marks
 * how long a reopen must wait.
 */
namespace Oblelor.VisionControls
{
    using Oblelor.McLibs;
    using Oblelor.SocketLibs;
    using System;
    using System.Net.NetworkInformation;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using Timer = System.Timers.Timer;

    public class LedLightController
    {
        /// <summary>
        /// Switch state per channel, taken from character 10 of a parameter reply or set in bulk by
        /// SwitchOn and SwitchOff.
        /// </summary>
        private int[] swmode = new int[8];
        private int[] sendbrightness = new int[8];
        private int[] sendlightmode = new int[4];
        /// <summary>
        /// Cached brightness per channel: a 0–15 step in step mode, a raw 0–255 value in percentage
        /// mode. InitOpen overwrites the entries of the channels it reads.
        /// </summary>
        private int[] brightLed = new int[] { 0x3e7, 0x3e7, 0x3e7, 0x3e7, 0x3e7, 0x3e7, 0x3e7, 0x3e7 };
        /// <summary>
        /// Mode code last sent per channel. StrobeMode sets every entry to -1, which no computed
        /// mode (0 to 10) equals, so the next SetPulseLength always sends.
        /// </summary>
        private int[] lightmode = new int[8];
        private double[] exposureSetValue = new double[8];
        private bool strobeMode = true;
        /// <summary>
        /// Sent as channel "FF", which addresses all channels in one setSwitch command.
        /// </summary>
        private const int CHANNEL_ALL = 0xff;
        private string ip = "127.0.0.1";
        private OblelorAlignType[] Align = new OblelorAlignType[2];
        private OblelorSocket sock = new OblelorSocket();
        private OblelorSocketParameter sockparam = new OblelorSocketParameter();
        private int portNo = 0x9c41;
        /// <summary>
        /// When true, the setters use the overdrive commands and arrays instead of intensity, mode
        /// and switch commands, and the switch methods do nothing.
        /// </summary>
        public bool LedLightControllerOverDriveEnabled = false;
        /// <summary>
        /// Working values for the four overdrive channels. After InitOpenOD or any flash setter
        /// succeeds, the matching send* field refers to the same array object, so a write through
        /// either name shows through both.
        /// </summary>
        private int[] flashTime = new int[] { 1, 1, 1, 1 };
        private int[] flashDelayTime = new int[4];
        private int[] flashVoltage = new int[4];
        private int[] sendFlashTime = new int[4];
        private int[] sendFlashDelayTime = new int[4];
        private int[] sendFlashVoltage = new int[4];
        /// <summary>
        /// Selects how brightness and voltage arguments are read: percentages 0–100 when true,
        /// steps multiplied by 17 when false.
        /// </summary>
        public bool SetPercentageMode = false;
        /// <summary>
        /// Brightness or voltage per channel as a 0–100 percentage, derived from the cached raw
        /// values and exposed through SendPercent.
        /// </summary>
        private int[] sendPercent = new int[8];
        /// <summary>
        /// True while an exchange runs. portCloseTimer_Elapsed reads it to put off closing the
        /// socket.
        /// </summary>
        private bool sendingMessage = false;
        private PortParamSendEvent portParamSend = null;
        public event PortParamSendHandler PortParamSendRequired;
        public event SetTextInvoker OnScMsgAddText;
        private Ping pingCheck = new Ping();
        public bool Connected = false;
        private Timer portCloseTimer = new Timer();

        /// <summary>
        /// Reset to true at the start of every exchange and set to false when the exchange throws.
        /// Callers read it right after each send to turn a failure into an exception.
        /// </summary>
        private bool noComError = true;
        /// <summary>
        /// Set when the socket has just been closed. Open and ConnectCheck then sleep 200 ms before
        /// reopening, unless portOpenDelayTimer has already cleared the flag.
        /// </summary>
        private bool socketOpenDelay = false;
        private Timer portOpenDelayTimer = new Timer();



        public LedLightController()
        {
        }

        /// <summary>
        /// Sends both address commands on channel 00, then shows a modal message box, so the event
        /// below is raised only after the user dismisses it.
        /// </summary>
        public void Ipset(string send_ipaddress, string receive_ipaddress)
        {
            this.setAddress(send_ipaddress, receive_ipaddress);
            MessageBox.Show("CCS LED照明電源の設定を変更しました。\r\n電源の再起動が必要です。電源のOFF/ONを行って下さい。\r\n[OK]ボタンを押すとプログラムを終了します。", "IPアドレス変更通知");
            // Raised only when a handler is attached. The event object carries a fixed text
            // argument.
            if (this.PortParamSendRequired != null)
            {
                this.portParamSend = new PortParamSendEvent("test");
                this.PortParamSendRequired(this, this.portParamSend);
            }
        }

        /// <summary>
        /// Same sequence as Ipset, but the commands go to the broadcast channel FF without a
        /// checksum through sendMessageOD.
        /// </summary>
        public void IpsetOD(string send_ipaddress, string receive_ipaddress)
        {
            this.setAddressOD(send_ipaddress, receive_ipaddress);
            MessageBox.Show("CCS LED照明電源の設定を変更しました。\r\n電源の再起動が必要です。電源のOFF/ONを行って下さい。\r\n[OK]ボタンを押すとポートをクローズします。", "IPアドレス変更通知");
            if (this.PortParamSendRequired != null)
            {
                this.portParamSend = new PortParamSendEvent("test");
                this.PortParamSendRequired(this, this.portParamSend);
            }
        }

        /// <summary>
        /// Holds a lock on this instance while opening the socket and reading all eight channels.
        /// This is a different lock from the one sendMessage takes on the socket object, so the two
        /// nest rather than block each other.
        /// </summary>
        public void InitOpen(string address, int port)
        {
            this.ip = address;
            this.portNo = port;
            // Sets the idle-close interval to 60 seconds and the reopen delay to 200 ms, and
            // attaches both Elapsed handlers.
            portCloseTimerInit(60);
            portOpenDelayTimerInit(200);
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(this, ref lockWasTaken);
                this.addText("Led照明電源 InitOpen でのLock設定");



                // Only a closed socket is opened and read. If it is already open, nothing is read
                // and Connected keeps its current value.
                if (!this.sock.Opened)
                {
                    try
                    {
                        this.sock.OpenClient(address, port);
                        this.addText("Initialize Open Port:" + address);
                        for (int i = 0; i < 8; i++)
                        {
                            // checkLedParam returns the reply after its first four characters. In
                            // that text, characters 1–3 hold the intensity, 6–7 the mode and 10
                            // the switch state. For example, an intensity field "255" in step mode
                            // gives 255 / 17 = 15, and sendPercent = 15 * 17 / 255 * 100 = 100.
                            string str = this.checkLedParam(i);
                            if (SetPercentageMode)
                            {
                                // Percentage mode keeps the raw value. A field "127" gives
                                // brightLed 127 and sendPercent 127 / 255 * 100 = 49.8, truncated
                                // to 49.
                                this.brightLed[i] = int.Parse(str.Substring(1, 3));
                                this.sendPercent[i] = (int)((this.brightLed[i] / 255f) * 100f);
                            }
                            else
                            {
                                this.brightLed[i] = int.Parse(str.Substring(1, 3)) / 0x11;
                                this.sendPercent[i] = (int)((((this.brightLed[i] * 17f) / 255f) * 100f));
                            }
                            this.lightmode[i] = int.Parse(str.Substring(6, 2));
                            this.swmode[i] = int.Parse(str.Substring(10, 1));
                            this.addText("Ch:" + Convert.ToString(i) + ", Brightness:" + this.brightLed[i] + ", Exporsure:" + this.lightmode[i] + ", On/Off:" + this.swmode[i]);
                        }
                    }
                    catch (Exception exception)
                    {
                        this.addText("Open error " + exception);
                        this.Connected = false;
                        // Connected is cleared before the exception is rethrown, so later setters
                        // only log until a successful open sets it again.
                        throw;
                    }
                    this.Connected = true;
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(this);
            }
            this.addText("Led照明電源 InitOpen でのLock設定解除完了");
        }

        /// <summary>
        /// Reads only the first ch channels, which must not exceed 8 (the array length). It takes
        /// no instance lock, and it sets Connected to true after the block whether or not the
        /// socket was opened here.
        /// </summary>
        public void InitOpen(string address, int port, int ch)
        {
            this.ip = address;
            this.portNo = port;
            portCloseTimerInit(60);
            portOpenDelayTimerInit(200);
            try
            {
                this.addText("Led照明電源 InitOpen");
                if (!this.sock.Opened)
                {
                    this.sock.OpenClient(address, port);
                    this.addText("Initialize Open Port:" + address);
                    for (int i = 0; i < ch; i++)
                    {
                        string str = this.checkLedParam(i);
                        if (SetPercentageMode)
                        {
                            this.brightLed[i] = int.Parse(str.Substring(1, 3));
                            this.sendPercent[i] = (int)((this.brightLed[i] / 255f) * 100f);
                        }
                        else
                        {
                            this.brightLed[i] = int.Parse(str.Substring(1, 3)) / 0x11;
                            this.sendPercent[i] = (int)((((this.brightLed[i] * 17f) / 255f) * 100f));
                        }
                        this.lightmode[i] = int.Parse(str.Substring(6, 2));
                        this.swmode[i] = int.Parse(str.Substring(10, 1));
                        this.addText("Ch:" + Convert.ToString(i) + ", Brightness:" + this.brightLed[i] + ", Exporsure:" + this.lightmode[i] + ", On/Off:" + this.swmode[i]);
                    }
                }
                this.addText("Led照明電源 InitOpen 完了");
            }
            catch (Exception exception)
            {
                this.addText("Open error " + exception);
                this.Connected = false;
                throw;
            }
            this.Connected = true;
        }

        /// <summary>
        /// Pings the stored address first and opens the socket only if the ping succeeds. The
        /// finally block then closes the socket again, so this method only tests the connection and
        /// leaves the socket closed.
        /// </summary>
        public void ConnectCheck()
        {
            PingReply reply = this.pingCheck.Send(ip);
            if (reply.Status == IPStatus.Success)
            {
                try
                {
                    // A close within the last 200 ms leaves the flag set, so the reopen waits out
                    // the delay before calling OpenClient.
                    if(socketOpenDelay)
                    {
                        Thread.Sleep(200);
                        socketOpenDelay = false;
                    }
                    this.addText("LedLightCont Connect Check");
                    if (!this.sock.Opened)
                    {
                        this.sock.OpenClient(ip, portNo);
                        this.addText("Open Check Port:" + ip);
                    }
                }
                catch (Exception exception)
                {
                    this.addText("Open Check error " + exception);
                    throw;
                }
                finally
                {
                    // Sets the delay flag and starts the 200 ms timer after the Close, so the next
                    // Open either waits or finds the flag cleared by the timer.
                    Connected = true;
                    socketOpenDelay = true;
                    Close();
                    portOpenDelayTimer.Start();
                }
            }
            else
            {
                // A failed ping clears Connected and throws, which makes the setters only log
                // until a later open succeeds.
                this.Connected = false;
                throw new Exception("Can not connect ip:" + this.ip);
            }
        }


        /// <summary>
        /// Opens only a closed socket, waiting 200 ms first if a close has just happened. Connected
        /// becomes true even when the socket was already open.
        /// </summary>
        public void Open(string address, int port)
        {
            if (!this.sock.Opened)
            {
                if(socketOpenDelay)
                {
                    Thread.Sleep(200);
                    socketOpenDelay = false;
                }
                try
                {
                    this.sock.OpenClient(address, port);
                    this.addText("Open Port:" + address);
                }
                catch (Exception exception)
                {
                    this.addText("Open error " + exception);
                    this.Connected = false;
                    throw;
                }
            }
            this.Connected = true;
        }

        /// <summary>
        /// Also stops the idle-close timer, so it does not fire again until the next successful
        /// exchange restarts it.
        /// </summary>
        public void Close()
        {
            if (this.sock.Opened)
            {
                this.sock.Close();
                this.addText("Closed Port");
                this.portCloseTimer.Stop();
            }
        }

        /// <summary>
        /// The getter returns the internal array itself, so writes by a caller change the cached
        /// exposure values directly.
        /// </summary>
        public double[] ExposureSetValue
        {
            get
            {
                return this.exposureSetValue;
            }
            set
            {
                this.exposureSetValue = value;
            }
        }

        public int[] BrightLed
        {
            get
            {
                return this.brightLed;
            }
            set
            {
                this.brightLed = value;
            }
        }

        public bool StrobeMode
        {
            get
            {
                return this.strobeMode;
            }
            set
            {
                // Resets exactly eight entries, the length of both arrays.
                for (int i = 0; i < this.lightmode.Length; i++)
                {
                    this.lightmode[i] = -1;
                    this.exposureSetValue[i] = 0.0;
                }
                this.strobeMode = value;
            }
        }
        /// <summary>
        /// time is mapped to mode 1–10 by upper bounds, for example 0.1 gives mode 2 (above 0.07,
        /// at most 0.105) and 50 gives mode 10. With strobe mode off or time 0, the mode is 0. A
        /// negative time with strobe mode on falls under the first bound and gives mode 1.
        /// </summary>
        public void SetPulseLength(int ch, double time)
        {
            int mode;
            if (this.strobeMode && (time != 0.0))
            {
                if (time <= 0.07)
                {
                    mode = 1;
                }
                else if (time <= 0.105)
                {
                    mode = 2;
                }
                else if (time <= 0.175)
                {
                    mode = 3;
                }
                else if (time <= 0.595)
                {
                    mode = 4;
                }
                else if (time <= 0.98)
                {
                    mode = 5;
                }
                else if (time <= 3.99)
                {
                    mode = 6;
                }
                else if (time <= 9.975)
                {
                    mode = 7;
                }
                else if (time <= 19.985)
                {
                    mode = 8;
                }
                else if (time <= 39.97)
                {
                    mode = 9;
                }
                else
                {
                    mode = 10;
                }
            }
            else
            {
                mode = 0;
            }
            if (this.Connected)
            {
                try
                {
                    // Nothing is sent when the computed mode equals the cached one. The overdrive
                    // branch does not update lightmode, so the comparison there stays against the
                    // last standard-mode value.
                    if (mode != this.lightmode[ch])
                    {
                        if (!this.sock.Opened)
                        {
                            this.Open(this.ip, this.portNo);
                        }
                        // Stored before the send, so the new time remains in exposureSetValue even
                        // if the send fails.
                        this.exposureSetValue[ch] = time;
                        if (!LedLightControllerOverDriveEnabled)
                        {
                            this.setLightMode(ch, mode);
                            // sendMessage reports failures only through noComError, so the failure
                            // becomes an exception here, before the cache is updated.
                            if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + ch + ", " + mode + ");"); }
                            this.lightmode[ch] = mode;
                            this.addText("Ch:" + Convert.ToString(ch) + ", Exporsure:" + Math.Round(time, 0) + "ms , Mode " + Convert.ToString(mode));
                        }
                        else
                        {
                            // Overdrive sends the time multiplied by 1000 as an integer, for
                            // example 0.25 gives 250, sent as the four-digit field "0250".
                            this.setLightIntensityOD(ch, (int)(time * 1000));
                            if (noComError == false) { throw new Exception("ComError:" + "setLightIntensityOD(" + ch + ", " + time * 1000 + ");"); }
                            this.addText("Ch:" + Convert.ToString(ch) + ", Exporsure:" + Math.Round(time, 0) + "ms , Mode " + Convert.ToString(mode));
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                // Without a connection the request is only logged and no exception is raised.
                this.addText("SetPulseLength Can not connect ip:" + this.ip);
            }
        }

        /// <summary>
        /// brightness is read as a percentage (0–100) in percentage mode and as a 0–15 step
        /// otherwise. In overdrive mode the value goes to the flash voltage instead of the light
        /// intensity. Outside overdrive mode the cached brightLed is compared with the argument,
        /// converted to a raw value in percentage mode, so a value that matches the cache sends nothing.
        /// </summary>
        public void SetBrightness(int ch, int brightness)
        {
            if (this.Connected)
            {
                try
                {
                    // In percentage mode the cache holds the raw value: for example, 50 % gives 127.5,
                    // which is truncated to 127.
                    int rawValue = (int)((brightness / 100f) * 255f);
                    // The overdrive branches below do not update brightLed, so in overdrive mode
                    // this comparison stays against the last standard-mode value.
                    if ((this.SetPercentageMode ? rawValue : brightness) != this.brightLed[ch])
                    {
                        if (!this.sock.Opened)
                        {
                            this.Open(this.ip, this.portNo);
                        }
                        if (this.SetPercentageMode)
                        {
                            this.sendPercent[ch] = brightness;
                            if (!LedLightControllerOverDriveEnabled)
                            {
                                // brightLed then holds 127 for 50 %, so a repeated call with 50 matches
                                // the cache and sends nothing.
                                this.setLightIntensity(ch, rawValue);
                                if (noComError == false) { throw new Exception("ComError:" + "setLightIntensity(" + ch + ", " + rawValue + ");"); }
                                this.brightLed[ch] = rawValue;
                            }
                            else
                            {
                                // flashVoltage is set before the send and is not restored if the
                                // send fails.
                                this.flashVoltage[ch] = rawValue;
                                this.setVoltageOD(ch, this.flashVoltage[ch]);
                                if (noComError == false) { throw new Exception("ComError:" + "setVoltageOD(" + ch + ", " + this.flashVoltage[ch] + ");"); }
                            }
                        }
                        else
                        {
                            if (!LedLightControllerOverDriveEnabled)
                            {
                                // A step is scaled by 17: step 15 sends 255 and step 8 sends 136.
                                // For step 8, sendPercent = 136 / 255 * 100 = 53.3, truncated to
                                // 53.
                                this.setLightIntensity(ch, brightness * 0x11);
                                if (noComError == false) { throw new Exception("ComError:" + "setLightIntensity(" + ch + ", " + brightness * 0x11 + ");"); }
                                this.brightLed[ch] = brightness;
                                this.sendPercent[ch] = (int)((((this.brightLed[ch] * 17f) / 255f) * 100f));
                            }
                            else
                            {
                                this.setVoltageOD(ch, brightness * 0x11);
                                if (noComError == false) { throw new Exception("ComError:" + "setVoltageOD(" + ch + ", " + brightness * 0x11 + ");"); }
                                // Here flashVoltage is written only after the send succeeds,
                                // unlike the percentage branch above.
                                this.flashVoltage[ch] = brightness * 0x11;
                                this.sendPercent[ch] = (int)((this.flashVoltage[ch] / 255f) * 100f);
                            }
                        }
                        this.addText("Ch:" + Convert.ToString(ch) + ", Brightness:" + Convert.ToString(brightness));
                    }
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetBrightness Can not connect ip:" + this.ip);
            }
        }

        /// <summary>
        /// Acts on channel ch and the channel after it as a pair, so ch must be at most 6 to stay
        /// inside the eight-entry arrays. Nothing happens in overdrive mode.
        /// </summary>
        public void SwitchOn_Off(int ch, int sw)
        {
            if (this.Connected)
            {
                if (!LedLightControllerOverDriveEnabled)
                {

                    // A channel with a nonzero cached mode first gets mode 0 on both channels of
                    // the pair. A failure here is only logged and the method returns without
                    // throwing, unlike the switch block below.
                    if (0 != this.lightmode[ch])
                    {
                        try
                        {
                            if (!this.sock.Opened)
                            {
                                this.Open(this.ip, this.portNo);
                            }
                            this.setLightMode(ch, 0);
                            if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + ch + ", " + 0 + ");"); }
                            this.setLightMode(ch + 1, 0);
                            if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + (ch + 1) + ", " + 0 + ");"); }
                        }
                        catch (Exception exception)
                        {
                            this.addText(exception.Message + "," + exception.StackTrace);
                            return;
                        }
                    }
                    // Sends only when sw differs from the cached state of channel ch. The cached
                    // state of ch + 1 is not consulted.
                    if (sw != this.swmode[ch])
                    {
                        try
                        {
                            if (!this.sock.Opened)
                            {
                                this.Open(this.ip, this.portNo);
                            }
                            this.setSwitch(ch, sw);
                            if (noComError == false) { throw new Exception("ComError:" + "setSwitch(" + ch + ", " + sw + ");"); }
                            this.setSwitch(ch + 1, sw);
                            if (noComError == false) { throw new Exception("ComError:" + "setSwitch(" + (ch + 1) + ", " + sw + ");"); }
                            // Re-reads channel ch and takes the switch state from character 10 of
                            // the reply, so the cache holds what the unit reports rather than sw.
                            // swmode[ch + 1] is not updated.
                            string str = this.checkLedParam(ch);
                            this.swmode[ch] = int.Parse(str.Substring(10, 1));
                            // Switching off restores each channel's cached mode. An out-of-range
                            // cache, such as the -1 left by StrobeMode, is sent as mode 0 instead.
                            if (sw == 0)
                            {
                                if ((this.lightmode[ch] < 0) || (10 < this.lightmode[ch]))
                                {
                                    this.setLightMode(ch, 0);
                                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + ch + ", " + 0 + ");"); }
                                }
                                else
                                {
                                    this.setLightMode(ch, this.lightmode[ch]);
                                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + ch + ", " + this.lightmode[ch] + ");"); }
                                }
                                if ((this.lightmode[ch + 1] < 0) || (10 < this.lightmode[ch + 1]))
                                {
                                    this.setLightMode(ch + 1, 0);
                                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + (ch + 1) + ", " + 0 + ");"); }
                                }
                                else
                                {
                                    this.setLightMode(ch + 1, this.lightmode[ch + 1]);
                                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + (ch + 1) + ", " + this.lightmode[ch + 1] + ");"); }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            this.addText(exception.Message + "," + exception.StackTrace);
                            throw;
                        }
                    }
                }
            }
            else
            {
                this.addText("SwitchOn_Off Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// Sets mode 0 on each of the eight channels one by one, then switches all of them on with
        /// one broadcast. A failed send throws before swmode is changed.
        /// </summary>
        public void SwitchOn()
        {
            if (this.Connected)
            {
                if (!LedLightControllerOverDriveEnabled)
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        this.setLightMode(i, 0);
                        if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + i + ", " + 0 + ");"); }
                    }
                    this.setSwitch(CHANNEL_ALL, 1);
                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + 0xff + ", " + 1 + ");"); }
                    for (int i = 0; i < 8; i++)
                    {
                        this.swmode[i] = 1;
                    }
                }
            }
            else
            {
                this.addText("SwitchOn Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// Switches all channels off with one broadcast and clears swmode. It then restores each
        /// channel's cached mode, or mode 0 when the cache is outside 0 to 10.
        /// </summary>
        public void SwitchOff()
        {
            if (this.Connected)
            {
                if (!LedLightControllerOverDriveEnabled)
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    this.setSwitch(CHANNEL_ALL, 0);
                    if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + 0xff + ", " + 0 + ");"); }
                    Array.Clear(this.swmode, 0, this.swmode.Length);
                    for (int i = 0; i < 8; i++)
                    {
                        if ((this.lightmode[i] < 0) || (10 < this.lightmode[i]))
                        {
                            this.setLightMode(i, 0);
                            if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + i + ", " + 0 + ");"); }
                        }
                        else
                        {
                            this.setLightMode(i, this.lightmode[i]);
                            if (noComError == false) { throw new Exception("ComError:" + "setLightMode(" + i + ", " + this.lightmode[i] + ");"); }
                        }
                    }
                }
            }
            else
            {
                this.addText("SwitchOn Can not connect ip:" + this.ip);
            }
        }

        private void setLightIntensity(int ch, int val)
        {
            this.sendMessage("@" + ch.ToString("X2") + "F" + val.ToString("d3"));
        }
        private void setLightMode(int ch, int val)
        {
            this.sendMessage("@" + ch.ToString("X2") + "S" + val.ToString("d2"));
        }

        private void setSwitch(int ch, int val)
        {
            this.sendMessage("@" + ch.ToString("X2") + "L" + val.ToString("d1"));
        }

        private string checkLedParam(int ch)
        {
            return this.sendMessage("@" + ch.ToString("X2") + "M");
        }

        /// <summary>
        /// Sends the two address commands on channel 00, each with its own prefix followed by the
        /// given text.
        /// </summary>
        private void setAddress(string send_ipaddress, string receive_ipaddress)
        {
            this.sendMessage("@00E01" + send_ipaddress);
            this.sendMessage("@00E05" + receive_ipaddress);
        }

        /// <summary>
        /// Serialises exchanges by locking on the socket object, because timer callbacks and
        /// callers can run on different threads. Errors are never thrown from here: callers must
        /// check noComError after each call.
        /// </summary>
        private string sendMessage(string msg)
        {
            sendingMessage = true;
            noComError = true;
            bool lockWasTaken = false;
            try
            {
                System.Threading.Monitor.Enter(sock, ref lockWasTaken);
                try
                {
                    // Stops the idle-close timer so the socket cannot be closed during this
                    // exchange. It is restarted only after a reply has been handled.
                    if (portCloseTimer.Enabled)
                    {
                        portCloseTimer.Stop();
                    }
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    this.addText(msg);
                    // The checksum is the low byte of the sum of the ASCII codes, written as two
                    // lowercase hex digits. For "@00M" the sum is 64 + 48 + 48 + 77 = 237 = 0xED,
                    // so the packet is "@00Med" followed by a newline.
                    byte[] bytes = Encoding.ASCII.GetBytes(msg.ToCharArray());
                    byte checksum = 0;
                    for (int j = 0; j < bytes.Length; j++)
                    {
                        checksum = (byte)(checksum + bytes[j]);
                    }
                    byte[] packet = Encoding.ASCII.GetBytes(msg + checksum.ToString("x2") + Environment.NewLine);
                    this.sock.Send(packet, packet.Length);
                    string rawReply = string.Empty;
                    // Reads up to 256 bytes, and the trim removes padding spaces, nulls and line
                    // ends.
                    this.sock.Receive(ref rawReply, 0x100);
                    string str = rawReply.Trim(new char[] { ' ', '\0', '\r', '\n' });
                    // A short reply or an 'N' in position 3 is only logged. Neither sets
                    // noComError, so callers treat such replies as successful.
                    if (str.Length < 4)
                    {
                        this.addText("Response Error(" + str + "), Response Count = " + str.Length);
                    }
                    else if (str[3] == 'N')
                    {
                        this.addText("Response Error(" + str + "), NG No = " + str[4]);
                    }
                    this.addText(str);
                    portCloseTimer.Start();
                    sendingMessage = false;
                    // Character 3 of the command is its letter, after "@" and the two hex digits.
                    // Only "M" queries return data. A reply shorter than four characters makes
                    // Substring throw, which the catch below turns into a failure.
                    if ("M" == msg.Substring(3, 1))
                    {
                        return str.Substring(4);
                    }
                    return "";
                }
                catch (Exception exception)
                {
                    sendingMessage = false;
                    noComError = false;

                    return (exception.Message + Environment.NewLine + exception.StackTrace);
                }
            }
            finally
            {
                if (lockWasTaken) System.Threading.Monitor.Exit(sock);
            }
        }

        /// <summary>
        /// Each log line carries the socket's address, and nothing is logged when no handler is
        /// attached.
        /// </summary>
        private void addText(string text)
        {
            if (this.OnScMsgAddText != null)
            {
                this.OnScMsgAddText("LedLightController Parameter : " + this.sock.IpAddress + " : " + text);
            }
        }


        //--------------------------------------------------ここから下はオーバードライブ用関数------------------------------------------------
        public void InitOpenOD(string address, int port, int ch)
        {
            this.ip = address;
            this.portNo = port;
            portCloseTimerInit(60);
            portOpenDelayTimerInit(200);
            try
            {
                try
                {
                    this.addText("Led照明電源OD InitOpen");
                    if (!this.sock.Opened)
                    {
                        this.sock.OpenClient(address, port);
                        this.addText("Initialize Open Port:" + address);
                        for (int i = 0; i < ch; i++)
                        {
                            // The reply after its first four characters holds four-digit fields:
                            // flash time at characters 1–4, delay at 6–9 and voltage at 11–14. A
                            // voltage field "0255" gives sendPercent 100.
                            string str = this.checkLedParamOD(i);
                            this.sendFlashTime[i] = int.Parse(str.Substring(1, 4));
                            this.sendFlashDelayTime[i] = int.Parse(str.Substring(6, 4));
                            this.sendFlashVoltage[i] = int.Parse(str.Substring(11, 4));
                            this.sendPercent[i] = (int)((this.sendFlashVoltage[i] / 255f) * 100f);
                            this.addText("Ch:" + Convert.ToString(i) + ", FlashTime:" + this.sendFlashTime[i] + ", FlashDelayTime:" + this.sendFlashDelayTime[i] + ", FlashVoltage:" + this.sendFlashVoltage[i]);
                        }
                        // These assignments make each flash field refer to the same array as its
                        // send* field.
                        this.flashTime = this.sendFlashTime;
                        this.flashDelayTime = this.sendFlashDelayTime;
                        this.flashVoltage = this.sendFlashVoltage;
                    }
                    this.addText("Led照明電源 InitOpen 完了");
                }
                catch (Exception exception)
                {
                    this.addText("Open error " + exception);
                    this.Connected = false;
                    throw;
                }
            }
            finally
            {
            }
            this.Connected = true;
        }
        /// <summary>
        /// Only channels 0–3 are handled; a higher ch is ignored without a message. time is taken
        /// directly as the value to send.
        /// </summary>
        public void SetFlashTime(int ch, double time)
        {
            if (this.Connected)
            {
                try
                {
                    if (ch < 4)
                    {
                        if (time != this.sendFlashTime[ch])
                        {
                            if (!this.sock.Opened)
                            {
                                this.Open(this.ip, this.portNo);
                            }
                            int previousFlashTime = this.flashTime[ch];
                            // Values in (0, 1000] are truncated, so 0.5 gives 0. Zero or negative
                            // values become 1, and values above 1000 become 1000.
                            if ((0 < time) && (time <= 1000))
                            {
                                this.flashTime[ch] = (int)time;
                            }
                            else if (time < 1)
                            {
                                this.flashTime[ch] = 1;
                            }
                            else
                            {
                                this.flashTime[ch] = 1000;
                            }
                            this.setLightIntensityOD(ch, this.flashTime[ch]);
                            // On failure the previous value is put back before throwing, so the
                            // cache still matches the last value sent successfully.
                            if (noComError == false) { int failedFlashTime = this.flashTime[ch]; this.flashTime[ch] = previousFlashTime; throw new Exception("ComError:" + "setLightIntensityOD(" + ch + ", " + failedFlashTime + ");"); }
                            this.addText("Ch:" + Convert.ToString(ch) + ", FlashTime:" + time + "ms , SetFlashTime = " + Convert.ToString(this.flashTime[ch]));
                            this.sendFlashTime = this.flashTime;
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashTime Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// The entries are multiplied by 1000 before clamping, so 0.25 gives 250. The loop covers
        /// four entries, so time must hold at least four.
        /// </summary>
        public void SetFlashTime(double[] time)
        {
            if (this.Connected)
            {
                try
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    for (int i = 0; i < this.sendFlashTime.Length; i++)
                    {
                        this.flashTime[i] = (int)(time[i] * 1000);
                        if ((0 < this.flashTime[i]) && (this.flashTime[i] <= 1000))
                        {
                            this.flashTime[i] = (int)(time[i] * 1000);
                        }
                        else if (this.flashTime[i] < 1)
                        {
                            this.flashTime[i] = 1;
                        }
                        else
                        {
                            this.flashTime[i] = 1000;
                        }
                        this.addText("Ch:" + Convert.ToString(i) + ", SetFlashTime = " + Convert.ToString(this.flashTime[i]));
                    }
                    // All four values go in one broadcast, for example "@FFF0250/0001/1000/0500".
                    // A failure does not restore the previous values.
                    this.setLightIntensityODff(this.flashTime);
                    if (noComError == false) { throw new Exception("ComError:" + "setLightIntensityODff(" + this.flashTime + ");"); }
                    this.sendFlashTime = this.flashTime;
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashTime[] Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// Only channels 0–3 are handled, and the value is truncated but not clamped. The delay
        /// travels as the "S" command in overdrive mode.
        /// </summary>
        public void SetFlashDelayTime(int ch, double delayTime)
        {
            if (this.Connected)
            {
                try
                {
                    if (ch < 4)
                    {
                        if (delayTime != this.sendFlashDelayTime[ch])
                        {
                            if (!this.sock.Opened)
                            {
                                this.Open(this.ip, this.portNo);
                            }
                            int previousFlashDelayTime = this.flashDelayTime[ch];
                            this.flashDelayTime[ch] = (int)delayTime;
                            this.setLightModeOD(ch, this.flashDelayTime[ch]);
                            if (noComError == false) { int failedFlashDelayTime = this.flashDelayTime[ch]; this.flashDelayTime[ch] = previousFlashDelayTime; throw new Exception("ComError:" + "setLightModeOD(" + ch + ", " + failedFlashDelayTime + ");"); }
                            this.addText("Ch:" + Convert.ToString(ch) + ", FlashTime:" + delayTime + "ms , SetFlashDelayTime = " + Convert.ToString(this.flashDelayTime[ch]));
                            this.sendFlashDelayTime = this.flashDelayTime;
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashDelayTime Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// Each entry is multiplied by 1000, and only the upper bound is clamped, at 1000. The loop
        /// follows delayTime.Length while the broadcast reads four entries, so the array must hold
        /// exactly four.
        /// </summary>
        public void SetFlashDelayTime(double[] delayTime)
        {
            if (this.Connected)
            {
                try
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    for (int i = 0; i < delayTime.Length; i++)
                    {
                        if ((delayTime[i] * 1000) <= 1000)
                        {
                            this.flashDelayTime[i] = (int)(delayTime[i] * 1000);
                        }
                        else
                        {
                            this.flashDelayTime[i] = 1000;
                        }
                        this.addText("Ch:" + Convert.ToString(i) + ", SetFlasDelayhTime = " + Convert.ToString(this.flashDelayTime[i]));
                    }
                    this.setLightModeODff(this.flashDelayTime);
                    if (noComError == false) { throw new Exception("ComError:" + "setLightModeODff(" + this.flashDelayTime + ");"); }
                    this.sendFlashDelayTime = this.flashDelayTime;
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashDelayTime[] Can not connect ip:" + this.ip);
            }
        }
        /// <summary>
        /// Always sends the voltage for channels 0–3. The comparison with the cache only decides
        /// whether flashVoltage is recomputed; otherwise the cached value is sent again.
        /// </summary>
        public void SetFlashVoltage(int ch, int voltage)
        {
            if (this.Connected)
            {
                try
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    if (ch < 4)
                    {
                        if (SetPercentageMode)
                        {
                            this.sendPercent[ch] = voltage;
                            // Percentage to raw value: 50 gives 127.5, which differs from the
                            // cache and is truncated to 127. 100 gives 255.
                            float rawValue = (voltage / 100f) * 255f;
                            if (rawValue != this.sendFlashVoltage[ch])
                            {
                                this.flashVoltage[ch] = (int)rawValue;
                            }
                        }
                        else
                        {
                            // The step compares with the cached raw value divided by 17, so a
                            // cache of 136 matches step 8.
                            if (voltage != (this.sendFlashVoltage[ch] / 0x11))
                            {
                                this.flashVoltage[ch] = voltage * 0x11;
                            }
                            this.sendPercent[ch] = (int)((this.flashVoltage[ch] / 255f) * 100f);
                        }
                        if (!this.sock.Opened)
                        {
                            this.Open(this.ip, this.portNo);
                        }
                        this.setVoltageOD(ch, this.flashVoltage[ch]);
                        if (noComError == false) { throw new Exception("ComError:" + "setVoltageOD(" + ch + ", " + this.flashVoltage[ch] + ");"); }
                        this.addText("Ch:" + Convert.ToString(ch) + ", setFlashVoltage:" + this.flashVoltage[ch] + "digital");
                        this.sendFlashVoltage = this.flashVoltage;
                    }
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashVoltage Can not connect ip:" + this.ip);
            }
        }

        /// <summary>
        /// The entries are converted like the single-channel overload, except that step mode caps
        /// the raw value at 255: step 16 would give 272 and is sent as 255.
        /// </summary>
        public void SetFlashVoltage(int[] voltage)
        {
            if (this.Connected)
            {
                try
                {
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    for (int i = 0; i < voltage.Length; i++)
                    {
                        if (SetPercentageMode)
                        {
                            this.sendPercent[i] = voltage[i];
                            float rawValue = (voltage[i] / 100f) * 255f;
                            if (rawValue != this.sendFlashVoltage[i])
                            {
                                this.flashVoltage[i] = (int)rawValue;
                            }
                        }
                        else
                        {
                            if ((voltage[i] * 0x11) <= 0xff)
                            {
                                this.flashVoltage[i] = voltage[i] * 0x11;
                            }
                            else
                            {
                                this.flashVoltage[i] = 0xff;
                            }
                            this.sendPercent[i] = (int)((this.flashVoltage[i] / 255f) * 100f);
                        }
                        this.addText("Ch:" + Convert.ToString(i) + ", SetFlashVoltage = " + Convert.ToString(this.flashVoltage[i]));
                    }
                    // One broadcast carries the first four entries, for example
                    // "@FFV0127/0255/0000/0017". The voltage array therefore needs at least four
                    // entries.
                    this.setVoltageODff(this.flashVoltage);
                    if (noComError == false) { throw new Exception("ComError:" + "setVoltageODff(" + this.flashVoltage + ");"); }
                    this.sendFlashVoltage = this.flashVoltage;
                }
                catch (Exception exception)
                {
                    this.addText(exception.Message + "," + exception.StackTrace);
                    throw;
                }
            }
            else
            {
                this.addText("SetFlashVoltage[] Can not connect ip:" + this.ip);
            }
        }

        /// <summary>
        /// Returns the array last sent (after InitOpenOD, the same object as flashTime), not a
        /// copy.
        /// </summary>
        public int[] FlashTime
        {
            get
            {
                return this.sendFlashTime;
            }
            set
            {
                this.sendFlashTime = value;
            }
        }
        public int[] FlashDelayTime
        {
            get
            {
                return this.sendFlashDelayTime;
            }
            set
            {
                this.sendFlashDelayTime = value;
            }
        }
        public int[] FlashVoltage
        {
            get
            {
                return this.sendFlashVoltage;
            }
            set
            {
                this.sendFlashVoltage = value;
            }
        }

        /// <summary>
        /// Sends the two address commands on the broadcast channel FF.
        /// </summary>
        private void setAddressOD(string send_ipaddress, string receive_ipaddress)
        {
            this.sendMessageOD("@FFE01" + send_ipaddress);
            this.sendMessageOD("@FFE05" + receive_ipaddress);
        }

        private void setLightIntensityOD(int ch, int val)
        {
            this.sendMessageOD("@" + ch.ToString("X2") + "F" + val.ToString("d4"));
        }
        /// <summary>
        /// Broadcast form of the flash time, reading entries 0–3 of val.
        /// </summary>
        private void setLightIntensityODff(int[] val)
        {
            this.sendMessageOD("@FFF" + val[0].ToString("d4") + "/" + val[1].ToString("d4") + "/" + val[2].ToString("d4") + "/" + val[3].ToString("d4"));
        }
        /// <summary>
        /// Four-digit "S" command, used for the flash delay.
        /// </summary>
        private void setLightModeOD(int ch, int val)
        {
            this.sendMessageOD("@" + ch.ToString("X2") + "S" + val.ToString("d4"));
        }

        private void setLightModeODff(int[] val)
        {
            this.sendMessageOD("@FFS" + val[0].ToString("d4") + "/" + val[1].ToString("d4") + "/" + val[2].ToString("d4") + "/" + val[3].ToString("d4"));
        }
        private void setVoltageOD(int ch, int val)
        {
            this.sendMessageOD("@" + ch.ToString("X2") + "V" + val.ToString("d4"));
        }
        private void setVoltageODff(int[] val)
        {
            this.sendMessageOD("@FFV" + val[0].ToString("d4") + "/" + val[1].ToString("d4") + "/" + val[2].ToString("d4") + "/" + val[3].ToString("d4"));
        }

        private string checkLedParamOD(int ch)
        {
            return this.sendMessageOD("@" + ch.ToString("X2") + "M");
        }
        private string checkLedParamODff()
        {
            return this.sendMessageOD("@FFM");
        }
        /// <summary>
        /// Same exchange as sendMessage, including the lock, timer handling and error reporting
        /// through noComError, but without a checksum: only the command and a newline are sent.
        /// </summary>
        private string sendMessageOD(string msg)
        {
            sendingMessage = true;
            noComError = true;
            bool lockWasTaken = false;
            try
            {
                System.Threading.Monitor.Enter(sock, ref lockWasTaken);
                try
                {
                    if (portCloseTimer.Enabled)
                    {
                        portCloseTimer.Stop();
                    }
                    if (!this.sock.Opened)
                    {
                        this.Open(this.ip, this.portNo);
                    }
                    this.addText(msg);
                    byte[] bytes = Encoding.ASCII.GetBytes(msg + Environment.NewLine);
                    this.sock.Send(bytes, bytes.Length);
                    string rawReply = string.Empty;
                    this.sock.Receive(ref rawReply, 0x100);
                    string str = rawReply.Trim(new char[] { ' ', '\0', '\r', '\n' });
                    if (str.Length < 4)
                    {
                        this.addText("Response Error(" + str + "), Response Count = " + str.Length);
                    }
                    else if (str[3] == 'N')
                    {
                        this.addText("Response Error(" + str + "), NG No = " + str[4]);
                    }
                    this.addText(str);
                    portCloseTimer.Start();
                    sendingMessage = false;
                    if ("M" == msg.Substring(3, 1))
                    {
                        return str.Substring(4);
                    }
                    return "";
                }
                catch (Exception exception)
                {
                    sendingMessage = false;
                    noComError = false;

                    return (exception.Message + Environment.NewLine + exception.StackTrace);
                }
            }
            finally
            {
                if (lockWasTaken) System.Threading.Monitor.Exit(sock);
            }
        }

        /// <summary>
        /// Percentages derived whenever a brightness or voltage is read or set. Callers receive the
        /// internal array.
        /// </summary>
        public int[] SendPercent
        {
            get
            {
                return sendPercent;
            }
        }
        /// <summary>
        /// waitTime is in seconds, so 60 gives an interval of 60000 ms. The timer is stopped right
        /// after setup and is started only by a successful exchange.
        /// </summary>
        private void portCloseTimerInit(int waitTime)
        {
            portCloseTimer.Enabled = true;
            portCloseTimer.AutoReset = true;
            portCloseTimer.Interval = waitTime * 1000;
            portCloseTimer.Elapsed += new System.Timers.ElapsedEventHandler(portCloseTimer_Elapsed);
            portCloseTimer.Stop();

        }
        /// <summary>
        /// Runs on a thread-pool thread. It stops the timer first, so each start gives at most one
        /// close attempt.
        /// </summary>
        private void portCloseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            portCloseTimer.Stop();
            this.addText("portCloseTimer_Elapsed");
            if (this.sock.Opened)
            {
                // With no exchange running, the socket is closed, and the delay flag and 200 ms
                // timer make the next open wait.
                if (sendingMessage == false)
                {
                    socketOpenDelay = true;
                    Close();
                    portOpenDelayTimer.Start();

                }
                else
                {
                    // During an exchange the interval grows by 5 s (60000 becomes 65000) and
                    // remains longer for all later runs. The exchange restarts the timer when it
                    // finishes.
                    portCloseTimer.Interval = portCloseTimer.Interval + 5000;
                    sendingMessage = false;
                }
            }
        }
        /// <summary>
        /// Unlike portCloseTimerInit, waitTime here is in milliseconds, so 200 gives 200 ms.
        /// </summary>
        private void portOpenDelayTimerInit(int waitTime)
        {
            portOpenDelayTimer.Enabled = true;
            portOpenDelayTimer.AutoReset = true;
            portOpenDelayTimer.Interval = waitTime;
            portOpenDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(portOpenDelayTimer_Elapsed);
            portOpenDelayTimer.Stop();

        }

        /// <summary>
        /// Clears the delay flag, so an open after the delay no longer sleeps.
        /// </summary>
        private void portOpenDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            portOpenDelayTimer.Stop();
            this.addText("portOpenDelayTimer_Elapsed");
            socketOpenDelay = false;
        }
    }
}
