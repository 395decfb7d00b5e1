/*
 * Builds a reduced-scale picture of a whole board from line-scan camera shots, frames each mark
 * search area on it, and lets the user open or select marks by clicking. SetMarksPositions turns
 * the nested align/mark area grid into rectangles in canvas pixels and empty result slots.
 * CreateBuffer allocates the canvas and can draw those frames, CreateBackDisplay prepares a fixed
 * number of per-mark displays, and AddShotImage pastes each subsampled shot into the shared
 * canvas. As searches finish, SetResultsDisplay colours frames and SetResults keeps chosen marks'
 * images and results under an "alignRow,alignColumn,markRow,markColumn" key. A click on a frame
 * with a kept display opens the mark editor, whose closing handler writes edited results back into
 * the array returned by GetMarkPositions; a click on another frame toggles it between cyan and
 * red.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;
using System.Threading.Tasks;

using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Exceptions; 
using Cognex.VisionPro.CalibFix;

using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    public partial class MarkViewerLS : UserControl
    {

        /// <summary>
        ///   マーク検査のベースの矩形が格納された配列
        /// </summary>
        private CogRectangle[,][,] rect = new CogRectangle[150, 150][,];

        /// <summary>
        ///   ユーザーが定義した測定エリア
        /// </summary>
        public OblelorRegionD MeasureRegion = new OblelorRegionD();
        /// <summary>
        /// Mark grid sizes for each align cell, filled by SetMarksPositions and CreateBackDisplay;
        /// the mouse handler uses them as loop bounds into rect.
        /// </summary>
        private int[,] maxMarkRows = new int[7, 7];
        private int[,] maxMarkColumns = new int[7, 7];
        /// <summary>
        /// Set by the caller; the mouse handler loops up to these values over rect and maxMarkRows,
        /// so they must not exceed the outer dimensions of the area grid last passed to
        /// SetMarksPositions.
        /// </summary>
        public int MaxAlignRows;
        public int MaxAlignColumns;
        /// <summary>
        /// AddShotImage multiplies this by CameraPitch to get the width the camera row spans.
        /// </summary>
        public int CameraNum;
        public int ScanCount;

        /// <summary>
        ///   デバッグ用のビューワー
        /// </summary>
        public MarkDisplay[] debugDisplay;

        /// <summary>
        /// Length of one raw pixel, in the unit of the region coordinates; every conversion from
        /// board length to canvas pixels divides by it and then by subSampling.
        /// </summary>
        public double PixelSize;
        /// <summary>
        /// LineScanPitch, CameraPitch and LineScanWidth are read only by AddShotImage, to place
        /// each strip across the board.
        /// </summary>
        public double LineScanPitch;
        public double CameraPitch;
        public double LineScanWidth;

        /// <summary>
        /// Board extent along Y, used by AddShotImage to centre the camera row over the board.
        /// </summary>
        public double BoardSizeY;
        /// <summary>
        /// 基板のバックパターン情報を格納する
        /// </summary>
        private ConcurrentDictionary<string, MarkDisplay> backDisplayInfo = new ConcurrentDictionary<string, MarkDisplay>();
        /// <summary>
        /// One MarkResults per mark area, shaped like the area grid; rebuilt by SetMarksPositions
        /// and refilled for an edited mark by the editor closing handler.
        /// </summary>
        private MarkResults[,][,] results;

        /// <summary>
        /// 格納するバックパターンの個数
        /// </summary>
        public  int BackDisplayNum = 10;

        /// <summary>
        /// Slots for kept mark images; CreateBackDisplay compares the length with BackDisplayNum
        /// and re-creates the array when they differ.
        /// </summary>
        private MarkDisplay[] backDisplay = new MarkDisplay[10];

        /// <summary>
        /// 撮像した画像を貼る台紙の役割をする画像サイズ
        /// </summary>
        private CogCopyRegionTool imageBuffer = new CogCopyRegionTool();

        /// <summary>
        /// Reduction factor between raw shots and the canvas in both axes: with 20, a 2000×1000
        /// shot becomes 100×50 pixels.
        /// </summary>
        private int subSampling = 20;
        /// <summary>
        /// Holds the same rectangle objects as rect, flattened in no fixed order, so the mouse
        /// handler can hit-test them and then find their grid indices by matching centres.
        /// </summary>
        private CogRectangle[] rectFrameList;
        /// <summary>
        /// Frames already coloured by SetResultsDisplay but not yet handed to the display; flushed
        /// in batches.
        /// </summary>
        private CogGraphicCollection resultRects = new CogGraphicCollection();
        /// <summary>
        /// One collection of frames per align row, filled by SetMarksPositions and drawn by
        /// CreateBuffer.
        /// </summary>
        private CogGraphicCollection[] graphisRect;

        /// <summary>
        /// Four parallel lists holding the indices of frames the user turned red by clicking; the
        /// same position in each list belongs to one mark.
        /// </summary>
        private List<int> saveAlignRow = new List<int>();
        private List<int> saveAlignColumn = new List<int>();
        private List<int> saveMarkRow = new List<int>();
        private List<int> saveMarkColumn = new List<int>();

        /// <summary>
        /// rectVisibleCount is the batch size for drawing coloured frames, markCount counts results
        /// shown since the last SetMarksPositions, and totalMarkNum is the number of non-null mark
        /// areas.
        /// </summary>
        private int rectVisibleCount;
        private int totalMarkNum;
        private int markCount;

        /// <summary>
        /// バックパターン全てを見る
        /// </summary>
        public bool BackDispAllmark = false;

        public MarkViewerLS()
        {
            InitializeComponent();
            // markEdit is created by its field initializer before this body runs, so its Closing
            // event can be hooked here.
            markEdit.Closing += new EventHandler(dispForm_Closing);
            display.Image = imageBuffer.OutputImage;

            // The debug layout and splitter start hidden, so the main display fills the whole
            // control.
            layoutPanel.Visible = false;
            splitter1.Visible = false;
            display.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Rebuilds the debug area as one equal-width column per channel, each holding a new
        /// pannable MarkDisplay.
        /// </summary>
        public int ChannelCount
        {
            set
            {
                int count = value;

                layoutPanel.Controls.Clear();
                layoutPanel.ColumnStyles.Clear();
                layoutPanel.ColumnCount = count;

                //	デバッグデータを保存する
                debugDisplay = new MarkDisplay[count];

                for (int i = 0; i < count; i++)
                {
                    // Each column gets 100 / count percent, e.g. about 33.3 for three channels.
                    layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f / count));
                }

                for (int i = 0; i < count; i++)
                {
                    //	パターン調査用の領域をクリアする
                    if (debugDisplay[i] != null)
                    {
                        debugDisplay[i].Dispose();
                        debugDisplay[i] = null;
                    }

                    debugDisplay[i] = new MarkDisplay();
                    debugDisplay[i].Dock = DockStyle.Fill;
                    debugDisplay[i].AutoFit = true;
                    debugDisplay[i].Image = null;
                    debugDisplay[i].ScrollBarEnable = true;
                    debugDisplay[i].MouseMode = CogDisplayMouseModeConstants.Pan;

                    // Channels are placed right to left: with count 3, channel 0 goes to column 2
                    // and channel 2 to column 0.
                    layoutPanel.Controls.Add(debugDisplay[i], count - i - 1, 0);
                }
            }
        }

        /// <summary>
        ///	Displayをクリアする
        /// </summary>
        private void clear()
        {
            // Needs ChannelCount to have been set, since debugDisplay is only created there; empty
            // slots are skipped.
            for (int i = 0; i < debugDisplay.Length; i++)
            {
                if (debugDisplay[i] == null)
                    continue;

                debugDisplay[i].ClearImage();
            }
        }

        public void CreateBuffer(OblelorRegionD[,][,] area, bool rectVisible)
        {
            // Board and canvas axes are swapped: board Y runs along the canvas X axis and board X
            // along the canvas Y axis, as in SetMarksPositions.
            int imageBufferHeight = (int)((MeasureRegion.Max.Y - MeasureRegion.Min.Y) / PixelSize);
            int imageBufferWidth = (int)((MeasureRegion.Max.X - MeasureRegion.Min.X) / PixelSize);

            // With no region the tool copies the whole input image.
            imageBuffer.Region = null;

            // In alignment mode the input is pasted at a chosen point of the destination;
            // AddShotImage sets a new destination point for each shot, and these zeros serve only
            // the first run.
            imageBuffer.RunParams.ImageAlignmentEnabled = true;
            imageBuffer.RunParams.InputImageAlignmentX = 0;
            imageBuffer.RunParams.InputImageAlignmentY = 0;
            imageBuffer.RunParams.DestinationImageAlignmentX = 0;
            imageBuffer.RunParams.DestinationImageAlignmentY = 0;

            // A 1×1 input lets the tool run once now, so OutputImage exists for the display before
            // any shot arrives.
            imageBuffer.InputImage = new CogImage8Grey();
            imageBuffer.InputImage.Allocate(1, 1);

            imageBuffer.DestinationImage = new CogImage8Grey();
            // Allocate takes width then height, so the span from Y becomes the canvas width: a Y
            // span of 100 at PixelSize 0.01 gives 10000 raw pixels, 500 on the canvas.
            imageBuffer.DestinationImage.Allocate(imageBufferHeight / subSampling, imageBufferWidth / subSampling);
            imageBuffer.Run();

            display.Image = null;
            display.Image = imageBuffer.OutputImage;
            // graphisRect is read here, so SetMarksPositions must already have run with the same
            // area grid. Each frame is reset to cyan, which also clears colours left by an earlier
            // inspection.
            if (rectVisible)
            {
                for (int i = 0; i < area.GetLength(0); i++)
                {
                    for (int c = 0; c < graphisRect[i].Count; c++)
                    {
                        graphisRect[i][c].Color = CogColorConstants.Cyan;
                    }
                    display.StaticGraphics.AddList(graphisRect[i], null);
                }
            }
            display.AutoFit = true;
            GC.Collect();
        }


        /// <summary>
        /// Resets counters, queued result frames and old frames, then builds one rectangle and one
        /// empty MarkResults for each non-null mark area and counts them. It must run before
        /// CreateBuffer with rectVisible set and before results arrive, since SetResultsDisplay
        /// indexes rect directly.
        /// </summary>
        public void SetMarksPositions(OblelorRegionD[,][,] area, OblelorPointD margin)
        {
            markCount = 0;
            totalMarkNum = 0;
            resultRects.Clear();
            display.ClearResults();
            ClearMarksPositions();

            // regionWidth comes from the Y span and regionHeight from the X span because board Y
            // maps to canvas X.
            double regionWidth = MeasureRegion.Max.Y - MeasureRegion.Min.Y;
            double regionHeight = MeasureRegion.Max.X - MeasureRegion.Min.X;

            // One canvas pixel covers PixelSize × subSampling board units, e.g. 0.01 × 20 = 0.2.
            double resWidth = PixelSize * subSampling;
            double resHeight = PixelSize * subSampling;

            maxMarkRows = new int[area.GetLength(0), area.GetLength(1)];
            maxMarkColumns = new int[area.GetLength(0), area.GetLength(1)];

            if (graphisRect != null)
            {
                for (int i = 0; i < graphisRect.GetLength(0); i++)
                {
                    graphisRect[i].Clear();
                }
            }

            // Old results are cleared in place, so a caller still holding the previous array from
            // GetMarkPositions sees it emptied.
            if (results != null)
            {
                for (int i = 0; i < results.GetLength(0); i++)
                {
                    for (int j = 0; j < results.GetLength(1); j++)
                    {
                        if (results[i, j] == null)
                            continue;
                        for (int x = 0; x < results[i, j].GetLength(0); x++)
                        {
                            for (int y = 0; y < results[i, j].GetLength(1); y++)
                            {
                                if (results[i, j][x, y] == null)
                                    continue;
                                results[i, j][x, y].Clear();
                            }
                        }
                    }
                }
            }

            graphisRect = new CogGraphicCollection[area.GetLength(0)];
            rect = new CogRectangle[area.GetLength(0), area.GetLength(1)][,];
            results = new MarkResults[area.GetLength(0), area.GetLength(1)][,];

            ConcurrentBag<CogRectangle> rectFrameBag = new ConcurrentBag<CogRectangle>();

            // Each iteration writes only row i of the per-row arrays, so rows can be built in
            // parallel; the shared counter uses Interlocked and frames go into a ConcurrentBag.
            Parallel.For(0, area.GetLength(0),
                new ParallelOptions { MaxDegreeOfParallelism = 5 }, 
                i =>
            {
                graphisRect[i] = new CogGraphicCollection();
                for (int j = 0; j < area.GetLength(1); j++)
                {
                    if (area[i, j] == null)
                        continue;
                    // Empty align cells are skipped, leaving their sizes at zero and their rect
                    // entry null, which the mouse handler checks for.
                    maxMarkRows[i, j] = area[i, j].GetLength(0);
                    maxMarkColumns[i, j] = area[i, j].GetLength(1);
                    results[i, j] = new MarkResults[maxMarkRows[i, j], maxMarkColumns[i, j]];
                    rect[i, j] = new CogRectangle[maxMarkRows[i, j], maxMarkColumns[i, j]];
                    for (int x = 0; x < area[i, j].GetLength(0); x++)
                    {
                        for (int y = 0; y < area[i, j].GetLength(1); y++)
                        {
                            if (area[i, j][x, y] == null)
                                continue;
                            results[i, j][x, y] = new MarkResults();
                            // The frame is the area widened by margin on both sides, measured back
                            // from the region maximum, so the canvas is mirrored. With Y from 0 to
                            // 100, Max.Y 50 and margin 1, yOffset is 100 − 51 = 49 and canvas X is
                            // 49 / 0.2 = 245; an area Y span of 2 gives width (2 + 2) / 0.2 = 20.
                            double yBuffer = (area[i, j][x, y].Max.Y + margin.Y) - (area[i, j][x, y].Min.Y - margin.Y);
                            double xBuffer = (area[i, j][x, y].Max.X + margin.X) - (area[i, j][x, y].Min.X - margin.X);
                            double yOffset = regionWidth - (area[i, j][x, y].Max.Y + margin.Y - MeasureRegion.Min.Y);
                            double xOffset = regionHeight - (area[i, j][x, y].Max.X + margin.X - MeasureRegion.Min.X);
                            rect[i, j][x, y] = new CogRectangle();
                            rect[i, j][x, y].Color = CogColorConstants.Cyan;
                            rect[i, j][x, y].SetXYWidthHeight(yOffset / resWidth, xOffset / resHeight, yBuffer / resWidth, xBuffer / resHeight);
                            graphisRect[i].Add(rect[i, j][x, y]);
                            rectFrameBag.Add(rect[i, j][x, y]);
                            Interlocked.Increment(ref totalMarkNum);
                        }
                    }
                }
            });
            
            // Frames are drawn in about twenty batches: 44 marks give a batch size of ceil(44 /
            // 20) = 3.
            rectVisibleCount = (int)Math.Ceiling((double)totalMarkNum / 20);
            rectFrameList = null;
            // CopyTo overwrites every placeholder with the bag's rectangles, so the list ends up
            // holding the same objects as rect.
            rectFrameList = new CogRectangle[rectFrameBag.Count];
            for (int i = 0; i < rectFrameBag.Count; i++)
            {
                rectFrameList[i] = new CogRectangle();
            }
            rectFrameBag.CopyTo(rectFrameList, 0);
            Console.WriteLine("SetMarksPositions End");
        }

        /// <summary>
        /// バックパターン用の画像領域の作成
        /// </summary>
        /// <param name="area"></param>
        public void CreateBackDisplay(OblelorRegionD[,][,] area)
        {
            // Clears the click selection, replaces every kept-mark display with a new empty one,
            // resizes the array when BackDisplayNum has changed, and recomputes the mark grid
            // sizes from area. Changes from the numeric box take effect only here.
            saveAlignRow.Clear();
            saveAlignColumn.Clear();
            saveMarkRow.Clear();
            saveMarkColumn.Clear();
            if (backDisplay != null)
            {
                for (int i = 0; i < backDisplay.GetLength(0); i++)
                {
                    if (backDisplay[i] != null)
                    {
                        backDisplay[i].Dispose();
                        backDisplay[i] = null;
                    }
                }
            }
            GC.Collect();
            if (backDisplay.GetLength(0) != BackDisplayNum)
            {
                backDisplay = new MarkDisplay[BackDisplayNum];
            }
            // Every slot was nulled above, so this loop creates a display in each one.
            for (int j = 0; j < backDisplay.GetLength(0); j++)
            {
                if (backDisplay[j] != null)
                {
                    continue;
                }
                else
                {
                    backDisplay[j] = new MarkDisplay();
                }
            }
            maxMarkRows = new int[area.GetLength(0), area.GetLength(1)];
            maxMarkColumns = new int[area.GetLength(0), area.GetLength(1)];
            for (int i = 0; i < area.GetLength(0); i++)
            {
                for (int j = 0; j < area.GetLength(1); j++)
                {
                    if (area[i, j] == null)
                        continue;
                    maxMarkRows[i, j] = area[i, j].GetLength(0);
                    maxMarkColumns[i, j] = area[i, j].GetLength(1);
                }
            }
        }

        /// <summary>
        /// パターンエリアをクリアする
        /// </summary>
        private void ClearMarksPositions()
        {
            // Drops references to the previous frames and forgets all kept displays by replacing
            // the dictionary. Before the first SetMarksPositions, rect is its initial 150×150 grid
            // of null entries, so the loops just skip.
            if (rectFrameList != null)
            {
                int length = rectFrameList.Length;
                for (int i = 0; i < length; i++)
                {
                    rectFrameList[i] = null;
                }
            }

            Parallel.For(0, rect.GetLength(0),
                new ParallelOptions { MaxDegreeOfParallelism = 3 },
                i =>
                {
                    for (int j = 0; j < rect.GetLength(1); j++)
                    {
                        if (rect[i, j] == null)
                            continue;
                        for (int x = 0; x < rect[i, j].GetLength(0); x++)
                        {
                            for (int y = 0; y < rect[i, j].GetLength(1); y++)
                            {
                                rect[i, j][x, y] = null;
                            }
                        }
                    }
                });
            backDisplayInfo = new ConcurrentDictionary<string, MarkDisplay>();
        }

        /// <summary>
        ///  サーチの結果をDisplayに表示する
        /// </summary>
        /// <param name="e"></param>
        /// <param name="results"></param>
        public void SetResultsDisplay(
            SearchCapturedEvent e, 
            MarkResults results)
        {
            // An empty result turns the frame red; a non-empty one turns it green unless it is
            // already red, so a mark that failed once stays red. The event's indices must name an
            // existing frame.
            if (results.Count == 0)
            {
                rect[e.AlignRow, e.AlignColumn][e.MarkRow, e.MarkColumn].Color = CogColorConstants.Red;
            }
            else
            {
                if (rect[e.AlignRow, e.AlignColumn][e.MarkRow, e.MarkColumn].Color != CogColorConstants.Red)
                    rect[e.AlignRow, e.AlignColumn][e.MarkRow, e.MarkColumn].Color = CogColorConstants.Green;
            }
            // The frame is queued and handed to the display when the batch reaches
            // rectVisibleCount; the last mark flushes the rest. With 44 marks and batches of 3,
            // fourteen full batches cover 42 and the 44th result flushes the final two.
            resultRects.Add(rect[e.AlignRow, e.AlignColumn][e.MarkRow, e.MarkColumn]);
            ++markCount;

            if (resultRects.Count == rectVisibleCount)
            {
                display.StaticGraphics.AddList(resultRects, null);
                resultRects.Clear();
            }
            else
            {
                if (markCount == totalMarkNum)
                {
                    display.StaticGraphics.AddList(resultRects, null);
                    resultRects.Clear();
                }
            }
        }

        /// <summary>
        /// 各センサーカメラの画像を配置場所を決定して基盤イメージに貼り付ける
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="scanNo"></param>
        /// <param name="shotNo"></param>
        /// <param name="maxShot"></param>
        /// <param name="image"></param>
        /// <param name="measureMargin"></param>
        /// <param name="captureEnable"></param>
        /// <param name="captureOffset"></param>
        /// <param name="reciprocatingMotion"></param>
        public void AddShotImage(
            int ch,   // カメラの番号(0スタート)
            int scanNo,   // 撮像ナンバー(0スタート)
            int shotNo,   // 1Scan内のシャッター回数
            int maxShot,
            ICogImage image, 
            double measureMargin, 
            bool[,] captureEnable, 
            OblelorXYD captureOffset, 
            bool reciprocatingMotion)
        {
            // 最も遠いカメラから2mmの位置に(後退運動の場合)、もしくは1mmの位置(前進運動の場合)に画像の左下端がくるように配置
            double baseLeft;
            double rawMarkLeft;

            // Centres the camera row over the board, and rawMarkLeft then subtracts the strip
            // width, this camera's offset and this scan's offset. With BoardSizeY 300, CameraPitch
            // 50, CameraNum 4, LineScanWidth 60 and LineScanPitch 40, baseLeft is 300 + (220 −
            // 300) / 2 = 260; for ch 1, scanNo 2 and zero offset, rawMarkLeft is 260 − 60 − 130 =
            // 70, i.e. 7000 raw pixels at 0.01 and canvas X 350.
            baseLeft = BoardSizeY + (CameraPitch * CameraNum + (LineScanWidth - LineScanPitch) - BoardSizeY) / 2;
            rawMarkLeft = baseLeft - LineScanWidth - (CameraPitch * ch + LineScanPitch * scanNo) - captureOffset.Y;

            rawMarkLeft = rawMarkLeft / PixelSize;

            // In back-and-forth scanning odd scans run the other way, so their image is turned
            // 180°; the identity transform and root space "@" make the turned image placed by its
            // own pixel coordinates.
            if (reciprocatingMotion)
            {
                if ((scanNo & 1) != 0)
                {
                    CogIPOneImageFlipRotate intoCogIPOneImageFlipRotate =
                        new CogIPOneImageFlipRotate
                        {
                            OperationInPixelSpace = CogIPOneImageFlipRotateOperationConstants.FlipAndRotate180Deg
                        };

                    image = intoCogIPOneImageFlipRotate.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBox, null);

                    image.PixelFromRootTransform = new CogTransform2DLinear();
                    image.SelectedSpaceName = "@";
                }
            }
            CogIPOneImageSubSampler intoCogIPOneImageSubSampler =
                new CogIPOneImageSubSampler
                {
                    SampleX = subSampling,
                    SampleY = subSampling
                };
            // Shrinks the shot by subSampling in both axes before it is pasted.
            CogImage8Grey markImage = (CogImage8Grey)intoCogIPOneImageSubSampler.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBox, null);
            //今回の仕様では、画像の上下左右の情報をのこした方が確認しやすい->CogCopyRegionToolで、中央を指定して繋げていく
            double overlapMargin = (0.0166 / 2) / PixelSize / subSampling;

            // Forward shots stack downward from the top, shifted by the margin term (measureMargin
            // − captureOffset.X) in canvas pixels; odd scans in back-and-forth mode stack upward
            // from the bottom and add overlapMargin. With shot height 100, margin term 5 and
            // canvas height 1000, forward shot 2 starts at 195 and reversed shot 0 at about
            // 905.04.
            double markTop;
            if (reciprocatingMotion)
            {
                if ((scanNo & 1) == 0)
                {
                    markTop = markImage.Height * shotNo - (measureMargin - captureOffset.X) / PixelSize / subSampling; // 2millimeter 得体の知れない定数
                }
                else
                {
                    markTop = imageBuffer.DestinationImage.Height - markImage.Height - markImage.Height * shotNo + overlapMargin + (measureMargin - captureOffset.X) / PixelSize / subSampling; // 2millimeter 得体の知れない定数
                }
            }
            else
            {
                markTop = markImage.Height * shotNo - (measureMargin - captureOffset.X) / PixelSize / subSampling; // 2millimeter 得体の知れない定数
            }
            // The lock serializes use of the shared imageBuffer among callers locking on display.
            // Invoke blocks until the UI thread has taken the new output, so the lock is held
            // until then.
            lock (display)
            {
                imageBuffer.InputImage = markImage;
                imageBuffer.RunParams.DestinationImageAlignmentX = Math.Floor(rawMarkLeft / subSampling);
                imageBuffer.RunParams.DestinationImageAlignmentY = markTop;
                imageBuffer.Run();

                MethodInvoker imageReplace = new MethodInvoker(delegate
                {
                    display.Image = imageBuffer.OutputImage;
                }
                );
                this.Invoke(imageReplace);
            }
        }

        /// <summary>
        /// Runs on the UI thread, calling itself through Invoke otherwise. With BackDispAllmark
        /// every mark is kept in arrival order at slot resultCount + errorCount; otherwise only
        /// calls with alignResult false are kept, at slot errorCount. Once the index reaches the
        /// slot count the mark is dropped, e.g. with 10 slots the eleventh kept candidate is not
        /// stored.
        /// </summary>
        public void SetResults(MarkMeasure markMeasure, int ch, SearchCapturedEvent e, int resultCount, int errorCount, bool alignResult)
        {
            if (this.InvokeRequired)
            {
                Action act = () => SetResults(markMeasure, ch, e, resultCount, errorCount, alignResult);
                this.Invoke(act);
            }
            else
            {
                try
                {
                    int x;

                    if (BackDispAllmark)
                    {
                        if (resultCount + errorCount >= backDisplay.GetLength(0))
                        {
                            return;
                        }
                        x = resultCount + errorCount;
                    }
                    else
                    {
                        if (errorCount >= backDisplay.GetLength(0) || alignResult)
                        {
                            return;
                        }
                        x = errorCount;
                    }
                    backDisplay[x].Image = e.OutputImage;
                    backDisplay[x].Shapes = markMeasure.DispShapes;
                    backDisplay[x].AddResult(markMeasure.Results, markMeasure.Records);
                    backDisplay[x].Results = markMeasure.Results;
                    try
                    {
                        // Draws the result kinds Zero, One and Two; a failure is rethrown with the
                        // original message and stack trace in its text.
                        backDisplay[x].DisplayResults((int)MarkDisplay.DisplayResult.Zero | (int)MarkDisplay.DisplayResult.One | (int)MarkDisplay.DisplayResult.Two);
                    }
                    catch (Exception er)
                    {
                        throw new Exception("DisplayResults error, " + er.Message + Environment.NewLine + er.StackTrace);
                    }

                    // Same key form as the mouse and closing handlers use; TryAdd keeps the first
                    // display stored for a key.
                    string key = e.AlignRow.ToString() + "," + e.AlignColumn.ToString() + ","
                        + e.MarkRow.ToString() + "," + e.MarkColumn.ToString();
                    backDisplayInfo.TryAdd(key, backDisplay[x]);
                }
                catch (Exception er)
                {
                    throw er;
                }
            }
        }



        private readonly MarkDisplayForm markEdit = new MarkDisplayForm();

        /// <summary>
        /// 位置情報を設定したら、イメージ上に表示する。もし、位置情報からマウスの位置情報が登録されたら
        /// 位置情報をもとにどの位置情報が修正されたか解析し、位置情報を修正する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MarkViewerLS_MouseDown(object sender, MouseEventArgs e)
        {
            // Does nothing until SetMarksPositions has built the frame list.
            if (rectFrameList == null)
                return;

            // Maps the mouse point from display coordinates into the image space the frames are
            // drawn in, so it can be compared with frame bounds.
            CogTransform2DLinear transform = (CogTransform2DLinear)display.GetTransform(".", "*");

            double mouceX, mouceY;
            transform.MapPoint(e.X, e.Y, out mouceX, out mouceY);

            // First pass: find a frame containing the point, find its grid indices by matching
            // centres against rect, and if a display was kept for that mark, load the editor with
            // its indices, model size, times, image, shapes and results, show or raise it, and
            // stop.
            for (int index = 0; index < rectFrameList.Length; index++)
            {
                if(rectFrameList[index] == null)
                {
                    continue; 
                }
                if (mouceX < rectFrameList[index].X || mouceX > (rectFrameList[index].X + rectFrameList[index].Width)
                    || mouceY < rectFrameList[index].Y || mouceY > (rectFrameList[index].Y + rectFrameList[index].Height))
                {
                    continue;
                }

                for (int i = 0; i < MaxAlignRows; ++i)
                {
                    for (int j = 0; j < MaxAlignColumns; ++j)
                    {
                        if (rect[i, j] == null)
                            continue;
                        for (int x = 0; x < maxMarkRows[i, j]; ++x)
                        {
                            for (int y = 0; y < maxMarkColumns[i, j]; ++y)
                            {
                                if (rect[i, j][x, y] == null)
                                    continue;
                                if (rectFrameList[index].CenterX != rect[i, j][x, y].CenterX || rectFrameList[index].CenterY != rect[i, j][x, y].CenterY)
                                {
                                    continue;
                                }
                                string key = i + "," + j + "," + x + "," + y;
                                if (!backDisplayInfo.ContainsKey(key))
                                {
                                    // Without a kept display only the innermost loop ends; the
                                    // search goes on and, finding nothing to open, falls through
                                    // to the selection pass.
                                    break;
                                }
                                // Results (位置情報)の更新準備
                                markEdit.RowNo = i;
                                markEdit.ColumnNo = j;
                                markEdit.MarkRowNo = x;
                                markEdit.MarkColumnNo = y;

                                // fiducialSize (基準マークの大きさ)の取得
                                markEdit.SetModelSize(backDisplayInfo[key].ModelSize);

                                // captureTime (撮像時間)
                                markEdit.CaptureTime = backDisplayInfo[key].CaptureTime;
                                // searchTime (サーチ時間)
                                markEdit.SearchTime = backDisplayInfo[key].SearchTime;

                                markEdit.Image = backDisplayInfo[key].Image;

                                // CogShape, CogResultの設定
                                markEdit.SetResults(backDisplayInfo[key].Shapes, backDisplayInfo[key].Results);
                                markEdit.Text = "Mark Editor (Row = " + i + ", Column = " + j + ")";
                                markEdit.EditEnable = true;
                                if (!markEdit.Visible)
                                {
                                    markEdit.Show();
                                }
                                else
                                {
                                    markEdit.BringToFront();
                                }
                                return;
                            }
                        }
                    }
                }
            }
            // Second pass: a cyan frame turns red and its indices are appended to the save lists
            // while they hold no more entries than there are slots; a red frame, whether marked by
            // a click or a failed search, turns cyan and its indices are removed. Frames of other
            // colours are left unchanged.
            for (int index = 0; index < rectFrameList.Length; index++)
            {
                if (rectFrameList[index] == null)
                    continue;
                if (mouceX < rectFrameList[index].X || mouceX > (rectFrameList[index].X + rectFrameList[index].Width)
                    || mouceY < rectFrameList[index].Y || mouceY > (rectFrameList[index].Y + rectFrameList[index].Height))
                {
                    continue;
                }

                for (int i = 0; i < MaxAlignRows; ++i)
                {
                    for (int j = 0; j < MaxAlignColumns; ++j)
                    {
                        if (rect[i, j] == null)
                            continue;
                        for (int x = 0; x < maxMarkRows[i, j]; ++x)
                        {
                            for (int y = 0; y < maxMarkColumns[i, j]; ++y)
                            {
                                if (rect[i, j][x, y] == null
                                    || rectFrameList[index].CenterX != rect[i, j][x, y].CenterX
                                    || rectFrameList[index].CenterY != rect[i, j][x, y].CenterY)
                                {
                                    continue;
                                }
                                if (rectFrameList[index].Color == CogColorConstants.Cyan && saveAlignRow.Count <= backDisplay.GetLength(0))
                                {
                                    rectFrameList[index].Color = CogColorConstants.Red;
                                    display.StaticGraphics.Add(rectFrameList[index], null);
                                    saveAlignRow.Add(i);
                                    saveAlignColumn.Add(j);
                                    saveMarkRow.Add(x);
                                    saveMarkColumn.Add(y);
                                }
                                else if (rectFrameList[index].Color == CogColorConstants.Red)
                                {
                                    rectFrameList[index].Color = CogColorConstants.Cyan;
                                    display.StaticGraphics.Add(rectFrameList[index], null);
                                    for (int count = 0; count < saveAlignRow.Count; ++count)
                                    {
                                        if (!saveAlignRow[count].Equals(i) || !saveAlignColumn[count].Equals(j) || !saveMarkRow[count].Equals(x) || !saveMarkColumn[count].Equals(y))
                                        {
                                            continue;
                                        }
                                        saveAlignRow.RemoveAt(count);
                                        saveAlignColumn.RemoveAt(count);
                                        saveMarkRow.RemoveAt(count);
                                        saveMarkColumn.RemoveAt(count);

                                    }
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フォームを閉じるときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispForm_Closing(object sender, EventArgs e)
        {
            // Acts only when the editor reports changes. The key must still be in backDisplayInfo
            // because the indexer throws otherwise; the editor is only loaded for keys found
            // there.
            if (!markEdit.Updated)
                return;

            int alignRow = markEdit.RowNo;
            int alignColumn = markEdit.ColumnNo;
            int markRow = markEdit.MarkRowNo;
            int markColumn = markEdit.MarkColumnNo;
            string key = alignRow + "," + alignColumn + "," + markRow + "," + markColumn;
            backDisplayInfo[key].ClearResults();
            backDisplayInfo[key].Results = markEdit.AllResults; // captureTime,searchTime　は領域保存の際に登録済み
            backDisplayInfo[key].Shapes = markEdit.AllShapes;
            backDisplayInfo[key].DisplayResults((int)MarkDisplay.DisplayResult.Zero | (int)MarkDisplay.DisplayResult.One | (int)MarkDisplay.DisplayResult.Two);
            // The mark's result slot is rebuilt from scratch and keeps only results that are
            // neither ScaleError nor ScoreError.
            results[alignRow, alignColumn][markRow, markColumn] = new MarkResults();
            for (int i = 0; i < markEdit.AllResults.Count; i++)
            {
                if ((markEdit.AllResults[i].Type != MarkResult.AlignType.ScaleError) && (markEdit.AllResults[i].Type != MarkResult.AlignType.ScoreError)) // no error
                    results[alignRow, alignColumn][markRow, markColumn].Add(markEdit.AllResults[i]);
            }
            // Recolours the edited mark's frame: red if no usable result remains, magenta
            // otherwise, setting edited marks apart from green ones.
            for (int index = 0; index < rectFrameList.Length; index++)
            {
                if (rectFrameList[index] == null)
                    continue;
                if (rectFrameList[index].CenterX != rect[alignRow, alignColumn][markRow, markColumn].CenterX
                    || rectFrameList[index].CenterY != rect[alignRow, alignColumn][markRow, markColumn].CenterY)
                {
                    continue;
                }
                if (results[alignRow, alignColumn][markRow, markColumn].Count == 0)
                {
                    rectFrameList[index].Color = CogColorConstants.Red;
                    display.StaticGraphics.Add(rectFrameList[index], null);
                }
                else
                {
                    rectFrameList[index].Color = CogColorConstants.Magenta;
                    display.StaticGraphics.Add(rectFrameList[index], null);
                }

                return;
            }

        }

        /// <summary>
        /// Returns the field itself, not a copy; the next SetMarksPositions clears its entries and
        /// replaces it, so a reference taken earlier stops receiving results.
        /// </summary>
        public MarkResults[,][,] GetMarkPositions()
        {
            return results;
        }

        /// <summary>
        /// Clears every kept display's image and forgets every key, so later clicks toggle
        /// selection instead of opening the editor.
        /// </summary>
        public void ClearBackDisp()
        {
            if (backDisplay == null)
            {
                return;
            }
            for (int x = 0; x < backDisplay.GetLength(0); x++)
            {
                if (backDisplay[x] == null)
                {
                    continue;
                }
                else
                {
                    backDisplay[x].ClearImage();
                    backDisplayInfo.Clear();
                }
            }
        }

        /// <summary>
        /// Forwards to the editor, but the mouse handler sets the editor's EditEnable to true
        /// whenever it opens a mark, overriding this value.
        /// </summary>
        public bool EditEnable
        {
            set
            {
                markEdit.EditEnable = value;
            }
        }

        /// <summary>
        /// Chooses between keeping every mark and keeping only failed alignments in SetResults.
        /// </summary>
        private void backDisplayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BackDispAllmark = backDisplayCheckBox.Checked;
        }

        /// <summary>
        /// backDisplay is resized only by the next CreateBackDisplay; until then SetResults keeps
        /// using the old slot count.
        /// </summary>
        private void markViewNumUpDown_ValueChanged(object sender, EventArgs e)
        {
            BackDisplayNum = (int)markViewNumUpDown.Value;
        }

        public void MarkViewNumUpDownEnable(bool enable)
        {
            markViewNumUpDown.Enabled = enable;
        }
    }
}
