/*
 * Stands in for a camera by reading images from a file with a VisionPro CogImageFileTool. Each
 * image is handed to the base class through addImage in the tool's Ran handler. A manual trigger
 * runs the tool once. An auto trigger starts a timer whose callback stops it, runs the tool and
 * rearms it for 500 ms while writeCount is below captureTotal. Exposure, brightness and contrast
 * are only stored and do not change the images.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.ImageFile;
using System;
using System.Threading;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// イメージファイルを用いたダミーのカメラキャプチャーのクラス
    /// </summary>
    public class CogIdbCapture : ImageCapture
    {
        /// <summary>
        /// 指定されたテストイメージを使用して連続的にイメージをキャプチャーするためのタイマー
        /// </summary>
        private System.Threading.Timer dummyTriggerTimer;

        /// <summary>
        /// イメージファイルキャプチャーのためのVisionProツールのインスタンス
        /// </summary>
        public CogImageFileTool ImageFileTool = new CogImageFileTool();

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="capture_num"></param>
        public CogIdbCapture(Int32 capture_num)
            : base(capture_num)
        {
            //一定時間ごとに写真のダミー取り込み
            dummyTriggerTimer = new System.Threading.Timer(dummyTriggerTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            // The calibration tools are created here for the base class to use. Nothing else in
            // this class touches them.
            CalibTool = new CogCalibNPointToNPointTool();
            CalibCheckerTool = new CogCalibCheckerboardTool();

        }

        /// <summary>
        /// The value is stored and returned as given. Nothing in this class applies it to the
        /// images.
        /// </summary>
        private double exposure = 1.0;
        /// <summary>
        /// カメラ露光時間、単位はμｓ
        /// </summary>
        public override double ExposureTime
        {
            get { return exposure; }
            set { exposure = value; }
        }


        private double brightness = 0.5;
        /// <summary>
        /// カメラ信号輝度 [0.0-1.0]
        /// </summary>
        public override double Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }


        private double contrast = 0.5;
        /// <summary>
        /// カメラ信号コントラスト [0.0-1.0]
        /// </summary>
        public override double Contrast
        {
            get { return contrast; }
            set { contrast = value; }
        }

        //-----------------------------------------------
        #region オーバーライドメソッド

        /// <summary>
        /// インスタンス初期化用メソッド
        /// </summary>
        protected override void initialize(Int32 ch)
        {
            channel = ch;
            // With the value "none", no file is opened.
            if (AcqParams.ImageFile != "none")
            {
                ImageFileTool.Operator.Open(AcqParams.ImageFile, CogImageFileModeConstants.Read);
            }
            // The handler is removed before it is added, so calling initialize more than once
            // leaves one subscription. Delegates compare by target and method, so removing a new
            // instance removes the earlier one.
            ImageFileTool.Ran -= new EventHandler(ImageFileTool_Ran);
            ImageFileTool.Ran += new EventHandler(ImageFileTool_Ran);
        }

        /// <summary>
        /// インスタンスを終了させるために呼ぶメソッド
        /// </summary>
        protected override void terminate()
        {
            ImageFileTool.Ran -= new EventHandler(ImageFileTool_Ran);
            ImageFileTool.Operator.Close();
        }

        /// <summary>
        /// 手動トリガにより画像データを取得する場合に使われる実装依存のメソッド
        /// </summary>
        protected override void setManualTrigger()
        {
            ImageFileTool.Run();
        }

        /// <summary>
        /// 自動トリガにより画像データを取得する場合に使われる実装依存のメソッド
        /// </summary>
        ///<param name="flag">trueのとき連続取得開始、falseのとき連続取得中止</param>
        protected override void setAutoTrigger(bool flag)
        {
            if (flag)
            {
                // Due time 0 fires the first tick at once. The callback then stops the timer and
                // restarts it itself.
                dummyTriggerTimer.Change(0, 500);
            }
            else
            {
                dummyTriggerTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        //-----------------------------------------------

        /// <summary>
        /// カメラコントロールがイメージデータを取得(Ran)すると生じるイベント
        /// </summary>
        private void ImageFileTool_Ran(object sender, EventArgs e)
        {
            ICogImage img;
            // Only a 24-bit planar color image is converted with GetPlane(AllPlanes). Every other
            // image type goes to addImage unchanged.
            if (ImageFileTool.OutputImage.GetType().Name == "CogImage24PlanarColor")
            {
                CogImage24PlanarColor tmpImage = (CogImage24PlanarColor)ImageFileTool.OutputImage;
                img = tmpImage.GetPlane(CogImagePlaneConstants.AllPlanes);
            }
            else
            {
                img = ImageFileTool.OutputImage;
            }
            addImage(img);
        }

        /// <summary>
        /// テスト用。ディスク上のイメージを使って連続撮像を行うためのタイマー
        /// </summary>
        /// <param name="o">not use</param>
        private void dummyTriggerTimerCallback(Object o)
        {
            try
            {
                // The timer stops before Run, so a slow run cannot overlap the next tick. The
                // finally block restarts it.
                dummyTriggerTimer.Change(Timeout.Infinite, Timeout.Infinite);

                // Once captureTotal images are counted, the method returns without running, and
                // finally leaves the timer stopped.
                if (captureTotal <= writeCount)
                {
                    return;
                }
                //イメージのキャプチャ。取得はRanイベントで行われる。
                ImageFileTool.Run();
            }
            catch (Exception er)
            {
                setCaptureError(er.Message);
            }
            finally
            {
                // This also runs after an exception, so after setCaptureError the timer is rearmed
                // and retries every 500 ms while fewer than captureTotal images are written.
                if (writeCount < captureTotal)
                {
                    dummyTriggerTimer.Change(500, 500);
                    
                }
            }
        }
        #endregion
    }
}
