/*
 * Maps each camera and light pair to a channel on one of up to four lighting units, caches desired
 * and last-sent intensity and flash-time values per channel, and pushes changes to the units. Call
 * ClearUnits first, then AddUnit for each unit and LinkCameraNo for each pairing. After that,
 * SetValues records new values and UpdateValues or UpdateValuesInBulk sends them. The current
 * arrays mirror what was last sent and answered, and the next arrays hold what should be sent, so
 * UpdateValues only sends values that differ.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using Oblelor.SocketLibs;
using System.Diagnostics;

namespace Oblelor.VisionControls
{
    /// <summary>LED制御クラス</summary>
    public class LedPowerController
    {
        /// <summary>カメラ最大数</summary>
        private const int MAX_CAMERA = 4;

        /// <summary>光源最大数</summary>
        private const int MAX_LIGHT = 4;

        /// <summary>点灯制御装置最大数</summary>
        private const int MAX_UNIT = 4;

        /// <summary>デバック用フラグ</summary>
        public bool DebugMode = false;

        /// <summary>ストロボのモードフラグ</summary>
        public bool StrobeMode = false;

        /// <summary>点灯制御装置のユニットNo</summary>
        private int[,] unitNo = new int[MAX_CAMERA, MAX_LIGHT];

        /// <summary>点灯制御装置のチャネルNo</summary>
        private int[,] channelNo = new int[MAX_CAMERA, MAX_LIGHT];

        /// <summary>現在の光量設定値</summary>
        private int[][] currentIntensity = new int[MAX_UNIT][];

        /// <summary>光量設定値</summary>
        private int[][] nextIntensity = new int[MAX_UNIT][];

        /// <summary>現在のフラッシュタイム設定値</summary>
        private int[][] currentFlashTime = new int[MAX_UNIT][];

        /// <summary>フラッシュタイム設定値</summary>
        private int[][] nextFlashTime = new int[MAX_UNIT][];

        /// <summary>点灯制御装置のインスタンス</summary>
        private LedPowerUnit[] drive = new LedPowerUnit[MAX_UNIT];


        // ドライブタイプ
        public enum DriveType
        {
            /// <summary>
            /// Chooses the unit class in AddUnit: NormalDrive creates LedNormalPowerUnit, and
            /// OverDrive creates LedOverPowerUnit.
            /// </summary>
            NormalDrive, OverDrive,
        }

        /// <summary>初期化</summary>
        public void ClearUnits()
        {
            for (int cam = 0; cam < MAX_CAMERA; cam++)
            {
                for (int light = 0; light < MAX_LIGHT; light++)
                {
                    // −1 is the marker SetValues checks. Before this runs, the arrays hold 0,
                    // which would route every pair to unit 0 channel 0.
                    unitNo[cam, light] = -1;
                    channelNo[cam, light] = -1;
                }
            }

            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                currentIntensity[unit] = null;
                nextIntensity[unit] = null;
                currentFlashTime[unit] = null;
                nextFlashTime[unit] = null;
            }

            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                if (drive[unit] != null)
                {
                    // Closes each connection before the reference is dropped.
                    drive[unit].Close();
                    drive[unit] = null;
                }
            }

            GC.Collect();
        }

        /// <summary>点灯制御装置追加</summary>
        public void AddUnit(int unit_no, string address, int port, int ch_num, DriveType type)
        {
            // unit_no indexes arrays of four entries, so it must be 0 to 3; ch_num sets how many
            // channels are read and tracked.
            if (type == DriveType.NormalDrive)
            {
                drive[unit_no] = new LedNormalPowerUnit();
            }
            else
            {
                drive[unit_no] = new LedOverPowerUnit();
            }

            // DebugMode is copied before Open because Open and all later I/O skip the socket in
            // debug mode.
            drive[unit_no].DebugMode = DebugMode;
            drive[unit_no].Open(address, port);

            currentIntensity[unit_no] = new int[ch_num];
            nextIntensity[unit_no] = new int[ch_num];
            currentFlashTime[unit_no] = new int[ch_num];
            nextFlashTime[unit_no] = new int[ch_num];
            // Reads each channel's present setting from the unit and seeds both current and next
            // with it, so UpdateValues sends nothing until SetValues changes a value.
            for (int i = 0; i < ch_num; i++)
            {
                int intensity;
                int flash_time;
                drive[unit_no].GetSettingValues(i, out intensity, out flash_time);
                currentIntensity[unit_no][i] = nextIntensity[unit_no][i] = intensity;
                currentFlashTime[unit_no][i] = nextFlashTime[unit_no][i] = flash_time;
            }
        }

        /// <summary>カメラと光源の対応関係を追加</summary>
        public void LinkCameraNo(int unit_no, int ch_no, int cam_no, int light_no)
        {
            // カメラNoまたは光源Noが未指定の場合は何もしない
            if (cam_no == -1 || light_no == -1)
                return;

            // A later link for the same camera and light overwrites the earlier one.
            unitNo[cam_no, light_no] = unit_no;
            channelNo[cam_no, light_no] = ch_no;
        }

        /// <summary>光源設定値を登録する</summary>
        /// <param name="cam_no">カメラNo</param>
        /// <param name="light_no">光源No</param>
        /// <param name="intensity">光量設定値の登録数値</param>
        /// <param name="flash_time">フラッシュタイム設定値の登録数値[ns]</param>
        public void SetValues(int cam_no, int light_no, int intensity, double flash_time)
        {
            int unit = unitNo[cam_no, light_no];
            int ch = channelNo[cam_no, light_no];
            // Unlinked pairs are logged and ignored.
            if (unit == -1 || ch == -1)
            {
                Debug.WriteLine("No Settings, Bad Camera No(" + cam_no + ") or Light No(" + light_no + ")");
                return;
            }

            // 光量
            nextIntensity[unit][ch] = intensity;

            // フラッシュタイム
            if (this.drive[unit].GetType().ToString().Contains("LedNormalPowerUnit"))
            {
                // ファーム機はストロボ駆動のときはフラッシュタイムを固定にできるように
                if (StrobeMode == false || flash_time == 0)
                    nextFlashTime[unit][ch] = 0;

                else if (flash_time <= 70)
                    nextFlashTime[unit][ch] = 1;

                else if (flash_time <= 105)
                    nextFlashTime[unit][ch] = 2;

                else if (flash_time <= 175)
                    nextFlashTime[unit][ch] = 3;

                else if (flash_time <= 595)
                    nextFlashTime[unit][ch] = 4;

                else if (flash_time <= 980)
                    nextFlashTime[unit][ch] = 5;

                else if (flash_time <= 3990)
                    nextFlashTime[unit][ch] = 6;

                else if (flash_time <= 9975)
                    nextFlashTime[unit][ch] = 7;

                else if (flash_time <= 19985)
                    nextFlashTime[unit][ch] = 8;

                else if (flash_time <= 39970)
                    nextFlashTime[unit][ch] = 9;

                else
                    nextFlashTime[unit][ch] = 10;
            }

            else
            {
                // ファーム機はμsの制御が出来るように
                // [ms]で入力される値をμsで
                nextFlashTime[unit][ch] = (int)(flash_time * 1000);
            }

            // Logs the converted flash time. For a normal unit it is a step code from 0 to 10,
            // chosen by the first threshold not below the value (e.g. 100 → 2, 600 → 5, above
            // 39970 → 10, and 0 whenever StrobeMode is off). Other units get flash_time × 1000
            // truncated, e.g. 0.25 → 250.
            Debug.WriteLine("Unit = " + unit + ", Ch = " + ch + ", Intensity = " + nextIntensity[unit][ch] + ", Flash Time = " + nextFlashTime[unit][ch]);
        }

        /// <summary>登録された光源設定値を反映する</summary>
        public void UpdateValues()
        {
            // Flash times are sent before intensities. Each round sends at most one changed
            // channel per unit and waits for each of those replies before the next round. Example:
            // if unit 0 has channels 0 and 2 changed, round 1 sends channel 0, round 2 sends
            // channel 2, and round 3 finds nothing and leaves.
            while (true)
            {
                bool check = true;

                // フラッシュタイム設定
                for (int unit = 0; unit < MAX_UNIT; unit++)
                {
                    if (drive[unit] == null)
                        continue;

                    // 現在のレジスタと次の値(レジスタにセットする値)の比較
                    for (int i = 0; i < currentFlashTime[unit].Length; i++)
                    {
                        if (nextFlashTime[unit][i] != currentFlashTime[unit][i])
                        {
                            drive[unit].SetFlashTime(i, nextFlashTime[unit][i]);

                            check = false;
                            // Only the first differing channel of this unit is sent this round.
                            break;
                        }
                    }
                }

                // フラッシュタイム変更確認
                if (check)
                {
                    break; // 前回から値が変更されていなかった場合抜ける
                }

                for (int unit = 0; unit < MAX_UNIT; unit++)
                {
                    if (drive[unit] == null)
                        continue;

                    // 現在のレジスタと次の値(レジスタにセットする値)の比較
                    for (int i = 0; i < currentFlashTime[unit].Length; i++)
                    {
                        // Finds the same channel as the send loop, since current has not changed
                        // in between, and marks it as sent after reading the reply.
                        if (nextFlashTime[unit][i] != currentFlashTime[unit][i])
                        {
                            drive[unit].WaitResponse();
                            currentFlashTime[unit][i] = nextFlashTime[unit][i];
                            break;
                        }
                    }
                }
            }

            // Same round-by-round scheme, applied to intensities.
            while (true)
            {
                bool check = true;

                // 光量設定
                for (int unit = 0; unit < MAX_UNIT; unit++)
                {
                    if (drive[unit] == null)
                        continue;

                    // 現在のレジスタと次の値(レジスタにセットする値)の比較
                    for (int i = 0; i < currentIntensity[unit].Length; i++)
                    {
                        if (nextIntensity[unit][i] != currentIntensity[unit][i])
                        {
                            drive[unit].SetIntensity(i, nextIntensity[unit][i]);

                            check = false;
                            break;
                        }
                    }
                }

                // 光量変更確認
                if (check)
                {
                    break; // 前回から値が変更されていなかった場合抜ける
                }

                for (int unit = 0; unit < MAX_UNIT; unit++)
                {
                    if (drive[unit] == null)
                        continue;

                    // 現在のレジスタと次の値(レジスタにセットする値)の比較
                    for (int i = 0; i < currentIntensity[unit].Length; i++)
                    {
                        if (nextIntensity[unit][i] != currentIntensity[unit][i])
                        {
                            drive[unit].WaitResponse();
                            currentIntensity[unit][i] = nextIntensity[unit][i];
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>登録された光源設定値を反映し、レスポンスの返りを待たない一括送信する</summary>
        public void UpdateValuesInBulk()
        {
            // 光量の判定に関わらず、常に値を送信する

            // フラッシュタイム設定
            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                // Sends every channel's flash time in one command per unit, whether or not it
                // changed, before waiting for any reply.
                if (drive[unit] == null)
                    continue;

                drive[unit].SetFlashTime(nextFlashTime[unit]);
            }

            // レスポンスの待機
            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                if (drive[unit] == null)
                    continue;

                // One reply is read per unit, after which all channels of that unit are marked
                // current.
                drive[unit].WaitResponse();

                for (int i = 0; i < currentFlashTime[unit].Length; i++)
                {
                    currentFlashTime[unit][i] = nextFlashTime[unit][i];
                }
            }

            // 光量設定
            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                if (drive[unit] == null)
                    continue;

                // Intensities are sent only after every flash-time reply has been read.
                drive[unit].SetIntensity(nextIntensity[unit]);
            }

            // レスポンスの待機
            for (int unit = 0; unit < MAX_UNIT; unit++)
            {
                if (drive[unit] == null)
                    continue;

                drive[unit].WaitResponse();

                for (int i = 0; i < currentIntensity[unit].Length; i++)
                {
                    currentIntensity[unit][i] = nextIntensity[unit][i];
                }
            }
        }
    }
}
