/*
 * Abstract camera capture base that stores acquired frames in a ring buffer and post-processes
 * them before handing them out. Processing is rotation, the configured grey filters, a copy into a
 * fixed-size image and optional calibration. Derived classes supply the hardware through
 * initialize, terminate, setManualTrigger, setAutoTrigger and setFreeRun, and report frames and
 * failures through the protected addImage and setCaptureError. Three modes share the same
 * counters, ring and semaphore: single capture (StartCapture then StopCapture), triggered capture
 * drained by watchTimer, and free run driven by freeRunTimer. Calibration setup in Initialize
 * happens only when both calibration tools were assigned beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.CalibFix;
using Oblelor.McLibs;
using Cognex.VisionPro.ImageFile;

namespace Oblelor.VisionControls
{
    public abstract class ImageCapture
    {
        protected int channel;

        public string Info;
        public string ErrorStatus;

        public abstract double ExposureTime { get; set; }
        public abstract double Brightness { get; set; }
        public abstract double Contrast { get; set; }

        public event CaptureCompletedHandler CaptureCompleted;
        public event CaptureErrorHandler CaptureError;
        public event FreeRunHandler CycleCaptureCompleted;

        /// <summary>
        /// These configuration objects drive rotation, filtering, the copy region and image size,
        /// and the calibration choice in filterImage.
        /// </summary>
        public MeasureConfig.CommonParams CommonParams = new MeasureConfig.CommonParams();
        public MeasureConfig.AcquisitionParams AcqParams = new MeasureConfig.AcquisitionParams();
        public MeasureConfig.CalibrationParams CalibParams = new MeasureConfig.CalibrationParams();

        /// <summary>
        /// The copy tool's InputImage keeps the last rotated and filtered frame, which SaveImage
        /// writes. Its OutputImage is the fixed-size frame that the calibration tools and Calibrate
        /// use.
        /// </summary>
        private CogCopyRegionTool imageBuffer = new CogCopyRegionTool();
        public CogCalibNPointToNPointTool CalibTool = null;
        public CogCalibCheckerboardTool CalibCheckerTool = null;

        public double RunTime = 0.0;
        private Stopwatch stopWatch = new Stopwatch();

        /// <summary>
        /// writeCount counts frames stored by addImage and readCount counts frames consumed, so
        /// writeCount - readCount is the number of unread frames. captureTotal caps how many frames
        /// addImage accepts.
        /// </summary>
        protected int captureTotal = 0;
        protected int writeCount = 0;
        protected int readCount = 0;

        /// <summary>
        /// capture_num sets the ring size. StopCapture and the free-run cycle read slot 0, and
        /// addImage indexes by modulo of the length, so the ring needs at least one slot.
        /// </summary>
        public ImageCapture(int capture_num)
        {
            captureImage = new ICogImage[capture_num];

            // Neither timer starts until its Enabled is set. The watch timer polls every 100 ms
            // for triggered frames, and the free-run timer starts a cycle 10 ms after being
            // enabled.
            watchTimer = new System.Timers.Timer(100);
            watchTimer.Elapsed += new System.Timers.ElapsedEventHandler(watchTimer_Elapsed);

            freeRunTimer = new System.Timers.Timer(10);
            freeRunTimer.Elapsed += new System.Timers.ElapsedEventHandler(freeRunTimer_Elapsed);

            //Gray Pixel Map Tool用の配列作成
            for (int i = 0; i < 256; i++)
            {
                // The map starts as the identity, 0 to 0 up to 255 to 255, so the PixelMap filter
                // leaves pixels unchanged until CreatePixelMap changes entries.
                pixelMap[i] = (byte)i;
            }
        }

        /// <summary>
        /// The derived initialize runs first. The N-point calibration is loaded only when both
        /// calibration tools are non-null. Points are written one per list entry, so each Y list
        /// must be at least as long as its X list.
        /// </summary>
        public void Initialize(int ch)
        {
            initialize(ch);

            if ((CalibTool != null) && (CalibCheckerTool != null))
            {
                CalibTool.Calibration.NumPoints = 3;

                for (int i = 0; i < CalibParams.UncalibratedPointX.Count; i++)
                {
                    double x = CalibParams.UncalibratedPointX[i];
                    double y = CalibParams.UncalibratedPointY[i];
                    CalibTool.Calibration.SetUncalibratedPoint(i, x, y);
                }

                for (int i = 0; i < CalibParams.RawCalibratedPointX.Count; i++)
                {
                    double x = CalibParams.RawCalibratedPointX[i];
                    double y = CalibParams.RawCalibratedPointY[i];
                    CalibTool.Calibration.SetRawCalibratedPoint(i, x, y);
                }

                CalibTool.Calibration.CalibratedOriginX = CalibParams.CalibratedOriginX;
                CalibTool.Calibration.CalibratedOriginY = CalibParams.CalibratedOriginY;

                // Rotating the X axis by -90 degrees and swapping handedness matches the settings
                // Calibrate applies to the checkerboard tool.
                CalibTool.Calibration.CalibratedXAxisRotation = -Math.PI / 2.0;

                CalibTool.Calibration.SwapCalibratedHandedness = true;
                CalibTool.Calibration.Calibrate();

                // The current copy-tool output serves as both input and calibration image, so both
                // tools run on the same fixed-size frame.
                CalibTool.InputImage = imageBuffer.OutputImage;
                CalibTool.CalibrationImage = imageBuffer.OutputImage;
                CalibTool.Run();

                // "none" means no distortion file. A saved checkerboard tool is loaded only if the
                // assigned one is not yet calibrated and the file exists, and it replaces the
                // assigned instance.
                if (CalibParams.DistortionFile != "none")
                {
                    if (CalibCheckerTool.Calibration.Calibrated == false)
                    {
                        if (File.Exists(CalibParams.DistortionFile))
                        {
                            CalibCheckerTool = (CogCalibCheckerboardTool)CogSerializer.LoadObjectFromFile(CalibParams.DistortionFile);
                        }
                    }
                }

                CalibCheckerTool.InputImage = imageBuffer.OutputImage;
                CalibCheckerTool.Run();
            }
        }

        /// <summary>
        /// The copy tool is disposed before the calibration tools, which are disposed only when
        /// both are assigned. The derived terminate runs last.
        /// </summary>
        public void Terminate()
        {
            imageBuffer.Dispose();

            if ((CalibTool != null) && (CalibCheckerTool != null))
            {
                CalibTool.Dispose();
                CalibCheckerTool.Dispose();
            }

            terminate();
        }

        /// <summary>
        /// Single-shot mode: captureTotal 1 means exactly one frame is accepted. The new semaphore
        /// has count 0 and maximum 1, so StopCapture blocks until addImage releases it. It is
        /// created before the trigger so an early frame still releases it.
        /// </summary>
        public void StartCapture()
        {
            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + " ===> Start Capture, Ch = " + channel + ", W = " + writeCount + ", R = " + readCount + ", T = " + captureTotal);

            stopWatch.Reset();
            stopWatch.Start();

            captureTotal = 1;
            writeCount = 0;
            readCount = 0;

            semaphore = new SemaphoreSlim(0, 1);
            setManualTrigger();
        }

        /// <summary>
        /// Waits up to 5 s for the frame. A timeout throws with the last ErrorStatus text. On
        /// success the frame sits in slot 0 because writeCount started at 0. The finally block
        /// clears the semaphore so later addImage calls release nothing, and records RunTime
        /// measured from StartCapture.
        /// </summary>
        public ICogImage StopCapture()
        {
            try
            {
                if (semaphore.Wait(5000) == false)
                {
                    semaphore = null;
                    throw new Exception("Capture Error, Event Timeout(" + ErrorStatus + ")");
                }
                return filterImage(captureImage[0]);
            }
            finally
            {
                semaphore = null;

                stopWatch.Stop();
                RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
                Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + " <=== Stop Capture, Ch = " + channel + ", W = " + writeCount + ", R = " + readCount + ", T = " + captureTotal);
            }
        }

        /// <summary>
        /// Triggered mode accepts cnt frames into a cleared ring. The null semaphore means addImage
        /// does not signal, and watchTimer drains the frames instead. The timer is re-enabled on
        /// every call because it disables itself once readCount reaches captureTotal.
        /// </summary>
        public void StartCaptureWithTrigger(int cnt)
        {
            captureTotal = cnt;
            writeCount = 0;
            readCount = 0;

            for (int i = 0; i < captureImage.Length; i++)
            {
                if (captureImage[i] != null)
                {
                    captureImage[i] = null;
                }
            }

            //ウォッチタイマをトリガーごとにセットする必要がある（stop時に消す）
            watchTimer.Interval = 100;
            watchTimer.Enabled = true;

            semaphore = null;
            setAutoTrigger(true);
        }

        /// <summary>
        /// After the trigger stops, readCount and captureTotal are set to writeCount. This discards
        /// unread frames, stops watchTimer from re-arming, and makes addImage drop any late frames.
        /// </summary>
        public void StopCaptureWithTrigger(int ch)
        {
            //外部トリガーを停止させる
            setAutoTrigger(false);

            readCount = writeCount;
            captureTotal = writeCount;
        }

        /// <summary>
        /// The semaphore must exist before the timer runs, because freeRunTimer_Elapsed waits on it
        /// every cycle. FreeRunning tells that handler whether to re-arm.
        /// </summary>
        public void StartFreeRun()
        {
            captureTotal = 1;
            writeCount = 0;
            readCount = 0;

            semaphore = new SemaphoreSlim(0, 1);

            FreeRunning = true;
            setFreeRun(true);
            freeRunTimer.Enabled = true;
        }

        /// <summary>
        /// Once FreeRunning is cleared, the handler stops re-arming after its current cycle. This
        /// loop polls every 10 ms for the timer to disable itself. After more than 100 polls,
        /// roughly one second, the timer is force-disabled.
        /// </summary>
        public void StopFreeRun()
        {
            setFreeRun(false);
            FreeRunning = false;

            int cnt = 0;
            while (true)
            {
                Thread.Sleep(10);
                if (freeRunTimer.Enabled == false)
                {
                    break;
                }
                if (100 < cnt)
                {
                    freeRunTimer.Enabled = false;
                    break;
                }
                cnt += 1;
            }
        }

        protected virtual void setFreeRun(bool sw) { }

        /// <summary>
        /// Copies the points and origin from CalibParams into CalibTool without calling Calibrate.
        /// CalibTool must be non-null.
        /// </summary>
        public void SetCalibrationParams()
        {
            for (int i = 0; i < CalibParams.UncalibratedPointX.Count; i++)
            {
                double x = CalibParams.UncalibratedPointX[i];
                double y = CalibParams.UncalibratedPointY[i];
                CalibTool.Calibration.SetUncalibratedPoint(i, x, y);
            }

            for (int i = 0; i < CalibParams.RawCalibratedPointX.Count; i++)
            {
                double x = CalibParams.RawCalibratedPointX[i];
                double y = CalibParams.RawCalibratedPointY[i];
                CalibTool.Calibration.SetRawCalibratedPoint(i, x, y);
            }

            CalibTool.Calibration.CalibratedOriginX = CalibParams.CalibratedOriginX;
            CalibTool.Calibration.CalibratedOriginY = CalibParams.CalibratedOriginY;
        }

        /// <summary>
        /// "normal" reads NumPoints points back by index, so the lists must already hold at least
        /// that many entries. "distortion" serializes the whole checkerboard tool unless the file
        /// is "none". Any other type does nothing.
        /// </summary>
        public void GetCalibrationParams()
        {
            if (CalibParams.CalibrationType == "normal")
            {
                for (int i = 0; i < CalibTool.Calibration.NumPoints; i++)
                {
                    CalibParams.UncalibratedPointX[i] = CalibTool.Calibration.GetUncalibratedPointX(i);
                    CalibParams.UncalibratedPointY[i] = CalibTool.Calibration.GetUncalibratedPointY(i);
                }

                for (int i = 0; i < CalibTool.Calibration.NumPoints; i++)
                {
                    CalibParams.RawCalibratedPointX[i] = CalibTool.Calibration.GetRawCalibratedPointX(i);
                    CalibParams.RawCalibratedPointY[i] = CalibTool.Calibration.GetRawCalibratedPointY(i);
                }

                CalibParams.CalibratedOriginX = CalibTool.Calibration.CalibratedOriginX;
                CalibParams.CalibratedOriginY = CalibTool.Calibration.CalibratedOriginY;
            }
            else if (CalibParams.CalibrationType == "distortion")
            {
                //変換係数をファイルに出力
                if (CalibParams.DistortionFile != "none")
                {
                    CogSerializer.SaveObjectToFile(CalibCheckerTool, CalibParams.DistortionFile, typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter), CogSerializationOptionsConstants.Minimum);
                }
            }
        }

        /// <summary>
        /// StartCapture followed by StopCapture takes one frame. StopCapture runs filterImage,
        /// which leaves that frame in imageBuffer.OutputImage, and the checkerboard calibration
        /// below uses it.
        /// </summary>
        public ICogImage Calibrate()
        {
            //キャリブレーション用の画像取得し保持する
            StartCapture();
            StopCapture();

            //CalibFixツールの設定をキャリブーションボードに併せる
            CalibCheckerTool.Calibration.ComputationMode = CogCalibFixComputationModeConstants.LinearPlusRadialPlusTangential;
            // Tile size is the dot pitch converted to pixels, e.g. pitch 2.0 at
            // resolution 0.03 gives about 66.7.
            CalibCheckerTool.Calibration.PhysicalTileSizeX = (CalibParams.CalibrationDotPitch / CommonParams.Resolution);
            CalibCheckerTool.Calibration.PhysicalTileSizeY = (CalibParams.CalibrationDotPitch / CommonParams.Resolution);
            CalibCheckerTool.Calibration.FeatureFinder = CogCalibCheckerboardFeatureFinderConstants.Square;
            CalibCheckerTool.Calibration.FiducialMark = CogCalibCheckerboardFiducialConstants.UpperLeft;
            CalibCheckerTool.Calibration.CalibratedOriginSpace = CogCalibCheckerboardAdjustmentSpaceConstants.Root;
            // The origin is the image centre, using integer division, e.g. a 640x480 image gives
            // (320, 240).
            CalibCheckerTool.Calibration.CalibratedOriginX = AcqParams.ImageSize.Width / 2;
            CalibCheckerTool.Calibration.CalibratedOriginY = AcqParams.ImageSize.Height / 2;
            CalibCheckerTool.Calibration.CalibratedXAxisRotationSpace = CogCalibCheckerboardAdjustmentSpaceConstants.Pixel;
            CalibCheckerTool.Calibration.CalibratedXAxisRotation = -Math.PI / 2.0;
            CalibCheckerTool.Calibration.SwapCalibratedHandedness = true;

            //警告範囲を変更
            CogRectangle r = new CogRectangle();
            //範囲が０だとエラーになるか、範囲消去（有効範囲で実行される？）になる
            if (CalibParams.CalibratedRectangle.Min != CalibParams.CalibratedRectangle.Max)
            {
                // The corners become a rectangle, e.g. Min (10,20) and Max (110,70) give X 10, Y
                // 20, width 100, height 50.
                r.X = CalibParams.CalibratedRectangle.Min.X;
                r.Y = CalibParams.CalibratedRectangle.Min.Y;
                r.Width = (CalibParams.CalibratedRectangle.Max.X - CalibParams.CalibratedRectangle.Min.X);
                r.Height = (CalibParams.CalibratedRectangle.Max.Y - CalibParams.CalibratedRectangle.Min.Y);
                CalibCheckerTool.Calibration.OwnedWarpParams.WarpDestinationRectangle = r;
            }
            else
            {
                CalibCheckerTool.Calibration.OwnedWarpParams.WarpDestinationRectangle = null;
            }

            //キャリブレーション実行
            CalibCheckerTool.Calibration.CalibrationImage = imageBuffer.OutputImage;
            try
            {
                CalibCheckerTool.Calibration.Calibrate();
                CalibCheckerTool.InputImage = imageBuffer.OutputImage;
                CalibCheckerTool.Run();
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the message of the
                // calibration failure.
                throw new Exception(ex.Message);
            }

            // The returned image is the captured frame that was used for calibration.
            return CalibCheckerTool.Calibration.CalibrationImage;
        }

        /// <summary>
        /// Writes the rotated and filtered frame, before copy and calibration. It does nothing if
        /// no frame has been processed. The format is chosen by ".jpg" or ".png" appearing anywhere
        /// in the name, otherwise the generic writer is used. The cast requires an 8-bit grey
        /// image.
        /// </summary>
        public void SaveImage(string filename)
        {
            ICogImage image = imageBuffer.InputImage;
            if (image == null)
            {
                return;
            }
            else if (filename.Contains(".jpg"))
            {
                CogImageFileJPEG saveJPEG = new CogImageFileJPEG();
                saveJPEG.Open(filename, CogImageFileModeConstants.Write);
                saveJPEG.Append((CogImage8Grey)image);
                saveJPEG.Close();
            }
            else if (filename.Contains(".png"))
            {
                CogImageFilePNG savePNG = new CogImageFilePNG();
                savePNG.Open(filename, CogImageFileModeConstants.Write);
                savePNG.Append((CogImage8Grey)image);
                savePNG.Close();
            }
            else
            {
                CogImageFile save = new CogImageFile();
                save.Open(filename, CogImageFileModeConstants.Write);
                save.Append((CogImage8Grey)image);
                save.Close();
            }
        }

        protected  void addImage(ICogImage image)
        {
            // Once captureTotal frames have been stored, further frames are dropped without error.
            if (captureTotal <= writeCount)
            {
                return;
            }

            // Overflow is reported when unread images fill the buffer, so no unread slot is
            // overwritten.
            if (captureImage.Length <= (writeCount - readCount))
            {
                throw new Exception("Buffer of Capture Image is Overflow");
            }

            // The slot wraps by modulo, e.g. ring length 4 and writeCount 5 store into slot 1.
            captureImage[writeCount % captureImage.Length] = image;

            writeCount++;

            if (semaphore != null)
            {
                // The semaphore exists only in single-shot and free-run modes. Its maximum is 1,
                // and captureTotal 1 with writeCount reset each cycle keeps releases to one per
                // wait.
                semaphore.Release();
            }
        }

        /// <summary>
        /// Setting readCount and captureTotal to writeCount stops watchTimer from re-arming and
        /// makes addImage drop further frames. The message is stored before the event is raised.
        /// </summary>
        protected void setCaptureError(string msg)
        {
            readCount = writeCount;
            captureTotal = writeCount;

            ErrorStatus = msg;
            if (CaptureError != null)
            {
                CaptureError(this, msg);
            }
        }

        /// <summary>
        /// Rotation resets PixelFromRootTransform to identity and selects the "@" space, so later
        /// tools treat the rotated frame as its own root. Filters then apply in list order and an
        /// entry with value 0 is skipped. Erode, dilate, equalize, add-constant and pixel-map also
        /// depend on FilterEnable, while Gauss and median always run.
        /// </summary>
        private Cognex.VisionPro.ICogImage filterImage(Cognex.VisionPro.ICogImage input)
        {
            #region フィルタリング・ローテイション処理
            //ローテイション
            CogIPOneImageFlipRotate rotation = new CogIPOneImageFlipRotate();
            switch (CommonParams.Rotation)
            {
                case MeasureConfig.CommonParams.CameraRotation.DEG90:
                    rotation.OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.Rotate90Deg;
                    input = rotation.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                    input.PixelFromRootTransform = new CogTransform2DLinear();
                    input.SelectedSpaceName = "@";
                    break;

                case MeasureConfig.CommonParams.CameraRotation.DEG180:
                    rotation.OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.Rotate180Deg;
                    input = rotation.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                    input.PixelFromRootTransform = new CogTransform2DLinear();
                    input.SelectedSpaceName = "@";
                    break;

                case MeasureConfig.CommonParams.CameraRotation.DEG270:
                    rotation.OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.Rotate270Deg;
                    input = rotation.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                    input.PixelFromRootTransform = new CogTransform2DLinear();
                    input.SelectedSpaceName = "@";
                    break;
            }

            //画像補正
            for (int i = 0; i < CommonParams.FilterType.Count; i++)
            {
                if (CommonParams.FilterValue[i] == 0)
                {
                    continue;
                }
                switch (CommonParams.FilterType[i])
                {
                    case MeasureConfig.CommonParams.GrayFilter.Eroding:  //収縮処理
                        if (FilterEnable == false)
                        {
                            break;
                        }
                        //フィルタ用のマスクを作成
                        CogIPOneImageGreyMorphologyNxM eroding = new CogIPOneImageGreyMorphologyNxM();
                        eroding.Operation = CogIPOneImageMorphologyOperationConstants.Erode;
                        // The kernel is 2n+1 square with a disc mask. For n=2 it is 5x5 centred at
                        // (2,2), and cells within 2.5 of the centre are set, so each corner (about
                        // 2.83 away) is off.
                        eroding.KernelHeight = CommonParams.FilterValue[i] * 2 + 1;
                        eroding.KernelWidth = CommonParams.FilterValue[i] * 2 + 1;
                        {
                            double d = CommonParams.FilterValue[i];
                            for (int h = 0; h < eroding.KernelHeight; h++)
                            {
                                for (int w = 0; w < eroding.KernelWidth; w++)
                                {
                                    double distance = Math.Sqrt(Math.Pow(d - w, 2.0) + Math.Pow(d - h, 2.0));
                                    if (distance <= (d + 0.5))
                                    {
                                        eroding.SetMaskValue(w, h, true);
                                    }
                                    else
                                    {
                                        eroding.SetMaskValue(w, h, false);
                                    }
                                }

                            }
                        }
                        input = eroding.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.Dilating:  //膨張処理
                        if (FilterEnable == false)
                        {
                            break;
                        }
                        //フィルタ用のマスクを作成
                        CogIPOneImageGreyMorphologyNxM dilating = new CogIPOneImageGreyMorphologyNxM();
                        dilating.Operation = CogIPOneImageMorphologyOperationConstants.Dilate;
                        // Uses the same disc mask as the erode case, e.g. a filter value of 1
                        // gives a 3x3 kernel with all nine cells set.
                        dilating.KernelHeight = CommonParams.FilterValue[i] * 2 + 1;
                        dilating.KernelWidth = CommonParams.FilterValue[i] * 2 + 1;
                        {
                            double d = CommonParams.FilterValue[i];
                            for (int h = 0; h < dilating.KernelHeight; h++)
                            {
                                for (int w = 0; w < dilating.KernelWidth; w++)
                                {
                                    double distance = Math.Sqrt(Math.Pow(d - w, 2.0) + Math.Pow(d - h, 2.0));
                                    if (distance <= (d + 0.5))
                                    {
                                        dilating.SetMaskValue(w, h, true);
                                    }
                                    else
                                    {
                                        dilating.SetMaskValue(w, h, false);
                                    }
                                }
                            }
                        }
                        input = dilating.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.GaussSampler:  //ガウスフィルタ
                        CogIPOneImageGaussSampler gauss = new CogIPOneImageGaussSampler();
                        gauss.SmoothnessX = CommonParams.FilterValue[i];
                        gauss.SmoothnessY = CommonParams.FilterValue[i];
                        input = gauss.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.Equalizing:
                        if (FilterEnable == false)
                        {
                            break;
                        }
                        CogIPOneImageEqualize equalize = new CogIPOneImageEqualize();
                        input = equalize.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.AddConstant:
                        if (FilterEnable == false)
                        {
                            break;
                        }
                        CogIPOneImageAddSubtractConstant addcons = new CogIPOneImageAddSubtractConstant();
                        // Clip mode saturates the sum at the pixel range instead of wrapping.
                        addcons.ConstantValue = CommonParams.FilterValue[i];
                        addcons.OverflowMode = CogIPOneImageAddSubtractConstantOverflowModeConstants.Clip;
                        input = addcons.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.MedianFilter:
                        // The median is a fixed 3x3 filter, so a nonzero filter value only
                        // switches it on.
                        CogIPOneImageMedian3x3 median = new CogIPOneImageMedian3x3();
                        input = median.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    case MeasureConfig.CommonParams.GrayFilter.PixelMap:
                        if (FilterEnable == false)
                        {
                            break;
                        }
                        CogIPOneImagePixelMap map = new CogIPOneImagePixelMap();
                        // Uses the lookup table built by CreatePixelMap, which is the identity if
                        // that was never called.
                        map.SetMap(pixelMap);
                        input = map.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;
                }
            }
            #endregion

            imageBuffer.InputImage = input;
            // The destination is always created at the configured ImageSize, so the copied frame
            // has a fixed size whatever the rotation produced.
            imageBuffer.DestinationImage = new CogImage8Grey(AcqParams.ImageSize.Width, AcqParams.ImageSize.Height);

            Cognex.VisionPro.CogRectangle r = new Cognex.VisionPro.CogRectangle();
            r.X = AcqParams.InputCopyRegion.X;
            r.Y = AcqParams.InputCopyRegion.Y;
            r.Width = AcqParams.InputCopyRegion.Width;
            r.Height = AcqParams.InputCopyRegion.Height;
            // The region is clamped to the input. A start beyond the image resets to 0 and an end
            // beyond it is shrunk, e.g. input width 640 with X 600 and width 100 gives width 40.
            if (input.Width < r.X)
            {
                r.X = 0;
            }
            if (input.Height < r.Y)
            {
                r.Y = 0;
            }
            if (input.Width < (r.X + r.Width))
            {
                r.Width = input.Width - r.X;
            }
            if (input.Height < (r.Y + r.Height))
            {
                r.Height = input.Height - r.Y;
            }
            // Half the size difference between destination and input, e.g. destination 800 and
            // input 640 give 80.
            int alignmentX = (imageBuffer.DestinationImage.Width - imageBuffer.InputImage.Width) / 2;
            int alignmentY = (imageBuffer.DestinationImage.Height - imageBuffer.InputImage.Height) / 2;

            imageBuffer.Region = r;
            imageBuffer.RunParams.DestinationImageAlignmentX = (AcqParams.ImageSize.Width - input.Width) / 2 - alignmentX;
            imageBuffer.RunParams.DestinationImageAlignmentY = (AcqParams.ImageSize.Height - input.Height) / 2 - alignmentY;
            imageBuffer.RunParams.ImageAlignmentEnabled = true;

            imageBuffer.Run();

            //ディストーション補正
            if (CalibParams.CalibrationType == "normal")
            {
                CalibTool.InputImage = imageBuffer.OutputImage;
                CalibTool.CalibrationImage = imageBuffer.OutputImage;
                CalibTool.Run();
                return CalibTool.OutputImage;
            }
            else if (CalibParams.CalibrationType == "distortion")
            {
                if (CalibCheckerTool.Calibration.Calibrated)
                {
                    CalibCheckerTool.InputImage = imageBuffer.OutputImage;
                    CalibCheckerTool.Run();
                    return CalibCheckerTool.OutputImage;
                }
                else
                {
                    return imageBuffer.OutputImage;
                }
            }
            else
            {
                return imageBuffer.OutputImage;
            }
        }

        /// <summary>
        /// Builds the lookup table by linear interpolation between consecutive points, with X
        /// rounded to an index. For example, (0,0) and (100,200) give slope 2, so entry 50 becomes
        /// 100. X must lie within 0 to 255, and entries outside the covered range keep their
        /// previous values.
        /// </summary>
        public void CreatePixelMap(List<OblelorPointD> pos)
        {
            for (int j = 0; j < (pos.Count - 1); j++)
            {
                int sta = (int)Math.Round(pos[j].X);
                int end = (int)Math.Round(pos[j + 1].X);
                double slope = (pos[j + 1].Y - pos[j].Y) / (pos[j + 1].X - pos[j].X);
                for (int i = sta; i <= end; i++)
                {
                    pixelMap[i] = (byte)Math.Round((pos[j].Y + slope * (i - sta)));
                }
            }
        }

        #region ウォッチタイマー

        //定期的に残った画像を掃き出すもの
        System.Timers.Timer watchTimer;
        /// <summary>
        /// The timer disables itself so ticks cannot overlap, and the finally block decides whether
        /// to re-arm. Without a CaptureCompleted subscriber it returns with residue 0, and it still
        /// re-arms at 100 ms while frames are expected.
        /// </summary>
        private void watchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int residue = 0;

            try
            {
                watchTimer.Enabled = false;

                if (CaptureCompleted == null)
                {
                    return;
                }

                //取りこぼしている場合はここで出力するが，処理時間を分けるため最大５枚までとして，再度タイマを回す
                if (5 < (residue = (writeCount - readCount)))
                {
                    // At most five frames are drained per tick, e.g. 8 unread gives 5 now and 3 on
                    // the next tick, which is re-armed at 1 ms.
                    residue = 5;
                }
                for (int i = 0; i < residue; i++)
                {
                    //filterImage処理中に，ライブ処理が割り込むのを防ぐ
                    lock (this)
                    {
                        stopWatch.Reset();
                        stopWatch.Start();

                        OutputImage = filterImage(captureImage[readCount % captureImage.Length]);

                        stopWatch.Stop();
                        RunTime = stopWatch.ElapsedMilliseconds / 1000.0;

                        // The handler receives the index of the frame just filtered, available in
                        // OutputImage, before readCount advances.
                        CaptureCompleted(this, readCount);

                        readCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorStatus = ex.Message;
                if (CaptureError != null)
                {
                    CaptureError(this, ErrorStatus);
                }
                // After an error readCount jumps to captureTotal, so the finally block does not
                // re-arm and triggered capture ends.
                readCount = captureTotal;
            }
            finally
            {
                //取り残した分がある場合はタイマをセットし直してリトライ・ウォッチタイマーを再びスタート
                if (readCount < captureTotal)
                {
                    if (residue == 0)
                    {
                        watchTimer.Interval = 100;
                    }
                    else
                    {
                        watchTimer.Interval = 1;
                    }

                    watchTimer.Enabled = true;
                }
            }
        }
        #endregion

        #region フリーラン用のタイマ
        //定期的に画像を取るもの
        System.Timers.Timer freeRunTimer;
        /// <summary>
        /// Each cycle resets writeCount to 0 so the next frame is accepted into slot 0 under
        /// captureTotal 1. Any failure, including the 5 s timeout, clears FreeRunning, and the
        /// timer is then not re-armed. The event receives the raw slot-0 frame without filterImage.
        /// </summary>
        private void freeRunTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    freeRunTimer.Enabled = false;
                    writeCount = 0;

                    // One specific derived type is not sent a manual trigger each cycle.
                    if (this.GetType() != typeof(BaslerCameraCapture))
                    {
                        setManualTrigger();
                    }

                    if (semaphore.Wait(5000) == false)
                    {
                        throw new Exception("FreeRun Timeout");
                    }

                    if (CycleCaptureCompleted != null)
                    {
                        CycleCaptureCompleted(this, captureImage[0]);
                    }
                }
                catch
                {
                    FreeRunning = false;
                }
                finally
                {
                    if (FreeRunning == true)
                    {
                        freeRunTimer.Enabled = true;
                    }
                    else
                    {
                        freeRunTimer.Enabled = false;
                    }
                }
            }
        }
        #endregion

        public bool FreeRunning = false;
        /// <summary>
        /// This ring buffer is sized in the constructor, written by addImage and read by
        /// StopCapture, watchTimer and the free-run cycle.
        /// </summary>
        private ICogImage[] captureImage = null;

        /// <summary>
        /// Holds the last frame filtered by watchTimer, valid while a CaptureCompleted handler
        /// runs.
        /// </summary>
        public ICogImage OutputImage = null;
        public bool FilterEnable = true;

        /// <summary>
        /// Non-null only during single-shot and free-run capture. addImage signals it, while
        /// triggered mode sets it to null so no signal is sent.
        /// </summary>
        private SemaphoreSlim semaphore = null;

        private byte[] pixelMap = new byte[256];

        /// <summary>
        /// Each derived class implements these hardware hooks: initialize and terminate are called
        /// from Initialize and Terminate, and the trigger and free-run hooks from the capture
        /// methods.
        /// </summary>
        protected abstract void initialize(int ch);

        protected abstract void terminate();

        protected abstract void setManualTrigger();

        protected abstract void setAutoTrigger(bool flag);
    }
}
