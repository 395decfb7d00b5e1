/*
 * Talks to lighting units over a socket with short ASCII commands. The abstract base handles
 * connecting, sending with an optional checksum and reading a status line, while two subclasses
 * build the command strings and parse replies for their unit type. With DebugMode set, nothing
 * goes over the socket, and receiveStatus returns a fixed reply shaped like the subclass's real
 * one, so the parsing code still runs. Each command is answered by one receiveStatus, either
 * directly in GetSettingValues or later through WaitResponse, so sends and receives must stay
 * paired.
 */
using System;
using System.Linq;
using System.Text;
using Oblelor.SocketLibs;
using System.Diagnostics;

namespace Oblelor.VisionControls
{
    #region LedPowerUnit
    /// <summary>
    /// Base for lighting units: subclasses define command formats, while socket handling and debug
    /// behaviour are shared.
    /// </summary>
    public abstract class LedPowerUnit
    {
        /// <summary>点灯制御装置通信用のソケットクラス</summary>
        protected OblelorSocket sock = new OblelorSocket();

        /// <summary>デバック用フラグ</summary>
        public bool DebugMode = true;

        /// <summary>現在の光量設定値とフラッシュタイム設定値を取得する</summary>
        /// <param name="ch">取得するチャネルNo</param>
        public abstract void GetSettingValues(int ch, out int intensity, out int flash_time);

        /// <summary>フラッシュタイムを設定する</summary>
        /// <param name="time">フラッシュタイム設定値</param>
        public abstract void SetFlashTime(int ch, int time);

        /// <summary>フラッシュタイムを複数ch分設定する</summary>
        /// <param name="time">フラッシュタイム設定値</param>
        public abstract void SetFlashTime(int[] time);

        /// <summary>光量を設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public abstract void SetIntensity(int ch, int intensity);

        /// <summary>光量を複数ch分設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public abstract void SetIntensity(int[] intensity);

        /// <summary>点灯制御装置通信用のソケットクラスのOpen状態</summary>
        public bool Connected
        {
            get
            {
                // In debug mode the unit reports itself connected even though no socket is opened.
                if (DebugMode)
                {
                    return true;
                }
                else
                {
                    return sock.Opened;
                }
            }
        }

        /// <summary>開く</summary>
        /// <param name="address">光量とフラッシュタイム設定用PCのIPアドレス</param>
        /// <param name="port">光量とフラッシュタイム設定用PCのポート番号</param>
        public void Open(string address, int port)
        {
            if (DebugMode)
                return;

            // Reopening closes any existing connection first.
            if (sock.Opened)
            {
                sock.Close();
            }
            sock.OpenClient(address, port);
        }

        /// <summary>閉じる</summary>
        public void Close()
        {
            if (DebugMode)
                return;

            if (sock.Opened)
            {
                sock.Close();
            }
        }

        /// <summary>
        /// Reads one status line and returns true when its fourth character is 'O'; the canned
        /// debug replies also have 'O' there.
        /// </summary>
        public bool WaitResponse()
        {
            // レスポンスを受信する
            string status = receiveStatus();

            // OfflineかOnlineか
            if (status.Substring(3, 1) == "O")
            {
                return true;
            }

            return false;
        }

        /// <summary>コマンド送信</summary>
        protected void sendCommand(string msg, bool checksum)
        {
            // 送信用バッファに格納する     --(5.2.1)
            byte[] buff = Encoding.ASCII.GetBytes(msg.ToCharArray());

            // Sum値算出
            byte sum = 0;
            // Byte addition wraps modulo 256, so the sum is the low byte of the total of all ASCII
            // codes; for "@00M" it is 0x40 + 0x30 + 0x30 + 0x4D = 0xED.
            for (int i = 0; i < buff.Length; i++)
            {
                sum += buff[i];
            }

            byte[] data;
            // With a checksum, the sum is appended as two uppercase hex digits before the newline,
            // so "@00M" becomes "@00MED".
            if (checksum)
            {
                // チェックサムの計算あり
                data = Encoding.ASCII.GetBytes(msg + sum.ToString("X2") + Environment.NewLine);
            }

            else
            {
                // チェックサムの計算なし
                data = Encoding.ASCII.GetBytes(msg + Environment.NewLine);
            }


            Debug.Write("Send : " + Encoding.ASCII.GetString(data));

            // ソケットの送信関数をここでコールする
            if (!DebugMode)
            {
                // In debug mode the command is only logged.
                sock.Send(data, data.Length);
            }
        }

        /// <summary>状態の受信処理</summary>
        protected string receiveStatus()
        {
            // 受信用バッファを用意する     
            string recieveData = string.Empty;

            // ソケットの受信関数をここでコールする
            if (DebugMode)
            {
                // The canned reply is chosen by runtime type name and matches each subclass's
                // parser. In the normal reply, characters 5–7 hold intensity and 10–11 the flash
                // code; in the other reply, characters 5–8 and 11–14 hold them.
                if (this.GetType().ToString().Contains("LedNormalPowerUnit"))
                {
                    recieveData = "@00OF" + "000" + ".S" + "00" + ".L1" + Environment.NewLine;
                }
                else
                {
                    recieveData = "@00OF" + "0000" + ".S" + "0000" + Environment.NewLine;
                }
            }
            else
            {
                sock.Receive(ref recieveData, 256);
            }

            Debug.Write("Receive : " + recieveData);

            return recieveData;
        }

    }
    #endregion


    #region LedNormalPowerUnit
    /// <summary>点灯制御装置クラス(通常駆動)</summary>
    public class LedNormalPowerUnit : LedPowerUnit
    {
        /// <summary>現在の光量設定値とフラッシュタイム設定値を取得する</summary>
        /// <param name="ch">取得するチャネルNo</param>
        public override void GetSettingValues(int ch, out int intensity, out int flash_time)
        {
            // コマンド送信
            sendCommand("@" + ch.ToString("d2") + "M", true);

            // レスポンスを受信する
            string status = receiveStatus();

            // 光量取得
            intensity = int.Parse(status.Substring(5, 3));

            // フラッシュタイム設定取得
            flash_time = int.Parse(status.Substring(10, 2));
        }

        /// <summary>フラッシュタイムを設定する</summary>
        /// <param name="flash_time">フラッシュタイム設定値</param>
        public override void SetFlashTime(int ch, int flash_time)
        {
            // コマンド送信
            sendCommand("@" + ch.ToString("d2") + "S" + flash_time.ToString("d2"), true);
        }

        /// <summary>フラッシュタイムを複数ch分設定する</summary>
        /// <param name="time">フラッシュタイム設定値</param>
        public override void SetFlashTime(int[] time)
        {
            // コマンド送信
            string setamount = "@FFS";
            // Builds "@FFS" followed by two-digit codes, e.g. {3, 10} → "@FFS03/10", which is sent
            // with a checksum.
            for (int ch = 0; ch < time.Length; ch++)
            {
                setamount += time[ch].ToString("d2");
                // The separator goes only between values, not after the last one.
                if (ch < time.Length - 1)
                {
                    setamount += "/";
                }
            }
            sendCommand(setamount, true);
        }

        /// <summary>光量を設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public override void SetIntensity(int ch, int intensity)
        {
            // コマンド送信
            sendCommand("@" + ch.ToString("d2") + "F" + intensity.ToString("d3"), true);
        }

        /// <summary>光量を複数ch分設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public override void SetIntensity(int[] intensity)
        {
            // コマンド送信
            string setamount = "@FFF";
            // Three-digit intensities, e.g. {50, 200} → "@FFF050/200"; for this unit type 'F'
            // carries intensity.
            for (int ch = 0; ch < intensity.Length; ch++)
            {
                setamount += intensity[ch].ToString("d3");
                if (ch < intensity.Length - 1)
                {
                    setamount += "/";
                }
            }
            sendCommand(setamount, true);
        }
    }
    #endregion


    #region LedOverPowerUnit
    /// <summary>点灯制御装置クラス(ファーム機用)</summary>
    public class LedOverPowerUnit : LedPowerUnit
    {
        /// <summary>現在の光量設定値とフラッシュタイム設定値を取得する</summary>
        /// <param name="ch">取得するチャネルNo</param>
        public override void GetSettingValues(int ch, out int intensity, out int flash_time)
        {
            // コマンド送信
            sendCommand("@" + ch.ToString("d2") + "M", false);

            // レスポンスを受信する
            string status = receiveStatus();

            // 光量取得
            intensity = int.Parse(status.Substring(5, 4));

            // フラッシュタイム設定取得
            flash_time = int.Parse(status.Substring(11, 4));
        }

        /// <summary>フラッシュタイムを設定する</summary>
        /// <param name="time">フラッシュタイム設定値</param>
        public override void SetFlashTime(int ch, int time)
        {
            // 絶対に1以下、1000μsより大きくならないように制限を入れる
            if (time < 1)
            {
                // コマンド送信
                sendCommand("@" + ch.ToString("d2") + "F" + "0001", false);
            }
            else if (1000 < time)
            {
                // コマンド送信
                sendCommand("@" + ch.ToString("d2") + "F" + "1000", false);
            }
            else
            {
                // コマンド送信
                sendCommand("@" + ch.ToString("d2") + "F" + time.ToString("d4"), false);
            }
        }

        /// <summary>フラッシュタイムを複数ch分設定する</summary>
        /// <param name="time">フラッシュタイム設定値</param>
        public override void SetFlashTime(int[] time)
        {
            // コマンド送信
            string setamount = "@FFF";
            // Over-drive units use 'F' for flash time, with four digits per value and no checksum.
            for (int ch = 0; ch < time.Length; ch++)
            {
                // Each value is clamped to 1..1000 before formatting, as in the single-channel
                // overload: 0 → "0001", 1500 → "1000", 250 → "0250".
                if (time[ch] < 1)
                {// 絶対に1以下、1000μsより大きくならないように制限を入れる
                    setamount += "0001";
                }
                else if (1000 < time[ch])
                {
                    setamount += "1000";
                }
                else
                {
                    setamount += time[ch].ToString("d4");
                }
                if (ch < time.Length - 1)
                {
                    setamount += "/";
                }
            }
            sendCommand(setamount, false);
        }

        /// <summary>光量を設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public override void SetIntensity(int ch, int intensity)
        {
            // コマンド送信
            sendCommand("@" + ch.ToString("d2") + "V" + intensity.ToString("d4"), false);
        }

        /// <summary>光量を複数ch分設定する</summary>
        /// <param name="intensity">光量設定値</param>
        public override void SetIntensity(int[] intensity)
        {
            // コマンド送信
            string setamount = "@FFV";
            // 'V' carries intensity here, four digits per value with no clamping, e.g. {120, 5} →
            // "@FFV0120/0005".
            for (int ch = 0; ch < intensity.Length; ch++)
            {
                setamount += intensity[ch].ToString("d4");
                if (ch < intensity.Length - 1)
                {
                    setamount += "/";
                }
            }
            sendCommand(setamount, false);
        }
    }
    #endregion

}
