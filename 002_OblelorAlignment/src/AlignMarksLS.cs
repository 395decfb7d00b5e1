/*
 * Collects mark detections per camera view and turns them into calibrated mark positions for an
 * alignment or measurement run. Clear must run first: it sizes the raw result grid, which Add then
 * fills, indexed as [align row, align column][mark row, mark column]. One of the Make methods then
 * offsets each raw result by its view or mark position and passes it through
 * AlignCoordinates.Calibrate. The results go into MarkResults and MarkPositions, with a text log
 * in Messages. transformMatrix separately levels and re-origins a grid of points in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    public class AlignMarksLS
    {
        /// <summary>
        /// Log text from the last Make call. Each Make method replaces it, while transformMatrix
        /// appends to it.
        /// </summary>
        public string Messages;
        public AlignCoordinatesLS AlignCoordinates = null;
        /// <summary>
        /// Raw detections as Add delivered them, before any offset or calibration. The grid shape
        /// is fixed by Clear, and every cell holds an empty MarkResults until filled, so Add and
        /// the Make methods fail with a null reference if Clear has not run.
        /// </summary>
        MarkResults [,][,] cameraResults = null;
        /// <summary>
        /// Nominal position of each mark. Only cells the current Make method processed are filled;
        /// the rest stay null.
        /// </summary>
        public OblelorPointD [,][,] MarkPositions = null;
        /// <summary>
        /// Written only by MakeAlignResults, and left untouched by Clear.
        /// </summary>
        public OblelorPointD[,] CorrectionCenter = null;
        /// <summary>
        /// Calibrated results, shaped like MarkPositions. A cell stays null where no mark or no
        /// detection was processed.
        /// </summary>
        public MarkResults [,][,] MarkResults = null;
        public bool BarcodeStandalone = false;

        public AlignMarksLS
        (
            double camera_pitch,
            int camera_num
        )
        {
            // The constants passed here go straight into the coordinate calibration, so changing
            // them changes every calibrated result.
            AlignCoordinates = new AlignCoordinatesLS
            (
                camera_num,
                26.3,
                camera_pitch,
                3.05
            );
        }

        public void Clear
        (
            int align_rows,
            int align_cols,
            int mark_rows,
            int mark_cols
        )
        {
            // Each call replaces the whole grid, so any results added before it are dropped. A
            // grid of 2x1 align cells with 3x4 marks makes 24 empty cells.
            cameraResults = new MarkResults[align_rows, align_cols][,];
            for (int r1 = 0; r1 < align_rows; r1++)
            {
                for (int c1 = 0; c1 < align_cols; c1++)
                {
                    cameraResults[r1, c1] = new MarkResults[mark_rows, mark_cols];
                    for (int ri = 0; ri < mark_rows; ri++)
                    {
                        for (int ci = 0; ci < mark_cols; ci++)
                        {
                            cameraResults[r1, c1][ri, ci] = new MarkResults();
                        }
                    }
                }
            }
            // Output from the previous run is nulled so stale positions are not read against the
            // new raw data.
            MarkPositions = null;
            MarkResults = null;
        }

        public void Add(int align_row, int align_col, int mark_row, int mark_col, MarkResults results)
        {
            // New entries are appended rather than overwriting, so repeated Add calls for one cell
            // accumulate several detections.
            cameraResults[align_row, align_col][mark_row, mark_col].AddRange(new MarkResults(results));
        }

        public void MakeAlignResults
        (
            AlignOrderLS order,
            MarkResults[,][,] manual
        )
        {
            StringBuilder msg = new StringBuilder(1024 * 1024);

            // First pass: shape the output arrays after order.MarkPosition. Align cells or marks
            // with no nominal position are skipped, which leaves their outputs null.
            MarkPositions = new OblelorPointD[order.AlignRowCount, order.AlignColumnCount][,];
            CorrectionCenter = new OblelorPointD[order.AlignRowCount, order.AlignColumnCount];
            MarkResults = new MarkResults[order.AlignRowCount, order.AlignColumnCount][,];
            for (int ai = 0; ai < order.AlignRowCount; ai++)
            {
                for (int aj = 0; aj < order.AlignColumnCount; aj++)
                {
                    if (order.MarkPosition[ai, aj] == null)
                    {
                        continue;
                    }

                    {
                        int ri_count = order.MarkPosition[ai, aj].GetLength(0);
                        int ci_count = order.MarkPosition[ai, aj].GetLength(1);
                        MarkPositions[ai, aj] = new OblelorPointD[ri_count, ci_count];

                        if (order.CorrectionCenter[ai, aj] != null)
                        {
                            CorrectionCenter[ai, aj] = new OblelorPointD(order.CorrectionCenter[ai, aj]);
                        }

                        MarkResults[ai, aj] = new MarkResults[ri_count, ci_count];

                        for (int ri = 0; ri < ri_count; ri++)
                        {
                            for (int ci = 0; ci < ci_count; ci++)
                            {
                                if (order.MarkPosition[ai, aj][ri, ci] == null)
                                {
                                    continue;
                                }

                                MarkPositions[ai, aj][ri, ci] = new OblelorPointD(order.MarkPosition[ai, aj][ri, ci]);
                                MarkResults[ai, aj][ri, ci] = new MarkResults();
                            }
                        }
                    }
                }
            }

            // Second pass, run per camera channel and scan. Manual results first replace the
            // camera results, then every result is offset and calibrated.
            for (int ch = 0; ch < order.CameraCount; ch++)
            {
                for (int si = 0; si < order.ScanCount; si++)
                {
                    List<CameraViewInfoLS> ci_list = order.GetCameraInfo(ch, si, AlignOrderLS.ScanMethod.Both);
                    int i = 0;

                    for (; i < ci_list.Count; i++)
                    {
                        int ai = ci_list[i].AlignRowNo;
                        int aj = ci_list[i].AlignColNo;
                        int ri = ci_list[i].MarkRowNo;
                        int ci = ci_list[i].MarkColNo;
                        // A manual entry overrides a cell only if it is inside the manual grid's
                        // bounds, not null and not empty. Otherwise the camera detections are
                        // kept.
                        if (ai < manual.GetLength(0) && aj < manual.GetLength(1) && manual[ai, aj] != null)
                        {
                            // A view whose mark row and column are both -1 does not refer to a
                            // mark and is skipped. The same test is repeated in the conversion
                            // loop below.
                            if (ri == -1 && ci == -1)
                            {
                                continue;
                            }
                            if (ri < manual[ai, aj].GetLength(0) && ci < manual[ai, aj].GetLength(1) && manual[ai, aj][ri, ci] != null && manual[ai, aj][ri, ci].Count != 0)
                            {
                                // The camera results are cleared before the manual ones are added,
                                // so the cell ends up with only the manual entries, not both.
                                cameraResults[ai, aj][ri, ci].Clear();
                                cameraResults[ai, aj][ri, ci].AddRange(manual[ai, aj][ri, ci]);
                            }
                        }
                    }

                    i = 0;
                    for (; i < ci_list.Count; i++)
                    {
                        int ai = ci_list[i].AlignRowNo;
                        int aj = ci_list[i].AlignColNo;
                        int ri = ci_list[i].MarkRowNo;
                        int ci = ci_list[i].MarkColNo;
                        if (ri == -1 && ci == -1)
                        {
                            continue;
                        }

                        // Every detection in the cell is converted, not only the first. If a cell
                        // appears in several view entries, it is converted once for each entry,
                        // each time using that entry's offset.
                        for (int k = 0; k < cameraResults[ai, aj][ri, ci].Count; k++)
                        {
                            MarkResult markcenter = new MarkResult(cameraResults[ai, aj][ri, ci][k]);
                            // A raw result is relative to its camera view. For a detection at
                            // (0.12, -0.05) in a view at X=100, Y=20, the value passed to
                            // Calibrate is (100.12, 19.95).
                            markcenter.X += ci_list[i].X;
                            markcenter.Y += ci_list[i].Y;
                            MarkResults[ai, aj][ri, ci].Add(AlignCoordinates.Calibrate(markcenter));
                            msg.AppendLine("AlignResult " + ch + ", Mark[" + ai + ", " + aj + "][" + ri + ", " + ci + "], " + k + ", " + cameraResults[ai, aj][ri, ci].ToString() + ", " + MarkResults[ai, aj][ri, ci][k].ToString());
                        }
                    }
                }
            }

            Messages = msg.ToString();
        }

        /// <summary>
        /// Handles only align cell [0, 0], so order.MarkPosition[0, 0] must be non-null, and
        /// cameraResults must be at least as large as that grid.
        /// </summary>
        public void MakeMeasurementResults(AlignOrderLS order)
        {
            StringBuilder msg = new StringBuilder(1024 * 1024);

            int row_count = order.MarkPosition[0, 0].GetLength(0);
            int col_count = order.MarkPosition[0, 0].GetLength(1);

            MarkPositions = new OblelorPointD[1, 1][,];
            MarkPositions[0, 0] = new OblelorPointD[row_count, col_count];

            MarkResults = new MarkResults[1, 1][,];
            MarkResults[0, 0] = new MarkResults[row_count, col_count];

            for (int ri = 0; ri < row_count; ri++)
            {
                for (int ci = 0; ci < col_count; ci++)
                {
                    // Only the first detection of each cell is used. Cells with no detection leave
                    // both outputs null.
                    if (cameraResults[0, 0][ri, ci].Count > 0)
                    {
                        MarkResults[0, 0][ri, ci] = new MarkResults();
                        MarkResult markcenter = new MarkResult(cameraResults[0, 0][ri, ci][0]);
                        // Unlike the view-based methods, the offset here is the mark's nominal
                        // position from the order, not a camera view position.
                        markcenter.X += order.MarkPosition[0, 0][ri, ci].X;
                        markcenter.Y += order.MarkPosition[0, 0][ri, ci].Y;
                        MarkResults[0, 0][ri, ci].Add(AlignCoordinates.Calibrate(markcenter));
                        MarkPositions[0, 0][ri, ci] = new OblelorPointD(order.MarkPosition[0, 0][ri, ci]);

                        msg.AppendLine("AlignResult " + ri + ", " + ci + ", " + cameraResults[0, 0][ri, ci][0].ToString() + ", " + MarkResults[0, 0][ri, ci][0].ToString());
                    }
                }
            }

            Messages = msg.ToString();
        }

        /// <summary>
        /// Processes a single camera channel ch over every scan. The output arrays are reallocated
        /// on each scan pass, so the fields hold what the last scan wrote, while the log keeps
        /// lines from all scans.
        /// </summary>
        public void MakeMasterGlassMeasurementResults(int ch, AlignOrderLS order, List<OblelorPointD> offset)
        {
            StringBuilder msg = new StringBuilder(1024 * 1024);

            for (int si=0; si < order.ScanCount; si++)
            {
                List<CameraViewInfoLS> ci_list = order.GetCameraInfo(ch,si,AlignOrderLS.ScanMethod.Both);

                msg.AppendLine("A" + (ch + 1) + " Result, Row Count = " + cameraResults[0, 0].GetLength(0) + ", Column Count = " + cameraResults[0, 0].GetLength(1));

                // The offsets only gate the run. A null list skips the check, and any X strictly
                // above 0.05 throws, so 0.06 throws while 0.05 passes.
                if (offset != null)
                {
                    msg.AppendLine("Camera Scale Offset Count = " + offset.Count);
                    for (int oi=0; oi < offset.Count; oi++)
                    {
                        if (offset[oi].X > 0.05)
                        {
                            throw new Exception("Camera Scale Offset X(n = " + oi + ") is too Large, X = " + offset[oi].X);
                        }
                    }
                }

                // The grid size comes from the calibration's Corrections array, so every mark row
                // and column index in the view list must lie inside it.
                int row_count = AlignCoordinates.Corrections.GetLength(0);
                int col_count = AlignCoordinates.Corrections.GetLength(1);

                MarkPositions = new OblelorPointD[1, 1][,];
                MarkPositions[0, 0] = new OblelorPointD[row_count, col_count];

                MarkResults = new MarkResults[1, 1][,];
                MarkResults[0, 0] = new MarkResults[row_count, col_count];
                for (int i = 0; i < ci_list.Count; i++)
                {
                    int ri = ci_list[i].MarkRowNo;
                    int ci = ci_list[i].MarkColNo;

                    {
                        // The position is recorded for every view entry, even one without a
                        // detection. The result is recorded only where a detection exists.
                        MarkPositions[0, 0][ri, ci] = new OblelorPointD(ci_list[i].X, ci_list[i].Y);
                        if (cameraResults[0, 0][ri, ci].Count > 0)
                        {
                            MarkResults[0, 0][ri, ci] = new MarkResults();
                            MarkResult markcenter = new MarkResult(cameraResults[0, 0][ri, ci][0]);
                            markcenter.X += ci_list[i].X;
                            markcenter.Y += ci_list[i].Y;
                            MarkResults[0, 0][ri, ci].Add(AlignCoordinates.Calibrate(markcenter));

                            msg.AppendLine("AlignResult " + ch + ", Mark , " + cameraResults[0, 0][ri, ci][0].ToString() + ", " + MarkResults[0, 0][ri, ci][0].ToString());
                        }
                    }
                }
            }

            Messages = msg.ToString();
        }

        public void MakeMasterGlassPlotResults(AlignOrderLS order)
        {

            // Plotting uses the same path as measurement, built from the order's nominal mark
            // positions.
            MakeMeasurementResults(order);
        }

        /// <summary>
        /// Like the master glass measurement, this handles one channel and reallocates the outputs
        /// per scan. Here, however, the grid is sized from the view list itself.
        /// </summary>
        public void MakeAdjustAlignResults(int ch, AlignOrderLS order)
        {
            StringBuilder msg = new StringBuilder(1024 * 1024);

            for (int si=0; si < order.ScanCount; si++)
            {
                List<CameraViewInfoLS> ci_list = order.GetCameraInfo(ch,si,AlignOrderLS.ScanMethod.Both);

                msg.AppendLine("A" + (ch + 1) + " Result, Row Count = " + cameraResults[0, 0].GetLength(0) + ", Column Count = " + cameraResults[0, 0].GetLength(1));

                int ri_count = 0;
                int ci_count = 0;

                for (int i = 0; i < ci_list.Count; i++)
                {
                    // The largest indices plus one give the grid size. Mark rows up to 2 and
                    // columns up to 4 give a 3x5 grid, and an empty list still gives 1x1 because
                    // both counts start at 0.
                    ri_count = Math.Max(ri_count,ci_list[i].MarkRowNo);
                    ci_count = Math.Max(ci_count,ci_list[i].MarkColNo);
                }

                MarkPositions = new OblelorPointD[1, 1][,];
                MarkPositions[0, 0] = new OblelorPointD[ri_count + 1, ci_count + 1];

                MarkResults = new MarkResults[1, 1][,];
                MarkResults[0, 0] = new MarkResults[ri_count + 1, ci_count + 1];
                for (int i = 0; i < ci_list.Count; i++)
                {
                    int ri = ci_list[i].MarkRowNo;
                    int ci = ci_list[i].MarkColNo;

                    if (cameraResults[0, 0][ri, ci].Count > 0)
                    {
                        MarkResults[0, 0][ri, ci] = new MarkResults();
                        MarkResult markcenter = new MarkResult(cameraResults[0, 0][ri, ci][0]);
                        markcenter.X += ci_list[i].X;
                        markcenter.Y += ci_list[i].Y;
                        MarkResults[0, 0][ri, ci].Add(AlignCoordinates.Calibrate(markcenter));
                        // Here the position is recorded only where a detection exists, so
                        // positions and results are null in the same cells.
                        MarkPositions[0, 0][ri, ci] = new OblelorPointD(ci_list[i].X, ci_list[i].Y);

                        msg.AppendLine("AlignResult " + ch + ", Mark , " + cameraResults[0, 0][ri, ci][0].ToString() + ", " + MarkResults[0, 0][ri, ci][0].ToString());
                    }
                }
            }

            Messages = msg.ToString();

        }

        /// <summary>
        /// Rotates the whole grid in place so that its first row lies along the X axis, then shifts
        /// it so marks[0, 0] becomes (0, 0). Every element must be non-null.
        /// </summary>
        public void transformMatrix(OblelorPointD[,] marks)
        {
            int row_cnt = marks.GetLength(0);
            int col_cnt = marks.GetLength(1);
            // This endpoint slope is only logged. It is overwritten by the least-squares angle
            // below.
            double th = Math.Atan((marks[0, col_cnt - 1].Y - marks[0, 0].Y) / (marks[0, col_cnt - 1].X - marks[0, 0].X));
            Messages += "AlignMarks : th(Slope) = " + th + System.Environment.NewLine;

            double ctrX = 0.0;
            double ctrY = 0.0;
            for (int ci = 0; ci < col_cnt; ci++)
            {
                ctrX += marks[0, ci].X;
                ctrY += marks[0, ci].Y;
            }
            ctrX = ctrX / (double)col_cnt;
            ctrY = ctrY / (double)col_cnt;
            // Least-squares slope of Y on X over the first row: the sum of dx·dy divided by the
            // sum of dx². For points (0,0) and (10,1), the centre is (5, 0.5), num = 5 and denom =
            // 50, so the slope is 0.1. With a single column both sums are 0, and the angle becomes
            // NaN.
            double num = 0.0;
            double denom = 0.0;
            for (int ci = 0; ci < col_cnt; ci++)
            {
                num += (marks[0, ci].X - ctrX) * (marks[0, ci].Y - ctrY);
                denom += Math.Pow((marks[0, ci].X - ctrX), 2);
            }
            th = Math.Atan(num / denom);
            Messages += "AlignMarks : th(Least Square) = " + th + System.Environment.NewLine;

            for (int ri = 0; ri < row_cnt; ri++)
            {
                for (int ci = 0; ci < col_cnt; ci++)
                {
                    {
                        double x = marks[ri, ci].X;
                        double y = marks[ri, ci].Y;
                        // Rotation by -th. In the example above, (10,1) maps to about (10.05, 0),
                        // so the first row becomes level.
                        marks[ri, ci].X = x * Math.Cos(-th) - y * Math.Sin(-th);
                        marks[ri, ci].Y = x * Math.Sin(-th) + y * Math.Cos(-th);
                    }
                }
            }
            // The origin is read after the rotation, so the shift uses the rotated coordinates of
            // the first mark.
            double orgX = marks[0, 0].X;
            double orgY = marks[0, 0].Y;
            Messages += "AlignMarks : Camera Scale Origin = " + orgX + ", " + orgY + System.Environment.NewLine;
            for (int ri = 0; ri < row_cnt; ri++)
            {
                for (int ci = 0; ci < col_cnt; ci++)
                {
                    marks[ri, ci].X -= orgX;
                    marks[ri, ci].Y -= orgY;
                }
            }
        }
    }
}
