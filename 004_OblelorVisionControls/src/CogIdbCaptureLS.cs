/*
 * A line-scan version of the file-based dummy camera. Images come from a CogImageFileTool and
 * reach the base ImageCaptureLS through addImage in the Ran handler, which then sleeps 500 ms.
 * Auto triggering uses a timer callback that stops the timer, runs the tool and rearms it.
 * Rearming happens only while autoTriggerOnLS is set and writeCount is below captureTotal, and the
 * flag is read under the same lock that setAutoTrigger uses. Exposure, brightness, contrast and
 * buffer count are only stored, and the encoder hook does nothing.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.ImageFile;
using System;
using System.Threading;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// イメージファイルを用いたダミーのラインスキャンカメラキャプチャーのクラス
    /// </summary>
    public class CogIdbCaptureLS : ImageCaptureLS
    {
        private System.Threading.Timer dummyTriggerTimerLS;
        /// <summary>
        /// The lock guards autoTriggerOnLS and the timer changes that depend on it. setAutoTrigger
        /// and the callback's finally block both take it.
        /// </summary>
        private readonly object autoTriggerLockLS = new object();
        private bool autoTriggerOnLS = false;
        private CogImageFileTool ImageFileToolLS = new CogImageFileTool();

        /// <summary>
        /// The constructor passes every argument on to the base class. The timer is created
        /// stopped, so nothing runs until setAutoTrigger(true).
        /// </summary>
        public CogIdbCaptureLS(int capture_num, int id, double pixelSize, int scanCount) : base(capture_num, id, pixelSize, scanCount)
        {
            dummyTriggerTimerLS = new System.Threading.Timer(dummyTriggerTimerCallbackLS, null, Timeout.Infinite, Timeout.Infinite);
            CalibTool = new CogCalibNPointToNPointTool();
            CalibCheckerTool = new CogCalibCheckerboardTool();
        }

        private double exposureLS = 1.0;
        public override double ExposureTime
        {
            get { return exposureLS; }
            set { exposureLS = value; }
        }


        private double brightnessLS = 0.5;
        public override double Brightness
        {
            get { return brightnessLS; }
            set { brightnessLS = value; }
        }


        private double contrastLS = 0.5;
        public override double Contrast
        {
            get { return contrastLS; }
            set { contrastLS = value; }
        }

        /// <summary>
        /// The buffer count is stored and returned as given. Nothing in this class uses it.
        /// </summary>
        private long maxNumBufferLS = 10;
        public override long MaxNumBuffer
        {
            get { return maxNumBufferLS; }
            set { maxNumBufferLS = value; }
        }

        /// <summary>
        /// エンコーダカウント値でスキャンごとにリアルタイム最大最小カウントを記録　Dummy：DUAL以外で使われるとき
        /// </summary>
        /// <param name="scan"></param>
        /// <param name="startPosition"></param>
        /// <param name="endPosition"></param>
        public override void CountEncoder(int scan, decimal startPosition, decimal endPosition)
        {
        }

        //-----------------------------------------------
        #region オーバーライドメソッド

        /// <summary>
        /// インスタンス初期化用メソッド
        /// </summary>
        protected override void initialize(int ch)
        {
            channel = ch;
            // There is no "none" check here, so AcqParams.ImageFile is always opened.
            ImageFileToolLS.Operator.Open(AcqParams.ImageFile, CogImageFileModeConstants.Read);
            ImageFileToolLS.Ran -= new EventHandler(ImageFileToolLS_Ran);
            ImageFileToolLS.Ran += new EventHandler(ImageFileToolLS_Ran);
        }

        /// <summary>
        /// インスタンスを終了させるために呼ぶメソッド
        /// </summary>
        protected override void terminate()
        {
            ImageFileToolLS.Ran -= new EventHandler(ImageFileToolLS_Ran);
            ImageFileToolLS.Operator.Close();
        }

        /// <summary>
        /// 手動トリガにより画像データを取得する場合に使われる実装依存のメソッド
        /// </summary>
        protected override void setManualTrigger()
        {
            ImageFileToolLS.Run();
        }

        /// <summary>
        /// A manual trigger only runs the tool once, so this method has nothing to end.
        /// </summary>
        protected override void endManualTrigger()
        {
        }

        /// <summary>
        /// 自動トリガにより画像データを取得する場合に使われる実装依存のメソッド
        /// </summary>
        ///<param name="flag">trueのとき連続取得開始、falseのとき連続取得中止</param>
        protected override void setAutoTrigger(bool flag)
        {
            lock (autoTriggerLockLS)
            {
                // The flag is recorded under the lock, so the callback's finally block sees a stop
                // request made while Run was in progress.
                autoTriggerOnLS = flag;
                if (flag)
                {
                    // The first tick fires at once. After that the callback stops the timer and
                    // rearms it itself.
                    dummyTriggerTimerLS.Change(0, 500);
                }
                else
                {
                    dummyTriggerTimerLS.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
        }

        //-----------------------------------------------

        /// <summary>
        /// カメラコントロールがイメージデータを取得(Ran)すると生じるイベント
        /// </summary>
        private void ImageFileToolLS_Ran(object sender, EventArgs e)
        {
            ICogImage img = null;
            if (ImageFileToolLS.OutputImage.GetType().Name == "CogImage24PlanarColor")
            {
                CogImage24PlanarColor tmpImage = (CogImage24PlanarColor)ImageFileToolLS.OutputImage;
                img = tmpImage.GetPlane(CogImagePlaneConstants.AllPlanes);
            }
            else
            {
                img = ImageFileToolLS.OutputImage;
            }
            addImage(img);

            // Adds 500 ms before the handler returns on whatever thread raised Ran.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// テスト用。ディスク上のイメージを使って連続撮像を行うためのタイマー
        /// </summary>
        /// <param name="o">not use</param>
        private void dummyTriggerTimerCallbackLS(Object o)
        {
            try
            {
                // The timer stops before Run, so ticks cannot overlap while the tool and the 500
                // ms sleep are running.
                dummyTriggerTimerLS.Change(Timeout.Infinite, Timeout.Infinite);

                if (captureTotal <= writeCount)
                {
                    return;
                }
                //イメージのキャプチャ。取得はRanイベントで行われる。
                ImageFileToolLS.Run();
            }
            catch (Exception er)
            {
                setCaptureError(er.Message);
            }
            finally
            {
                lock (autoTriggerLockLS)
                {
                    // The timer rearms only while auto trigger is still on and fewer than
                    // captureTotal images are written. This runs after an exception too, so errors
                    // retry every 500 ms under the same conditions.
                    if (autoTriggerOnLS && writeCount < captureTotal)
                    {
                        dummyTriggerTimerLS.Change(500, 500);
                    }
                }
            }
        }
        #endregion
    }
}
