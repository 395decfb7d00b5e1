/*
 * Drives one line-scan camera channel. A subclass supplies the camera control and pushes each
 * grabbed frame in through addImage, and a background task turns those frames into corrected
 * VisionPro images. Every pushed frame, and every stop request, releases a SemaphoreSlim that the
 * imageProcessing loop waits on. The loop maps its running trigger count to a [scan, trigger]
 * slot, converts the Basler grab result to an 8-bit grey image, applies linescan distortion
 * correction and a region copy, then raises the completion event for the current Mode. Initialize
 * must run before capture so the calibration and distortion tools exist. StartCaptureWithTrigger
 * reads AreaEnableCopy, so those flags need to be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Timers;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.LinescanDistortionCorrection;
using Basler.Pylon;
using System.Diagnostics;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Raised once per processed frame with the trigger index and channel; which of the four
    /// completion events carries it depends on Mode.
    /// </summary>
    public delegate void CaptureCompletedHandlerLS(ImageCaptureLS sender, int trig, int ch);
    public delegate void CaptureErrorHandlerLS(ImageCaptureLS sender, string msg);
    /// <summary>
    /// Carries the finished image itself rather than an index, for Live mode and the free-run
    /// timer.
    /// </summary>
    public delegate void FreeRunHandlerLS(ImageCaptureLS sender, ICogImage image);
    public delegate void CaptureHandlerLS(ImageCaptureLS sender, int ch);
    public delegate void MoveStageStartBitOffHandlerLS(ImageCaptureLS sender);

    /// <summary>
    /// Shares the counters writeCount, readCount and captureTotal between the addImage path, which
    /// runs on whatever thread the subclass calls it from, and the imageProcessing task.
    /// </summary>
    public abstract class ImageCaptureLS
    {
        /// <summary>
        /// Identifies this camera in log lines and is passed back as the ch argument of Captured
        /// and the completion events.
        /// </summary>
        protected int channel;
        public string Info;
        public string ErrorStatus;

        /// <summary>
        /// Only one of these four is raised per enabled frame. The choice follows Mode: "Align"
        /// raises AlignMode; "Shot", "ContinuousShot" and "CamPosition" raise ShotMode; "Barcode"
        /// raises BarcodeMode; "CameraScale" raises CamScaleMode.
        /// </summary>
        public event CaptureCompletedHandlerLS CaptureCompletedAlignMode;
        public event CaptureCompletedHandlerLS CaptureCompletedShotMode;
        public event CaptureCompletedHandlerLS CaptureCompletedBarcodeMode;
        public event CaptureCompletedHandlerLS CaptureCompletedCamScaleMode;
        /// <summary>
        /// Raised with a message built from the exception when addImage or the processing loop
        /// fails, and by setCaptureError.
        /// </summary>
        public event CaptureErrorHandlerLS CaptureError;
        /// <summary>
        /// Raised on the first frame to arrive after MoveStageStart is set in Align mode; addImage
        /// clears the flag, so it fires once per arming.
        /// </summary>
        public event MoveStageStartBitOffHandlerLS MoveStageStartBitOff;
        public event FreeRunHandlerLS CycleCaptureCompleted;
        /// <summary>
        /// Signals that the last expected frame of the capture has been stored or processed.
        /// </summary>
        public event CaptureHandlerLS Captured;

        public MeasureConfig.CommonParams CommonParams = new MeasureConfig.CommonParams();
        public MeasureConfig.AcquisitionParams AcqParams = new MeasureConfig.AcquisitionParams();
        public MeasureConfig.CalibrationParams CalibParams = new MeasureConfig.CalibrationParams();
        public double CameraMaxExposure;

        public CogCalibNPointToNPointTool CalibTool = null;
        public CogCalibCheckerboardTool CalibCheckerTool = null;
        public CogLinescanDistortionCorrectionTool LinescanDistortionTool = null;
        /// <summary>
        /// Number of scans; it sizes the first dimension of the slot tables. captureTotal /
        /// ScanCount is treated as the shot count of one scan.
        /// </summary>
        public int ScanCount;
        /// <summary>
        /// Current scan index and row into GrabResults, ImageEnableCopy and AreaEnableCopy, so it
        /// must stay below ScanCount.
        /// </summary>
        public int ScanNo;
        /// <summary>
        /// Compared as plain strings throughout. Any value other than the handled ones makes the
        /// processing loop throw "Not found Mode." on the first enabled frame, which ends the task.
        /// </summary>
        public string Mode;
        public ICogImage DistortionImages;
        /// <summary>
        /// Per-scan flag read only for scans before ScanNo. A false entry shifts the slot index in
        /// both addImage and imageProcessing.
        /// </summary>
        public bool[] AlignScanEnable;
        public double[,] RunTimes = null;
        /// <summary>
        /// Expected frame count for the run. writeCount counts frames stored and readCount counts
        /// frames processed. addImage drops frames once writeCount reaches captureTotal.
        /// </summary>
        protected int captureTotal = 0;
        protected int writeCount = 0;
        protected int readCount = 0;
        public bool FreeRunning = false;
        /// <summary>
        /// Column of the slot the processing loop handles next; AddImageTrig is the column addImage
        /// fills. Both restart at 0 in StartCaptureWithTrigger, and both are recomputed from
        /// running trigger counts plus skip offsets.
        /// </summary>
        public int ImageProcessingTrig = 0;
        public int AddImageTrig = 0;
        /// <summary>
        /// Armed from outside and cleared by addImage when it raises MoveStageStartBitOff in Align
        /// mode.
        /// </summary>
        public bool MoveStageStart = false;
        /// <summary>
        /// Hand-off slots indexed [scan, trigger]. addImage stores each grab result, and
        /// imageProcessing converts it and sets the slot back to null.
        /// </summary>
        public IGrabResult[,] GrabResults = null;
        /// <summary>
        /// Marks which [scan, trigger] slots are to be kept and processed; disabled slots are
        /// skipped. In Align mode a slot's flag is cleared once it has been processed.
        /// </summary>
        public bool[,] ImageEnableCopy = null;
        /// <summary>
        /// Per-scan enable flags, one per shot. The number of true entries per scan becomes
        /// totalBlockCount, and runs of false entries drive the trigger offsets.
        /// </summary>
        public bool[][] AreaEnableCopy = null;
        /// <summary>
        /// Upper bound of the shot columns scanned when counting disabled slots, and the width
        /// TriggerOffset measures from.
        /// </summary>
        public int MaxShotTempByScan = 1;
        /// <summary>
        /// Most recent filtered image; it is replaced on every processed frame before the
        /// completion event is raised.
        /// </summary>
        public ICogImage OutputImage = null;
        public double PixelSize = 0.0035;
        public bool CamReset = false;
        public int ImageWidth = 12288;
        public int ImageHeight = 2362;
        /// <summary>
        /// When true, processing reads frames from the captureImage ring filled by
        /// addImage(ICogImage) instead of converting GrabResults.
        /// </summary>
        public bool InputSelectFile = false;

        /// <summary>
        /// Log text collected only while Mode is "Align"; writers lock on this builder.
        /// </summary>
        public StringBuilder AlignMsgText = new StringBuilder();
        protected PixelDataConverter converter = new Basler.Pylon.PixelDataConverter();
        /// <summary>
        /// 10 ms timer that runs one free-run cycle per tick and disables itself for the length of
        /// that cycle.
        /// </summary>
        private System.Timers.Timer freeRunTimer;
        /// <summary>
        /// Single copy-region tool reused for every frame in imageFilter. Its InputImage is what
        /// SaveImage(string) writes, and its output is wired into the calibration tools in
        /// Initialize.
        /// </summary>
        private CogCopyRegionTool imageBuffer = new CogCopyRegionTool();
        /// <summary>
        /// Count of triggers the processing loop has consumed, enabled or not; it drives slot
        /// selection and the end-of-capture check.
        /// </summary>
        private int triggerEnableNo = 0;
        /// <summary>
        /// Accumulated counts of skipped disabled columns. TriggerOffset adds the same amount to
        /// both offsets so the writer and reader stay in step.
        /// </summary>
        private int addTrigOffset = 0;
        private int processingTrigOffset = 0;

        /// <summary>
        /// Ring buffer of frames pushed through addImage(ICogImage); the constructor's capture_num
        /// sets its length.
        /// </summary>
        private ICogImage[] captureImage = null;
        /// <summary>
        /// Counts frames ready for the processing loop; stop requests release it once more to wake
        /// the loop.
        /// </summary>
        private SemaphoreSlim semaphore = null;
        /// <summary>
        /// Grey-level lookup table, identity after construction and reshaped by CreatePixelMap.
        /// </summary>
        private byte[] pixelMap = new byte[256];
        private bool stopCapture = false;
        private Task captureTask = null;
        private CogImageFileTool imageFileToolLS = new CogImageFileTool();
        /// <summary>
        /// Distortion correcters keyed "ALLCOLOR" for the single-file CSV setup, or by LED colour
        /// name for the yellow/IR setup; null when no correcter is loaded.
        /// </summary>
        private Dictionary<string, LineDistortionCorrecter> distortion = null;
        /// <summary>
        /// Number of enabled shots per scan, counted in StartCaptureWithTrigger. Prefix sums over
        /// it detect the final trigger.
        /// </summary>
        private int[] totalBlockCount;
        private string ledLightColor;

        /// <summary>
        /// capture_num sets the ring length and the shot dimension of every slot table. For
        /// example, (20, 0, 0.0035, 2) gives 2x20 tables and a 20-entry ring.
        /// </summary>
        public ImageCaptureLS(int capture_num, int ch, double pixelSize, int scanCount)
        {
            PixelSize = pixelSize;
            ScanCount = scanCount;
            DistortionImages = new CogImage8Grey();
            captureImage = new ICogImage[capture_num];
            GrabResults = new IGrabResult[ScanCount, capture_num];
            ImageEnableCopy = new bool[ScanCount, capture_num];
            AreaEnableCopy = new bool[ScanCount][];

            for (int i = 0; i < ScanCount; i++)
            {
                AreaEnableCopy[i] = new bool[capture_num];
            }

            RunTimes = new double[GrabResults.GetLength(0), capture_num];

            freeRunTimer = new System.Timers.Timer(10);
            freeRunTimer.Elapsed += new ElapsedEventHandler(freeRunTimer_Elapsed);

            channel = ch;
            for (int n = 0; n < 256; n++)
            {
                pixelMap[n] = (byte)n;
            }
            // This task is only a placeholder: both Start methods create and start a new task
            // before any processing runs.
            captureTask = new Task(imageProcessing);
        }

        /// <summary>
        /// Selects the distortion correcter for the yellow/IR setup. It must equal
        /// LedLightColor_Structure.YELLOW or IR as a string, or imageFilter throws.
        /// </summary>
        public string LedLightColor
        {
            get
            {
                return ledLightColor;
            }
            set
            {
                ledLightColor = value;
            }
        }
        /// <summary>
        /// The subclass initialize runs first. The optional calibration tools are loaded next, and
        /// finally one of three distortion setups is chosen from the three file settings in
        /// CalibParams.
        /// </summary>
        public void Initialize(int ch)
        {
            initialize(ch);
            if (CalibTool != null)
            {
                // Three point pairs are used. The point loops run over the configured list
                // lengths, with X and Y lists read in pairs at the same index.
                CalibTool.Calibration.NumPoints = 3;
                for (int i = 0; i < CalibParams.UncalibratedPointX.Count; i++)
                {
                    double dX = CalibParams.UncalibratedPointX[i];
                    double dY = CalibParams.UncalibratedPointY[i];
                    CalibTool.Calibration.SetUncalibratedPoint(i, dX, dY);
                }
                for (int i = 0; i < CalibParams.RawCalibratedPointX.Count; i++)
                {
                    double dX = CalibParams.RawCalibratedPointX[i];
                    double dY = CalibParams.RawCalibratedPointY[i];
                    CalibTool.Calibration.SetRawCalibratedPoint(i, dX, dY);
                }

                CalibTool.Calibration.CalibratedOriginX = CalibParams.CalibratedOriginX;
                CalibTool.Calibration.CalibratedOriginY = CalibParams.CalibratedOriginY;
                // The axis rotation and handedness swap are fixed here rather than read from
                // configuration; they map camera axes onto the calibrated frame.
                CalibTool.Calibration.CalibratedXAxisRotation = -Math.PI / 2;
                CalibTool.Calibration.SwapCalibratedHandedness = true;
                CalibTool.Calibration.Calibrate();

                // Runs the calibration once against the copy tool's current output image.
                CalibTool.InputImage = imageBuffer.OutputImage;
                CalibTool.CalibrationImage = imageBuffer.OutputImage;
                CalibTool.Run();

                if (CalibCheckerTool != null)
                {
                    // The checkerboard tool is replaced from the serialized file only when it is
                    // not already calibrated and the file exists; otherwise the existing tool is
                    // kept and run.
                    if (CalibParams.DistortionFile != "none")
                    {
                        if (!CalibCheckerTool.Calibration.Calibrated)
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

            // Setups are exclusive. A single file alone picks .bmp (train a VisionPro linescan
            // tool) or .csv (the "ALLCOLOR" correcter). YE and IR together load two correcters.
            // All three "none" disables correction. Any other mix throws.
            if ((CalibParams.LineDistortionFile != "none") && (CalibParams.LineDistortionFileYE == "none") && (CalibParams.LineDistortionFileIR == "none"))//Current 方式
            {
                if (CalibParams.LineDistortionFile.Contains(".bmp"))
                {
                    distortion = null;
                    LinescanDistortionTool = new CogLinescanDistortionCorrectionTool();
                    CogImageFileTool imageFileTool = new CogImageFileTool();
                    imageFileTool.Operator.Open(CalibParams.LineDistortionFile, CogImageFileModeConstants.Read);
                    imageFileTool.Run();
                    // For a planar colour file only the blue plane is used as the training image;
                    // other images are used as loaded.
                    if (imageFileTool.OutputImage.GetType().Name == "CogImage24PlanarColor")
                    {
                        CogImage24PlanarColor colorImage = (CogImage24PlanarColor)imageFileTool.OutputImage;
                        DistortionImages = colorImage.GetPlane(CogImagePlaneConstants.PlaneBlue);

                    }
                    else
                    {
                        DistortionImages = imageFileTool.OutputImage;
                    }
                    imageFileTool.Operator.Close();
                    LinescanDistortionTool.Operator.TrainMode = CogLinescanDistortionCorrectionTrainModeConstants.Grayscale;
                    LinescanDistortionTool.Operator.TrainImage = DistortionImages;
                    LinescanDistortionTool.Operator.Train();
                }
                else if (CalibParams.LineDistortionFile.Contains(".csv"))
                {
                    LinescanDistortionTool = null;
                    distortion = new Dictionary<string, LineDistortionCorrecter>();
                    distortion.Add("ALLCOLOR", new LineDistortionCorrecter(AcqParams.ImageSize));
                    distortion["ALLCOLOR"].Load(CalibParams.LineDistortionFile);
                    System.Diagnostics.Debug.WriteLine("Distortion Load File: " + CalibParams.LineDistortionFile);
                }
                else
                {
                    throw new Exception("Not Found." + CalibParams.LineDistortionFile);
                }
            }
            else if ((CalibParams.LineDistortionFileYE != "none") && (CalibParams.LineDistortionFileIR != "none") && (CalibParams.LineDistortionFile == "none"))//R100XLD 方式
            {
                LinescanDistortionTool = null;
                distortion = new Dictionary<string, LineDistortionCorrecter>();
                // Each file name must contain "-ye" or "-ir" respectively, otherwise Initialize
                // throws naming the path.
                if (CalibParams.LineDistortionFileYE.Contains("-ye"))
                {
                    distortion.Add(LedLightColor_Structure.YELLOW.ToString(), new LineDistortionCorrecter(AcqParams.ImageSize));
                    distortion[LedLightColor_Structure.YELLOW.ToString()].Load(CalibParams.LineDistortionFileYE);
                    System.Diagnostics.Debug.WriteLine("Distortion Load File: " + CalibParams.LineDistortionFileYE);
                }
                else
                {
                    throw new Exception("Not Found." + CalibParams.LineDistortionFileYE);
                }
                if (CalibParams.LineDistortionFileIR.Contains("-ir"))
                {
                    distortion.Add(LedLightColor_Structure.IR.ToString(), new LineDistortionCorrecter(AcqParams.ImageSize));
                    distortion[LedLightColor_Structure.IR.ToString()].Load(CalibParams.LineDistortionFileIR);
                    System.Diagnostics.Debug.WriteLine("Distortion Load File: " + CalibParams.LineDistortionFileIR);
                }
                else
                {
                    throw new Exception("Not Found." + CalibParams.LineDistortionFileIR);
                }
            }
            else if ((CalibParams.LineDistortionFileYE == "none") && (CalibParams.LineDistortionFileIR == "none") && (CalibParams.LineDistortionFile == "none"))
            {
                LinescanDistortionTool = null;
                distortion = null;
            }
            else
            {
                throw new Exception("Error　measure.ini --- LineDistortion file path.");
            }
        }

        /// <summary>
        /// Disposes the copy tool and whichever correction tools exist, then lets the subclass
        /// release the camera through terminate.
        /// </summary>
        public void Terminate()
        {
            imageBuffer.Dispose();
            if (CalibTool != null && CalibCheckerTool != null)
            {
                CalibTool.Dispose();
                CalibCheckerTool.Dispose();
            }
            else if (LinescanDistortionTool != null)
            {
                LinescanDistortionTool.Dispose();
            }

            terminate();
        }

        /// <summary>
        /// Resets every counter and offset, then counts the enabled shots per scan. For example,
        /// AreaEnableCopy[0] = {false, true, true} gives totalBlockCount[0] = 2. A fresh semaphore
        /// and long-running processing task are created before setAutoTrigger(true), so the loop is
        /// waiting when the first frame arrives.
        /// </summary>
        public void StartCaptureWithTrigger(int cnt)
        {
            captureTotal = cnt;
            writeCount = 0;
            readCount = 0;
            triggerEnableNo = 0;
            addTrigOffset = 0;
            AddImageTrig = 0;
            processingTrigOffset = 0;
            ImageProcessingTrig = 0;
            totalBlockCount = new int[ScanCount];
            for (int i = 0; i < ScanCount; i++)
            {
                for (int j = 0; j < AreaEnableCopy[i].GetLength(0); j++)
                {
                    if (AreaEnableCopy[i][j])
                        totalBlockCount[i]++;
                }
            }

            stopCapture = false;
            for (int i = 0; i < captureImage.Length; i++)
            {
                if (captureImage[i] != null)
                {
                    captureImage[i] = null;
                }
            }
            if (semaphore != null)
                semaphore.Dispose();
            // The maximum count is cnt, so a SemaphoreSlim release past cnt outstanding counts
            // throws SemaphoreFullException.
            semaphore = new SemaphoreSlim(0, cnt);
            if (captureTask != null)
            {
                if (captureTask.IsCompleted)
                {
                    captureTask.Dispose();
                }
            }
            // LongRunning asks for a dedicated thread, since the loop spends its life blocked in
            // semaphore.Wait.
            captureTask = new Task(imageProcessing, TaskCreationOptions.LongRunning);
            captureTask.Start();
            setAutoTrigger(true);
            AlignMsg(DateTime.Now.ToLongTimeString() + ", StartCaptureWithTrigger ch : " + channel);
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", setAutoTrigger true  ch : " + channel);
        }

        /// <summary>
        /// The finally block always runs, so the loop is woken even when disabling the trigger
        /// fails. stopCapture is set before the Release so the woken loop sees it and returns.
        /// </summary>
        public void StopCaptureWithTrigger(int ch)
        {
            try
            {
                setAutoTrigger(false);
                System.Diagnostics.Debug.WriteLine("StopCaptureWithTrigger ch : " + channel);
            }
            catch
            {
                throw new Exception(
                    "Cannot Stop Capture, " +
                    "Read Count = " + readCount +
                    ", Capture Total = " + captureTotal);
            }
            finally
            {
                if (semaphore != null && captureTask != null)
                {
                    stopCapture = true;
                    semaphore.Release();
                }
            }
        }

        /// <summary>
        /// Same stop as StopCaptureWithTrigger, except that a failure to disable the trigger is
        /// swallowed instead of rethrown.
        /// </summary>
        public void StopCaptureWithShotTrigger(int ch)
        {
            try
            {
                setAutoTrigger(false);
                if (semaphore != null && captureTask != null)
                {
                    stopCapture = true;
                    semaphore.Release();
                }
                System.Diagnostics.Debug.WriteLine("StopCaptureWithShotTrigger ch : " + channel);
            }
            catch
            {
                if (semaphore != null && captureTask != null)
                {
                    stopCapture = true;
                    semaphore.Release();
                }
            }
        }

        public abstract double ExposureTime
        {
            get;
            set;
        }
        public abstract double Brightness
        {
            get;
            set;
        }
        public abstract double Contrast
        {
            get;
            set;
        }
        public abstract long MaxNumBuffer
        {
            get;
            set;
        }

        public abstract void CountEncoder(int scan, decimal startPosition, decimal endPosition);

        /// <summary>
        /// Free run expects a single frame per cycle but allows up to 200 pending releases. The
        /// task is started without the LongRunning hint.
        /// </summary>
        public void StartFreeRun()
        {
            captureTotal = 1;
            writeCount = 0;
            readCount = 0;
            triggerEnableNo = 0;
            semaphore = new SemaphoreSlim(0, 1);
            FreeRunning = true;
            if (semaphore != null)
                semaphore.Dispose();
            semaphore = new SemaphoreSlim(0, 200);
            stopCapture = false;
            if (captureTask != null)
            {
                if (captureTask.IsCompleted)
                {
                    captureTask.Dispose();
                }
            }
            captureTask = new Task(imageProcessing);
            captureTask.Start();
        }
        /// <summary>
        /// Wakes the loop with stopCapture set and waits up to 5000 ms for the task to end,
        /// throwing if it does not.
        /// </summary>
        public void StopFreeRun()
        {
            stopCapture = true;
            if (semaphore != null)
                semaphore.Release();
            if (!captureTask.Wait(5000))
            {
                throw new Exception("Cannot Stop Capture Task, Wait 5 sec");
            }
        }

        protected abstract void initialize(int ch);
        protected abstract void terminate();
        /// <summary>
        /// setManualTrigger and endManualTrigger bracket a single acquisition in Live mode and in
        /// the free-run timer.
        /// </summary>
        protected abstract void setManualTrigger();
        protected abstract void endManualTrigger();
        protected abstract void setAutoTrigger(bool flag);

        /// <summary>
        /// Writes the configured points and origin into the calibration tool but does not call
        /// Calibrate. NumPoints, rotation and handedness are left unchanged.
        /// </summary>
        public void SetCalibrationParams()
        {
            for (int i = 0; i < CalibParams.UncalibratedPointX.Count; i++)
            {
                double dX = CalibParams.UncalibratedPointX[i];
                double dY = CalibParams.UncalibratedPointY[i];
                CalibTool.Calibration.SetUncalibratedPoint(i, dX, dY);
            }
            for (int i = 0; i < CalibParams.RawCalibratedPointX.Count; i++)
            {
                double dX = CalibParams.RawCalibratedPointX[i];
                double dY = CalibParams.RawCalibratedPointY[i];
                CalibTool.Calibration.SetRawCalibratedPoint(i, dX, dY);
            }
            CalibTool.Calibration.CalibratedOriginX = CalibParams.CalibratedOriginX;
            CalibTool.Calibration.CalibratedOriginY = CalibParams.CalibratedOriginY;
        }

        /// <summary>
        /// For "normal", copies NumPoints pairs back by index, so each CalibParams list must
        /// already hold at least NumPoints entries. For "distortion", the checkerboard tool is
        /// serialized to DistortionFile unless that is "none".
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
                if (CalibParams.DistortionFile != "none")
                {
                    CogSerializer.SaveObjectToFile(CalibCheckerTool, CalibParams.DistortionFile, typeof(BinaryFormatter), CogSerializationOptionsConstants.None);
                }
            }
        }

        /// <summary>
        /// The explicit cast means a non-grey image throws InvalidCastException before anything is
        /// written.
        /// </summary>
        public void SaveImage(string filename, ICogImage image)
        {
            CogImageFile imageFile = new CogImageFile();
            imageFile.Open(filename, CogImageFileModeConstants.Write);
            imageFile.Append(((CogImage8Grey)image) as ICogImage);
            imageFile.Close();
        }

        /// <summary>
        /// Reuses the shared file tool. A planar colour file yields its blue plane, matching how
        /// Initialize reads distortion images.
        /// </summary>
        public ICogImage LoadImage(string imageName)
        {
            ICogImage image = new CogImage8Grey();

            imageFileToolLS.Operator.Open(imageName, CogImageFileModeConstants.Read);
            imageFileToolLS.Run();
            if (imageFileToolLS.OutputImage.GetType().Name == "CogImage24PlanarColor")
            {
                CogImage24PlanarColor colorImage = (CogImage24PlanarColor)imageFileToolLS.OutputImage;
                image = colorImage.GetPlane(CogImagePlaneConstants.PlaneBlue);

            }
            else
            {
                image = imageFileToolLS.OutputImage;
            }

            return image;
        }

        /// <summary>
        /// Saves the image last fed to the copy tool, which is after distortion correction and
        /// before the region copy.
        /// </summary>
        public void SaveImage(string filename)
        {
            ICogImage image = imageBuffer.InputImage;
            CogImageFile imageFile = new CogImageFile();
            imageFile.Open(filename, CogImageFileModeConstants.Write);
            imageFile.Append(((CogImage8Grey)image) as ICogImage);
            imageFile.Close();
        }

        /// <summary>
        /// Fills pixelMap by linear interpolation between consecutive points, which are expected in
        /// ascending X order. For example, (0,0) then (128,64) gives a slope of 0.5, so
        /// pixelMap[100] = 50. Rounded X values must stay within 0..255 or the index throws.
        /// </summary>
        public void CreatePixelMap(List<OblelorPointD> pos)
        {
            for (int i = 0; i < pos.Count - 1; i++)
            {
                int i0 = (int)Math.Round(pos[i].X);
                int i1 = (int)Math.Round(pos[i + 1].X);
                double a = (pos[i + 1].Y - pos[i].Y) / (pos[i + 1].X - pos[i].X);
                for (int x = i0; x <= i1; x++)
                {
                    pixelMap[x] = (byte)Math.Round(pos[i].Y + a * (x - i0));
                }
            }
        }

        /// <summary>
        /// Does nothing outside Align mode. It locks because both the capture path and the
        /// processing task append.
        /// </summary>
        public void AlignMsg(string msg)
        {
            if (Mode != "Align")
                return;
            lock (AlignMsgText)
            {
                AlignMsgText.AppendLine(System.DateTime.Now + ", " + msg);
            }
        }

        /// <summary>
        /// Stores one camera frame in its [ScanNo, trigger] slot and releases the semaphore whether
        /// or not the slot is enabled, so the processing loop advances one trigger per frame.
        /// block_id counts from 1, which is why the slot formula subtracts 1.
        /// </summary>
        protected void addImage(IGrabResult grabResult, int block_id)
        {
            if (MoveStageStart && Mode == "Align")
            {
                MoveStageStart = false;
                MoveStageStartBitOff(this);
            }

            if (block_id == 1)
            {
                AlignMsg(DateTime.Now.ToLongTimeString() + ", addImage... ScanNo : " + ScanNo + ", 時間 : ");
                System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", addImage... ScanNo : " + ScanNo + ", ch : " + channel);
            }

            // Set, not summed, for each earlier scan with AlignScanEnable false, so the last such
            // scan wins. For example, captureTotal 20, ScanCount 2, ScanNo 1 and
            // AlignScanEnable[0] false give 20 / 2 * 1 = 10.
            int scanAreaByScan = 0;
            //スキャン番号が小さいときのエリアセンサーの数を調整
            for (int i = 0; i < ScanNo; i++)
            {
                if (!AlignScanEnable[i])
                {
                    scanAreaByScan = captureTotal / ScanCount * (i + 1);
                }
            }

            // Left at 0 on the first frame so the disabled-run count below starts at column 0;
            // afterwards it moves one past the previous slot.
            if (AddImageTrig != 0)
            {
                AddImageTrig++;
            }

            // Counts consecutive disabled columns starting at the current position. For example,
            // flags {false, false, true} from column 0 give 2, and that amount is added
            // permanently to addTrigOffset.
            int AddImageTrigOffset = 0;//backNum分のトリガオフセット
            for (int i = AddImageTrig; i < MaxShotTempByScan; i++)//③XXXXXXXXX'OOOOOOOO'
            {
                if (!AreaEnableCopy[ScanNo][i])
                {
                    AddImageTrigOffset++;
                }
                else
                {
                    break;
                }
            }

            int beforeScanAreaByScan = 0;

            for (int i = 0; i < ScanNo; i++)
            {
                int temp_beforeScanAreaByScan = 0;
                for (int j = MaxShotTempByScan; j == 0; j--)
                {
                    if (AreaEnableCopy[i][j])
                    {
                        break;
                    }
                    else
                    {
                        temp_beforeScanAreaByScan = MaxShotTempByScan - j;
                    }
                }
                beforeScanAreaByScan += temp_beforeScanAreaByScan;
            }
            addTrigOffset += AddImageTrigOffset;
            // Worked example: block_id 11, captureTotal 20, ScanCount 2, ScanNo 1, with no offsets
            // and no disabled earlier scan, gives 11 - 10 - 1 = 0, the first column of scan 1.
            AddImageTrig = block_id - captureTotal / ScanCount * ScanNo - 1 + scanAreaByScan + addTrigOffset + beforeScanAreaByScan;

            try
            {
                // An invalid grab is logged with a message chosen from its ErrorCode. It becomes
                // an error only when its slot is enabled; the throw is caught below, which reports
                // it and sets readCount to captureTotal.
                if (!grabResult.IsValid || !grabResult.GrabSucceeded)
                {
                    int iStatus = grabResult.ErrorCode;
                    string Message = "";
                    if (iStatus == 0)
                    {
                        Message = ", 0エラーなし : エラーメモリが最後にクリアされてから、カメラはエラーを検出していません。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == 1)
                    {
                        Message = ", 1オーバートリガー : オーバートリガーが発生しました。 カメラがライン開始トリガ条件を待っていないときに、ユーザがライン開始トリガをカメラに適用しました。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == 2)
                    {
                        Message = ", 2ユーザセットロード : ユーザセットをロードしようとしたときにエラーが発生しました。 通常、これはユーザーセットに無効な値が含まれていることを意味します。 別のユーザーセットを読み込んでみてください。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == 3)
                    {
                        Message = ", 3無効なパラメータパラメータが範囲外に設定されているか、無効な方法で設定されています。 （通常、このエラーは、ユーザーがダイレクト・レジスタ・アクセスを介してパラメータを設定している場合にのみ発生します）。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == 4)
                    {
                        Message = ", 4温度超過過熱によりカメラが画像取得を停止しました。 カメラを十分に冷却してください。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == 5)
                    {
                        Message = ", 5停電電源が、Camera Link SDRコネクタ（PoCL）を介して6k、8k、または12kカメラに誤って供給されています。 6ピンコネクタを介して電源を供給してください。";
                        System.Diagnostics.Debug.WriteLine("ch : " + channel + Message);
                    }
                    else if (iStatus == -520093676)
                    {
                        Message = ", 画像生成失敗のエラーが発生しました。";
                    }

                    AlignMsg(DateTime.Now.ToLongTimeString() + ", ch : " + channel + ", InValid Grab Image, " + grabResult.ErrorDescription + Environment.NewLine + ", ErrorStatus : " + iStatus + ", Error Message : " + Message);
                    System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", ch : " + channel + ", InValid Grab Image, " + grabResult.ErrorDescription);
                    if (ImageEnableCopy[ScanNo, AddImageTrig])
                    {
                        throw new Exception("ch : " + channel + ", addImageメソッド IsValid Grab Image. " + Environment.NewLine + ", ErrorStatus: " + iStatus + ", Error Message : " + Message + ", " + grabResult.ErrorDescription);
                    }
                }

                // Once the expected count is reached, extra frames are dropped without releasing
                // the semaphore.
                if (captureTotal <= writeCount)
                {
                    AlignMsg(DateTime.Now.ToLongTimeString() + ", ch : " + channel + "Overflow Image");
                    System.Diagnostics.Debug.WriteLine("Overflow Image");
                    return;
                }

                // For a disabled slot outside Live mode only the semaphore is released, so
                // writeCount counts stored frames only. In Live mode every frame is stored.
                if (!ImageEnableCopy[ScanNo, AddImageTrig] &&  Mode != "Live")
                {
                    if (semaphore != null)
                    {
                        semaphore.Release();
                    }
                }
                else
                {
                    GrabResults[ScanNo, AddImageTrig] = grabResult;

                    writeCount++;
                    if (semaphore != null)
                    {
                        semaphore.Release();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorStatus = ex.Message + "ScanNo: " + ScanNo + ", trig: " + AddImageTrig + " ,  " + ex.StackTrace + ",  " + ex.Source;
                if (CaptureError != null)
                {
                    CaptureError(this, ErrorStatus);
                }
                readCount = captureTotal;
            }
        }

        /// <summary>
        /// Ring-buffer variant for already-built images. Frames past captureTotal are ignored,
        /// Captured fires on the frame that reaches captureTotal, and each stored frame releases
        /// the semaphore.
        /// </summary>
        protected void addImage(ICogImage image)
        {
            if (captureTotal <= writeCount)
                return;
            if (captureImage.Length <= writeCount - readCount)
            {
                throw new Exception("Buffer of Capture Image is Overflow");
            }

            lock (this)
            {
                // Ring buffer indexed by writeCount modulo the buffer length. The check above
                // throws when unread frames fill the buffer, so no unread slot is overwritten.
                captureImage[writeCount % captureImage.Length] = image;
            }
            writeCount++;

            if (writeCount == captureTotal)
            {
                if (Captured != null)
                {
                    Captured(this, channel);
                    System.Diagnostics.Debug.WriteLine("ch: " + channel + ", 撮像完了");
                }
            }

            if (semaphore != null)
            {
                semaphore.Release();
            }
        } 

        /// <summary>
        /// Setting captureTotal to writeCount makes any later addImage call return at its first
        /// check, which ends intake after an error.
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
        /// backNum is the number of trailing columns after the last enabled one. For example,
        /// MaxShotTempByScan 5 and flags {true, true, true, false, false} give lastIndexof 2 and
        /// backNum 2. With no enabled column, LastIndexOf returns -1 and backNum equals
        /// MaxShotTempByScan.
        /// </summary>
        public void TriggerOffset()
        {

            int lastIndexof = Array.LastIndexOf(AreaEnableCopy[ScanNo], true);
            var backNum = (MaxShotTempByScan - lastIndexof) - 1;
            processingTrigOffset += backNum;
            addTrigOffset += backNum;
        }

        /// <summary>
        /// Consumes one semaphore count per loop: it picks a slot, then either skips a disabled
        /// slot or converts, filters and reports an enabled one. Any exception leaves the loop
        /// through the outer catch, which reports it and sets readCount to captureTotal.
        /// </summary>
        private void imageProcessing()
        {
            
            try
            {
                while (true)
                {
                    // Live mode resets the counters and requests a manual trigger on every pass,
                    // so triggerEnableNo is 0 and the slot column is 0 each time.
                    if (Mode == "Live")
                    {
                        addTrigOffset = 0;
                        writeCount = 0;
                        triggerEnableNo = 0;

                        setManualTrigger();
                    }
                    semaphore.Wait();
                    if (stopCapture)
                    {
                        AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + channel + "撮像処理　強制終了");
                        System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", ch: " + channel + "撮像処理　強制終了");
                        return;
                    }
                    // Mirrors the addImage slot formula, driven by the 0-based triggerEnableNo
                    // without the -1. With captureTotal 20, ScanCount 2, ScanNo 1, triggerEnableNo
                    // 10 and no offsets, it selects column 0, the same slot addImage filled for
                    // block_id 11.
                    if (Mode == "Align")
                    {
                        if (ImageProcessingTrig == 1)
                        {
                            AlignMsg(DateTime.Now.ToLongTimeString() + ", imageProcessing... ScanNo : " + ScanNo + ", 時間 : ");
                            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", imageProcessing... ScanNo : " + ScanNo + ", ch : " + channel);
                        }
                        int scanAreaByScan = 0;
                        //スキャン番号が小さいときのエリアセンサーの数を調整
                        for (int i = 0; i < ScanNo; i++)
                        {
                            if (!AlignScanEnable[i])
                            {
                                scanAreaByScan = captureTotal / ScanCount * (i + 1);
                            }
                        }
                        if (ImageProcessingTrig != 0)
                        {
                            ImageProcessingTrig++;
                        }

                        int ProcessingTrigOffset = 0;
                        for (int i = ImageProcessingTrig; i < MaxShotTempByScan; i++)//③XXXXXXXXX'OOOOOOOO'
                        {
                            if (!AreaEnableCopy[ScanNo][i])
                            {
                                ProcessingTrigOffset++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        processingTrigOffset += ProcessingTrigOffset;
                        ImageProcessingTrig = triggerEnableNo - captureTotal / ScanCount * ScanNo + scanAreaByScan + processingTrigOffset;
                    }
                    else
                    {
                        // Outside Align mode the slot column is simply the trigger count.
                        ImageProcessingTrig = triggerEnableNo;
                    }

                    // A disabled slot only advances triggerEnableNo. Captured fires when the
                    // enabled-shot totals through ScanNo equal triggerEnableNo + 1; for example,
                    // totals {3, 2} at ScanNo 1 and trigger 4 give 5 == 5.
                    if (!ImageEnableCopy[ScanNo, ImageProcessingTrig] && Mode != "Live")
                    {
                        int getTotalBlockCount = 0;
                        for (int i = 0; i <= ScanNo; i++)
                        {
                            getTotalBlockCount += totalBlockCount[i];
                        }
                        if (getTotalBlockCount == triggerEnableNo + 1)//最終trig番号+1=totalBlockCountだったら
                        {
                            if (Captured != null)
                            {
                                Captured(this, channel);
                                AlignMsg(DateTime.Now.ToLongTimeString() + ", ch: " + channel + ", 撮像完了");
                                System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", ch: " + channel + ", 撮像完了");
                            }
                        }
                        triggerEnableNo++;//④'XXXXXXXXXOOOOOOOO'
                    }
                    else
                    {
                        if (!InputSelectFile)
                        {
                            // An enabled slot with no stored grab result is an error and ends the
                            // loop.
                            if (GrabResults[ScanNo, ImageProcessingTrig] == null)
                            {
                                AlignMsg(DateTime.Now.ToLongTimeString() + ", CaptureCompleted 画像null ch: " + channel + ", captureImages_Debug[ " + ScanNo + ", " + ImageProcessingTrig + " ] = grabResult");
                                System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ", CaptureCompleted 画像null ch: " + channel + ", captureImages_Debug[ " + ScanNo + ", " + ImageProcessingTrig + " ] = grabResult");
                                throw new Exception(DateTime.Now.ToLongTimeString() + ", CaptureCompleted 画像null ch: " + channel + ", captureImages_Debug[ " + ScanNo + ", " + ImageProcessingTrig + " ] = grabResult");
                            }
                            // Allocates a grey image of the grab's size, locks its pixel memory,
                            // and lets the Pylon converter write width*height bytes. The slot is
                            // then cleared and the memory released before filtering.
                            ICogImage bImage = new CogImage8Grey(GrabResults[ScanNo, ImageProcessingTrig].Width, GrabResults[ScanNo, ImageProcessingTrig].Height);
                            var image_Data = (CogImage8Grey)bImage;
                            var pixelDataPtr = image_Data.Get8GreyPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0, GrabResults[ScanNo, ImageProcessingTrig].Width, GrabResults[ScanNo, ImageProcessingTrig].Height);
                            converter.Convert(pixelDataPtr.Scan0, pixelDataPtr.Width * pixelDataPtr.Height, GrabResults[ScanNo, ImageProcessingTrig]);
                            GrabResults[ScanNo, ImageProcessingTrig] = null;
                            pixelDataPtr.Dispose();
                            OutputImage = imageFilter(bImage);
                        }
                        else
                        {
                            // File input reads the ring by trigger count instead of by slot.
                            OutputImage = imageFilter(captureImage[triggerEnableNo % captureImage.Length]);
                        }

                        readCount++;//⑤'XXXXXXXXXOOOOOOOO'＞'XXXXXXXXX-------O'
                        if (Mode == "Align")
                        {
                            // Clearing the flag marks the slot as done. An exception from the
                            // Align handler whose message is "2D Symbol not found" is swallowed;
                            // any other is rethrown and ends the loop.
                            ImageEnableCopy[ScanNo, ImageProcessingTrig] = false;
                            try
                            {
                                CaptureCompletedAlignMode(this, ImageProcessingTrig, channel);
                            }
                            catch (Exception ex)
                            {
                                ErrorStatus = ex.Message + ",  " + ex.StackTrace + ",  " + ex.Source;
                                if (ex.Message != "2D Symbol not found")
                                {
                                    throw new Exception(ErrorStatus);
                                }
                            }
                            int getTotalBlockCount = 0;
                            for (int i = 0; i <= ScanNo; i++)
                            {
                                getTotalBlockCount += totalBlockCount[i];
                            }
                            if (getTotalBlockCount == triggerEnableNo + 1)//最終trig番号+1=totalBlockCountだったら
                            {
                                if (Captured != null)
                                {
                                    Captured(this, channel);
                                    AlignMsg(DateTime.Now.ToLongTimeString() + ",  ch: " + channel + ", 撮像完了");
                                    System.Diagnostics.Debug.WriteLine(DateTime.Now.ToLongTimeString() + ",  ch: " + channel + ", 撮像完了");
                                }
                            }
                        }
                        else if (Mode == "Shot" || Mode == "ContinuousShot" || Mode == "CamPosition")
                        {
                            // These modes pass the running trigger count, not the slot column, as
                            // the trig argument.
                            CaptureCompletedShotMode(this, triggerEnableNo, channel);
                            System.Diagnostics.Debug.WriteLine("CaptureCompletedShotMode, " + Mode + ", " + triggerEnableNo);
                        }
                        else if (Mode == "Live")
                        {
                            // Live mode hands over the image and closes the manual trigger; the
                            // next pass issues a new one.
                            CycleCaptureCompleted(this, OutputImage);
                            endManualTrigger();
                        }
                        else if (Mode == "Barcode")
                        {
                            CaptureCompletedBarcodeMode(this, triggerEnableNo, channel);
                            System.Diagnostics.Debug.WriteLine("CaptureCompletedBarcodeMode, " + triggerEnableNo);
                        }
                        else if (Mode == "CameraScale")
                        {
                            CaptureCompletedCamScaleMode(this, triggerEnableNo, channel);
                            System.Diagnostics.Debug.WriteLine("CaptureCompletedCamScaleMode");
                        }
                        else
                        {
                            throw new Exception("Not found Mode.");
                        }
                        triggerEnableNo++;
                    }
                }//while end
            }
            catch (Exception ex)
            {
                ErrorStatus = ex.Message + ",  " + ex.StackTrace + ",  " + ex.Source;
                if (CaptureError != null)
                {
                    CaptureError(this, ErrorStatus);
                }
                readCount = captureTotal;
            }
        }

        /// <summary>
        /// One free-run cycle: the timer is disabled, a manual trigger is issued, and the handler
        /// waits up to 5 s for a frame. It then hands over ring slot 0 (writeCount was reset to 0)
        /// and re-enables the timer. Any failure clears FreeRunning and leaves the timer off.
        /// </summary>
        private void freeRunTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    freeRunTimer.Enabled = false;
                    writeCount = 0;
                    setManualTrigger();
                    if (!semaphore.Wait(5000))
                    {
                        throw new Exception("FreeRun Timeout");
                    }
                    if (CycleCaptureCompleted != null)
                    {
                        CycleCaptureCompleted(this, captureImage[0]);
                    }
                    endManualTrigger();
                    freeRunTimer.Enabled = true;
                }
                catch
                {
                    FreeRunning = false;

                }
            }
        }

        /// <summary>
        /// Applies distortion correction except in Live mode, then copies the configured region
        /// into a fresh image of AcqParams.ImageSize. The result is the copy tool's output object,
        /// which the next call replaces.
        /// </summary>
        private ICogImage imageFilter(ICogImage input)
        {
            // The single-file setup uses whichever of the trained tool or the "ALLCOLOR" correcter
            // Initialize created. The yellow/IR setup picks the correcter by LedLightColor and
            // throws for an unknown colour.
            if (CalibParams.LineDistortionFile != "none" && Mode != "Live")//Current 方式と Live撮像以外
            {
                if (LinescanDistortionTool != null)
                {
                    LinescanDistortionTool.InputImage = input;
                    LinescanDistortionTool.Run();
                    input = LinescanDistortionTool.OutputImage;
                }
                else if(distortion!=null)
                {
                    bool extraHeightFlag = true;
                    if (ScanNo % 1 == 0)
                        extraHeightFlag = false;
                    input = distortion["ALLCOLOR"].Run((CogImage8Grey)input, extraHeightFlag);
                }
            }
            else if (CalibParams.LineDistortionFileYE != "none" && CalibParams.LineDistortionFileIR != "none" && Mode != "Live")//R100XLD 方式　Live撮像以外
            {
                bool extraHeightFlag = true;
                if (ScanNo % 1 == 0)
                    extraHeightFlag = false;
                if (distortion.ContainsKey(LedLightColor))
                {
                    input = distortion[LedLightColor].Run((CogImage8Grey)input, extraHeightFlag);
                }
                else
                {
                    throw new Exception("Bad LED Coloer(" + ledLightColor + ")");
                }
            }
            imageBuffer.InputImage = input;
            imageBuffer.DestinationImage = new CogImage8Grey(AcqParams.ImageSize.Width, AcqParams.ImageSize.Height);

            // The region is clamped to the input. For example, input width 12000 with region X 100
            // and width 12288 gives width 11900; an X beyond the input width is reset to 0 before
            // the width check.
            CogRectangle region = new CogRectangle();
            region.X = AcqParams.InputCopyRegion.X;
            region.Y = AcqParams.InputCopyRegion.Y;
            region.Width = AcqParams.InputCopyRegion.Width;
            region.Height = AcqParams.InputCopyRegion.Height;
            if (input.Width < region.X) region.X = 0;
            if (input.Height < region.Y) region.Y = 0;
            if (input.Width < region.X + region.Width) region.Width = input.Width - region.X;
            if (input.Height < region.Y + region.Height) region.Height = input.Height - region.Y;

            // The destination was just created at ImageSize, so both terms match. For example,
            // 12288 against an input of 12000 gives 144 - 144 = 0 in each alignment setting.
            int diffAlignmentX = (imageBuffer.DestinationImage.Width - imageBuffer.InputImage.Width) / 2;
            int diffAlignmentY = (imageBuffer.DestinationImage.Height - imageBuffer.InputImage.Height) / 2;

            imageBuffer.Region = region;
            imageBuffer.RunParams.DestinationImageAlignmentX = (((AcqParams.ImageSize.Width - input.Width) / 2) - diffAlignmentX);
            imageBuffer.RunParams.DestinationImageAlignmentY = (((AcqParams.ImageSize.Height - input.Height) / 2) - diffAlignmentY);
            imageBuffer.RunParams.ImageAlignmentEnabled = true;
            imageBuffer.Run();

            return imageBuffer.OutputImage;
        }
    }
}
