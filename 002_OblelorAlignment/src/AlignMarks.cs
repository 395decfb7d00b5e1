/*
 * Turns camera mark detections into calibrated mark positions laid out on grids. Callers first
 * record each camera's detections per view with Add or AddScanResults, in the order of that
 * camera's CameraViewInfo list. They then call one of the Make methods, which walk the view list
 * and the result list in step using one shared counter. An empty view with a non-zero AveX is a
 * reference view: an accepted pair of them updates that camera's CameraSight and CameraScale
 * objects, which later mark views of the camera use to correct, place and calibrate each
 * detection. Results go to MarkResults and MarkPositions, and a log goes to Messages;
 * transformMatrix levels and re-origins a point grid.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Oblelor.McLibs;
using Oblelor.VisionControls;
using Oblelor.CommonControls;

namespace Oblelor.Alignment
{
    public class AlignMarks
    {
        /// <summary>
        /// Sets the order in which AddScanResults stores a scan's views. Forward keeps the given
        /// order and Backward reverses it. Both decides by scan number: even scans keep the order
        /// and odd scans reverse it.
        /// </summary>
        public enum ScanMethod {Forward, Backward, Both }
        private const int MAX_ROWS = 150;
        private const int MAX_COLUMNS = 150;
        /// <summary>
        /// Counts the instances constructed in the process. Each constructor call takes the current
        /// value as its objectNo and then increments it, so the first instance gets 0.
        /// </summary>
        private static int objectCount = 0;
        /// <summary>
        /// Instance number put into every "AlignResult" log line, so that lines written by several
        /// AlignMarks objects in one log can be told apart.
        /// </summary>
        private int objectNo = 0;
        /// <summary>
        /// Per-camera scale objects: A1 serves channel 0, A2 channel 1, A3 channel 2, and A4
        /// channel 3 and any higher channel. The Make methods assign Offset before each
        /// SetCameraPosition call and read CamOrigin[ch] for the log. These objects keep their
        /// state between calls, and Clear does not reset them.
        /// </summary>
        public CameraScale A1CameraScale = new CameraScale();
        public CameraScale A2CameraScale = new CameraScale();
        public CameraScale A3CameraScale = new CameraScale();
        public CameraScale A4CameraScale = new CameraScale();
        /// <summary>
        /// Per-camera calibration objects, each built with its own channel index. Every stored mark
        /// result passes through Calibrate. The MasterGlass methods also take their grid size from
        /// Offset's two dimensions, and the overlap variant reads PitchY.
        /// </summary>
        public AlignCoordinates A1Coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 0, 125.0);
        public AlignCoordinates A2Coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
        public AlignCoordinates A3Coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 2, 125.0);
        public AlignCoordinates A4Coordinates = new AlignCoordinates(AlignMachineType.DXP3512, 3, 125.0);
        /// <summary>
        /// Log text. Every Make method builds it in a StringBuilder and assigns it only at the very
        /// end, so when one of them throws, Messages keeps the previous run's text. transformMatrix
        /// appends to it and Clear empties it.
        /// </summary>
        public string Messages;
        /// <summary>
        /// Per-camera sight objects, private to this class. createSlope is called on them for an
        /// accepted reference pair, and correct is applied to every detection afterwards. A
        /// camera's mark views therefore use whatever state its most recent accepted pair left,
        /// even if that pair came from an earlier call.
        /// </summary>
        private CameraSight a1Sight = new CameraSight();
        private CameraSight a2Sight = new CameraSight();
        private CameraSight a3Sight = new CameraSight();
        private CameraSight a4Sight = new CameraSight();

        // Result Data
        private List<MarkResults> a1Result = new List<MarkResults>();
        /// <summary>
        /// With a1Result above, there is one list per camera, holding one MarkResults per captured
        /// view in capture order. Add, AddScanResults and the manual substitution in
        /// MakeAlignResults write these lists; the Make methods read them by position against the
        /// camera's view list.
        /// </summary>
        private List<MarkResults> a2Result = new List<MarkResults>();
        private List<MarkResults> a3Result = new List<MarkResults>();
        private List<MarkResults> a4Result = new List<MarkResults>();

        // MarkPosition
        public OblelorPointD[,][,] MarkPositions = null;

        // Correction the position of the cross to the following mark
        public OblelorPointD[,] CorrectionCenter = null;

        // Mark Results
        public MarkResults[,][,] MarkResults = null;

        // Debug
        public bool Debug = false;

        /// <summary>
        /// Only takes the next instance number; every other field is set by its initializer.
        /// </summary>
        public AlignMarks()
        {
            objectNo = objectCount++;
        }
        #region Methods

        /// <summary>
        /// Empties the four per-camera result lists, drops the MarkResults grid and clears
        /// Messages, ready for a new round of Add calls. MarkPositions, CorrectionCenter, the
        /// scale, coordinate and sight objects and the Debug flag keep their values.
        /// </summary>
        public void Clear()
        {
            a1Result.Clear();
            a2Result.Clear();
            a3Result.Clear();
            a4Result.Clear();
            MarkResults = null;
            Messages = "";
        }

        /// <summary>
        /// Stores one view's detections for a channel. Channels 0, 1 and 2 select A1 to A3; every
        /// other value, negatives included, selects A4. A new list is appended and each result is
        /// rebuilt through the MarkResult constructor, so the stored entry is a separate list from
        /// the caller's. Call this once per view, in the order of that camera's view list, because
        /// the Make methods match results to views by position.
        /// </summary>
        public void Add(int ch, MarkResults results)
        {
            List<MarkResults> r;
            switch (ch)
            {
                case 0:
                    { r = a1Result; break; }
                case 1:
                    { r = a2Result; break; }
                case 2:
                    { r = a3Result; break; }
                default:
                    { r = a4Result; break; }
            }

            // The new list becomes the last entry, so r[r.Count - 1] in the loop always addresses
            // it.
            r.Add(new MarkResults());
            for (int i = 0; i < results.Count; i++)
            {
                r[r.Count - 1].Add(new MarkResult(results[i]));
            }
        }
        /// <summary>
        /// Appends a whole scan's views for one channel, using the same channel mapping as Add.
        /// Each view gets a new list, and method chooses the source order. Example with three
        /// views: Backward stores views 2, 1, 0; Both with scan 3 also stores 2, 1, 0, while scan 4
        /// stores 0, 1, 2. The stored order has to follow the camera's CameraViewInfo list, because
        /// the Make methods pair results and views by position.
        /// </summary>
        public void AddScanResults(int ch, List<MarkResults> results, int scan, ScanMethod method)
        {
            List<MarkResults> a;
            switch (ch)
            {
                case 0:
                    { a = a1Result; break; }
                case 1:
                    { a = a2Result; break; }
                case 2:
                    { a = a3Result; break; }
                default:
                    { a = a4Result; break; }
            }

            for (int i = 0; i < results.Count; i++)
            {
                a.Add(new MarkResults());
                int index;
                switch (method)
                {
                    case ScanMethod.Forward: { index = i; break; }
                    case ScanMethod.Backward: { index = results.Count - 1 - i; break; }
                    default:
                        {
                            // Here scan parity decides. A negative odd scan gives -1 for scan % 2,
                            // which is not 0, so it also takes the reversed branch.
                            if (scan % 2 == 0) { index = i; } else { index = results.Count - 1 - i; }
                            break;
                        }
                }
                // The source view is read through the mapped index, while the target is always the
                // list just appended at a.Count - 1.
                for (int j = 0; j < results[index].Count; j++)
                {
                    a[a.Count - 1].Add(new MarkResult(results[index][j]));
                }
            }
        }

        /// <summary>
        /// Builds the full block grid for an alignment run. It sizes MarkPositions,
        /// CorrectionCenter and MarkResults from order. Then, per camera, it substitutes manual
        /// results, walks the views to set the camera scale and store calibrated mark results.
        /// Finally it fills empty marks from a matching neighbour block. manual is indexed by each
        /// mark view's ViewRowNo and ViewColNo. offset supplies one camera scale offset per
        /// accepted reference view and may be null.
        /// </summary>
        public void MakeAlignResults(AlignOrder order, MarkResults[,] manual, List<OblelorPointD> offset)
        {
            // Log buffer; its text reaches Messages only if the whole method finishes.
            StringBuilder sb = new StringBuilder(1024 * 1024);

            sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
            sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
            sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
            sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
            sb.AppendLine("A1 Result Count = " + a1Result.Count);
            sb.AppendLine("A2 Result Count = " + a2Result.Count);
            sb.AppendLine("A3 Result Count = " + a3Result.Count);
            sb.AppendLine("A4 Result Count = " + a4Result.Count);

            // Only the X component is bounded, and only from above: X = 0.06 throws, while X =
            // -0.3 or any Y value passes. The check runs before any grid is replaced, so a
            // rejected offset leaves the previous grids untouched.
            if (offset != null)
            {
                sb.AppendLine("Camera Scale Offset Count = " + offset.Count);
                for (int i = 0; i < offset.Count; i++)
                {
                    if (0.05 < offset[i].X)
                    {
                        throw new Exception("Camera Scale Offset X(n = " + i + ") is too Large, X = " + offset[i].X);
                    }
                }
            }

            // The outer arrays hold one entry per alignment block, and each block gets an inner
            // grid of its own size. A block whose order.MarkPosition is null stays null in all
            // three arrays. Inside a block, only cells with an order position get a copied
            // position and an empty result list, so later code can add results only to cells the
            // order defines.
            MarkPositions = new OblelorPointD[order.RowCount, order.ColumnCount][,];
            CorrectionCenter = new OblelorPointD[order.RowCount, order.ColumnCount];
            MarkResults = new Oblelor.VisionControls.MarkResults[order.RowCount, order.ColumnCount][,];
            for (int rowNo = 0; rowNo < order.RowCount; rowNo++)
            {
                for (int colNo = 0; colNo < order.ColumnCount; colNo++)
                {
                    if (order.MarkPosition[rowNo, colNo] == null) { continue; }
                    int rLength = order.MarkPosition[rowNo, colNo].GetLength(0);
                    int cLength = order.MarkPosition[rowNo, colNo].GetLength(1);

                    MarkPositions[rowNo, colNo] = new OblelorPointD[rLength, cLength];

                    // CorrectionCenter is copied only where the order has one; every other entry
                    // stays null.
                    if (order.CorrectionCenter[rowNo, colNo] != null)
                    {
                        CorrectionCenter[rowNo, colNo] = new OblelorPointD(order.CorrectionCenter[rowNo, colNo]);
                    }
                    MarkResults[rowNo, colNo] = new Oblelor.VisionControls.MarkResults[rLength, cLength];
                    for (int r = 0; r < rLength; r++)
                    {
                        for (int c = 0; c < cLength; c++)
                        {
                            if (order.MarkPosition[rowNo, colNo][r, c] == null) { continue; }

                            MarkPositions[rowNo, colNo][r, c] = new OblelorPointD(order.MarkPosition[rowNo, colNo][r, c]);
                            MarkResults[rowNo, colNo][r, c] = new Oblelor.VisionControls.MarkResults();
                        }
                    }
                }
            }
            // Channels above 2 all fall to the default case. With CameraCount above 4, each extra
            // channel runs the A4 views and results again.
            for (int ch = 0; ch < order.CameraCount; ch++)
            {
                CameraScale cameraScale;
                CameraSight sight;
                AlignCoordinates coordinates;
                List<CameraViewInfo> xy;
                List<MarkResults> results;
                switch (ch)
                {
                    case 0:
                        { cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result; break; }
                    case 1:
                        { cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result; break; }
                    case 2:
                        { cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result; break; }
                    default:
                        { cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result; break; }
                }

                // Rejects a result list that is longer than the view list; a shorter one is not
                // rejected here.
                if (xy.Count < results.Count)
                {
                    throw new Exception("Cannot Make Alignment Position, Bad Alignment Result Count(ch = " + ch + ", measure count = " + xy.Count + ", result count = " + results.Count + ")");
                }

                // resultCount indexes results and advances by the number of result entries each
                // view consumes. cameraCount counts accepted reference views and indexes offset.
                // Both restart for every camera, so each camera reads offset from its first entry
                // again.
                int resultCount = 0;
                int cameraCount = 0;

                // This first pass only substitutes manual results. It advances resultCount exactly
                // as the second pass will, so each mark view's entry is found at the same
                // position. A lone reference view consumes one entry; an empty view with AveX 0
                // consumes none.
                for (int count = 0; count < xy.Count; count++)
                {
                    // Two reference views in a row (no marks, AveX not zero) form one scale pair
                    // and use two results. The check reads xy[count + 1], so a reference view must
                    // never be the last entry.
                    if (xy[count].Count == 0 && (xy[count].AveX != 0) 
                        && xy[count + 1].Count == 0 && (xy[count + 1].AveX != 0))
                    {
                        count++;
                        resultCount += 2;
                    }
                    else if (xy[count].Count == 0 && (xy[count].AveX != 0))
                    {
                        resultCount++;
                    }
                    else if (0 < xy[count].Count)
                    {
                        // Manual results apply when the view's ViewRowNo and ViewColNo are below
                        // manual's bounds and that cell has entries. The detected entries are then
                        // replaced in place, so the second pass converts manual points exactly
                        // like detections. Example: manual is 3 by 4 and a view has ViewRowNo 2
                        // and ViewColNo 5; column 5 is out of range, so the detections are kept.
                        int rowN = xy[count].ViewRowNo;
                        int colN = xy[count].ViewColNo;
                        if (rowN < manual.GetLength(0) && colN < manual.GetLength(1))
                        {
                            if (0 < manual[rowN, colN].Count)
                            {
                                results[resultCount].Clear();
                                for (int i = 0; i < manual[rowN, colN].Count; i++)
                                {
                                    results[resultCount].Add(manual[rowN, colN][i]);
                                }
                            }
                        }
                        // Every mark view takes one result entry, whether or not manual results
                        // replaced it.
                        resultCount++;
                    }
                }

                // 新Align
                resultCount = 0;
                cameraCount = 0;
                // Second pass: does the actual conversion. It takes the same views as reference
                // views as the first pass, ViewRowNo -1 included, so the two result indices stay in
                // step.
                for (int count = 0; count < xy.Count; count++)
                {
                    // For a reference pair, offsetX is the planned X travel between the two views.
                    // The first detection pair, with the first view's entries in the outer loop,
                    // whose measured spacing is within 0.1 of that travel is accepted. Example:
                    // AveX 100.0 and 98.0 give offsetX 2.0; marks at (0.10, 0.20) and (2.05, 0.25)
                    // are 1.951 apart, off by 0.049, so they match. Spacing is never negative, so
                    // a pair whose second view has the larger AveX matches only if the travel is
                    // under 0.1.
                    if (xy[count].Count == 0 && xy[count].AveX != 0 && xy[count + 1].Count == 0 && xy[count + 1].AveX != 0)
                    {
                        bool setAlignCheckResult = false;
                        // measureY is taken relative to order.A1Origin for every camera.
                        double measureY = xy[count].AveY - order.A1Origin.Y;
                        double offsetX = xy[count].AveX - xy[count + 1].AveX;
                        for (int i = 0; i < results[resultCount].Count; i++)
                        {
                            for (int j = 0; j < results[resultCount + 1].Count; j++)
                            {
                                double distanse = Math.Sqrt(
                                    Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                    + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));
                                // Debug accepts the very first candidate pair regardless of
                                // spacing. Both views still need at least one detection; otherwise
                                // the loops never run and the pair throws below.
                                if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                {
                                    // createSlope is called before correct, and Offset is assigned
                                    // before SetCameraPosition, so each call sees the values set
                                    // for this pair. The offset is the camera's next entry from
                                    // offset, or zero when offset is null.
                                    sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                    sb.Append(sight.Messages);
                                    MarkResult r0 = sight.correct(results[resultCount][i]);
                                    if (offset != null)
                                    {
                                        // Throws once a camera has more accepted reference views
                                        // than there are offset entries; with two entries, the
                                        // third accepted reference view of one camera fails.
                                        if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                        cameraScale.Offset = offset[cameraCount++];
                                    }
                                    else
                                    {
                                        cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                    }
                                    cameraScale.SetCameraPosition(ch, measureY, r0);
                                    sb.Append(cameraScale.Messages);
                                    sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                    sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                    sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                        + results[resultCount][i].ToString() + ", "
                                        + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].Y.ToString("F3"));

                                    // Setting the flag and breaking out of both loops keeps only
                                    // the first match; later candidate pairs are never tried.
                                    setAlignCheckResult = true;
                                    break;
                                }
                            }
                            if (setAlignCheckResult) { break; }
                        }
                        // With no acceptable pair the whole run stops here, and Messages keeps its
                        // previous text.
                        if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                        // Skips the pair's second view and moves past both of its result entries.
                        count++;
                        resultCount += 2;
                    }
                    else if (xy[count].Count == 0 && xy[count].AveX != 0)
                    {
                        // A lone reference view recomputes no slope. It corrects only the first
                        // detected mark with the sight's current state, takes the next offset
                        // entry as a pair does, and sets the camera position from that mark. The
                        // view's result therefore needs at least one entry for the [0] read.
                        double measureY = xy[count].AveY - order.A1Origin.Y;
                        MarkResult r0 = sight.correct(results[resultCount][0]);
                        if (offset != null)
                        {
                            if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                            cameraScale.Offset = offset[cameraCount++];
                        }
                        else
                        {
                            cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                        }
                        cameraScale.SetCameraPosition(ch, measureY, r0);
                        sb.Append(cameraScale.Messages);
                        sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                        sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                            + results[resultCount][0].X.ToString("F3") + ", "
                            + results[resultCount][0].Y.ToString("F3") + ", "
                            + r0.X.ToString("F3") + ", "
                            + r0.Y.ToString("F3") + ", "
                            + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                            + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                        resultCount++;
                    }
                    else if (0 < xy[count].Count)
                    {
                        // Every mark listed in the view receives every detection of the view: with
                        // two listed marks and three detections, each of the two cells gains three
                        // calibrated results. Each detection is corrected by the sight, placed by
                        // GetMarkPosition using A1Origin.X minus the view's AveX, and then
                        // calibrated.
                        for (int i = 0; i < xy[count].Count; i++)
                        {
                            int aRow = xy[count][i].AlignRowNo;
                            int aCol = xy[count][i].AlignColNo;
                            int mRow = xy[count][i].MarkRowNo;
                            int mCol = xy[count][i].MarkColNo;
                            for (int rNo = 0; rNo < results[resultCount].Count; rNo++)
                            {
                                double offsetX = order.A1Origin.X - xy[count].AveX;
                                MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][rNo]));
                                // AlignRowNo and AlignColNo choose the block, and MarkRowNo and
                                // MarkColNo choose the cell inside it. The cell holds a list only
                                // where order.MarkPosition gave a position, because only those
                                // cells were given one above.
                                MarkResults[aRow, aCol][mRow, mCol].Add(coordinates.Calibrate(r));
                                sb.AppendLine("AlignResult " + objectNo + ", MarkResults[" + aRow + ", " + aCol + "][" + mRow + ", " + mCol + "][" + rNo + "]" + results[resultCount][rNo].ToString() + ", " + MarkResults[aRow, aCol][mRow, mCol][rNo].ToString());
                            }
                        }
                        // A mark view consumes one result entry even when it held no detections.
                        resultCount++;
                    }
                }
            }

            // Fill pass: a mark cell still without results borrows copies of the results of the
            // same physical mark in a neighbouring block. The block to the left is tried first, at
            // its last column and the same row; then the block above, at its last row and the same
            // column. A neighbour counts only when its order position equals this one exactly in
            // both X and Y.
            for (int rowNo = 0; rowNo < order.RowCount; rowNo++)
            {
                for (int colNo = 0; colNo < order.ColumnCount; colNo++)
                {
                    if (order.MarkPosition[rowNo, colNo] == null) { continue; }

                    for (int rNo = 0; rNo < order.MarkPosition[rowNo, colNo].GetLength(0); rNo++)
                    {
                        for (int cNo = 0; cNo < order.MarkPosition[rowNo, colNo].GetLength(1); cNo++)
                        {
                            if (order.MarkPosition[rowNo, colNo][rNo, cNo] == null) { continue; }
                            if (0 < MarkResults[rowNo, colNo][rNo, cNo].Count) { continue; }

                            {   // Left
                                int srcRow = 0;
                                int srcCol = 0;
                                int rr = 0;
                                int cc = 0;
                                bool alignCheckResult = false;
                                // Example: in block [0, 1], cell [2, 0] is empty. The left block
                                // [0, 0] has four columns, so its cell [2, 3] is checked, and if
                                // that order position matches, its results are copied.
                                srcRow = rowNo; srcCol = colNo - 1;
                                if ((0 <= srcCol) && (MarkResults[srcRow, srcCol] != null))
                                {
                                    rr = rNo; cc = MarkResults[srcRow, srcCol].GetLength(1) - 1;
                                    if ((0 <= cc) && (order.MarkPosition[srcRow, srcCol][rr, cc] != null)
                                        && (order.MarkPosition[rowNo, colNo][rNo, cNo].X == order.MarkPosition[srcRow, srcCol][rr, cc].X)
                                        && (order.MarkPosition[rowNo, colNo][rNo, cNo].Y == order.MarkPosition[srcRow, srcCol][rr, cc].Y))
                                    {
                                        alignCheckResult = true;
                                    }
                                }
                                // Blocks are visited row by row and left to right, so both
                                // candidate neighbours have already been handled. A neighbour
                                // filled earlier in this same pass is copied again, which carries
                                // results along a chain of shared marks.
                                if (!alignCheckResult)
                                {
                                    srcRow = rowNo - 1; srcCol = colNo;
                                    if ((0 <= srcRow) && (MarkResults[srcRow, srcCol] != null))
                                    {
                                        rr = MarkResults[srcRow, srcCol].GetLength(0) - 1; cc = cNo;
                                        if ((0 <= rr) && (order.MarkPosition[srcRow, srcCol][rr, cc] != null)
                                            && (order.MarkPosition[rowNo, colNo][rNo, cNo].X == order.MarkPosition[srcRow, srcCol][rr, cc].X)
                                            && (order.MarkPosition[rowNo, colNo][rNo, cNo].Y == order.MarkPosition[srcRow, srcCol][rr, cc].Y))
                                        {
                                            alignCheckResult = true;
                                        }
                                    }
                                }

                                // If the neighbour cell is empty as well, nothing is added and
                                // this cell stays empty.
                                if (alignCheckResult)
                                {
                                    for (int i = 0; i < MarkResults[srcRow, srcCol][rr, cc].Count; i++)
                                    {
                                        MarkResults[rowNo, colNo][rNo, cNo].Add(new MarkResult(MarkResults[srcRow, srcCol][rr, cc][i]));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Messages = sb.ToString();
        }

        /// <summary>
        /// Builds a single-block result for a measurement run across all cameras; only block [0, 0]
        /// exists, sized like order.MarkPosition[0, 0]. Each mark view stores only its first
        /// detection, calibrated, in the cell named by its first mark's MarkRowNo and MarkColNo.
        /// That cell's position is the view centre (AveX, AveY). Cells without a detection stay
        /// null in both arrays, and CorrectionCenter is not touched.
        /// </summary>
        public void MakeMeasurementResults(AlignOrder order, List<OblelorPointD> offset)
        {
            StringBuilder sb = new StringBuilder(1024 * 1024);

            sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
            sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
            sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
            sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
            sb.AppendLine("A1 Result Count = " + a1Result.Count);
            sb.AppendLine("A2 Result Count = " + a2Result.Count);
            sb.AppendLine("A3 Result Count = " + a3Result.Count);
            sb.AppendLine("A4 Result Count = " + a4Result.Count);

            if (offset != null)
            {
                sb.AppendLine("Camera Scale Offset Count = " + offset.Count);
                for (int i = 0; i < offset.Count; i++)
                {
                    if (0.05 < offset[i].X)
                    {
                        throw new Exception("Camera Scale Offset X(n = " + i + ") is too Large, X = " + offset[i].X);
                    }
                }
            }

            // The grids are replaced before the camera loop, so a throw further on leaves
            // MarkPositions and MarkResults partly filled while Messages keeps the older text.
            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[order.MarkPosition[0, 0].GetLength(0), order.MarkPosition[0, 0].GetLength(1)];
            MarkResults = new Oblelor.VisionControls.MarkResults[1, 1][,];
            MarkResults[0, 0] = new Oblelor.VisionControls.MarkResults[order.MarkPosition[0, 0].GetLength(0), order.MarkPosition[0, 0].GetLength(1)];

            // Counts stored marks for the log text. All marks are stored in block [0, 0].
            int markNo = 0;

            for (int ch = 0; ch < order.CameraCount; ch++)
            {
                CameraScale cameraScale;
                CameraSight sight;
                AlignCoordinates coordinates;
                List<CameraViewInfo> xy;
                List<MarkResults> results;
                switch (ch)
                {
                    case 0:
                        { cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result; break; }
                    case 1:
                        { cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result; break; }
                    case 2:
                        { cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result; break; }
                    default:
                        { cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result; break; }
                }

                if (xy.Count < results.Count)
                {
                    throw new Exception("Cannot Make Alignment Position, Bad Alignment Result Count(ch = " + ch + ", count = " + results.Count + ")");
                }

                int resultCount = 0;
                int cameraCount = 0;

                for (int count = 0; count < xy.Count; count++)
                {
                    // The walk differs from MakeAlignResults. An empty view counts as a reference
                    // view only with a non-zero AveX and a ViewRowNo other than -1, and it is
                    // always handled as the first of a pair with the next view. Any other empty
                    // view consumes no result entry, so results must hold no entry for it.
                    if (xy[count].Count == 0)
                    {
                        if ((xy[count].AveX != 0) && (xy[count].ViewRowNo != -1))
                        {
                            // Pair matching, offset use and the camera position update work as in
                            // MakeAlignResults.
                            bool setAlignCheckResult = false;
                            double measureY = xy[count].AveY - order.A1Origin.Y;
                            double offsetX = xy[count].AveX - xy[count + 1].AveX;
                            for (int i = 0; i < results[resultCount].Count; i++)
                            {
                                for (int j = 0; j < results[resultCount + 1].Count; j++)
                                {
                                    double distanse = Math.Sqrt(Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                        + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));
                                    if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                    {
                                        sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                        sb.Append(sight.Messages);
                                        MarkResult r0 = sight.correct(results[resultCount][i]);
                                        if (offset != null)
                                        {
                                            if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                            cameraScale.Offset = offset[cameraCount++];
                                        }
                                        else
                                        {
                                            cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                        }
                                        cameraScale.SetCameraPosition(ch, measureY, r0);
                                        sb.Append(cameraScale.Messages);
                                        sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                        sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                        sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                            + results[resultCount][i].X.ToString("F3") + ", "
                                            + results[resultCount][i].Y.ToString("F3") + ", "
                                            + r0.X.ToString("F3") + ", "
                                            + r0.Y.ToString("F3") + ", "
                                            + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                            + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                                        setAlignCheckResult = true;
                                        break;
                                    }
                                }
                                if (setAlignCheckResult) { break; }
                            }
                            if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                            count++;
                            resultCount += 2;
                        }
                    }
                    else
                    {
                        // Only xy[count][0] and results[resultCount][0] are used, so any extra
                        // marks or detections in a view are ignored. The cell gets a fresh list
                        // here, so a later view or camera that maps to the same MarkRowNo and
                        // MarkColNo replaces the earlier result and position.
                        double offsetX = order.A1Origin.X - xy[count].AveX;
                        int aRow = xy[count][0].MarkRowNo;
                        int aCol = xy[count][0].MarkColNo;
                        if (0 < results[resultCount].Count)
                        {
                            MarkResults[0, 0][aRow, aCol] = new Oblelor.VisionControls.MarkResults();
                            MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][0]));
                            MarkResults[0, 0][aRow, aCol].Add(coordinates.Calibrate(r));
                            MarkPositions[0, 0][aRow, aCol] = new OblelorPointD(xy[count].AveX, xy[count].AveY);
                            sb.AppendLine("AlignResult " + objectNo + ", MarkResults[" + markNo + "] = " + results[resultCount][0].ToString() + ", " + MarkResults[0, 0][aRow, aCol][0].ToString());
                            markNo++;
                        }
                        // A mark view consumes one result entry, detected or not.
                        resultCount++;
                    }
                }
            }          
            Messages = sb.ToString();
        }

        /// <summary>
        /// Works like MakeMeasurementResults, except that a detection may land in a neighbouring
        /// cell and each cell ends with the average of what it collected. First it creates a
        /// position (the view centre) and an empty list for every mark view of every camera. It
        /// then converts each detection and assigns it to a nearby cell, and finally collapses each
        /// cell to one averaged result. It neither bounds offset X nor compares result and view
        /// counts.
        /// </summary>
        public void MakeMeasurementResultsWithOverlap(AlignOrder order, List<OblelorPointD> offset)
        {
            StringBuilder sb = new StringBuilder(1024 * 1024);

            sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
            sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
            sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
            sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
            sb.AppendLine("A1 Result Count = " + a1Result.Count);
            sb.AppendLine("A2 Result Count = " + a2Result.Count);
            sb.AppendLine("A3 Result Count = " + a3Result.Count);
            sb.AppendLine("A4 Result Count = " + a4Result.Count);

            // The grid is sized from order.MarkPosition[0, 0], as in MakeMeasurementResults.
            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[order.MarkPosition[0, 0].GetLength(0), order.MarkPosition[0, 0].GetLength(1)];
            MarkResults = new Oblelor.VisionControls.MarkResults[1, 1][,];
            MarkResults[0, 0] = new Oblelor.VisionControls.MarkResults[order.MarkPosition[0, 0].GetLength(0), order.MarkPosition[0, 0].GetLength(1)];
            // viewNo counts mark views with at least one detection, across all cameras; it appears
            // only in the log.
            int viewNo = 0;
            for (int ch = 0; ch < order.CameraCount; ch++)
            {
                List<CameraViewInfo> xy;
                switch (ch)
                {
                    case 0: { xy = order.A1Info; break; }
                    case 1: { xy = order.A2Info; break; }
                    case 2: { xy = order.A3Info; break; }
                    default: { xy = order.A4Info; break; }
                }

                // This pre-fill runs for all cameras before any conversion, so a detection from
                // one camera can be assigned to a cell first defined by another camera's view.
                for (int count = 0; count < xy.Count; count++)
                {
                    if (0 < xy[count].Count)
                    {
                        int aRow = xy[count][0].MarkRowNo;
                        int aCol = xy[count][0].MarkColNo;
                        MarkPositions[0, 0][aRow, aCol] = new OblelorPointD(xy[count].AveX, xy[count].AveY);
                        MarkResults[0, 0][aRow, aCol] = new Oblelor.VisionControls.MarkResults();
                    }
                }
            }

            for (int ch = 0; ch < order.CameraCount; ch++)
            {
                CameraScale cameraScale;
                CameraSight sight;
                AlignCoordinates coordinates;
                List<CameraViewInfo> xy;
                List<MarkResults> results;
                switch (ch)
                {
                    case 0:
                        { cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result; break; }
                    case 1:
                        { cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result; break; }
                    case 2:
                        { cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result; break; }
                    default:
                        { cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result; break; }
                }

                int resultCount = 0;
                int cameraCount = 0;

                for (int count = 0; count < xy.Count; count++)
                {
                    // Reference views and the pair handling follow the same rules as in
                    // MakeMeasurementResults.
                    if (xy[count].Count == 0)
                    {
                        if (xy[count].AveX != 0 && xy[count].ViewRowNo != -1)
                        {
                            bool setAlignCheckResult = false;
                            double measureY = xy[count].AveY - order.A1Origin.Y;
                            double offsetX = xy[count].AveX - xy[count + 1].AveX;
                            for (int i = 0; i < results[resultCount].Count; i++)
                            {
                                for (int j = 0; j < results[resultCount + 1].Count; j++)
                                {
                                    double distanse = Math.Sqrt(
                                        Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                        + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));
                                    if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                    {
                                        sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                        sb.Append(sight.Messages);
                                        MarkResult r0 = sight.correct(results[resultCount][i]);
                                        if (offset != null)
                                        {
                                            if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                            cameraScale.Offset = offset[cameraCount++];
                                        }
                                        else
                                        {
                                            cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                        }
                                        cameraScale.SetCameraPosition(ch, measureY, r0);
                                        sb.AppendLine(cameraScale.Messages);
                                        sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                        sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                        sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                            + results[resultCount][i].X.ToString("F3") + ", "
                                            + results[resultCount][i].Y.ToString("F3") + ", "
                                            + r0.X.ToString("F3") + ", "
                                            + r0.Y.ToString("F3") + ", "
                                            + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                            + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                                        setAlignCheckResult = true;
                                        break;
                                    }
                                }
                                if (setAlignCheckResult) { break; }
                            }
                            if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                            count++;
                            resultCount += 2;
                        }
                    }
                    else
                    {
                        // Every detection of the view is used here, not only the first.
                        double offsetX = order.A1Origin.X - xy[count].AveX;
                        int aRow = xy[count][0].MarkRowNo;
                        int aCol = xy[count][0].MarkColNo;
                        if (0 < results[resultCount].Count)
                        {
                            for (int rNo = 0; rNo < results[resultCount].Count; rNo++)
                            {
                                MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][rNo]));

                                MarkResult cala = coordinates.Calibrate(r);

                                // The search covers the 3 by 3 cells around the view's cell, kept
                                // inside the grid, in row-major order. The first defined cell
                                // whose position lies within 1.5 of the calibrated point takes it.
                                // Example: view cell [3, 4] and point (10.2, 5.1): cell [2, 3] is
                                // tested first; if no earlier cell matches, cell [3, 5] at (10.0,
                                // 6.0) is 0.922 away and takes the point. A point within 1.5 of no
                                // cell is dropped.
                                bool findIt = false;
                                for (int i = aRow - 1; i <= aRow + 1; i++)
                                {
                                    for (int j = aCol - 1; j <= aCol + 1; j++)
                                    {
                                        if (i < 0 || MarkPositions[0, 0].GetLength(0) <= i) { continue; }
                                        if (j < 0 || MarkPositions[0, 0].GetLength(1) <= j) { continue; }
                                        // This uses continue rather than break, so the remaining
                                        // iterations still run but add nothing once one cell has
                                        // taken the point.
                                        if (findIt) { continue; }
                                        if (MarkPositions[0, 0][i, j] != null)
                                        {
                                            double distanse = Math.Sqrt(Math.Pow(MarkPositions[0, 0][i, j].X - cala.X, 2.0) + Math.Pow(MarkPositions[0, 0][i, j].Y - cala.Y, 2.0));
                                            if (distanse < 1.5)
                                            {
                                                MarkResults[0, 0][i, j].Add(cala);
                                                sb.AppendLine("AlignResult " + objectNo + ", MarkResults[" + viewNo + ", " + i + ", " + j + "] = "
                                                    + results[resultCount][rNo].ToString() + ", "
                                                    + cala.ToString());
                                                findIt = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // Counted only for views that had detections.
                            viewNo++;
                        }
                        resultCount++;
                    }
                }
            }

            // Collapse step: each non-empty cell keeps only its first entry, with X and Y replaced
            // by the mean of all entries; other fields of that entry stay as detected. Example: X
            // values 1.0, 1.2 and 1.4 sum to 3.6, so X becomes 1.2. The sums are taken before
            // anything is removed, and removal runs from the end down to index 1.
            for (int i = 0; i < MarkResults[0, 0].GetLength(0); i++)
            {
                for (int j = 0; j < MarkResults[0, 0].GetLength(1); j++)
                {
                    if (MarkResults[0, 0][i, j] == null || MarkResults[0, 0][i, j].Count == 0) { continue; }

                    int cnt = MarkResults[0, 0][i, j].Count;
                    double xx = 0;
                    double yy = 0;

                    for (int k = 0; k < cnt; k++)
                    {
                        xx += MarkResults[0, 0][i, j][k].X;
                        yy += MarkResults[0, 0][i, j][k].Y;
                    }

                    for (int k = cnt - 1; k > 0; k--)
                    {
                        MarkResults[0, 0][i, j].RemoveAt(k);
                    }

                    MarkResults[0, 0][i, j][0].X = xx / cnt;
                    MarkResults[0, 0][i, j][0].Y = yy / cnt;
                }
            }

            Messages = sb.ToString();
        }

        /// <summary>
        /// Single-camera version for one channel: 0 to 2 select A1 to A3 and any other value
        /// selects A4. The grid is sized from that camera's coordinates.Offset dimensions rather
        /// than from the order, and MarkResults and MarkPositions are replaced by a single block.
        /// Each mark view records its centre as the cell position even without a detection, and it
        /// stores only its first detection, calibrated. The log holds only this camera's counts.
        /// </summary>
        public void MakeMasterGlassMeasurementResults(int ch, AlignOrder order, List<OblelorPointD> offset)
        {
            StringBuilder sb = new StringBuilder(1024 * 1024);

            CameraSight sight;
            CameraScale cameraScale;
            AlignCoordinates coordinates;
            List<CameraViewInfo> xy;
            List<MarkResults> results;
            switch (ch)
            {
                case 0:
                    {
                        sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
                        sb.AppendLine("A1 Result Count = " + a1Result.Count);
                        cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result; break;
                    }
                case 1:
                    {
                        sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
                        sb.AppendLine("A2 Result Count = " + a2Result.Count);
                        cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result; break;
                    }
                case 2:
                    {
                        sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
                        sb.AppendLine("A3 Result Count = " + a3Result.Count);
                        cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result; break;
                    }
                default:
                    {
                        sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
                        sb.AppendLine("A4 Result Count = " + a4Result.Count);
                        cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result; break;
                    }
            }

            if (offset != null)
            {
                sb.AppendLine("Camera Scale Offset Count = " + offset.Count);
                for (int i = 0; i < offset.Count; i++)
                {
                    if (0.05 < offset[i].X)
                    {
                        throw new Exception("Camera Scale Offset X(n = " + i + ") is too Large, X = " + offset[i].X);
                    }
                }
            }

            if (xy.Count < results.Count)
            {
                throw new Exception("Cannot Make Alignment Position, Bad Alignment Result Count(ch = " + ch + ", count = " + results.Count + ")");
            }

            // rows and cols come from the calibration object's Offset array, so every MarkRowNo
            // and MarkColNo in this camera's views must fall inside it.
            int rows = coordinates.Offset.GetLength(0);
            int cols = coordinates.Offset.GetLength(1);

            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[rows, cols];
            MarkResults = new Oblelor.VisionControls.MarkResults[1, 1][,];
            MarkResults[0, 0] = new Oblelor.VisionControls.MarkResults[rows, cols];

            int resultCount = 0;
            int cameraCount = 0;

            for (int count = 0; count < xy.Count; count++)
            {
                if (xy[count].Count == 0)
                {
                    if ((xy[count].AveX != 0) && (xy[count].ViewRowNo != -1))
                    {
                        bool setAlignCheckResult = false;
                        double measureY = xy[count].AveY - order.A1Origin.Y;
                        double offsetX = xy[count].AveX - xy[count + 1].AveX;
                        for (int i = 0; i < results[resultCount].Count; i++)
                        {
                            for (int j = 0; j < results[resultCount + 1].Count; j++)
                            {
                                double distanse = Math.Sqrt(

                                    Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                    + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));

                                if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                {
                                    sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                    sb.Append(sight.Messages);
                                    MarkResult r0 = sight.correct(results[resultCount][i]);
                                    if (offset != null)
                                    {
                                        if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                        cameraScale.Offset = offset[cameraCount++];
                                    }
                                    else
                                    {
                                        cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                    }
                                    cameraScale.SetCameraPosition(ch, measureY, r0);
                                    sb.Append(cameraScale.Messages);
                                    sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                    sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                    sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                        + results[resultCount][i].X.ToString("F3") + ", "
                                        + results[resultCount][i].Y.ToString("F3") + ", "
                                        + r0.X.ToString("F3") + ", "
                                        + r0.Y.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                                    setAlignCheckResult = true;
                                    break;
                                }
                            }
                            if (setAlignCheckResult) { break; }
                        }
                        if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                        count++;
                        resultCount += 2;
                    }
                }
                else
                {
                    int aRow = xy[count][0].MarkRowNo;
                    int aCol = xy[count][0].MarkColNo;
                    double offsetX = order.A1Origin.X - xy[count].AveX;
                    // The position is written before the detection check, so an undetected mark
                    // still has a position but a null results cell.
                    MarkPositions[0, 0][aRow, aCol] = new OblelorPointD(xy[count].AveX, xy[count].AveY);
                    if (0 < results[resultCount].Count)
                    {
                        MarkResults[0, 0][aRow, aCol] = new Oblelor.VisionControls.MarkResults();
                        MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][0]));
                        MarkResults[0, 0][aRow, aCol].Add(coordinates.Calibrate(r));
                        sb.AppendLine("AlignResult " + objectNo + ", Mark , " + results[resultCount][0].ToString() + ", " + MarkResults[0, 0][aRow, aCol][0].ToString());
                    }
                    resultCount++;
                }
            }

            Messages = sb.ToString();
        }

        /// <summary>
        /// Single-camera overlap version. The grid is sized from coordinates.Offset. Every mark
        /// view of this camera is pre-filled with its centre and an empty list. Every detection is
        /// converted and assigned to a cell in the same column within two rows, and each filled
        /// cell is then averaged to one result. No cross-camera pre-fill takes place here.
        /// </summary>
        public void MakeMasterGlassMeasurementResultsWithOverlap(int ch, AlignOrder order, List<OblelorPointD> offset)
        {
            StringBuilder sb = new StringBuilder(1024 * 1024);

            CameraScale cameraScale;
            CameraSight sight;
            AlignCoordinates coordinates;
            List<CameraViewInfo> xy;
            List<MarkResults> results;
            switch (ch)
            {
                case 0:
                    {
                        sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
                        sb.AppendLine("A1 Result Count = " + a1Result.Count);
                        cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result; break;
                    }
                case 1:
                    {
                        sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
                        sb.AppendLine("A2 Result Count = " + a2Result.Count);
                        cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result; break;
                    }
                case 2:
                    {
                        sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
                        sb.AppendLine("A3 Result Count = " + a3Result.Count);
                        cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result; break;
                    }
                default:
                    {
                        sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
                        sb.AppendLine("A4 Result Count = " + a4Result.Count);
                        cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result; break;
                    }
            }

            if (offset != null)
            {
                sb.AppendLine("Camera Scale Offset Count = " + offset.Count);
                for (int i = 0; i < offset.Count; i++)
                {
                    if (0.05 < offset[i].X)
                    {
                        throw new Exception("Camera Scale Offset X(n = " + i + ") is too Large, X = " + offset[i].X);
                    }
                }
            }

            if (xy.Count < results.Count)
            {
                throw new Exception("Cannot Make Alignment Position, Bad Alignment Result Count(ch = " + ch + ", count = " + results.Count + ")");
            }

            int rows = coordinates.Offset.GetLength(0);
            int cols = coordinates.Offset.GetLength(1);

            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[rows, cols];
            MarkResults = new Oblelor.VisionControls.MarkResults[1, 1][,];
            MarkResults[0, 0] = new Oblelor.VisionControls.MarkResults[rows, cols];

            // The pre-fill covers this camera's views only; a detection can therefore land only in
            // a cell that one of them defines.
            for (int i = 0; i < xy.Count; i++)
            {
                if (0 < xy[i].Count)
                {
                    int aRow = xy[i][0].MarkRowNo;
                    int aCol = xy[i][0].MarkColNo;
                    MarkPositions[0, 0][aRow, aCol] = new OblelorPointD(xy[i].AveX, xy[i].AveY);
                    MarkResults[0, 0][aRow, aCol] = new Oblelor.VisionControls.MarkResults();
                }
            }

            int resultCount = 0;
            int cameraCount = 0;

            for (int count = 0; count < xy.Count; count++)
            {
                if (xy[count].Count == 0)
                {
                    if (xy[count].AveX != 0 && xy[count].ViewRowNo != -1)
                    {
                        bool setAlignCheckResult = false;
                        double measureY = xy[count].AveY - order.A1Origin.Y;
                        double offsetX = xy[count].AveX - xy[count + 1].AveX;
                        for (int i = 0; i < results[resultCount].Count; i++)
                        {
                            for (int j = 0; j < results[resultCount + 1].Count; j++)
                            {
                                double distanse = Math.Sqrt(
                                    Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                    + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));
                                if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                {
                                    sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                    sb.Append(sight.Messages);
                                    MarkResult r0 = sight.correct(results[resultCount][i]);
                                    if (offset != null)
                                    {
                                        if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                        cameraScale.Offset = offset[cameraCount++];
                                    }
                                    else
                                    {
                                        cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                    }
                                    cameraScale.SetCameraPosition(ch, measureY, r0);
                                    sb.Append(cameraScale.Messages);
                                    sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                    sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                    sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                        + results[resultCount][i].X.ToString("F3") + ", "
                                        + results[resultCount][i].Y.ToString("F3") + ", "
                                        + r0.X.ToString("F3") + ", "
                                        + r0.Y.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                                    setAlignCheckResult = true;
                                    break;
                                }
                            }
                            if (setAlignCheckResult) { break; }
                        }
                        if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                        count++;
                        resultCount += 2;
                    }
                }
                else
                {
                    int aRow = xy[count][0].MarkRowNo;
                    int aCol = xy[count][0].MarkColNo;
                    double offsetX = order.A1Origin.X - xy[count].AveX;
                    // Every detection of the view is converted, not only the first.
                    for (int i = 0; i < results[resultCount].Count; i++)
                    {
                        MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][i]));

                        MarkResult cala = coordinates.Calibrate(r);

                        // The search covers only rows aRow - 2 to aRow + 2 in column aCol, in
                        // ascending order. The first defined cell with X off by less than 1.0 and
                        // Y off by less than half of PitchY takes the point. Example: with PitchY
                        // 4.0 the Y allowance is 2.0; point (50.3, 20.9) against cell aRow - 1 at
                        // (50.0, 19.5) is 0.3 and 1.4 off, so it goes there unless row aRow - 2
                        // matched first. Unmatched points are dropped.
                        for (int a = aRow - 2; a <= aRow + 2; a++)
                        {
                            if (a < 0 || rows <= a) { continue; }
                            if (MarkPositions[0, 0][a, aCol] == null) { continue; }

                            double deltaY = Math.Abs(cala.Y - MarkPositions[0, 0][a, aCol].Y);
                            double deltaX = Math.Abs(cala.X - MarkPositions[0, 0][a, aCol].X);

                            if (deltaX < 1.0 && deltaY < coordinates.PitchY / 2.0)
                            {
                                MarkResults[0, 0][a, aCol].Add(cala);
                                sb.AppendLine("AlignResult " + objectNo + ", Mark[" + a + ", " + aCol + "] : , " + results[resultCount][i].ToString() + ", " + cala.ToString());
                                break;
                            }
                        }
                    }
                    resultCount++;
                }
            }

            // Averaging walks views rather than cells. Results go only to pre-filled cells, and
            // each of those is some view's first-mark cell, so every filled cell is reached. Entry
            // 0 accumulates the sums, is divided by the count, and the other entries are removed.
            // A cell shared by two views is visited twice, but by then it holds one entry, so
            // dividing by 1 and removing nothing leaves it unchanged. Example: X values 2.0 and
            // 2.4 become 4.4, then 2.2.
            for (int viewNo = 0; viewNo < xy.Count; viewNo++)
            {
                if (xy[viewNo].Count == 0) { continue; }

                int aRow = xy[viewNo][0].MarkRowNo;
                int aCol = xy[viewNo][0].MarkColNo;

                if (MarkResults[0, 0][aRow, aCol] == null || MarkResults[0, 0][aRow, aCol].Count == 0) { continue; }

                for (int j = 1; j < MarkResults[0, 0][aRow, aCol].Count; j++)
                {
                    MarkResults[0, 0][aRow, aCol][0].X += MarkResults[0, 0][aRow, aCol][j].X;
                    MarkResults[0, 0][aRow, aCol][0].Y += MarkResults[0, 0][aRow, aCol][j].Y;
                }

                MarkResults[0, 0][aRow, aCol][0].X /= MarkResults[0, 0][aRow, aCol].Count;
                MarkResults[0, 0][aRow, aCol][0].Y /= MarkResults[0, 0][aRow, aCol].Count;

                MarkResults[0, 0][aRow, aCol].RemoveRange(1, MarkResults[0, 0][aRow, aCol].Count - 1);
            }

            Messages = sb.ToString();
        }
        /// <summary>
        /// Runs MakeMeasurementResults with the same order and offsets, so its grids and log are
        /// exactly that method's.
        /// </summary>
        public void MakeMasterGlassPlotResults(AlignOrder order, List<OblelorPointD> offset)
        {
            MakeMeasurementResults(order, offset);
        }
        /// <summary>
        /// Single-camera variant whose grid size comes from the views themselves: the largest
        /// MarkRowNo and MarkColNo among all marks in this camera's views, plus one. Example: a
        /// largest row of 4 and column of 9 give a 5 by 10 grid. Otherwise it follows
        /// MakeMeasurementResults for one camera. Reference pairs update the camera scale, and each
        /// mark view stores its first detection, calibrated, and sets the view centre as the
        /// position only when a detection exists.
        /// </summary>
        public void MakeAdjustAlignResults(int ch, AlignOrder order, List<OblelorPointD> offset)
        {
            StringBuilder sb = new StringBuilder(1024 * 1024);

            CameraScale cameraScale;
            CameraSight sight;
            List<CameraViewInfo> xy;
            List<MarkResults> results;
            AlignCoordinates coordinates;
            switch (ch)
            {
                case 0:
                    {
                        sb.AppendLine("A1 Measuring Order Count = " + order.A1Info.Count);
                        sb.AppendLine("A1 Result Count = " + a1Result.Count);
                        cameraScale = A1CameraScale; sight = a1Sight; coordinates = A1Coordinates; xy = order.A1Info; results = a1Result;
                        break;
                    }
                case 1:
                    {
                        sb.AppendLine("A2 Measuring Order Count = " + order.A2Info.Count);
                        sb.AppendLine("A2 Result Count = " + a2Result.Count);
                        cameraScale = A2CameraScale; sight = a2Sight; coordinates = A2Coordinates; xy = order.A2Info; results = a2Result;
                        break;
                    }
                case 2:
                    {
                        sb.AppendLine("A3 Measuring Order Count = " + order.A3Info.Count);
                        sb.AppendLine("A3 Result Count = " + a3Result.Count);
                        cameraScale = A3CameraScale; sight = a3Sight; coordinates = A3Coordinates; xy = order.A3Info; results = a3Result;
                        break;
                    }
                default:
                    {
                        sb.AppendLine("A4 Measuring Order Count = " + order.A4Info.Count);
                        sb.AppendLine("A4 Result Count = " + a4Result.Count);
                        cameraScale = A4CameraScale; sight = a4Sight; coordinates = A4Coordinates; xy = order.A4Info; results = a4Result;
                        break;
                    }
            }

            if (offset != null)
            {
                sb.AppendLine("Camera Scale Offset Count = " + offset.Count);
                for (int i = 0; i < offset.Count; i++)
                {
                    if (0.05 < offset[i].X)
                    {
                        throw new Exception("Camera Scale Offset X(n = " + i + ") is too Large, X = " + offset[i].X);
                    }
                }
            }

            if (xy.Count < results.Count)
            {
                throw new Exception("Cannot Make Alignment Position, Bad Alignment Result Count(ch = " + ch + ", count = " + results.Count + ")");
            }

            // Starting from 0 makes the grid at least 1 by 1, even when no view lists a mark.
            int rows = 0;
            int cols = 0;

            for (int viewNo = 0; viewNo < xy.Count; viewNo++)
            {
                for (int count = 0; count < xy[viewNo].Count; count++)
                {
                    rows = Math.Max(rows, xy[viewNo][count].MarkRowNo);
                    cols = Math.Max(cols, xy[viewNo][count].MarkColNo);
                }
            }

            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[rows + 1, cols + 1];
            MarkResults = new Oblelor.VisionControls.MarkResults[1, 1][,];
            MarkResults[0, 0] = new Oblelor.VisionControls.MarkResults[rows + 1, cols + 1];

            // markNo numbers the stored marks for the log only.
            int markNo = 0;
            int resultCount = 0;
            int cameraCount = 0;

            for (int count = 0; count < xy.Count; count++)
            {
                if (xy[count].Count == 0)
                {
                    if ((xy[count].AveX != 0) && (xy[count].ViewRowNo != -1))
                    {
                        bool setAlignCheckResult = false;
                        double measureY = xy[count].AveY - order.A1Origin.Y;
                        double offsetX = xy[count].AveX - xy[count + 1].AveX;
                        for (int i = 0; i < results[resultCount].Count; i++)
                        {
                            for (int j = 0; j < results[resultCount + 1].Count; j++)
                            {
                                double distanse = Math.Sqrt(
                                    Math.Pow(results[resultCount + 1][j].X - results[resultCount][i].X, 2.0)
                                    + Math.Pow(results[resultCount + 1][j].Y - results[resultCount][i].Y, 2.0));
                                if (Debug || Math.Abs(offsetX - distanse) < 0.1)
                                {
                                    sight.createSlope(results[resultCount][i].Position, results[resultCount + 1][j].Position, offsetX, order.CsPitch, Debug);
                                    sb.Append(sight.Messages);
                                    MarkResult r0 = sight.correct(results[resultCount][i]);
                                    if (offset != null)
                                    {
                                        if (offset.Count <= cameraCount) { throw new Exception("Bad Camera Scale Offset, Offset Count = " + offset.Count); }
                                        cameraScale.Offset = offset[cameraCount++];
                                    }
                                    else
                                    {
                                        cameraScale.Offset = new OblelorPointD(0.0, 0.0);
                                    }
                                    cameraScale.SetCameraPosition(ch, measureY, r0);
                                    sb.Append(cameraScale.Messages);
                                    sb.AppendLine("Distanse of Marks = " + distanse.ToString("F3"));
                                    sb.AppendLine("Camera Rotation[" + ch + "] = " + sight.Th.ToString("F6"));
                                    sb.AppendLine("AlignResult " + objectNo + ", CameraScale[" + ch + "], "
                                        + results[resultCount][i].X.ToString("F3") + ", "
                                        + results[resultCount][i].Y.ToString("F3") + ", "
                                        + r0.X.ToString("F3") + ", "
                                        + r0.Y.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].X.ToString("F3") + ", "
                                        + cameraScale.CamOrigin[ch].Y.ToString("F3"));
                                    setAlignCheckResult = true;
                                    break;
                                }
                            }
                            if (setAlignCheckResult) { break; }
                        }
                        if (!setAlignCheckResult) { throw new Exception("Cannot Measure Camera Scale Marks Normally"); }
                        count++;
                        resultCount += 2;
                    }
                }
                else
                {
                    double offsetX = order.A1Origin.X - xy[count].AveX;
                    int aRow = xy[count][0].MarkRowNo;
                    int aCol = xy[count][0].MarkColNo;
                    // Only the first detection is used, and the cell's list and position are
                    // created only when a detection exists; a later view that maps to the same
                    // cell replaces both.
                    if (0 < results[resultCount].Count)
                    {
                        MarkResults[0, 0][aRow, aCol] = new Oblelor.VisionControls.MarkResults();
                        MarkResult r = cameraScale.GetMarkPosition(ch, offsetX, sight.correct(results[resultCount][0]));

                        MarkResults[0, 0][aRow, aCol].Add(coordinates.Calibrate(r));
                        MarkPositions[0, 0][aRow, aCol] = new OblelorPointD(xy[count].AveX, xy[count].AveY);
                        sb.AppendLine("AlignResult " + objectNo + ", Mark " + markNo + ", " + results[resultCount][0].ToString() + ", " + MarkResults[0, 0][aRow, aCol][0].ToString());
                        markNo++;
                    }
                    resultCount++;
                }
            }

            Messages = sb.ToString();
        }
        /// <summary>
        /// Levels and re-origins a point grid in place. Row 0 sets the angle: a two-point slope
        /// from its first and last marks goes only to the log, and a least-squares slope through
        /// all of row 0 is the one applied. Every point is rotated by minus that angle about (0, 0)
        /// and then shifted so that marks[0, 0] becomes (0, 0). Log lines are appended to Messages
        /// rather than replacing it.
        /// </summary>
        public void transformMatrix(OblelorPointD[,] marks)
        {
            int rows = marks.GetLength(0);
            int cols = marks.GetLength(1);

            // This end-point angle is only logged; th is recomputed below before any point moves.
            double th = Math.Atan((marks[0, cols - 1].Y - marks[0, 0].Y) / (marks[0, cols - 1].X - marks[0, 0].X));
            Messages = Messages + "AlignMarks : th(Slope) = " + th + Environment.NewLine;

            double x = 0;
            double y = 0;
            int i;

            for (i = 0; i < cols; i++)
            {
                x += marks[0, i].X;
                y += marks[0, i].Y;
            }

            x /= cols;
            y /= cols;
            // Least-squares slope of row 0: num sums (x - mean x)(y - mean y), denom sums (x -
            // mean x) squared, and the angle is atan(num / denom). Example: points (0, 0), (1,
            // 0.01) and (2, 0.02) give means 1 and 0.01, num 0.02 and denom 2, so th = atan(0.01),
            // about 0.0099997. Row 0 needs at least two different X values; otherwise denom is 0
            // and th is not a number.
            double num = 0.0;
            double denom = 0.0;
            for (i = 0; i < cols; i++)
            {
                num += (marks[0, i].X - x) * (marks[0, i].Y - y);
                denom += Math.Pow(marks[0, i].X - x, 2.0);
            }
            th = Math.Atan(num / denom);
            Messages = Messages + "AlignMarks : th(Least Square) = " + th + Environment.NewLine;
            int row;
            // This is a rotation by -th, using cos(-th) = cos th and sin(-th) = -sin th, so any
            // point on the fitted line through row 0 ends with the same Y. Each point's old X and
            // Y are read into px and py first, because X is overwritten before the new Y is
            // computed.
            for (row = 0; row < rows; row++)
            {
                for (i = 0; i < cols; i++)
                {
                    double px = marks[row, i].X;
                    double py = marks[row, i].Y;

                    marks[row, i].X = px * Math.Cos(-th) - py * Math.Sin(-th);
                    marks[row, i].Y = px * Math.Sin(-th) + py * Math.Cos(-th);
                }
            }
            // The origin is taken after the rotation, so marks[0, 0] ends at exactly (0, 0) and
            // every other point keeps its rotated offset from it.
            double ox = marks[0, 0].X;
            double oy = marks[0, 0].Y;
            Messages = Messages + "AlignMarks : Camera Scale Origin = " + ox + ", " + oy + Environment.NewLine;
            for (row = 0; row < rows; row++)
            {
                for (i = 0; i < cols; i++)
                {
                    marks[row, i].X -= ox;
                    marks[row, i].Y -= oy;
                }
            }
        }
        #endregion
    }
}
