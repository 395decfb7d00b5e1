/*
 * Runs a set of line-scan cameras that sweep a board in bands. It pastes each frame into per-mark
 * search images and runs mark and barcode searches on them in parallel. LoadConfig builds the
 * Capture, CalibImage and Measure arrays and wires the capture events. ClearSearchImages,
 * SettingsBuffer, Settings and AlignmentParamInit must then register search regions and band flags
 * before capture starts. Each alignment frame passes through Capture_AlignmentCaptureCompleted
 * into searchRegion, which searches each finished region and then calls searchCompleted. Band
 * progress is decided by Capture_BandCaptureCompleted and searchCompleted together, through shared
 * per-band flags under the static lockObject.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;

using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.CalibFix;
using Basler.Pylon;
using Cognex.VisionPro.TwoDSymbol;
using Oblelor.McLibs;
using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Nearly all members index the public channel arrays by ch without bounds checks. So every ch
    /// used must be below the channel count of the last LoadConfig call made with reset true, and
    /// that call must come before any capture or search.
    /// </summary>
    public class MeasureToolLS
    {
        #region Event handler
        // ----------------------------------------------------------------
        //    Public delegates
        // ----------------------------------------------------------------
        public event LineScanImageCapturedHandler ImageCapturedAlignMode;
        /// <summary>
        /// This event, like the other ImageCaptured events for shot, HPM, barcode, loop-shot and
        /// camera-scale mode, is raised from a capture completion handler, so subscribers run on
        /// whatever thread the capture object raises on.
        /// </summary>
        public event LineScanImageCapturedHandler ImageCapturedShotMode;
        public event LineScanImageCapturedHandler ImageCapturedHpmMode;
        public event LineScanImageCapturedHandler ImageCapturedBarcodeMode;
        public event LineScanImageCapturedHandler ImageCapturedLoopShotMode;
        public event LineScanCameraScaleCapturedHandler ImageCapturedCameraScaleMode;

        /// <summary>
        /// SearchCaptured, SearchBarcodeCaptured, BandCompleted, CameraScaleOffsetLog,
        /// HpmCameraScaleOffsetWrite, CaptureErrorMsg and MoveStageStartBitOff are invoked without
        /// a null check. A handler must be attached before the code that raises them runs. The same
        /// holds for ImageCapturedLoopShotMode, ImageCapturedHpmMode and
        /// ImageCapturedCameraScaleMode, while the align, shot and barcode events are checked for
        /// null first.
        /// </summary>
        public event SearchImageCapturedHandler SearchCaptured;
        public event SearchBarcodeCapturedHandler SearchBarcodeCaptured;
        public event BandCompletedHandler BandCompleted;
        public event CameraScaleOffsetLogHandler CameraScaleOffsetLog;
        public event CameraScaleOffsetLogHandler HpmCameraScaleOffsetWrite;
        public event MeasureCaptureErrorHandler CaptureErrorMsg;
        public event MoveStageStartBitOffHandler MoveStageStartBitOff;
        #endregion
        /// <summary>
        /// TableCenter and BoardSize start out null, and searchRegion, SetStagePosition,
        /// SetMeasureMarginY, MaxShotTmepByScan and BarcodeStagePosition all dereference them. They
        /// must be assigned before capture or position planning.
        /// </summary>
        public OblelorPointD TableCenter = null;                //  テーブルセンターx,y
        public OblelorBoardSizeD BoardSize = null;              //  ボードサイズ
        public string Version = "7.2";
        /// <summary>
        /// SetStagePosition and BarcodeStagePosition subtract board positions from CameraOrigin.X
        /// to get stage X values, and the 0.00175 pixel-size case also subtracts CameraOrigin.Y.
        /// </summary>
        public OblelorPointD CameraOrigin = new OblelorPointD(0, 0);// カメラの原点座標を書き込む場所
        /// <summary>
        /// CameraCount and ThreadCount are overwritten by LoadConfig from Common.ChannelCount and
        /// Common.ThreadNum, so these initial values only matter before the first load.
        /// </summary>
        public int CameraCount = 8;                         //  カメラ台数
        public int ThreadCount = 8;                         //  CPU計算機数
        /// <summary>
        /// SInfo is indexed [channel, band]. Each entry holds six lists that must stay the same
        /// length and in step: Settings appends one item to each, and clearInfo removes the same
        /// index from each. ClearSearchImages recreates the whole array empty.
        /// </summary>
        public SeachInfo[,] SInfo = null;                   //  バンドごとのサーチ情報
        /// <summary>
        /// LoadConfig sets ScanCount. It sizes MarkCount, AlignScanEnable, InfoMarkCount, the SInfo
        /// band dimension and the per-band flag arrays built in AlignmentParamInit.
        /// </summary>
        public int ScanCount = 2;                           //  マーク探索範囲のスキャン（１バンド）の数

        /// <summary>
        /// searchCompleted sums MarkCount through the current band. An entry of 0 makes
        /// Capture_BandCaptureCompleted treat that band's search as already done.
        /// </summary>
        public int[] MarkCount = new int[2];                // スキャンごとのマーク画像の数
        /// <summary>
        /// This class only reads the two counters. searchCompleted compares their sum with
        /// markRowCount * markColumnCount to decide whether the whole board, or only one band, has
        /// been searched.
        /// </summary>
        public int CounterOfAlignRegions;                   // トラッキング用マークのサーチ完了数
        public int AlignErrCount;                           // トラッキング用マークのサーチ失敗数

        /// <summary>
        /// The offset is the reference mean minus the latest mean mark position. The reference is
        /// replaced only on a call made while MeasureReset is true.
        /// </summary>
        public OblelorXYD camScaleOffset = new OblelorXYD();        // カメラスケールオフセット
        public OblelorXYD camScaleReference = new OblelorXYD();     // カメラスケール基準マーク座標（初回の値）

        public ICogImage BarcodeImage = new CogImage8Grey();// バーコード画像

        public bool ReciprocatingMotion = true;
        /// <summary>
        /// The StartCapture(int[]) and StartCapture(int[], int) overloads reset this lock to false.
        /// </summary>
        public bool CaptureErrorLock = false;               //  オペレータが試作OKボタンを押すか、アプリケーションを再起動しなければロックし続ける。

        public string Message = "none";                     //  メッセージ

        /// <summary>
        /// searchImages is jagged: the outer [alignRow, alignCol] picks a group and the inner
        /// [markRow, markCol] picks one mark's stitched image. SettingsBuffer replaces the outer
        /// array with the given size and ClearSearchImages sets it to null, so SettingsBuffer must
        /// run before Settings.
        /// </summary>
        private CogImage8Grey[,][,] searchImages = new CogImage8Grey[150, 150][,];             // サーチに使うための画像
        /// <summary>
        /// SettingsBuffer sets this tool to FlipAndRotate180Deg. searchRegion uses it to turn
        /// odd-band frames when ReciprocatingMotion is on.
        /// </summary>
        private CogIPOneImageFlipRotate flipRotate = new CogIPOneImageFlipRotate();
        /// <summary>
        /// There is one flag per band, and true means that band's search completion has not yet
        /// been reported. searchCompleted sets it to false the first time it reports, so each band
        /// is reported at most once per AlignmentParamInit. AlignmentParamInit also resizes the
        /// array to ScanCount.
        /// </summary>
        private bool[] searchCompletedLock = new bool[2];       // searchCompleted()のシーケンスロック変数
        private TimeSpan camScaleOffsetSpan = new TimeSpan(0, 0, 30);
        /// <summary>
        /// This object serializes SearchMarkPosition, so camera-scale searches from several
        /// channels never run on top of each other.
        /// </summary>
        private object searchMarkLockObj = new object();        // SearchMarkPosition()マーク検索ロック用オブジェクト

        public MeasureConfig Config = new MeasureConfig();

        /// <summary>
        /// LoadConfig chooses the concrete capture class for each channel from the acquisition
        /// config.
        /// </summary>
        public ImageCaptureLS[] Capture;            // 撮像カメラ（ImageCapture.csで定義）、ch

        /// <summary>
        /// CalibImage has 25 thread columns per channel. The parallel search and the camera-scale
        /// path each use the column of their thread slot.
        /// </summary>
        public CalibrateImages[,] CalibImage;       // 歪補正・画像出力処理用のCalibrateImages関数、ch, th

        /// <summary>
        /// The three-argument LoadConfig reallocates these camera-scale arrays to the channel count
        /// and fills them with 0.5, 0.5 and 1.
        /// </summary>
        public double[] CameraScaleBrightness = new double[1];      // カメラスケール撮像最適化のための元のbrightness値を確保 2019/11/01
        public double[] CameraScaleContrast = new double[1];        // カメラスケール撮像最適化のための元のcontrast値を確保 2019/11/01
        public double[] CameraScaleExposureTime = new double[1];    // カメラスケール撮像最適化のための元のexposure値を確保 2019/11/01

        /// <summary>
        /// The flag stays true until the first camera-scale capture, which uses it to start the
        /// elapsed-time measurement only once.
        /// </summary>
        private bool debug_camScale = true;                         //  カメラスケール処理時間計測用

        public CaptureOffsetLS CaptureOffsetls = new CaptureOffsetLS();     // CaptureOffsetLSのインスタンス
        public HpmOffsetLS HpmOffsetLS = new HpmOffsetLS();     // HPMOffsetLSのインスタンス

        /// <summary>
        /// Measure holds one MarkMeasure per channel and thread slot, so parallel searches on the
        /// same channel never share a search tool.
        /// </summary>
        public MarkMeasure[,] Measure;              // マーク処理（トレーニング、検出、ボード全体マーク位置シフト特定）単発計測用関数
        /// <summary>
        /// OutputImages holds the latest raw frame per channel. AddImages holds either the stitched
        /// and calibrated image built by AddImage or LoadImageFile, or the align-mode frame itself.
        /// </summary>
        public ICogImage[] OutputImages;            // 撮像後の出力画像
        public ICogImage[] AddImages;               // BarcodeMode、ShotModeで使うOutputImageを保持

        public BarcodeReader Barcode = new BarcodeReader(); // バーコードリーダ

        public SharpnessChecker Sharpness = new SharpnessChecker();     // コントラスト

        public CameraPositionCheckLS CameraPositionCheck = new CameraPositionCheckLS(); // ローカル版 2019/10/17

        /// <summary>
        /// Each search on a channel overwrites SearchTime[ch]. During parallel searches the value
        /// left is from whichever slot finished last.
        /// </summary>
        public double[] SearchTime;                          // 画像検索時間を保持しておく

        public double CameraPitch;                          // カメラピッチ
        public double LineScanWidth;                        // ラインスキャン幅
        public double LineScanPitch;                        // ラインスキャンステップ
        public int TotalMarkCount;                          // マーク画像総数

        public int BarcodeShotCam;                          // バーコード撮像カメラ番号
        public string BarcodeResult;                        // searchBarcode()の戻り値を格納
        /// <summary>
        /// BarcodeStagePosition fills this array as [band start Y, scan start X, scan end X].
        /// </summary>
        public double[] BarcodeModeStagePosition;           // バーコードモードのステージ位置情報        
        /// <summary>
        /// The highest index set true counts as the final band in searchCompleted and
        /// Capture_BandCaptureCompleted. SetStagePosition emits positions only for enabled bands.
        /// </summary>
        public bool[] AlignScanEnable;                      // スキャンnoに撮像するか否か
        /// <summary>
        /// While this flag is true, each camera-scale result becomes the new reference, so the
        /// offset it yields is zero. Neither offset method clears the flag.
        /// </summary>
        public bool MeasureReset;                           // カメラスケールMeasureTool初期化フラグ 2019/11/06

        public int[,] InfoMarkCount = null;   //  local ver 2020/02/02 追加

        /// <summary>
        /// SettingsBuffer creates one copy tool per camera. searchRegion pastes frames into stored
        /// search images with it and unhooks its images after each run.
        /// </summary>
        private CogCopyRegionTool[] buffer;                 // サーチ画像貼り合わせ用バッファ（カメラごと）

        /// <summary>ローカル版 SearchMarkPosition()改造 </summary>
        /// <param name="image">検索画像</param>
        /// <param name="ch">サーチしたいカメラch</param>
        /// <param name="diameter">直径</param>
        /// <param name="th">次に計算したいthread数</param>
        /// <returns></returns>
        public MarkResults SearchMarkPosition(ICogImage image, int ch, double diameter, int th)
        {
            // lock オブジェクトを指定してロックを掛ける
            lock (searchMarkLockObj)
            {
                // The search, and the read of that same Measure's RunTime, both run inside the
                // lock, so the time stored belongs to this call. settingsCamScaleOffset calls this
                // with diameter 1 and thread slot 0.
                MarkResults results = Measure[ch, th].SearchCameraScaleMarkPosition(image, diameter);
                SearchTime[ch] = Measure[ch, th].RunTime;
                return results;
            }
        }

        /// <summary>
        /// results is indexed [camera][thread slot] and is created in LoadConfig when reset is
        /// true. SearchMarkPositionsParallel keeps its latest result per slot here.
        /// </summary>
        private MarkResults[][] results;    // ローカル版（5/28) 

        /// <summary>マーク単体サーチにするため、本来１つしか必要のないで引数を第３引数までにしているマーク検出関数（通常はこのメソッドを使わないこと）</summary>
        /// <param name="ch">検出したいカメラのch</param>
        /// <param name="shapes">検索するマーク図形</param>
        /// <param name="positions">検索するマーク中心位置</param>
        /// <returns>検索結果（MarkResults）</returns>
        public MarkResults SearchMarkPositions(int ch, ICogImage image, List<MarkShape> shapes, List<OblelorPointD> positions, int th)    // ローカル版
        {
            // Unlike SearchMarkPosition, this path takes no lock. Message and SearchTime are
            // copied from the same Measure right after its search.
            MarkResults results = Measure[ch, th].SearchMarkPositions(image, shapes, positions);    // ローカル版
            Message = Measure[ch, th].Message;
            SearchTime[ch] = Measure[ch, th].RunTime;
            return results;
        }

        /// <summary>各カメラの中から引数に渡したマーク図形中心位置を検索し、検索結果を返す。</summary>
        /// <param name="ch">検索するカメラのch</param>
        /// <param name="shapes">検索するマーク図形</param>
        /// <param name="positions">検索するマーク中心位置</param>
        /// <param name="th">CPU演算込みのスレッド数</param>
        /// <returns></returns>
        public List<MarkResults> SearchEachMarkPositions(int ch, List<MarkShape> shapes, List<OblelorPointD> positions, int th)    // ローカル版 2019/09/19
        {
            // The search runs on OutputImages[ch], the latest raw frame of that channel, not on a
            // caller-supplied image.
            List<MarkResults> results_list = Measure[ch, th].SearchMultiMarkPositions(OutputImages[ch], shapes, positions); // マーク単体検出用関数
            Message = Measure[ch, th].Message;
            SearchTime[ch] = Measure[ch, th].RunTime;

            return results_list;
        }

        /// <summary>アライメント用に使用するサーチ方法（並列で処理できるようにした。）各CPUで処理する画像は歪補正済みのものを直接入力する。</summary>
        /// <param name="ch">検索カメラのch</param>
        /// <param name="shapes">検索マーク形</param>
        /// <param name="positions">検索マーク位置</param>
        /// <param name="outputImages">検索する歪補正済み画像</param>
        /// <param name="threadCnt">スレッド番号</param>
        /// <returns></returns>
        public MarkResults SearchMarkPositionsParallel(int ch, MarkShape shapes, OblelorPointD positions, ICogImage outputImages, int threadCnt)  // ローカル版
        {
            // スレッド終了後、次にマークサーチするために初期化
            List<MarkShape> new_shapeList = new List<MarkShape>();      // ローカル版
            // A single shape and position are wrapped in one-item lists to fit the list-based
            // SearchMarkPositions call.
            new_shapeList.Add(shapes);

            List<OblelorPointD> new_posList = new List<OblelorPointD>();        // ローカル版
            new_posList.Add(positions);

            outputImages = (CogImage8Grey)outputImages;

            // The result slot is keyed by channel and thread slot. searchRegion's scheduling lets
            // only one search use a given slot at a time, so concurrent calls do not write the
            // same slot.
            results[ch][threadCnt] = new MarkResults();
            results[ch][threadCnt] =  Measure[ch, threadCnt].SearchMarkPositions(outputImages, new_shapeList, new_posList);
            SearchTime[ch] = Measure[ch, threadCnt].RunTime;
            return results[ch][threadCnt];
        }

        /// <summary>追加画像からバーコードを読み取る</summary>
        /// <param name="ch">カメラの番号</param>
        /// <returns>読み取り結果</returns>
        public string SearchBarcode(int ch)
        {
            // AddImages[ch] is cast to CogImage8Grey, so this throws if that entry holds another
            // image type. Only the read time is stored.
            string barcode = Barcode.Run((CogImage8Grey)AddImages[ch]);
            SearchTime[ch] = Barcode.RunTime;
            return barcode;
        }

        /// <summary>指定した画像からバーコードを読み取る</summary>
        /// <param name="ch">カメラの番号</param>
        /// <param name="image">バーコード画像</param>
        /// <returns>読み取り結果</returns>
        public string SearchBarcode(int ch, CogImage8Grey image)
        {
            string barcode = Barcode.Run(image);
            SearchTime[ch] = Barcode.RunTime;
            return barcode;
        }

        /// <summary>出力画像のシャープネスを求める</summary>
        /// <param name="ch">カメラの番号</param>
        /// <returns>スコア</returns>
        public double CheckSharpness(int ch)
        {
            // The score comes from the last raw frame in OutputImages[ch], not from the stitched
            // AddImages.
            Sharpness.Run((CogImage8Grey)OutputImages[ch], false);
            return Sharpness.Score;
        }

        /// <summary>最後にトレーニングした粒度の限界値を返す</summary>
        /// <param name="ch">カメラの番号</param>
        /// <returns></returns>
        public double[] GetLastTrainedGrainLimit(int ch)
        {
            // Only thread column 0 is read. TrainAlignModels trains every thread column on the
            // same image and marks, so any column would give this value.
            return Measure[ch, 0].LastTrainedGrainLimit;
        }

        /// <summary>
        /// 撮像が終わったバンド(スキャン)の画像情報を元にサーチを行う。マークモードの場合は最初に追加したシェイプ番号からサーチを行う。
        /// 左上(4096+x*8192,0)から画像領域を考える。
        /// </summary>
        /// <param name="ch">サーチを行いたいカメラの番号</param>
        /// <param name="image">撮像された画像</param>
        /// <param name="scanNo">スキャンの番号</param>
        /// <param name="shotNo">撮像番号</param>
        private void searchRegion(int ch, ICogImage image, int scanNo, int shotNo)
        {
            // y_diff is used only on odd bands under reciprocating motion. It shifts the frame
            // window by pixCnv(y_diff) rows and the mm start by y_diff.
            double y_diff = 0;           // 繰り返しの往復運動分のズレ補正
            if (ReciprocatingMotion)
                y_diff = 0.0083;        // 実機試験で取得したカメラ1とカメラ8でのテーブルの動き量差
            
            // di_no is the capture's current band and indexes SInfo. The scanNo parameter is used
            // only to look up the capture offset; the alignment handler passes the same ScanNo for
            // both.
            int di_no = Capture[ch].ScanNo;                                     //  カメラの枠撮像を考慮したバンドの番号
            double imageOffX = 0, imageOffY = 0;
            // Capture offsets are in pixels and are turned into mm here. The exact equality test
            // picks the 0.0035 / 1.5 scale for that one literal pixel size; any other value uses
            // PixelSize.
            if (Capture[ch].PixelSize == 0.00233)
            {
                imageOffX = CaptureOffsetls.OffsetX[ch, scanNo] * 0.0035 / 1.5; // 枠なしの場合のオフセット取得処理　2019/06/10 
                imageOffY = CaptureOffsetls.OffsetY[ch, scanNo] * 0.0035 / 1.5; // 枠なしの場合のオフセット取得処理　2019/06/10      
            }
            else
            {
                imageOffX = CaptureOffsetls.OffsetX[ch, scanNo] * Capture[ch].PixelSize; // 枠なしの場合のオフセット取得処理　2019/06/10 
                imageOffY = CaptureOffsetls.OffsetY[ch, scanNo] * Capture[ch].PixelSize; // 枠なしの場合のオフセット取得処理　2019/06/10      
            }
            OblelorXYD pos_flame = new OblelorXYD(imageOffX, imageOffY);                //  枠なしの場合のオフセット

            List<int> alignRows = new List<int>();                              //  トレーニング画像用
            List<int> alignColumns = new List<int>();                           //  トレーニング画像用
            List<int> markRows = new List<int>();                               //  マーク画像用
            List<int> markColumns = new List<int>();                            //  マーク画像用
            List<MarkShape> shapes = new List<MarkShape>();                     //  マーク種類用
            List<OblelorPointD> posList = new List<OblelorPointD>();                    //  検索試行時に検索位置を変えてのでここに記録
            List<CogImage8Grey> searchImageList = new List<CogImage8Grey>();    //  検索試行時に検索イメージを変えるので、それを記録（roiを変更すると上手くいかないので、画像複写を行う）

            bool r_flg = true;                                                      // 折り返しマークの上下反転ロック用

            double measureMarginY = SetMeasureMarginY(ch);
            // y is the stage Y where camera 0's band 0 strip starts. It is the table center, minus
            // half the span of all cameras, minus half the overlap of scan width over pitch, plus
            // the Y capture offset. Example: center 300, pitch 50, 8 cameras, width 52, step 50
            // gives 300 - 200 - 1 = 99 mm before the offset.
            double y = TableCenter.Y - CameraPitch * CameraCount / 2.0 - (LineScanWidth - LineScanPitch) / 2.0 + pos_flame.Y;

            // yPos is the pixel position of this camera's strip for the current band, and yPos2 is
            // its far edge one scan width later. Example at 0.0035 mm: 149 mm gives 42571 pixels.
            int yPos = pixCnv(y + (CameraPitch * ch + LineScanPitch * di_no));      // カメラ位置から取得済の枠の位置を決める（ステージ上での位置を画像処理用の位置に変換）
            int yPos2 = yPos + pixCnv(LineScanWidth);                                 // 枠切り（CogCopyRegionTool）用の枠の位置確認
            // image_yPos is the count of frame rows that earlier triggers of this band have
            // already covered. Trigger 3 with 1000-row frames gives 3000.
            int image_yPos = shotNo * image.Height;   // すでに保存している画像がある場合の位置修正用（初めに1バンド分撮像する時とshotNo = 0の時は0になる）　
            int imgWidth = pixCnv(BoardSize.Width);                 // これはカメラ枠を利用して現在のy位置から探索することを目的としている！
            // xPos is the pixel position of the board's left edge, shifted by the margin on
            // TableCenter.X. Region X bounds minus xPos give positions along the scan.
            int xPos = pixCnv(TableCenter.X - measureMarginY) - imgWidth / 2;    // calibrationでマイナスになった時に戻す処理
                                                                                 // 以下はサーチ部分に関わる
            bool eventFlag = false;
            // Regions are removed from the lists as they are handled, so the loop steps back with
            // i-- after clearInfo. Regions skipped with continue stay in place and are tried again
            // on later frames.
            for (int i = 0; i < SInfo[ch, di_no].SearchRegions.Count; i++)
            {
                int rows = 0;
                int k = i;
                int xMax, xMin;

                // 往復運動時の画像の座標系変換を行って処理する後のメモリが重なる領域もしくは、メモリが重なる隙間を検索対象に加える
                if (ReciprocatingMotion)
                {
                    // Even bands, and every band without reciprocating motion, scan from the far
                    // end: the window counts back from board plus both margins. Example: 30000
                    // total pixels, 3000 rows done and 1000-row frames give xMax 27000 and xMin
                    // 26000, plus the X capture offset. Odd bands count forward from image_yPos
                    // plus the y_diff rows.
                    if (di_no % 2 == 0)
                    {
                        xMax = (imgWidth + pixCnv(measureMarginY * 2) - image_yPos) + pixCnv(pos_flame.X);
                        xMin = xMax - image.Height;
                    }
                    else
                    {
                        rows = pixCnv(y_diff);
                        xMin = image_yPos + rows + pixCnv(pos_flame.X);
                        xMax = xMin + image.Height;
                    }
                }
                else
                {
                    xMax = (imgWidth + pixCnv(measureMarginY * 2) - image_yPos) + pixCnv(pos_flame.X);
                    xMin = xMax - image.Height;
                }

                // For one region, markRow and markCol of -1 mark a barcode region, which is stored
                // in barcodeImages instead of searchImages.
                int alignRow = SInfo[ch, di_no].AlignRows[k];
                int alignCol = SInfo[ch, di_no].AlignColumns[k];
                int markRow = SInfo[ch, di_no].MarkRows[k];
                int markCol = SInfo[ch, di_no].MarkColumns[k];
                int xMaxTemp = pixCnv(SInfo[ch, di_no].SearchRegions[k].Max.X);
                int xMinTemp = pixCnv(SInfo[ch, di_no].SearchRegions[k].Min.X);
                int yMaxTemp = pixCnv(SInfo[ch, di_no].SearchRegions[k].Max.Y);
                int yMinTemp = pixCnv(SInfo[ch, di_no].SearchRegions[k].Min.Y);

                // A region whose target image is null has already been cleared or was never
                // allocated, so it is skipped.
                if (markRow != -1 && markCol != -1)
                {
                    if (searchImages[alignRow, alignCol][markRow, markCol] == null)
                        continue;
                }
                else
                {
                    if (barcodeImages[alignRow, alignCol] == null)
                        continue;
                }
                // The region is skipped when its pixel X span, relative to xPos, does not overlap
                // this frame's window from xMin to xMax.
                if (xMaxTemp - xPos < xMin || xMinTemp - xPos > xMax)
                    continue;

                // 反転モードの時は切り出して、反転する
                if (ReciprocatingMotion)
                {
                    if (di_no % 2 != 0)
                    {
                        if (r_flg)
                        {
                            // An odd-band frame is turned 180 degrees once, so its rows match the
                            // even-band direction. PixelFromRootTransform is reset to identity and
                            // "@" is selected so that the copy below works in plain pixel
                            // coordinates.
                            image = flipRotate.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, null);
                            image.PixelFromRootTransform = new CogTransform2DLinear();
                            image.SelectedSpaceName = "@";
                            r_flg = false;
                        }
                    }
                }

                OblelorPointD muge = Config.Align.Margin;       //  情報バンドのマージン
                int xDiff = (xMaxTemp + pixCnv(muge.X)) - (xMinTemp - pixCnv(muge.X));
                int yDiff = (yMaxTemp + pixCnv(muge.Y)) - (yMinTemp - pixCnv(muge.Y));

                // Frame rows run along stage X, so the region's Y maps to destination X and its X
                // maps to destination Y. The input is aligned so that the frame's bottom matches
                // the bottom of the stored image. Each pass pastes the overlapping part, and
                // repeated frames build up the stored image until the region passes the checks
                // below.
                if (markRow != -1 && markCol != -1)
                {
                    // マーク画像結合処理
                    buffer[ch].InputImage = image;
                    buffer[ch].RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
                    buffer[ch].RunParams.InputImageAlignmentX = 0;
                    buffer[ch].RunParams.InputImageAlignmentY = image.Height - searchImages[alignRow, alignCol][markRow, markCol].Height;
                    buffer[ch].RunParams.DestinationImageAlignmentX = yMaxTemp - yPos2;
                    buffer[ch].RunParams.DestinationImageAlignmentY = xMinTemp - xPos - xMin;

                    buffer[ch].DestinationImage = searchImages[alignRow, alignCol][markRow, markCol];
                    buffer[ch].Run();
                    // The output is stored back so the next frame pastes on top of it. Input and
                    // destination are then unhooked so the shared per-camera tool keeps no image.
                    searchImages[alignRow, alignCol][markRow, markCol] = (CogImage8Grey)buffer[ch].OutputImage;
                    buffer[ch].InputImage = null;
                    buffer[ch].DestinationImage = null;
                }
                else
                {
                    // バーコード画像結合処理
                    buffer[ch].InputImage = image;
                    buffer[ch].RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
                    buffer[ch].RunParams.InputImageAlignmentX = 0;
                    buffer[ch].RunParams.InputImageAlignmentY = image.Height - barcodeImages[alignRow, alignCol].Height;
                    buffer[ch].RunParams.DestinationImageAlignmentX = yMaxTemp - yPos2;
                    buffer[ch].RunParams.DestinationImageAlignmentY = xMinTemp - xPos - xMin;

                    buffer[ch].DestinationImage = barcodeImages[alignRow, alignCol];
                    buffer[ch].Run();
                    barcodeImages[alignRow, alignCol] = (CogImage8Grey)buffer[ch].OutputImage;
                    buffer[ch].InputImage = null;
                    buffer[ch].DestinationImage = null;
                }

                double yMinCheck = SInfo[ch, di_no].SearchRegions[k].Min.Y;
                double yMaxCheck = SInfo[ch, di_no].SearchRegions[k].Max.Y;
                // stagePos to stagePosMax is this camera's strip for the current band in stage mm.
                // It is compared with the region's Y bounds below.
                double stagePos = y + (CameraPitch * ch + LineScanPitch * di_no);
                double stagePosMax = stagePos + LineScanPitch;
                // 撮像範囲
                double xPos2 = TableCenter.X - measureMarginY - BoardSize.Width / 2.0;
                // ---元々の候補領域
                double xMinCheck = SInfo[ch, di_no].SearchRegions[k].Min.X;
                double xMaxCheck = SInfo[ch, di_no].SearchRegions[k].Max.X;
                double imgY = 0;

                // imgY is the mm length of the rows already covered. For the 0.002333 pixel size
                // it uses the 0.0035 / 1.5 scale.
                if (Capture[ch].PixelSize == 0.002333)
                {
                    imgY = image_yPos * 0.0035 / 1.5;       // 枠なしの場合は、画像の精度が0.0035mmで取ってくるため、この処理を行う　2019/06/10
                }
                else
                {
                    imgY = image_yPos * Capture[ch].PixelSize;
                }
                // どれかがこの条件を満たしていればサーチを行わない
                if (yMinCheck >= stagePos && yMaxCheck > stagePosMax ||
                    yMinCheck < stagePos && yMaxCheck <= stagePosMax)
                    if ((stagePosMax < yMaxCheck && di_no + 1 != ScanCount) || (stagePosMax > yMaxCheck && di_no == 0 && ch != 0))
                        continue;
                // This checks whether the frame has reached the region's far end. Even bands move
                // toward lower X, so the region is complete once its start is inside the window.
                // Odd bands move toward higher X, so it is complete once its end is inside the
                // window. Until then the region keeps building up over later frames.
                if (ReciprocatingMotion)
                {
                    // 折り返し運動時の撮像画像領域の条件定義。
                    if (di_no % 2 == 0)
                    {
                        if (xMinTemp - xPos < xMin)
                            continue;
                    }
                    else if (di_no % 2 != 0)
                    {
                        if (xMaxTemp - xPos > xMax)
                            continue;
                    }
                }
                else
                {
                    if (xMinTemp - xPos < xMin)
                        continue;
                }
                // ---一歩バック
                double yPosBackMag = yMaxTemp * Capture[ch].PixelSize - stagePosMax;
                double yMaxBackMag = SInfo[ch, di_no].SearchRegions[k].Max.Y - (y + (CameraPitch * ch + LineScanPitch * di_no) + LineScanPitch);
                double yPosBack = yPosBackMag - yMaxBackMag;

                // xMinBackMag is the mm position where this frame starts along the scan. It
                // mirrors xMin: counted back from the full scan length on even bands, and forward
                // from the rows done plus y_diff on odd bands.
                double xMinBackMag = 0;
                if (ReciprocatingMotion)
                {
                    if (di_no % 2 == 0)
                    {
                        xMinBackMag = BoardSize.Width + measureMarginY * 2.0 - imgY + pos_flame.X - (image.Height * Capture[ch].PixelSize);
                    }
                    else if (di_no % 2 != 0)
                    {
                        xMinBackMag = (imgY + y_diff + pos_flame.X);
                    }
                }
                else
                {
                    xMinBackMag = (BoardSize.Width + measureMarginY * 2.0) - imgY + pos_flame.X - (image.Height * Capture[ch].PixelSize);
                }

                double xPosBackMag = (xMinTemp - xPos - xMin) * Capture[ch].PixelSize;
                xPosBackMag = xMinTemp * Capture[ch].PixelSize - xPos * Capture[ch].PixelSize - xMin * Capture[ch].PixelSize;
                // xPosBack subtracts the region start measured directly in mm from the same start
                // rebuilt from the pixel offsets used in the copy. It keeps the difference left by
                // converting to whole pixels, and it becomes the search position passed to the
                // search.
                double xMinBackPlus = SInfo[ch, di_no].SearchRegions[k].Min.X - (TableCenter.X - measureMarginY - BoardSize.Width / 2.0);
                double xMinBack = xMinBackPlus - xMinBackMag;
                double xPosBack = xPosBackMag - xMinBack;
                // 実処理
                if (markRow != -1 && markCol != -1)
                {
                    // The finished mark region goes into the parallel lists. Index j in the
                    // Parallel.For below reads the same entry from each list.
                    posList.Add(new OblelorPointD(xPosBack, yPosBack));
                    searchImageList.Add(searchImages[alignRow, alignCol][markRow, markCol]);
                    alignRows.Add(alignRow);
                    alignColumns.Add(alignCol);
                    markRows.Add(markRow);
                    markColumns.Add(markCol);
                    shapes.Add(SInfo[ch, di_no].Shapes[k]);
                }
                else
                {
                    // Barcodes are read at once, on the calling thread. An exception only leaves
                    // its message and stack trace in Message, and the region is still cleared
                    // below.
                    BarcodeImage = barcodeImages[alignRow, alignCol];
                    try
                    {
                        string barcode = SearchBarcode(ch, barcodeImages[alignRow, alignCol]);
                        SearchBarcodeCaptured(this, barcode);
                        BarcodeResult = barcode;
                    }
                    catch (Exception ex)
                    {
                        Message = ex.Message + Environment.NewLine + ex.StackTrace;
                    }
                }

                // eventFlag records that at least one region was handled. clearInfo removed index
                // k, which equals i, so i-- makes the loop revisit the item that moved into that
                // index.
                eventFlag = true;
                clearInfo(ch, di_no, k, alignRow, alignCol, markRow, markCol);
                i--;
            }

            // When only barcode regions, or none at all, were handled, no parallel search runs and
            // searchCompleted is not called.
            if (searchImageList.Count == 0)
                return;
            if (eventFlag)
            {
                // Item j uses slot j % ThreadCount in round j / ThreadCount. An item from a later
                // round spins until the same slot's previous round sets searchEnd, so each slot's
                // Measure, CalibImage column and result run one search at a time. Example:
                // ThreadCount 4 and 10 images, item 9 takes slot 1, round 2, and waits for item 5.
                int[] slot = new int[searchImageList.Count];   // 実行スレッド紐づけ用
                // The second dimension, Count / ThreadCount + 1, covers the highest round index.
                // For 10 images and 4 threads that is 3 rounds, 0 to 2.
                bool[,] searchEnd = new bool[ThreadCount, searchImageList.Count / ThreadCount + 1];
                ICogImage[] outputImage = new ICogImage[searchImageList.Count];
                int[] round = new int[searchImageList.Count]; // 終了確認用

                System.Threading.Tasks.Parallel.For(0, searchImageList.Count,
                    new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = ThreadCount },
                    j =>
                    {
                        round[j] = j / ThreadCount;
                        eventFlag = false;

                        if (j < ThreadCount)
                        {
                            slot[j] = j;
                            searchEnd[slot[j], round[j]] = false;
                        }
                        else
                        {
                            slot[j] = j - ThreadCount * round[j];
                            searchEnd[slot[j], round[j]] = false;
                            while (true)
                            {
                                if (searchEnd[slot[j], round[j] - 1])
                                {
                                    break;
                                }
                            }
                        }

                        // Each slot has its own column of CalibImage here, so only one search
                        // at a time uses it.
                        outputImage[j] = (CogImage8Grey)CalibImage[ch, slot[j]].CalibrateImage(searchImageList[j], ch);

                        // The calibrated copy, not the stored stitched image, is searched with
                        // this slot's Measure.
                        MarkResults results = SearchMarkPositionsParallel(ch, shapes[j], posList[j], outputImage[j], slot[j]);

                        // SearchCaptured is raised from a worker thread, and results is cleared
                        // right after it returns. A subscriber that needs the results must copy
                        // them inside the handler.
                        SearchCaptured(this, new SearchCapturedEvent(ch, alignRows[j], alignColumns[j], markRows[j], markColumns[j], outputImage[j], slot[j], posList[j]), results);

                        results.Clear();
                        // Setting this flag releases the next-round item waiting on the same slot.
                        searchEnd[slot[j], round[j]] = true;
                        outputImage[j] = null;
                    });
                // The lists are cleared only after every parallel item has returned.
                // searchCompleted then checks the counters to see whether a band or the whole
                // board is done.
                posList.Clear();
                searchImageList.Clear();
                alignRows.Clear();
                alignColumns.Clear();
                markRows.Clear();
                markColumns.Clear();
                shapes.Clear();
                searchCompleted(ch);
            }
        }

        /// <summary>カメラサーチが一通り完了したバッファを確認して、サーチするバンドに関するバッファを削除するメソッド</summary>
        /// <param name="ch">どのカメラか</param>
        /// <param name="scanCnt">スキャン数</param>
        /// <param name="index">該当するカメラワークの要素番号</param>
        /// <param name="alignRow">トレーニング画像の行</param>
        /// <param name="alignCol">トレーニング画像の列</param>
        /// <param name="markRow">マーク画像の行</param>
        /// <param name="markCol">マーク画像の列</param>
        private void clearInfo(int ch, int scanCnt, int index, int alignRow, int alignCol, int markRow, int markCol)
        {
            // The stored image is set to null, so later frames skip this region through the null
            // check in searchRegion. The same index is removed from all six SInfo lists to keep
            // them in step.
            if (markRow != -1 && markCol != -1)
            {
                searchImages[alignRow, alignCol][markRow, markCol] = null;
            }
            else
            {
                barcodeImages[alignRow, alignCol] = null;
            }
            SInfo[ch, scanCnt].SearchRegions.RemoveAt(index);
            SInfo[ch, scanCnt].MarkRows.RemoveAt(index);
            SInfo[ch, scanCnt].MarkColumns.RemoveAt(index);
            SInfo[ch, scanCnt].AlignRows.RemoveAt(index);
            SInfo[ch, scanCnt].AlignColumns.RemoveAt(index);
            SInfo[ch, scanCnt].Shapes.RemoveAt(index);
        }

        /// <summary>ステージ上の長さ(mm)を画素数に変換する</summary>
        /// <param name="number">長さ(mm)</param>
        /// <returns>画素数</returns>
        private int pixCnv(double number)
        {
            // The mm value is truncated toward zero using camera 0's pixel size for every channel.
            // Example: 10 mm at 0.0035 is 2857.14, which becomes 2857.
            return (int)(number / Capture[0].PixelSize);
        }

        //  サーチ部分
        /// <summary>コンストラクタ</summary>
        public MeasureToolLS()
        {
        }

        /// <summary>InfoPath入力するカメラとchの数%ループを回して入力処理を行う</summary>
        public string InfoPath
        {
            set
            {
                // InfoPath passes the value to every allocated Measure, across ChannelCount
                // channels and ThreadCount slots, so Measure must already be allocated to that
                // size.
                for (int i = 0; i < Config.Common.ChannelCount; i++)
                {
                    for (int th = 0; th < ThreadCount; th++)
                    {
                        if (Measure[i, th] != null)
                        {
                            Measure[i, th].InfoPath = value;
                        }
                    }
                }
            }
        }

        /// <summary>撮像やキャリブレーションなどができるコンストラクタ.</summary>
        /// <param name="filename">config.csvファイルのパス</param>
        /// <param name="capture_num">currentjob.txtのジョブ番号</param>
        /// <param name="pixelSize">カメラが認識するピクセルサイズ</param>
        public void LoadConfig(string filename, int capture_num, double pixelSize)
        {
            // The five-argument overload runs with scanCount 1 and reset true, so this path always
            // rebuilds every array and leaves ScanCount at 1.
            LoadConfig(filename, capture_num, pixelSize, 1, true);

            CameraScaleBrightness = new double[Config.Common.ChannelCount];     // 2019/11/01
            CameraScaleContrast = new double[Config.Common.ChannelCount];       // 2019/11/01
            // These are sized from the channel count after the config is reloaded, so they follow
            // the new config's count.
            CameraScaleExposureTime = new double[Config.Common.ChannelCount];       // 2019/11/01

            // 最初はキャリブレーションをオフにしておく
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                // Every channel gets the same starting values before any camera-scale tuning.
                CameraScaleBrightness[i] = 0.5;     // 2019/11/01
                CameraScaleContrast[i] = 0.5;       // 2019/11/01
                CameraScaleExposureTime[i] = 1;       // 2019/11/01

                // Calibration is dropped after the reload. This uses the Capture array from
                // the reload. A line camera capture has no checkerboard tool.
                if (Capture[i].CalibCheckerTool != null)
                    Capture[i].CalibCheckerTool.Calibration.Uncalibrate();
            }
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="filename">config.csvファイルのパス</param>
        /// <param name="capture_num">currentjob.txtのジョブ番号</param>
        /// <param name="pixelSize">カメラが認識するピクセルサイズ</param>
        /// <param name="scanCount">スキャン数（バンド数）</param>
        /// <param name="reset">撮像しないなら、false, 撮像するならtrue</param>
        public void LoadConfig(string filename, int capture_num, double pixelSize, int scanCount, bool reset)
        {
            // Config entries may be split by space, '=', ',' or tab.
            Config.Load(filename, new char[] { ' ', '=', ',', '\t' });         //  コンフィグファイルから設定を読み込み
            // カメラ数とスレッド数を書き込む
            CameraCount = Config.Common.ChannelCount;
            ThreadCount = Config.Common.ThreadNum;
            ScanCount = scanCount;

            // With reset true, every array is reallocated and old captures are terminated. Without
            // it, the existing objects are kept and only their parameters are refreshed below.
            // MarkCount is still recreated at the end either way.
            if (reset)
            {
                //  単体マークサーチ用の過去結果配列
                results = new MarkResults[CameraCount][];
                for (int cam = 0; cam < CameraCount; cam++)
                {
                    results[cam] = new MarkResults[ThreadCount];
                }

                // CalibImage always has 25 columns, whatever ThreadCount is. Parallel search
                // indexes it by thread slot.
                CalibImage = new CalibrateImages[CameraCount, 25];
                Measure = new MarkMeasure[CameraCount, ThreadCount];
                OutputImages = new CogImage8Grey[CameraCount];
                AddImages = new CogImage8Grey[CameraCount];
                SearchTime = new double[CameraCount];
                buffer = new CogCopyRegionTool[CameraCount];
                // アライメントモード用定義
                ShotImage = new ICogImage[CameraCount];
                imageBuffer = new CogCopyRegionTool[CameraCount];
                shotImageLength = new int[CameraCount];
                alignCaptureEnd = new bool[CameraCount];

                AlignScanEnable = new bool[ScanCount];  // アライメント撮像するバンドを決める配列
                // Captures from an earlier load are terminated before the array is replaced. The
                // Terminate check in the loop below then sees the new array, whose entries start
                // as null.
                if (Capture != null)
                {
                    for (int c = 0; c < Capture.Length; c++)
                    {
                        if (Capture[c] != null)
                            Capture[c].Terminate();
                    }
                }
                Capture = new ImageCaptureLS[CameraCount];

                //  アライメント撮像する時のバンド枚数
                InfoMarkCount = new int[CameraCount, ScanCount];
            }

            for (int i = 0; i < CameraCount; i++)
            {
                if (reset)
                {
                    if (Capture[i] != null)
                    {
                        Capture[i].Terminate();
                    }
                    // 撮像イメージが有るものを見るのか、カメラで撮影するのかを決める
                    if (Config.Acquisition[i].InputSelect == "FILE")
                    {
                        Capture[i] = new CogIdbCaptureLS(capture_num, i, pixelSize, ScanCount);
                        Capture[i].InputSelectFile = true;
                    }
                    else if (Config.Acquisition[i].InputSelect == "CAMERA"
                        && (Config.Acquisition[i].FrameGrabber).Contains("raL12288-8gm"))
                    {
                        Capture[i] = new BaslerCameraCaptureLS(capture_num, i, pixelSize, ScanCount);
                    }

                    /* 撮像のイベント管理 */
                    Capture[i].CaptureCompletedShotMode += new CaptureCompletedHandlerLS(Capture_ShotCaptureCompleted);
                    Capture[i].CaptureCompletedBarcodeMode += new CaptureCompletedHandlerLS(Capture_BarcodeCaptureCompleted);
                    Capture[i].CaptureCompletedAlignMode += new CaptureCompletedHandlerLS(Capture_AlignmentCaptureCompleted);
                    Capture[i].CaptureCompletedCamScaleMode += new CaptureCompletedHandlerLS(Capture_CameraScaleCaptureCompleted);
                    Capture[i].CaptureError += new CaptureErrorHandlerLS(Capture_CaptureError);
                    Capture[i].MoveStageStartBitOff += new MoveStageStartBitOffHandlerLS(ImageCapture_BandAlignmentNextBandBitOFF); // ローカル版 2020/01/08
                }
                // カメラと撮像に関するパラメータを書き込む
                Capture[i].CommonParams = Config.Common;
                Capture[i].AcqParams = Config.Acquisition[i];
                Capture[i].ImageHeight = Config.Acquisition[i].ImageSize.Height;
                Capture[i].CalibParams = Config.Calibration[i];

                // バンド撮像終了フラグ、カメラマネージャー、サーチ用CalibImageセット
                Capture[i].Initialize(i);
                Capture[i].CamReset = true;

            }

            // マークサーチ等に関わる　バンドのチャンネル数と計算用スレッド数の%分配列を作る。
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                // All 25 CalibImage columns are filled, whatever ThreadCount is. Missing ones are
                // built with camera 0's pixel size, and existing ones just take the new
                // parameters.
                for (int th = 0; th < CalibImage.GetLength(1); th++)
                {
                    if (CalibImage[i, th] == null)
                        CalibImage[i, th] = new CalibrateImages(Capture[0].PixelSize);
                    CalibImage[i, th].CalibParams = Config.Calibration[i];
                    CalibImage[i, th].CommonParams = Config.Common;
                }
            }

            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                for (int th = 0; th < ThreadCount; th++)
                {
                    // A missing Measure is created. Every Measure then receives the current
                    // parameter sets and is initialized again.
                    if (Measure[i, th] == null)
                    {
                        Measure[i, th] = new MarkMeasure();
                    }
                    Measure[i, th].CommonParams = Config.Common;
                    Measure[i, th].CalibParams = Config.Calibration[i];
                    Measure[i, th].TrainParams = Config.Train;
                    Measure[i, th].AlignParams = Config.Align;
                    Measure[i, th].BlobParams = Config.Blob;
                    Measure[i, th].FittingParams = Config.Fitting;
                    Measure[i, th].CaliperParams = Config.Caliper;
                    Measure[i, th].ExtractorParams = Config.Extractor;

                    Measure[i, th].Initialize();
                }
            }

            // アライメント時の時のオフセットを取ってくるファイル（キャプチャオフセットはレティクル座標差を吸収するためのもの） 2019/05/07
            if (Config.Common.CaptureOffset != "none")
            {
                CaptureOffsetls.Load(Config.Common.CaptureOffset);
            }

            // テーブル4隅（ステージ座標）を取り込むためのファイル
            if (Config.Common.CameraPosition != "none")
            {
                CameraPositionCheck.Load(Config.Common.CameraPosition, new char[] { ' ', '=', ',', '\t' });
            }
            // MarkCount is recreated filled with zeros, so each band counts as having no marks
            // until a caller fills it.
            MarkCount = new int[ScanCount];
        }

        /// <summary>save config file.</summary>
        /// <param name="filename">パス</param>
        public void SaveConfig(string filename)
        {
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                // The live exposure, brightness and contrast values are copied back into the
                // config first, so the saved file reflects any tuning done at run time.
                Config.Acquisition[i].Exposure = Capture[i].ExposureTime;
                Config.Acquisition[i].Brightness = Capture[i].Brightness;
                Config.Acquisition[i].Contrast = Capture[i].Contrast;
            }
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                for (int th = 0; th < ThreadCount; th++)
                {
                    // Each Measure writes its parameters back before Config.Save, so the file
                    // includes measurement settings changed at run time.
                    Measure[i, th].UpdateParams();
                }
            }
            Config.Save(filename);

            // キャプチャオフセットのファイルを書き込む
            if (Config.Common.CaptureOffset != "none")
            {
                CaptureOffsetls.Save(Config.Common.CaptureOffset);
            }
            // テーブル4隅（ステージ座標）を取り込むためのファイルを書き込む
            if (Config.Common.CameraPosition != "none")
            {
                CameraPositionCheck.Save(Config.Common.CameraPosition);
            }
        }

        /// <summary>最後処理</summary>
        public void Terminate()
        {
            // カメラ数 * スレッド数分繰り返し、終了処理
            for (int cam = 0; cam < Config.Common.ChannelCount; cam++)
            {
                // Each capture is terminated along with CalibImage columns 0 to ThreadCount - 1 of
                // its channel.
                Capture[cam].Terminate();
                for (int th = 0; th < ThreadCount; th++)
                {
                    CalibImage[cam, th].Terminate(); // ローカル版 2019/11/14
                }
            }

        }

        /// <summary>start capture。全カメラ一斉に撮像を始める</summary>
        public void StartCapture(int[] cnt)
        {
            // Each camera is armed for the whole board: cnt[i] triggers per band times ScanCount
            // bands. Example: cnt 10 and 4 bands give 40 triggers.
            CaptureErrorLock = false;
            // スキャン数を多重に掛けて撮像回数をn回分する
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                Capture[i].StartCaptureWithTrigger(cnt[i] * ScanCount);
            }
        }

        /// <summary>start capture。各カメラ一対一に対応したスレッドから呼んで使える撮像を始める</summary>
        public void StartCapture(int[] cnt, int ch)                    // カメラごとの撮像ボードの画像撮像
        {
            CaptureErrorLock = false;
            // This per-channel start resets ScanNo to band 0 and arms cnt[ch] triggers without
            // multiplying by ScanCount.
            Capture[ch].ScanNo = 0;
            Capture[ch].StartCaptureWithTrigger(cnt[ch]);
        }

        /// <summary>2020/10/28 撮像指定して撮像したい場合に使う </summary>
        /// <param name="ch"></param>
        /// <param name="triggers"></param>
        public void StartCapture(int ch, List<int> triggers, List<double> table_speed, double light_power)
        {
            throw new Exception("This Function is not Implemented");
        }

        /// <summary>stop capture</summary>
        public void StopCapture()
        {
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                // Each capture receives its own channel index when stopped.
                Capture[i].StopCaptureWithTrigger(i);
            }
        }

        public void Calibrate(int ch)
        {
        }

        /// <summary>
        /// 画像をファイルに保存する
        /// </summary>
        /// <param name="ch">カメラの番号</param>
        /// <param name="filename">画像のファイル名</param>
        public void SaveImage(int ch, string filename)
        {
            // A channel with no capture object is silently ignored.
            if (Capture[ch] != null)
            {
                Capture[ch].SaveImage(filename);
            }
        }

        /// <summary>
        ///  画像を指定したファイルに保存する
        /// </summary>
        /// <param name="ch">カメラの番号</param>
        /// <param name="filename">画像のファイル名</param>
        /// <param name="image">保存したい画像</param>
        public void SaveImage(int ch, string filename, ICogImage image)
        {
            if (Capture[ch] != null)
            {
                Capture[ch].SaveImage(filename, image);
            }
        }

        // トレーニング画像を消す
        public void ClearAlignModels()
        {
            for (int ch = 0; ch < Config.Common.ChannelCount; ch++)
            {
                for (int th = 0; th < ThreadCount; th++)
                {
                    // Every thread slot has its own Measure, so each one must be cleared.
                    Measure[ch, th].ClearAlignModels();
                }
            }
        }

        /// <summary>
        /// アライメント位置を教えたら、それをトレーニングする。
        /// カメラ5台まで並列でトレーニングをする。
        /// </summary>
        /// <param name="marks">アライメントマークの形状</param>
        public void TrainAlignModels(MarkShape[] marks)
        {
            List<int> alignChList = new List<int>();

            // ローカル用 2019/06/02
            for (int i = 0; i < Config.Common.ChannelCount; i++)
            {
                alignChList.Add(i);
            }

            // ローカル用 2019/06/02
            System.Threading.Tasks.Parallel.For(0, Config.Common.ChannelCount,
                new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 5 },
                ch =>
                {
                    System.Threading.Tasks.Parallel.For(0, ThreadCount,
                        new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = ThreadCount },
                       th =>
                       {
                           Measure[ch, th].TrainAlignModels(OutputImages[ch], marks);
                       });
                });
        }

        /// <summary>
        /// ShotImage is allocated per channel in LoadConfig.
        /// </summary>
        private ICogImage[] ShotImage;                  // 連続撮像モードで使うための撮像画像
        /// <summary>
        /// AddImage pastes frames into this per-channel copy tool. CreateBuffer must have built its
        /// destination first.
        /// </summary>
        private CogCopyRegionTool[] imageBuffer;        // どこに貼り合わせるかを決めるために使用している値
        private int[] shotImageLength;                  // 一枚の大きさ -  (一枚の大きさ * トリガ数)で貼り合わせ先を取得し、適切な場所に貼る
        private CogImage8Grey[,] barcodeImages;         // バーコードを認識するための画像
        private int markRowCount;                       // マーク行
        private int markColumnCount;                    // マーク列      
        /// <summary>
        /// searchBandComp is the search side of the per-band completion flags. Together with
        /// captureBandComp below, BandCompleted is raised by whichever of the search side or the
        /// capture side finishes a band second.
        /// </summary>
        private bool[] searchBandComp;                  // バンド分のサーチが終わったか否か
        private bool[] captureBandComp;                 // バンド分の撮像が終わったか否か
        private bool[] alignCaptureEnd;                 // カメラごとのバンド撮像完了フラグ

        /// <summary>
        /// The lock is static, so it is shared by every instance, not just one MeasureToolLS.
        /// </summary>
        private static object lockObject = new object();    // バンド完了処理用ロックオブジェクト
        /// <summary>
        /// searchCompleted forces a collection whenever the processed count exceeds gcCount *
        /// gcCnt. With 600 that happens after the first result, then above 600, above 1200, and so
        /// on.
        /// </summary>
        private int gcCount;                                // ガーベージコレクション実行間隔
        private int gcCnt;                                  // ガーベージコレクション実行回数
        private int ledLightColorNum = 2;                   // 光量切り替わりチェック用
        private DateTime camOffsetTime;                     // カメラスケールで使用した時間

        /// <summary>全カメラのバンド撮像完了を確認し、次のバンドへ進める。</summary>
        public void Capture_BandCaptureCompleted(object sender, int ch)
        {
            // Once ScanNo has reached ScanCount there is no band left, so the event is ignored.
            if (Capture[ch].ScanNo == ScanCount)
                return;

            // バンド番号、No.が変わった時（最初以外）に処理が走る。
            if (MarkCount[Capture[ch].ScanNo] == 0) //ローカル版 2019/05/16
            {
                Debug.WriteLine(DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + ", 1 searchBandComp[" + Capture[ch].ScanNo + "] = " + searchBandComp[Capture[ch].ScanNo] + " -->  true ");
                searchBandComp[Capture[ch].ScanNo] = true;  // 2019/10/02 バンドサーチ終了をしない対応
            }
            Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + ch + ", 全カメラ1バンド撮像完了");
            Debug.WriteLine(DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + ", ch: " + ch + ", 全カメラ1バンド撮像完了");

            // lockをかける
            bool lockTaken = false;
            try
            {
                // This uses the same static lock as searchCompleted, so capture-side and
                // search-side band decisions never interleave.
                System.Threading.Monitor.Enter(lockObject, ref lockTaken);
                Debug.WriteLine(DateTime.Now.ToString() + ":" + DateTime.Now.Millisecond.ToString() + ", ch: " + ch + ", Capture_BandCaptureCompleted 01");
                alignCaptureEnd[ch] = true;
                // ローカル版 2019/06/04
                if (alignCaptureEnd.Where(algCapCount => algCapCount).Count() != CameraCount) return;

                // バンド撮像が完了するまで待つ
                if (captureBandComp[Capture[ch].ScanNo]) return;

                // The trigger offset runs on every camera, and all per-camera flags are cleared
                // for the next band.
                for (int i = 0; i < CameraCount; i++)
                {
                    Capture[i].TriggerOffset();

                    //　バンド撮像完了フラグを戻す 2019/05/22 changed local
                    alignCaptureEnd[i] = false;
                }

                captureBandComp[Capture[ch].ScanNo] = true;
                Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + ch + ", 全カメラ　バンド撮像完了");
                Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", ch: " + ch + ", 全カメラ　バンド撮像完了, searchBandComp[" + Capture[ch].ScanNo + "] = " + searchBandComp[Capture[ch].ScanNo]);    // 2019/10/02 バンドサーチ終了をしない対応
                // BandCompleted is raised here only if the search side has already finished the
                // band. Otherwise searchCompleted raises it when the search side finishes later.
                if (searchBandComp[Capture[ch].ScanNo]) //ローカル版 2019/05/16
                {
                    // 情報バンドの最後かを、スキャン番号とAlignScanEnableを比較して判定する                                    
                    int last = 0;

                    // last is the highest enabled band index, or 0 when none is enabled.
                    for (int i = 0; i < ScanCount; i++)
                        if (AlignScanEnable[i]) last = i;

                    // それ以外
                    if (last != Capture[ch].ScanNo)
                    {
                        Debug.WriteLine(DateTime.Now.ToString() + "BandCaptureCompleted　次のバンドへ");
                        Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", Capture_BandCaptureCompleted　次のバンドへ");
                        BandCompleted(this, false);
                    }
                    else
                    {
                        BandCompleted(this, true);
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(lockObject);
            }
        }
        /// <summary>
        /// アライメント撮像完了時のイベント
        /// </summary>
        /// <param name="ch">カメラのch</param>
        private void Capture_AlignmentCaptureCompleted(object sender, int trig, int ch)
        {
            // trig counts from 0, so a frame is ignored when trig + 1 exceeds MaxShotTempByScan.
            // Example: with a maximum of 30, trig 30 is dropped. It is also ignored when no
            // align-mode subscriber is attached.
            if (ImageCapturedAlignMode == null || trig + 1 > Capture[ch].MaxShotTempByScan)   // trigは最初は0から
            {
                Debug.WriteLine("Ch" + ch + ", Trig" + trig + ": ImageCapturedAlignMode == null");
            }
            else
            {
                // AddImages[ch] refers to the same frame, so barcode reads in align mode see the
                // raw frame.
                OutputImages[ch] = Capture[ch].OutputImage;
                AddImages[ch] = OutputImages[ch];

                ImageCapturedAlignMode(this, new ImageCapturedEvent(ch, trig));

                // searchRegion runs on the capture's event thread after the subscriber returns, so
                // stitching and searching delay the handling of the next frame on this channel.
                searchRegion(ch, OutputImages[ch], Capture[ch].ScanNo, trig);
            }
        }

        /// <summary>キャプチャ撮像完了-->リトレーストリガ，オフセット反映　バンド切替シーケンス</summary>
        /// <param name="sender"></param>
        private void ImageCapture_BandAlignmentNextBandBitOFF(object sender)
        {
            MoveStageStartBitOff(this);
        }

        /// <summary>
        /// カメラスケール撮像完了時のイベント
        /// </summary>
        /// <param name="ch">カメラのch</param>
        private void Capture_CameraScaleCaptureCompleted(object sender, int trig, int ch)
        {
            if (debug_camScale)
            {
                camOffsetTime = System.DateTime.Now;
                debug_camScale = false;
            }

            // The capture's ImageEnableCopy entry for this trigger is cleared before its output is
            // taken.
            Capture[ch].ImageEnableCopy[0, trig] = false;
            OutputImages[ch] = Capture[ch].OutputImage;
            DateTime end = DateTime.Now;
            TimeSpan span = end - camOffsetTime;

            Debug.WriteLine("----------------  経過時間：" + span);
            // The offset is computed from the frame just taken. The elapsed time since the
            // previous camera-scale frame only goes to debug output.
            settingsCamScaleOffset(ch, OutputImages[ch]);       // ローカル版 2019/06/12
            camOffsetTime = System.DateTime.Now;
        }

        /// <summary>ローカル版 2019/08/30
        ///  ShotModeでの撮像完了のイベント
        ///  </summary>
        /// <param name="sender"></param>
        /// <param name="trig"></param>
        /// <param name="ch"></param>
        private void Capture_ShotCaptureCompleted(object sender, int trig, int ch)
        {

            OutputImages[ch] = Capture[ch].OutputImage;
            Debug.WriteLine("ImageCaptured(this, new LineScanImageCapturedEvent(" + ch + ", " + trig + "));");

            // The capture's Mode string picks the event: "Shot", "ContinuousShot" or
            // "CamPosition". Any other mode only stores the frame.
            if(Capture[ch].Mode == "Shot")
            {
                if (ImageCapturedShotMode == null)
                {
                    Debug.WriteLine("MeasureTool_ShotCaptureCompleted, , ,   ImageCaptured  =  null");
                }
                else
                {
                    // In shot mode the copy flag is cleared only when a subscriber exists. The
                    // continuous-shot branch does not clear it.
                    Capture[ch].ImageEnableCopy[0, trig] = false;
                    ImageCapturedShotMode(this, new ImageCapturedEvent(ch, trig));

                    Debug.WriteLine("ImageCapturedShotMode");
                }

            }
            else if(Capture[ch].Mode == "ContinuousShot")
            {
                ImageCapturedLoopShotMode(this, new ImageCapturedEvent(ch, trig));

                Debug.WriteLine("ImageCapturedLoopShotMode");
            }
            else if (Capture[ch].Mode == "CamPosition")
            {
                Capture[ch].ImageEnableCopy[0, trig] = false;
                ImageCapturedHpmMode(this, new ImageCapturedEvent(ch, trig));

                Debug.WriteLine("ImageCapturedHPMMode");
            }
        }

        /// <summary>RecipeDB確認モードでの撮像完了のイベント</summary>
        /// <param name="sender"></param>
        /// <param name="trig"></param>
        /// <param name="ch"></param>
        private void Capture_BarcodeCaptureCompleted(object sender, int trig, int ch)
        {
            if (ImageCapturedBarcodeMode == null)
            {
                Debug.WriteLine("MeasureTool_BarcodeCaptureCompleted, , ,   ImageCaptured  =  null");
            }
            else
            {
                OutputImages[ch] = Capture[ch].OutputImage;
                Debug.WriteLine("ImageCaptured(this, new LineScanImageCapturedEvent(" + ch + ", " + trig + "));");

                Capture[ch].ImageEnableCopy[0, trig] = false;
                ImageCapturedBarcodeMode(this, new ImageCapturedEvent(ch, trig));

                Debug.WriteLine("ImageCapturedBarcodeMode");
            }
        }


        /// <summary>ローカル版 2019/08/22 カメラからのキャプチャーが返ってこない時の処理</summary>
        /// <param name="msg"></param>
        private void Capture_CaptureError(object sender, string msg)
        {
            // The capture's error text is passed on unchanged.
            CaptureErrorMsg(this, msg);
        }

        /// <summary>
        /// 　カメラスケールのオフセットを計算する関数　ローカル版 2019/06/12
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="image"></param>
        private void settingsCamScaleOffset(int ch, ICogImage image)
        {
            ICogImage imageClone = new CogImage8Grey();

            // Only a 3 mm strip of the frame is searched. At 0.0035 mm that is 857 rows, taken
            // from the top of the frame at full width.
            double allocate_height = 3;     // 毎回全画像を計算するのは処理時間の都合で無理なので、3mm分だけ切り出す
            int height = pixCnv(allocate_height);
            imageClone.Allocate(Capture[ch].ImageWidth, height);        // マーク認識用に切り出し

            CogCopyRegionTool copyImage = new CogCopyRegionTool();  // カメラ座標で撮像開始位置に移動させる
            copyImage.Region = null;
            // With alignment enabled the copy keeps the input's top-left at the destination's
            // top-left, so the clone holds the first rows of the frame.
            copyImage.RunParams.ImageAlignmentEnabled = true;       // 画像存在しない場所はグレイになる
            copyImage.InputImage = image;
            copyImage.RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
            copyImage.RunParams.InputImageAlignmentX = 0;
            copyImage.RunParams.InputImageAlignmentY = 0;
            copyImage.RunParams.DestinationImageAlignmentX = 0;
            copyImage.RunParams.DestinationImageAlignmentY = 0;
            copyImage.DestinationImage = imageClone;
            copyImage.Run();

            // 歪補正
            ICogImage buffImage = (CogImage8Grey)CalibImage[ch, 0].CalibrateImage(copyImage.OutputImage, ch);

            // 歪補正済み画像から円形マークをサーチする
            MarkResults strCapCheckImageResults = SearchMarkPosition(buffImage, ch, 1, 0);

            // ローカル版 2019/06/15
            if (strCapCheckImageResults.Count == 0)
            {
                ImageCapturedCameraScaleMode(this, false);
                return;
            }

            OblelorXYD tempScaleOrigin = new OblelorXYD();

            // The found mark positions are summed and averaged. Example: X values 10.0 and 10.2
            // give a mean of 10.1; with a reference of 10.0 the offset is -0.1.
            for (int i = 0; i < strCapCheckImageResults.Count; i++)
            {
                tempScaleOrigin.X += strCapCheckImageResults[i].X;
                tempScaleOrigin.Y += strCapCheckImageResults[i].Y;
            }

            Debug.WriteLine("----------------  ch: " + ch + ", RESULT_COUNT: " + strCapCheckImageResults.Count);

            // While MeasureReset is true, the current mean becomes the reference, so the offset
            // works out to zero.
            if (MeasureReset)
            {
                camScaleReference.X = tempScaleOrigin.X / strCapCheckImageResults.Count;
                camScaleReference.Y = tempScaleOrigin.Y / strCapCheckImageResults.Count;
            }

            camScaleOffset.X = camScaleReference.X - tempScaleOrigin.X / strCapCheckImageResults.Count;
            camScaleOffset.Y = camScaleReference.Y - tempScaleOrigin.Y / strCapCheckImageResults.Count;

            int span;
            // Only a component above +0.001 selects the 10-second interval. Zero or negative
            // components of any size select 50 seconds.
            if (0.001 < camScaleOffset.X || 0.001 < camScaleOffset.Y)
                span = 10;      //10sec
            else
                span = 50;      //50sec(default)

            camScaleOffsetSpan = new TimeSpan(0, 0, span);

            Debug.WriteLine("---------------- ch: " + ch + ", camX: " + camScaleOffset.X + ", camY: " + camScaleOffset.Y + ", span: " + span);

            CameraScaleOffsetLog(this, ch, camScaleOffset);
            copyImage.Dispose();
            imageClone = null;
            ImageCapturedCameraScaleMode(this, true);
        }

        /// <summary>
        /// Does the same averaging as settingsCamScaleOffset, but on results the caller already has
        /// instead of searching a frame. It reports through HpmCameraScaleOffsetWrite. di_no
        /// appears only in debug output.
        /// </summary>
        public void SettingsHpmCamScaleOffset(int ch, MarkResults resultsParam, int di_no)
        {
            // ローカル版 2019/06/15
            if (resultsParam.Count == 0)
            {
                ImageCapturedCameraScaleMode(this, false);
                return;
            }

            OblelorXYD tempScaleOrigin = new OblelorXYD();

            for (int i = 0; i < resultsParam.Count; i++)
            {
                tempScaleOrigin.X += resultsParam[i].X;
                tempScaleOrigin.Y += resultsParam[i].Y;
            }

            Debug.WriteLine("---------------- di_no: " + di_no + ", ch: " + ch + ", RESULT_COUNT: " + resultsParam.Count);

            if (MeasureReset)
            {
                camScaleReference.X = tempScaleOrigin.X / resultsParam.Count;
                camScaleReference.Y = tempScaleOrigin.Y / resultsParam.Count;
            }
            camScaleOffset.X = camScaleReference.X - tempScaleOrigin.X / resultsParam.Count;
            camScaleOffset.Y = camScaleReference.Y - tempScaleOrigin.Y / resultsParam.Count;

            Debug.WriteLine("---------------- di_no: " + di_no + ",  ch: " + ch + ", camX: " + camScaleOffset.X + ", camY: " + camScaleOffset.Y);

            HpmCameraScaleOffsetWrite(this, ch, camScaleOffset);

            ImageCapturedCameraScaleMode(this, true);
        }

        /// <summary>現在のスキャン位置のステージ位置でエンコーダのカウントを確認する</summary>
        public void CheckEncoderCount()
        {
            // stagePosition holds entries only for enabled bands, in band order, and is indexed
            // with ScanNo - 1. So each capture's ScanNo must be at least 1 and map to an existing
            // entry. Items [1] and [2] are the scan start and end X.
            double[][] stagePosition = SetStagePosition();
            for (int i = 0; i < CameraCount; i++)
            {
                Capture[i].CountEncoder(Capture[i].ScanNo, (decimal)stagePosition[Capture[i].ScanNo - 1][1], (decimal)stagePosition[Capture[i].ScanNo - 1][2]);
            }
        }

        /// <summary>1スキャン当たりの最大撮像枚数を求めて各カメラに設定する</summary>
        public void MaxShotTmepByScan()
        {
            // maxShot is how many whole frames fit in the board width plus both margins. Example:
            // 100 mm board, 2.5 mm margins and 1000-row frames at 0.0035 mm give 105 / 3.5 = 30.
            double margin = SetMeasureMarginY(0) * 2;
            double scanLength = BoardSize.Width + margin;
            int maxShot = (int)(scanLength / (Capture[0].AcqParams.ImageSize.Height * Capture[0].PixelSize));
            for (int i = 0; i < CameraCount; i++)
            {
                Capture[i].MaxShotTempByScan = maxShot;
                Capture[i].MaxNumBuffer = maxShot;
            }
        }

        /// <summary>searchRegionを例外なく動かすために必須の情報量</summary>
        public void Settings(int ch, int band, int alignRow, int alignCol, int markRow, int markCol, OblelorRegionD region, OblelorPointD[,][,] markPosition)
        {
            // The region's Y span sets the image width and its X span sets the height, because
            // frame rows run along stage X. Example: X from 10 to 13.5 mm at 0.0035 mm gives 1000
            // rows. The division is done in decimal before truncating.
            alignCaptureEnd[ch] = false;

            decimal xMax = (decimal)region.Max.Y;
            decimal xMin = (decimal)region.Min.Y;
            decimal xDiff = xMax - xMin;
            int xSize = (int)(xDiff / (decimal)Capture[ch].PixelSize);
            xMax = (decimal)region.Max.X;
            xMin = (decimal)region.Min.X;
            xDiff = xMax - xMin;
            int ySize = (int)(xDiff / (decimal)Capture[ch].PixelSize);

            // SInfo must already exist, created by ClearSearchImages, and searchImages must
            // already be sized by SettingsBuffer. Here the band entry and the inner mark array are
            // only created when missing.
            if (SInfo[ch, band] == null)
            {
                SInfo[ch, band] = new SeachInfo();
            }
            if (searchImages[alignRow, alignCol] == null)
            {
                searchImages[alignRow, alignCol] = new CogImage8Grey[markPosition[alignRow, alignCol].GetLength(0), markPosition[alignRow, alignCol].GetLength(1)];
            }

            SInfo[ch, band].AlignRows.Add(alignRow);
            SInfo[ch, band].AlignColumns.Add(alignCol);
            SInfo[ch, band].MarkRows.Add(markRow);
            SInfo[ch, band].MarkColumns.Add(markCol);
            // The region is copied, so later changes to the caller's object do not move the stored
            // bounds.
            SInfo[ch, band].SearchRegions.Add(new OblelorRegionD(region.Min.X, region.Min.Y, region.Max.X, region.Max.Y));

            if (markRow != -1 && markCol != -1)
            {
                if (searchImages[alignRow, alignCol] == null)
                {
                    searchImages[alignRow, alignCol] = new CogImage8Grey[markPosition[alignRow, alignCol].GetLength(0), markPosition[alignRow, alignCol].GetLength(1)];
                }
                searchImages[alignRow, alignCol][markRow, markCol] = new CogImage8Grey();
                searchImages[alignRow, alignCol][markRow, markCol].Allocate(xSize, ySize);
            }
            else
            {
                // Barcode regions always get a 12 mm square image. If AlignmentParamInit did not
                // size barcodeImages, it becomes 1 by 1, and alignRow and alignCol must then be 0.
                if (barcodeImages == null)
                {
                    barcodeImages = new CogImage8Grey[1, 1];
                }
                xSize = pixCnv(12);
                ySize = pixCnv(12);
                barcodeImages[alignRow, alignCol] = new CogImage8Grey();
                barcodeImages[alignRow, alignCol].Allocate(xSize, ySize);
            }
        }

        /// <summary>サーチ用の貼り合わせバッファとサーチ画像配列を初期化する</summary>
        public void SettingsBuffer(int alignRow, int alignCol)
        {
            // Each camera gets a fresh copy tool with image alignment on, so the offsets set in
            // searchRegion decide where frames land.
            for (int i = 0; i < CameraCount; i++)
            {
                buffer[i] = new CogCopyRegionTool();
                buffer[i].DestinationImage = new CogImage8Grey();
                buffer[i].Region = null;
                buffer[i].RunParams.ImageAlignmentEnabled = true;
                buffer[i].RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
                buffer[i].RunParams.InputImageAlignmentX = 0;
            }

            flipRotate.OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.FlipAndRotate180Deg;

            // Any search images from an earlier run are dropped, and a new empty outer array of
            // the given size takes their place.
            searchImages = new CogImage8Grey[alignRow, alignCol][,];
        }

        /// <summary>大きな配列を操作していて、メモリ足りないときは、このメソッドをサーチ終了時に呼ぶと、メモリを確保しながら運用できる。</summary>
        public void ClearSearchImages()
        {
            // Every stored image and the outer array are released. SInfo is then rebuilt empty at
            // ChannelCount by ScanCount, so this call must come before Settings registers regions.
            if (searchImages == null)
                return;
            for (int i = 0; i < searchImages.GetLength(0); i++)
            {
                for (int k = 0; k < searchImages.GetLength(1); k++)
                {
                    if (searchImages[i, k] != null)
                    {
                        for (int j = 0; j < searchImages[i, k].GetLength(0); j++)
                        {
                            for (int t = 0; t < searchImages[i, k].GetLength(1); t++)
                            {
                                searchImages[i, k][j, t] = null;
                            }
                        }
                    }
                }
            }
            searchImages = null;

            if (SInfo == null)
            {
                SInfo = new SeachInfo[Config.Common.ChannelCount, ScanCount];
            }
            else
            {
                for (int i = 0; i < Config.Common.ChannelCount; i++)
                {
                    for (int j = 0; j < ScanCount; j++)
                    {
                        SInfo[i, j] = null;
                    }
                }
                SInfo = null;
                SInfo = new SeachInfo[Config.Common.ChannelCount, ScanCount];
            }
        }

        /// <summary>
        /// カメラ台数よって余白の数値が変わった時にはこのメソッドを参照する
        /// </summary>
        /// <returns></returns>
        public double[][] SetStagePosition()
        {
            // ここでのbroadDiffの数値はパラメータで調整していない値
            double broadDiff = 0;
            // broadDiff is the largest margin among all cameras, so every band's scan covers the
            // widest channel.
            for (int i = 0; i < CameraCount; i++)
            {
                double tempDiff = SetMeasureMarginY(i);
                if (broadDiff < tempDiff)
                {
                    broadDiff = tempDiff;
                }
            }

            double[][] stagePosition = new double[ScanCount][];       //ローカル版 2019/06/19

            double imageDiff = Capture[0].PixelSize - 0.0005;
            imageDiff = 0.0006;     // 調査した結果、このパラメータがもっとも効くという結果になった。

            int arrayNum = 0;

            // The returned array has one entry per enabled band, packed from index 0; entries past
            // the enabled count stay null. Each entry holds [band Y start, scan start X, scan end
            // X].
            for (int i = 0; i < ScanCount; i++)
            {   // アライメントモードの時、位置決めしていい所だけ座標を配布する

                if (AlignScanEnable[i])  // ローカル版 2019/06/19
                {
                    stagePosition[arrayNum] = new double[3];

                    // The Y start is chosen by exact pixel size. With any other value, entry [0]
                    // stays 0. Example: step 50, band 2 at 0.0035 gives 100 - 15 = 85.
                    if (Capture[0].PixelSize == 0.0035)     // 枠あり = 3500　枠なし = 2333
                    {
                        stagePosition[arrayNum][0] = LineScanPitch * i - 15;                            // 試作１号機でやった時のパラメータ
                    }
                    else if (Capture[0].PixelSize == 0.002333)
                    {
                        stagePosition[arrayNum][0] = LineScanPitch * i - 15 - LineScanPitch / 4;
                    }
                    else if (Capture[0].PixelSize == 0.00175)
                    {
                        stagePosition[arrayNum][0] = LineScanPitch * i + (TableCenter.Y - CameraCount * ScanCount / 2.0 * LineScanPitch - CameraOrigin.Y) - 124.0 / 4 + LineScanPitch / 2;
                    }

                    // Under reciprocating motion, odd bands swap start and end so the stage moves
                    // back the other way. Example: origin X 500, center 200, width 100, margin 2.5
                    // gives even bands 247.5 to 352.5006 and odd bands 352.5 to 247.4994.
                    if (ReciprocatingMotion)
                    {
                        if (i % 2 == 0)     //偶数
                        {
                            stagePosition[arrayNum][1] = CameraOrigin.X - (TableCenter.X + BoardSize.Width / 2 + broadDiff);        // 折返し方向用
                            stagePosition[arrayNum][2] = CameraOrigin.X - (TableCenter.X - BoardSize.Width / 2 - broadDiff) + imageDiff;
                        }
                        else            //奇数
                        {
                            stagePosition[arrayNum][1] = CameraOrigin.X - (TableCenter.X - BoardSize.Width / 2 - broadDiff);
                            stagePosition[arrayNum][2] = CameraOrigin.X - (TableCenter.X + BoardSize.Width / 2 + broadDiff) - imageDiff;
                        }
                    }
                    else
                    {
                        stagePosition[arrayNum][1] = CameraOrigin.X - (TableCenter.X + BoardSize.Width / 2 + broadDiff);
                        stagePosition[arrayNum][2] = CameraOrigin.X - (TableCenter.X - BoardSize.Width / 2 - broadDiff) + imageDiff;
                    }
                    Debug.WriteLine("stage position[0] : " + stagePosition[arrayNum][0]);
                    Debug.WriteLine("stage position[1] : " + stagePosition[arrayNum][1]);
                    Debug.WriteLine("stage position[2] : " + stagePosition[arrayNum][2]);
                    arrayNum++;
                }
            }
            return stagePosition;
        }

        //ローカル版 2019/10/08
        public void BarcodeStagePosition(OblelorPointD[,] barcodePosition)
        {
            // Only barcodePosition[0, 0] is used. Its Y picks the camera and band start, and its X
            // picks the scan range.
            BarcodeModeStagePosition = new double[3];
            // 大元の左下角がわからないと正確な位置が割り出せない
            OblelorPointD leftTop = new OblelorPointD(TableCenter.X - BoardSize.Width / 2, TableCenter.Y - BoardSize.Height / 2);

            double captureWidth = 16;      // バーコード撮像幅

            // バーコードのY座標から撮像するカメラを決める
            BarcodeShotCam = (int)Math.Floor(barcodePosition[0, 0].Y / CameraPitch);
            double offsetInCamera = barcodePosition[0, 0].Y - CameraPitch * BarcodeShotCam;
            int threshold = (int)Math.Floor(CameraPitch / 3);

            // Where in the camera's pitch the barcode lies decides the band start: low, middle or
            // high. The middle third falls to the last branch.
            if (offsetInCamera < threshold)
            {
                BarcodeModeStagePosition[0] = -captureWidth / 2 - 15;
            }
            else if (offsetInCamera >= CameraPitch * 2.0 / 3.0)
            {
                BarcodeModeStagePosition[0] = LineScanPitch + captureWidth / 2 - 15;
            }
            else
            {
                BarcodeModeStagePosition[0] = LineScanPitch - 15;
            }

            // ステージ方向のオフセットを考慮して開始位置も修正する
            BarcodeModeStagePosition[1] = CameraOrigin.X - (barcodePosition[0, 0].X + leftTop.X + 6);
            BarcodeModeStagePosition[2] = CameraOrigin.X - (barcodePosition[0, 0].X + leftTop.X - 6 - Capture[0].ImageHeight * Capture[0].PixelSize);
        }

        /// <summary>カメラ台数で余白の数値が変わるので参照</summary>
        /// <returns></returns>
        public double SetMeasureMarginY(int ch)
        {
            int extraFrames = 2;     // magick number
            int frameCount = (int)(BoardSize.Width / (Capture[ch].ImageHeight * Capture[ch].PixelSize)) + extraFrames;      // ボード幅 / 1枚の撮像幅 + 余り　カメラ画像サイズに基づき設定
            double diff = 0;
            if (Capture[ch].PixelSize == 0.0035 || Capture[ch].PixelSize == 0.00175)
            {
                // Example: ImageHeight 1000 at 0.0035 mm is 3.5 mm per frame. A 100 mm board gives
                // frameCount 28 + 2 = 30, so 105 mm in all, and the margin is (105 - 100) / 2 = 2.5 mm.
                // Any other pixel size gives a margin of 0.
                diff = ((frameCount * Capture[ch].ImageHeight * Capture[ch].PixelSize) - BoardSize.Width) / 2;
            }
            else if (Capture[ch].PixelSize == 0.002333)
            {
                // For this pixel size the frame count still uses PixelSize, but the covered length
                // uses the 0.0035 / 1.5 scale per pixel.
                diff = ((frameCount * Capture[ch].ImageHeight * 0.0035 / 1.5) - BoardSize.Width) / 2;      // この1.5というパラメータは3500の場所から算出されているので、他の撮像に使い回せない　2019/07/09
            }

            return diff;
        }
        /// <summary>
        /// 画像を足して、狭い所でも撮像ができるようにもする
        /// rootはcalibrateしたあとで、メモリリークが発生するかもしれない
        /// </summary>
        /// <param name="trigger">何回目のトリガか</param>
        /// <param name="ch">カメラの番号</param>
        /// <param name="image">撮像画像rootに入れるもの</param>
        /// <param name="shotCaptureRadioButtonChecked">ショットかアライメントかによって書く場所も違う</param>
        public void AddImage(int trigger, int ch, ICogImage image, bool shotCaptureRadioButtonChecked)
        {
            // Only diffHeight[ch] is used. In shot mode, frames fill the buffer from the bottom up
            // and are turned 180 degrees. Example: a 10000-row destination with 1000-row frames
            // puts trigger 0 at 9000 and trigger 9 at 0. Otherwise trigger n goes at n times the
            // frame height.
            int[] diffHeight = new int[CameraCount];

            int frameMargin = 0;

            if (shotCaptureRadioButtonChecked)        //リアルタイムで処理する場合は正常に表示される
            {
                diffHeight[ch] = imageBuffer[ch].DestinationImage.Height - image.Height - image.Height * trigger - frameMargin;        // フレームなし対応

                CogIPOneImageFlipRotate flip = new CogIPOneImageFlipRotate();
                flip.OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.FlipAndRotate180Deg;

                // ローカル版 2019/06/09
                image = flip.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, null);
                image.PixelFromRootTransform = new CogTransform2DLinear();
                image.SelectedSpaceName = "@";
            }
            else        //後で表示する場合はそのまま並べる
            {
                diffHeight[ch] = image.Height * trigger + frameMargin;        // フレームなし対応
            }

            imageBuffer[ch].InputImage = image;
            imageBuffer[ch].RunParams.DestinationImageAlignmentX = 0;
            imageBuffer[ch].RunParams.DestinationImageAlignmentY = diffHeight[ch];

            imageBuffer[ch].Run();
            Debug.WriteLine("ImageBuffer[ " + ch + "].Run();");

            // shotImageLength is the number of rows filled so far. Once it reaches the destination
            // height, the whole stitched image is calibrated with column 0 and stored in
            // AddImages. Example: 10000 rows fill at trigger 9.
            shotImageLength[ch] = trigger * image.Height + image.Height;

            Debug.WriteLine("ImageBuffer[ " + ch + "].DestinationImage.Height  = " + imageBuffer[ch].DestinationImage.Height + ", shotImageLength[ " + ch + "] = " + shotImageLength[ch]);
            if (!(imageBuffer[ch].DestinationImage.Height > shotImageLength[ch]))    //未入力の画素を比較に使用してはいけない
            {
                AddImages[ch] = (CogImage8Grey)CalibImage[ch, 0].CalibrateImage(imageBuffer[ch].OutputImage, ch); //ローカル版 2019/10/02
            }
        }

        /// <summary>
        /// The destination is InputCopyRegion.Width wide and imageHeight mm long in pixels. One run
        /// with a 1 by 1 input gives the tool an output image before any frame is pasted. A
        /// collection is then forced because the buffer can be large.
        /// </summary>
        public void CreateBuffer(double imageHeight, int ch)
        {
            imageBuffer[ch] = new CogCopyRegionTool();
            int imageWidth = (int)Config.Acquisition[ch].InputCopyRegion.Width;     // イメージ幅
            int imageHeights = (int)(imageHeight / Capture[ch].PixelSize);          // 張り合わされる画像の高さ
            imageBuffer[ch].Region = null;
            imageBuffer[ch].RunParams.ImageAlignmentEnabled = true;
            imageBuffer[ch].RunParams.InputImageAlignmentX = 0;
            imageBuffer[ch].RunParams.InputImageAlignmentY = 0;
            imageBuffer[ch].RunParams.DestinationImageAlignmentX = 0;
            imageBuffer[ch].RunParams.DestinationImageAlignmentY = 0;
            imageBuffer[ch].InputImage = new CogImage8Grey();
            imageBuffer[ch].InputImage.Allocate(1, 1);
            imageBuffer[ch].DestinationImage = new CogImage8Grey();
            imageBuffer[ch].DestinationImage.Allocate(imageWidth, imageHeights);
            imageBuffer[ch].Run();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>Align撮像初期化処理</summary>
        public void IniBuffer(int ch)
        {
            // IniBuffer only resets the offsets and clears AddImages. Pixels from the previous
            // stitch stay in the destination until new frames cover them.
            AddImages[ch] = null;
            imageBuffer[ch].RunParams.InputImageAlignmentX = 0;
            imageBuffer[ch].RunParams.InputImageAlignmentY = 0;
            imageBuffer[ch].RunParams.DestinationImageAlignmentX = 0;
            imageBuffer[ch].RunParams.DestinationImageAlignmentY = 0;
        }

        public void ClearBuffer(int ch)
        {
            // After this call, AddImage and IniBuffer need CreateBuffer to run again for this
            // channel.
            imageBuffer[ch] = null;
        }

        /// <summary>アライメント画像用bool配列初期化</summary>
        public void AlignmentParamInit(int markRow, int markColumn, int barcodeRow, int barcodeColumn)
        {
            // Must run before an alignment run. Every band starts with both completion flags false
            // and searchCompletedLock true, meaning not yet reported. The expected mark total
            // becomes markRow * markColumn. barcodeImages is replaced only when both barcode
            // dimensions are positive.
            captureBandComp = new bool[ScanCount]; // キャプチャ終了状態（バンド分集まり切ったタイミングを判定する）
            searchBandComp = new bool[ScanCount];   // searchコンプリートを2回呼ぶ箇所があるのでフラグを作った(0101)

            searchCompletedLock = new bool[ScanCount];     // ローカル

            for (int i = 0; i < ScanCount; i++)     // 実際のバンド数分繰り返し、ロックを外す
            {
                captureBandComp[i] = false;     // それぞれのバンド探索バッファを作る
                searchBandComp[i] = false;      // それぞれのバンド探索バッファを作る

                searchCompletedLock[i] = true;
            }

            markRowCount = markRow;
            markColumnCount = markColumn;

            gcCount = 600;
            gcCnt = 0;

            if (barcodeRow > 0 && barcodeColumn > 0)
            {
                barcodeImages = new CogImage8Grey[barcodeRow, barcodeColumn];
            }
        }

        public void LoadImageFile(int ch, string fileName)
        {
            ICogImage cogImageFile = Capture[ch].LoadImage(fileName);

            // The loaded file goes through column-0 calibration into AddImages, the same slot that
            // AddImage fills from live frames.
            AddImages[ch] = (CogImage8Grey)CalibImage[ch, 0].CalibrateImage(cogImageFile, ch);
        }

        private void searchCompleted(int ch)
        {
            // ローカル版 2019/06/03
            int counterOfAlignRegionsBuf = CounterOfAlignRegions;
            int alignErrCountBuf = AlignErrCount;

            // While the board-wide total is not reached, the current band's search flag is
            // cleared. Capture_BandCaptureCompleted then cannot advance on the capture side alone.
            if (markRowCount * markColumnCount != counterOfAlignRegionsBuf + alignErrCountBuf)
            {
                searchBandComp[Capture[ch].ScanNo] = false;
            }

            // 再検索してガーベージを取る
            if ((counterOfAlignRegionsBuf + alignErrCountBuf) > gcCount * gcCnt)
            {
                gcCnt++;
                GC.Collect();
            }

            // This takes the same static lock as Capture_BandCaptureCompleted, so the two sides
            // see each other's flags consistently.
            lock (lockObject)
            {
                // ラインスキャンナンバーを代入
                int last = 0;
                for (int i = 0; i < ScanCount; i++)
                    if (AlignScanEnable[i]) last = i;

                // markCount is the number of marks expected through the current band. Example:
                // MarkCount {4, 6, 5} with ScanNo 1 gives 10.
                int markCount = 0;
                for (int i = 0; i < (Capture[ch].ScanNo + 1); i++)      // 1回バンドが代わる毎に、+1される挙動
                {
                    markCount += MarkCount[i];
                }

                // 全マーク画像のサーチが終わったかを調べる
                if (markRowCount * markColumnCount == counterOfAlignRegionsBuf + alignErrCountBuf)
                {
                    if (searchCompletedLock[Capture[ch].ScanNo])
                    {
                        searchCompletedLock[Capture[ch].ScanNo] = false;
                        Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", 全カメラバンドサーチ完了 ch: " + ch + ", " + "CounterOfAlignRegions: " + CounterOfAlignRegions + ", AlignErrCount: " + AlignErrCount + ", counterOfAlignRegionsBuf = " + counterOfAlignRegionsBuf + ", alignErrCountBuf = " + alignErrCountBuf);

                        Debug.WriteLine(DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() + ", 2 searchBandComp[" + Capture[ch].ScanNo + "] = " + searchBandComp[Capture[ch].ScanNo] + " -->  true ");
                        searchBandComp[Capture[ch].ScanNo] = true;
                        for (int i = 0; i < ScanCount; i++)
                        {
                            Debug.WriteLine(DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() + ", 2-1 searchBandComp[" + i + "] = " + searchBandComp[i] + " -->  true ");
                            searchBandComp[i] = true;
                        }
                        if (captureBandComp[Capture[ch].ScanNo])
                        {
                            Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", 全カメラバンドサーチ完了 ch: " + ch + ", " + "CounterOfAlignRegions: " + CounterOfAlignRegions + ", AlignErrCount: " + AlignErrCount + ", counterOfAlignRegionsBuf = " + counterOfAlignRegionsBuf + ", alignErrCountBuf = " + alignErrCountBuf);
                            Task switchTask = Task.Run(() => BandCompleted(this, true));
                        }
                    }
                }
                else if (markCount == counterOfAlignRegionsBuf + alignErrCountBuf && Capture[ch].ScanNo != last)		// ローカル版　2019/05/16
                {
                    // ローカル版　ver 2019/06/04
                    if (searchCompletedLock[Capture[ch].ScanNo])
                    {
                        searchCompletedLock[Capture[ch].ScanNo] = false;

                        Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", ひとバンド分サーチ完了 ch:" + ch);
                        Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", ひとバンド分サーチ完了 ch:" + ch + ", searchCompletedLock[" + Capture[ch].ScanNo + "] = " + searchCompletedLock[Capture[ch].ScanNo]);

                        Debug.WriteLine(DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() + ", 3 searchBandComp[" + Capture[ch].ScanNo + "] = " + searchBandComp[Capture[ch].ScanNo] + " -->  true ");

                        searchBandComp[Capture[ch].ScanNo] = true;

                        if (captureBandComp[Capture[ch].ScanNo])
                        {
                            Capture[ch].AlignMsg(DateTime.Now.ToLongTimeString() + ", searchCompleted　次のバンドへ" + DateTime.Now.ToString());
                            Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", searchCompleted　次のバンドへ");
                            BandCompleted(this, false);
                        }
                    }
                }
            }
        }
    }
}
