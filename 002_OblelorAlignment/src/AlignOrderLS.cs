/*
 * Builds the mark layout for a board, either from the alignment parameters or as a fixed
 * master-glass grid, and then picks, for each camera and scan, the marks and barcodes that fall
 * inside that scan's Y band. One of the Make methods must run before GetCameraInfo, because
 * GetCameraInfo reads the MarkSearchRegion, MarkRowCount and MarkColumnCount they fill, plus
 * BarcodePosition from MakeAlignPositions. MakeMeasuementPositions and MakeAlignPositions derive
 * each mark's table position as board point plus board corner plus per-shape offset. GetCameraInfo
 * adds to MeasureCnt on every call, and no code here resets it. Defining DEBUG makes the
 * Debug.WriteLine call compile in this file in every build.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    public class AlignOrderLS
    {
        /// <summary>
        /// Sets the order in which GetCameraInfo visits columns: Forward starts at the highest
        /// column, Backward at column 0, and Both alternates by scan parity.
        /// </summary>
        public enum ScanMethod { Forward, Backward, Both };
        /// <summary>
        /// MAX_ROWS and MAX_COLUMNS bound the alignment-block grid that MakeAlignPositions accepts.
        /// The MAX_MARKS values bound the mark grid it tries inside one block and size its
        /// temporary arrays.
        /// </summary>
        public const int MAX_ROWS = 150;
        public const int MAX_COLUMNS = 150;
        public const int MAX_MARKS_ROWS = 7;
        public const int MAX_MARKS_COLUMNS = 7;

        /// <summary>
        /// Camera geometry used by GetCameraInfo to compute a scan band. With these defaults
        /// LineScanPitch * ScanCount equals CameraPitch (2 * 42.7 = 85.4), and LineScanWidth
        /// exceeds LineScanPitch by 0.308, so neighbouring bands overlap.
        /// </summary>
        public int CameraCount = 6;
        public int ScanCount = 2;
        /// <summary>
        /// Also works as a mode switch: GetCameraInfo compares it with == against the literals
        /// 0.002333 and 0.00175, so only those exact stored values select the special cases.
        /// </summary>
        public double PixelSize = 0.0035;
        public OblelorPointD CameraOrigin = new OblelorPointD(0.0, 0.0);
        public double LineScanWidth = 43.008;
        public double LineScanPitch = 42.7;
        public double CameraPitch = 85.4;
        public OblelorPointD TableCenter = new OblelorPointD(0, 0);
        public AlignParams Params = null;
        /// <summary>
        /// Outer index is the alignment block [row, column]; the inner array is that block's mark
        /// grid [row, column]. Null inner cells mean no mark.
        /// </summary>
        public OblelorPointD[,][,] MarkPosition = null;
        public OblelorPointD[,] CorrectionCenter = null;
        public OblelorRegionD[,][,] MarkRegion = null;
        public int[,][,] MarkShapeId = null;
        public OblelorPointD[,] BarcodePosition = null;
        /// <summary>
        /// Same layout as MarkSearchRegion, but its bounds also include the offset passed to the
        /// Make methods. The master-glass methods make both fields point to one array.
        /// </summary>
        private CameraViewInfoLS[,] marks = null;
        /// <summary>
        /// Mark bounds widened by margin only. GetCameraInfo tests these against the scan band and
        /// copies entries from here into its result.
        /// </summary>
        public CameraViewInfoLS[,] MarkSearchRegion;

        public int AlignRowCount = 0, AlignColumnCount = 0;
        public int MarkRowCount = 0, MarkColumnCount = 0;
        public int NumMeasureMarkRowCount = 0, NumMeasureMarkColumnCount = 0;
        /// <summary>
        /// Indexed by scan_no, so it holds counts for two scans. GetCameraInfo only increments it.
        /// </summary>
        public int[] MeasureCnt = new int[2];
        /// <summary>
        /// Indexed [camera, scan]; only the Y of each entry shifts a scan band in GetCameraInfo.
        /// </summary>
        public OblelorXYD[,] CaptureOffset = new OblelorXYD[6, 2];

        public bool BarcodeStandalone = false;

        /// <summary>
        /// Returns the search regions that overlap the Y band seen by one camera scan, in row order
        /// and then in the column order set by method, followed or interleaved by any barcodes in
        /// that band.
        /// </summary>
        public List<CameraViewInfoLS> GetCameraInfo(int cam_no, int scan_no, ScanMethod method)
        {
            List<CameraViewInfoLS> infos = new List<CameraViewInfoLS>();

            double offset = 0.0;
            double ylow, yhi;
            // Lower edge of the whole camera array, centred on TableCenter.Y. With defaults and a
            // zero capture offset it is -(85.4 * 6 / 2) - (43.008 - 42.7) / 2 = -256.354.
            double arrayMinY = (TableCenter.Y - CameraPitch * CameraCount / 2.0 - (LineScanWidth - LineScanPitch) / 2.0)
                   + ((OblelorPointD)CaptureOffset[cam_no, scan_no]).Y;

            // Band start for this camera and scan in table-centred coordinates; for example cam 1,
            // scan 1 gives -256.354 + 85.4 + 42.7 = -128.254.
            double y = arrayMinY + (CameraPitch * cam_no + LineScanPitch * scan_no);

            if (PixelSize == 0.002333)
            {
                offset = LineScanPitch / 4;
            }
            else if (PixelSize == 0.00175)
            {
                offset = (-(TableCenter.Y - CameraCount * ScanCount / 2.0 * LineScanPitch - CameraOrigin.Y));
            }

            // For 0.00175 the band is the table-centred y and only one pitch wide, so bands do not
            // overlap. Other pixel sizes measure from CameraOrigin, use the full LineScanWidth,
            // and subtract offset (10.675 for 0.002333, otherwise 0).
            if (PixelSize == 0.00175)
            {
                ylow = y;
                yhi = ylow + LineScanPitch;
            }
            else
            {
                // With defaults and zero origin and offsets, cam 1, scan 1 gives ylow = 85.4 +
                // 42.7 = 128.1 and yhi = 171.108.
                ylow = CameraOrigin.Y + LineScanPitch * ScanCount * cam_no + LineScanPitch * scan_no + ((OblelorPointD)CaptureOffset[cam_no, scan_no]).Y - offset;
                yhi = ylow + LineScanWidth;
            }

            Debug.WriteLine("cam_no: " + cam_no + ", scan: " + scan_no + ", ylow: " + ylow + ", yhi: " + yhi);

            for (int row = 0; row < MarkRowCount; row++)
            {
                bool end = false;
                for (int col = 0; col < MarkColumnCount; col++)
                {
                    int ncol;
                    switch (method)
                    {
                        case ScanMethod.Forward:
                            ncol = MarkColumnCount - col - 1;
                            break;
                        case ScanMethod.Backward:
                            ncol = col;
                            break;
                        default:
                            ncol = scan_no % 2 == 0 ? MarkColumnCount - col - 1 : col;
                            break;
                    }

                    // Cells with no mark are null and are skipped.
                    if (MarkSearchRegion[row, ncol] == null)
                        continue;

                    // The region lies wholly beyond the band. The rest of this row is still
                    // checked, but no later row is visited, so the method relies on MinY growing
                    // with the row index.
                    if (yhi < MarkSearchRegion[row, ncol].MinY)
                    {
                        end = true;
                        continue;
                    }
                    // The region lies wholly before the band.
                    if (MarkSearchRegion[row, ncol].MaxY < ylow)
                    {
                        continue;
                    }

                    // Any overlap, partial or full, puts a copy of the region in the result. The
                    // increments below only decide whether it also counts in MeasureCnt.
                    CameraViewInfoLS mark = new CameraViewInfoLS(MarkSearchRegion[row, ncol]);

                    // The region is fully inside the band. Strict comparisons mean a region
                    // touching a band edge exactly is not counted by this test.
                    if (yhi > MarkSearchRegion[row, ncol].MaxY && MarkSearchRegion[row, ncol].MinY > ylow)
                    {
                        MeasureCnt[scan_no]++;
                    }
                    // The region starts before the band and ends inside it. For scan 0 this counts
                    // only on camera 0, while the next test counts it for every later scan.
                    if (yhi > MarkSearchRegion[row, ncol].MaxY && ylow > MarkSearchRegion[row, ncol].MinY && cam_no == 0 && scan_no == 0)
                    {
                        MeasureCnt[scan_no]++;
                    }
                    if (yhi > MarkSearchRegion[row, ncol].MaxY && ylow > MarkSearchRegion[row, ncol].MinY && scan_no != 0)
                    {
                        MeasureCnt[scan_no]++;
                    }
                    // The region starts inside the band and runs past its end, counted only on the
                    // last scan. The four tests exclude one another, so a region adds at most one.
                    // A region wider than the whole band adds nothing.
                    if (yhi < MarkSearchRegion[row, ncol].MaxY && ylow < MarkSearchRegion[row, ncol].MinY && scan_no == ScanCount - 1)
                    {
                        MeasureCnt[scan_no]++;
                    }

                    infos.Add(mark);
                }

                if (end)
                {
                    break;
                }
            }

            // Barcodes are considered only when MakeAlignPositions found them in Params. With
            // BarcodeStandalone set, none are added to the list.
            if (BarcodePosition != null)
            {
                for (int row = 0; row < BarcodePosition.GetLength(0); ++row)
                {
                    for (int col = 0; col < BarcodePosition.GetLength(1); ++col)
                    {
                        if (BarcodePosition[row, col] == null)
                            continue;
                        if (BarcodeStandalone == false)
                        {
                            // A barcode counts as in the band when its Y lies within 6 of the
                            // band, on the Y + 6 < ylow and yhi <= Y - 6 tests.
                            if (BarcodePosition[row, col].Y + 6 < ylow)
                                continue;
                            if (yhi <= BarcodePosition[row, col].Y - 6)
                                continue;

                            // Inserts the barcode before the first entry with a smaller X, so a
                            // list in decreasing X stays in that order. The extra pass at i ==
                            // infos.Count appends it when no entry qualifies. The last constructor
                            // argument is 0 when appended and -1 when inserted.
                            for (int i = 0; i <= infos.Count; ++i)
                            {
                                if (i == infos.Count)
                                {
                                    infos.Add(new CameraViewInfoLS(row, col, -1, -1, BarcodePosition[row, col].X, BarcodePosition[row, col].Y, 0));
                                    break;
                                }

                                if (infos[i].X < BarcodePosition[row, col].X)
                                {
                                    infos.Insert(i, new CameraViewInfoLS(row, col, -1, -1, BarcodePosition[row, col].X, BarcodePosition[row, col].Y, -1));
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return infos;
        }

        /// <summary>
        /// Fills a single-block layout with an odd-sized regular grid at 10 by 3.05 pitch. The X
        /// and Y of area's point form give the extent. MarkRegion and CorrectionCenter keep
        /// whatever they held before.
        /// </summary>
        public void MakeMasterGlassMeasurementPositions(AlignMachineType type, OblelorRectD area)
        {

            double col_pitch = 10.0;
            double row_pitch = 3.05;

            double ch_width = ((OblelorPointD)area).X < 640 ? ((OblelorPointD)area).X : 640;
            double ch_height = ((OblelorPointD)area).Y < 512.4 ? ((OblelorPointD)area).Y : 512.4;
            OblelorPointD start = new OblelorPointD(52.5 + col_pitch, 26.30000000000001 + row_pitch / 2.0);
            OblelorPointD min = new OblelorPointD(372.5 - ch_width / 2.0, 282.5 - ch_height / 2.0);
            OblelorPointD max = new OblelorPointD(372.5 + ch_width / 2.0, 282.5 + ch_height / 2.0);

            AlignRowCount = 1;
            AlignColumnCount = 1;
            // The count is always odd: area Y = 500 gives (int)(500 / 2 / 3.05) = 81, so 163 rows.
            // X = 600 gives 30, so 61 columns.
            MarkRowCount = (int)(((OblelorPointD)area).Y / 2.0 / row_pitch) * 2 + 1;
            MarkColumnCount = (int)(((OblelorPointD)area).X / 2.0 / col_pitch) * 2 + 1;

            MarkPosition = new OblelorPointD[1, 1][,];
            MarkPosition[0, 0] = new OblelorPointD[MarkRowCount, MarkColumnCount];
            MarkShapeId = new int[1, 1][,];
            MarkShapeId[0, 0] = new int[MarkRowCount, MarkColumnCount];
            marks = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
            for (int r = 0; r < MarkRowCount; r++)
            {
                for (int c = 0; c < MarkColumnCount; c++)
                {
                    double x = start.X + c * col_pitch;
                    double y = start.Y + r * row_pitch;

                    MarkPosition[0, 0][r, c] = new OblelorPointD(x, y);
                    MarkShapeId[0, 0][r, c] = 0;
                    // No MinX, MinY, MaxX or MaxY is set here, so the bounds GetCameraInfo tests
                    // are whatever this constructor gives.
                    marks[r, c] = new CameraViewInfoLS(0, 0, r, c, x, y, 0);
                }
            }
            // MarkSearchRegion and marks now refer to the same array.
            MarkSearchRegion = marks;
        }

        /// <summary>
        /// Same grid construction as the measurement layout, but with row pitch 6.1 starting at Y
        /// 15.55. Area Y = 500 gives (int)(500 / 2 / 6.1) = 40, so 81 rows.
        /// </summary>
        public void MakeMasterGlassPlotPositions(AlignMachineType type, OblelorRectD area)
        {
            double col_pitch = 10.0;
            double row_pitch = 6.1;

            double ch_width = ((OblelorPointD)area).X < 640 ? ((OblelorPointD)area).X : 640;
            double ch_height = ((OblelorPointD)area).Y < 540 ? ((OblelorPointD)area).Y : 540;
            OblelorPointD start = new OblelorPointD(52.5 + col_pitch, 12.5 + row_pitch / 2.0);
            OblelorPointD min = new OblelorPointD(372.5 - ch_width / 2.0, 282.5 - ch_height / 2.0);
            OblelorPointD max = new OblelorPointD(372.5 + ch_width / 2.0, 282.5 + ch_height / 2.0);

            AlignRowCount = 1;
            AlignColumnCount = 1;
            MarkRowCount = (int)(((OblelorPointD)area).Y / 2.0 / row_pitch) * 2 + 1;
            MarkColumnCount = (int)(((OblelorPointD)area).X / 2.0 / col_pitch) * 2 + 1;

            MarkPosition = new OblelorPointD[1, 1][,];
            MarkPosition[0, 0] = new OblelorPointD[MarkRowCount, MarkColumnCount];
            MarkShapeId = new int[1, 1][,];
            MarkShapeId[0, 0] = new int[MarkRowCount, MarkColumnCount];
            marks = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
            for (int r = 0; r < MarkRowCount; r++)
            {
                for (int c = 0; c < MarkColumnCount; c++)
                {
                    double x = start.X + c * col_pitch;
                    double y = start.Y + r * row_pitch;

                    MarkPosition[0, 0][r, c] = new OblelorPointD(x, y);
                    MarkShapeId[0, 0][r, c] = 0;
                    marks[r, c] = new CameraViewInfoLS(0, 0, r, c, x, y, 0);
                }
            }
            MarkSearchRegion = marks;
        }

        /// <summary>
        /// Turns the scattered marks of a single alignment block into a compact row and column
        /// grid. It does this by snapping each mark to a 1.0 cell and then dropping empty rows and
        /// columns.
        /// </summary>
        public void MakeMeasuementPositions(OblelorPointD offset, OblelorPointD margin)
        {
            if (null == Params)
                throw new Exception("Align Parameters are not Substituted");

            // Only a 1 by 1 alignment block grid is accepted; anything else throws before any
            // field changes.
            if (Params.MarkPosition.GetLength(0) != 1)
                throw new Exception("Wrong Rows Count of Alignment, rows = " + Params.MarkPosition.GetLength(0));

            if (Params.MarkPosition.GetLength(1) != 1)
                throw new Exception("Wrong Columns Count of Alignment, columns = " + Params.MarkPosition.GetLength(1));

            int MarkCount = Params.MarkPosition[0, 0].Length;

            OblelorPointD min = new OblelorPointD(1000, 1000);
            OblelorPointD max = new OblelorPointD(0, 0);

            // Marks with X == 0 count as absent here and in the placement loop below. The 1000 and
            // 0 seeds assume coordinates lie in that range.
            for (int i = 0; i < MarkCount; i++)
            {
                OblelorPointD p = Params.MarkPosition[0, 0][i];
                if (0 == p.X)
                    continue;

                min.X = Math.Min(p.X, min.X);
                min.Y = Math.Min(p.Y, min.Y);
                max.X = Math.Max(p.X, max.X);
                max.Y = Math.Max(p.Y, max.Y);
            }

            // Cells are 1.0 wide, so the count is the floor of the span plus one; a span of 14.8
            // gives 15 cells.
            int xCount = (int)((max.X - min.X) / 1.0) + 1;
            int yCount = (int)((max.Y - min.Y) / 1.0) + 1;

            int[,] indicies = new int[yCount, xCount];
            bool[] isRowMarks = new bool[xCount];
            bool[] isColMarks = new bool[yCount];

            for (int y = 0; y < yCount; ++y)
            {
                for (int x = 0; x < xCount; ++x)
                {
                    indicies[y, x] = -1;
                }
            }

            for (int x = 0; x < xCount; ++x)
            {
                isRowMarks[x] = false;
            }

            for (int y = 0; y < yCount; ++y)
            {
                isColMarks[y] = false;
            }

            // A mark at X 10.7 with min X 10.2 falls in cell 0. Two marks in the same cell
            // overwrite each other, and the later index wins.
            for (int i = 0; i < MarkCount; i++)
            {
                OblelorPointD p = Params.MarkPosition[0, 0][i];
                if (p.X == 0)
                    continue;

                int col = (int)((p.X - min.X) / 1.0);
                int row = (int)((p.Y - min.Y) / 1.0);

                indicies[row, col] = i;
                // isRowMarks is indexed by column and isColMarks by row; each flags a cell line
                // holding at least one mark.
                isRowMarks[col] = true;
                isColMarks[row] = true;
            }

            int xMarkCount = 0;
            int yMarkCount = 0;
            for (int x = 0; x < xCount; x++)
                if (isRowMarks[x])
                    xMarkCount++;

            for (int y = 0; y < yCount; y++)
                if (isColMarks[y])
                    yMarkCount++;

            int[,] indi = new int[yMarkCount, xMarkCount];
            for (int y = 0; y < yMarkCount; y++)
                for (int x = 0; x < xMarkCount; x++)
                    indi[y, x] = -1;

            // Compacts the grid: a mark's new row and column are its rank among occupied rows and
            // columns. Occupied columns 0 and 14 become columns 0 and 1.
            int ry = 0;
            for (int y = 0; y < yCount; y++)
            {
                if (!isColMarks[y]) continue;

                int rx = 0;
                for (int x = 0; x < xCount; x++)
                {
                    if (!isRowMarks[x]) continue;

                    indi[ry, rx] = indicies[y, x];
                    rx++;
                }

                ry++;
            }

            AlignRowCount = 1;
            AlignColumnCount = 1;

            MarkRowCount = yMarkCount;
            MarkColumnCount = xMarkCount;
            NumMeasureMarkRowCount = yMarkCount;
            NumMeasureMarkColumnCount = xMarkCount;

            // Board corner in table coordinates, TableCenter minus half the board size. A board of
            // 200 by 100 centred at the origin gives (-100, -50).
            OblelorPointD corner = new OblelorPointD(TableCenter.X - Params.BoardSize.Width / 2.0, TableCenter.Y - Params.BoardSize.Height / 2.0);

            MarkPosition = new OblelorPointD[AlignRowCount, AlignColumnCount][,];
            MarkPosition[0, 0] = new OblelorPointD[MarkRowCount, MarkColumnCount];
            MarkRegion = new OblelorRegionD[AlignRowCount, AlignColumnCount][,];
            MarkRegion[0, 0] = new OblelorRegionD[MarkRowCount, MarkColumnCount];
            MarkShapeId = new int[AlignRowCount, AlignColumnCount][,];
            MarkShapeId[0, 0] = new int[MarkRowCount, MarkColumnCount];

            for (int r = 0; r < MarkRowCount; r++)
            {
                for (int c = 0; c < MarkColumnCount; c++)
                {
                    int index = indi[r, c];

                    if (index == -1)
                        continue;

                    // The first MarkNo entry is the shape id. It selects both the offset and the
                    // region, whose Min and Max are relative to the mark position.
                    int ms = Params.MarkNo[0, 0][index][0];
                    OblelorPointD p = Params.MarkPosition[0, 0][index];
                    OblelorPointD offsets = Params.MarkOffset[ms];
                    OblelorRegionD region = Params.MarkRegion[ms];

                    // Board point (10, 20) with corner (-100, -50) and offset (0.5, 0) gives
                    // (-89.5, -30). Every result is rounded to four decimals.
                    double x = p.X + corner.X + offsets.X;
                    double y = p.Y + corner.Y + offsets.Y;

                    MarkPosition[0, 0][r, c] = new OblelorPointD(Math.Round(x, 4), Math.Round(y, 4));

                    MarkRegion[0, 0][r, c] = new OblelorRegionD(Math.Round(x + region.Min.X, 4),
                                                            Math.Round(y + region.Min.Y, 4),
                                                            Math.Round(x + region.Max.X, 4),
                                                            Math.Round(y + region.Max.Y, 4));
                    MarkShapeId[0, 0][r, c] = ms;
                }
            }

            marks = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
            MarkSearchRegion = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
            for (int row = 0; row < MarkRowCount; ++row)
            {
                for (int col = 0; col < MarkColumnCount; ++col)
                {
                    // Grid cells left at -1 have no position or region and stay null in marks and
                    // MarkSearchRegion.
                    if (MarkPosition[0, 0][row, col] == null)
                        continue;
                    marks[row, col] = new CameraViewInfoLS(0, 0, row, col, MarkPosition[0, 0][row, col].X, MarkPosition[0, 0][row, col].Y, MarkShapeId[0, 0][row, col]);
                    // marks is shifted by offset and widened by margin; MarkSearchRegion below
                    // only gets the margin.
                    marks[row, col].MinX = MarkRegion[0, 0][row, col].Min.X + offset.X - margin.X;
                    marks[row, col].MinY = MarkRegion[0, 0][row, col].Min.Y + offset.Y - margin.Y;
                    marks[row, col].MaxX = MarkRegion[0, 0][row, col].Max.X + offset.X + margin.X;
                    marks[row, col].MaxY = MarkRegion[0, 0][row, col].Max.Y + offset.Y + margin.Y;

                    MarkSearchRegion[row, col] = new CameraViewInfoLS(0, 0, row, col, MarkPosition[0, 0][row, col].X, MarkPosition[0, 0][row, col].Y, MarkShapeId[0, 0][row, col]);
                    MarkSearchRegion[row, col].MinX = MarkRegion[0, 0][row, col].Min.X - margin.X;
                    MarkSearchRegion[row, col].MinY = MarkRegion[0, 0][row, col].Min.Y - margin.Y;
                    MarkSearchRegion[row, col].MaxX = MarkRegion[0, 0][row, col].Max.X + margin.X;
                    MarkSearchRegion[row, col].MaxY = MarkRegion[0, 0][row, col].Max.Y + margin.Y;
                }
            }
        }

        /// <summary>
        /// Builds per-block mark grids for a multi-block alignment layout, then tiles the blocks
        /// into one global grid for marks and MarkSearchRegion. It also moves barcodes into table
        /// coordinates.
        /// </summary>
        public void MakeAlignPositions(OblelorPointD offset, OblelorPointD margin)
        {
            // Any exception, including the ones thrown below, ends the method and is passed on to
            // the caller. Fields assigned before the throw keep whatever they held at that
            // point.
            try
            {
                if (null == Params)
                    throw new Exception("Align Parameters are not Substituted");

                AlignRowCount = Params.MarkPosition.GetLength(0);
                AlignColumnCount = Params.MarkPosition.GetLength(1);
                // Counts of 0 or above the limits throw before any layout array is replaced.
                if (AlignRowCount == 0 || AlignRowCount > MAX_ROWS)
                    throw new Exception("Wrong Rows Count of Alignment, rows = " + AlignRowCount);

                if (AlignColumnCount == 0 || AlignColumnCount > MAX_COLUMNS)
                    throw new Exception("Wrong Columns Count of Alignment, columns = " + AlignColumnCount);

                OblelorPointD corner = new OblelorPointD(TableCenter.X - Params.BoardSize.Width / 2.0, TableCenter.Y - Params.BoardSize.Height / 2.0);

                MarkPosition = new OblelorPointD[AlignRowCount, AlignColumnCount][,];
                CorrectionCenter = new OblelorPointD[AlignRowCount, AlignColumnCount];
                MarkRegion = new OblelorRegionD[AlignRowCount, AlignColumnCount][,];
                MarkShapeId = new int[AlignRowCount, AlignColumnCount][,];

                for (int ar = 0; ar < AlignRowCount; ar++)
                {
                    for (int ac = 0; ac < AlignColumnCount; ac++)
                    {
                        // When there isn't MarkPosition
                        if (Params.MarkPosition[ar, ac] == null
                            || Params.MarkPosition[ar, ac].Length == 0)
                            continue;

                        // Get known minimum X, Y and maximum X, Y
                        OblelorPointD min = new OblelorPointD(1000, 1000);
                        OblelorPointD max = new OblelorPointD(0, 0);
                        for (int i = 0; i < Params.MarkPosition[ar, ac].Length; i++)
                        {
                            OblelorPointD p = new OblelorPointD(Params.MarkPosition[ar, ac][i]);
                            // Only points with both X and Y at zero count as absent;
                            // MakeMeasuementPositions tests X alone.
                            if ((p.X == 0) && (p.Y == 0))
                                continue;

                            min.X = Math.Min(p.X, min.X);
                            min.Y = Math.Min(p.Y, min.Y);
                            max.X = Math.Max(p.X, max.X);
                            max.Y = Math.Max(p.Y, max.Y);
                        }

                        // Find actual mark size
                        bool isOK = false;
                        // Tries grid shapes in order (1,1), (1,2), (2,1), (2,2), (2,3) through
                        // (2,7), then (3,2) onward, skipping 1 by 3 or more and 3 or more by 1.
                        // The first shape that gives every mark its own cell is kept.
                        for (int row = 1; row <= MAX_MARKS_ROWS; row++)
                        {
                            for (int col = 1; col <= MAX_MARKS_COLUMNS; col++)
                            {
                                if ((row == 1 && col >= 3) || (row >= 3 && col == 1))
                                    continue;

                                // The arrays are reallocated on each try, so a rejected shape
                                // leaves no partial fill.
                                MarkPosition[ar, ac] = new OblelorPointD[row, col];
                                CorrectionCenter[ar, ac] = new OblelorPointD(
                                    Math.Round(Params.CorrectionCenter[ar, ac].X + corner.X, 4),
                                    Math.Round(Params.CorrectionCenter[ar, ac].Y + corner.Y, 4));
                                MarkRegion[ar, ac] = new OblelorRegionD[row, col];
                                MarkShapeId[ar, ac] = new int[row, col];

                                // The pitch is the span divided by the cell count, or 1.0 when the
                                // span is under 1.0. The mark at max lands one past the end and is
                                // clamped below. Marks at (10,10), (110,10), (10,60) and (110,60)
                                // collide at 1x1, 1x2 and 2x1, then fit 2x2 with pitches 50 and
                                // 25.
                                double pitchX = (max.X - min.X) < 1.0 ? 1.0 : (max.X - min.X) / (double)col;
                                double pitchY = (max.Y - min.Y) < 1.0 ? 1.0 : (max.Y - min.Y) / (double)row;

                                isOK = true;
                                for (int i = 0; i < Params.MarkPosition[ar, ac].Length; i++)
                                {
                                    OblelorPointD p = new OblelorPointD(Params.MarkPosition[ar, ac][i]);
                                    if ((p.X == 0) && (p.Y == 0))
                                        continue;

                                    int x = (int)((p.X - min.X) / pitchX);
                                    int y = (int)((p.Y - min.Y) / pitchY);
                                    if (x >= col)
                                        x = col - 1;
                                    if (y >= row)
                                        y = row - 1;

                                    // A second mark in an occupied cell rejects this shape.
                                    if (MarkPosition[ar, ac][y, x] != null)
                                    {
                                        isOK = false;
                                        break;
                                    }

                                    int ms = Params.MarkNo[ar, ac][i][0];
                                    OblelorRegionD region = Params.MarkRegion[ms];
                                    OblelorPointD offsets = Params.MarkOffset[ms];

                                    double sx = p.X + corner.X + offsets.X;
                                    double sy = p.Y + corner.Y + offsets.Y;

                                    MarkPosition[ar, ac][y, x] = new OblelorPointD(Math.Round(sx, 4), Math.Round(sy, 4));

                                    MarkRegion[ar, ac][y, x] = new OblelorRegionD(Math.Round(sx + region.Min.X, 4),
                                                                              Math.Round(sy + region.Min.Y, 4),
                                                                              Math.Round(sx + region.Max.X, 4),
                                                                              Math.Round(sy + region.Max.Y, 4));
                                    MarkShapeId[ar, ac][y, x] = ms;
                                }

                                if (isOK) break;
                            }

                            if (isOK) break;
                        }

                        // No shape up to 7 by 7 separated the marks, so the block is reported by
                        // its indices.
                        if (isOK == false)
                            throw new Exception("Wrong Alignment Position, rows = " + ar + ", column = " + ac);
                    }
                }

                // Sized for the largest possible tiling; they are copied into exactly sized arrays
                // once the totals are known.
                CameraViewInfoLS[,] tempMarks = new CameraViewInfoLS[AlignRowCount * MAX_MARKS_ROWS, AlignColumnCount * MAX_MARKS_COLUMNS];
                CameraViewInfoLS[,] tempServachMarks = new CameraViewInfoLS[AlignRowCount * MAX_MARKS_ROWS, AlignColumnCount * MAX_MARKS_COLUMNS];
                int row_offset = 0;
                int col_offset = 0;
                for (int ar = 0; ar < AlignRowCount; ar++)
                {
                    int current_row = 0;
                    int current_col = 0;
                    for (int ac = 0; ac < AlignColumnCount; ac++)
                    {
                        // Blocks skipped above have null grids and occupy no cells, but their row
                        // and column still take the width found by the helpers.
                        if (MarkPosition[ar, ac] != null)
                        {
                            for (int r = 0; r < MarkPosition[ar, ac].GetLength(0); r++)
                            {
                                for (int c = 0; c < MarkPosition[ar, ac].GetLength(1); ++c)
                                {
                                    if (MarkPosition[ar, ac][r, c] != null)
                                    {
                                        tempMarks[row_offset + r, current_col + c] = new CameraViewInfoLS(ar, ac, r, c, MarkPosition[ar, ac][r, c].X, MarkPosition[ar, ac][r, c].Y, MarkShapeId[ar, ac][r, c]);

                                        tempMarks[row_offset + r, current_col + c].MinX = MarkRegion[ar, ac][r, c].Min.X + offset.X - margin.X;
                                        tempMarks[row_offset + r, current_col + c].MinY = MarkRegion[ar, ac][r, c].Min.Y + offset.Y - margin.Y;
                                        tempMarks[row_offset + r, current_col + c].MaxX = MarkRegion[ar, ac][r, c].Max.X + offset.X + margin.X;
                                        tempMarks[row_offset + r, current_col + c].MaxY = MarkRegion[ar, ac][r, c].Max.Y + offset.Y + margin.Y;

                                        tempServachMarks[row_offset + r, current_col + c] = new CameraViewInfoLS(ar, ac, r, c, MarkPosition[ar, ac][r, c].X, MarkPosition[ar, ac][r, c].Y, MarkShapeId[ar, ac][r, c]);
                                        tempServachMarks[row_offset + r, current_col + c].MinX = MarkRegion[ar, ac][r, c].Min.X - margin.X;
                                        tempServachMarks[row_offset + r, current_col + c].MinY = MarkRegion[ar, ac][r, c].Min.Y - margin.Y;
                                        tempServachMarks[row_offset + r, current_col + c].MaxX = MarkRegion[ar, ac][r, c].Max.X + margin.X;
                                        tempServachMarks[row_offset + r, current_col + c].MaxY = MarkRegion[ar, ac][r, c].Max.Y + margin.Y;
                                    }
                                }
                            }
                        }

                        // Each alignment column takes the widest mark grid found in that column
                        // over all alignment rows. For example, column widths 2 and 3 place block
                        // column 1 at global columns 2 to 4. The value does not depend on ar, so
                        // MarkColumnCount ends the same on every pass.
                        current_col += getMaxMarksInColumn(ac);
                        current_row += getNumOfMeasureMarksInColumn(ac);
                        MarkColumnCount = current_col;
                    }

                    // Each alignment row advances by the tallest mark grid among its blocks. Row
                    // heights 2 and 3 give MarkRowCount 5.
                    row_offset += getMaxMarksInRow(ar);
                    col_offset += getNumOfMeasureMarksInRow(ar);
                    // NumMeasureMarkRowCount ends as the sum over alignment rows of the largest
                    // count of filled first-column cells.
                    NumMeasureMarkRowCount = col_offset;
                }

                MarkRowCount = row_offset;
                NumMeasureMarkRowCount = col_offset;
                marks = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
                MarkSearchRegion = new CameraViewInfoLS[MarkRowCount, MarkColumnCount];
                for (int row = 0; row < MarkRowCount; ++row)
                {
                    for (int col = 0; col < MarkColumnCount; ++col)
                    {
                        // Only cells filled in tempMarks are copied, and tempServachMarks is
                        // filled at exactly the same cells.
                        if (tempMarks[row, col] != null)
                        {
                            marks[row, col] = tempMarks[row, col];
                            MarkSearchRegion[row, col] = tempServachMarks[row, col];
                        }
                    }
                }

                // Barcodes move from board coordinates to table coordinates by the same corner
                // used for the marks. Null entries stay null.
                if (Params.BarcodePosition != null)
                {
                    BarcodePosition = new OblelorPointD[Params.BarcodePosition.GetLength(0), Params.BarcodePosition.GetLength(1)];
                    for (int ba = 0; ba < Params.BarcodePosition.GetLength(0); ++ba)
                    {
                        for (int ra = 0; ra < Params.BarcodePosition.GetLength(1); ++ra)
                        {
                            if (Params.BarcodePosition[ba, ra] != null)
                            {
                                BarcodePosition[ba, ra] = new OblelorPointD(
                                    Params.BarcodePosition[ba, ra].X + corner.X,
                                    Params.BarcodePosition[ba, ra].Y + corner.Y);
                            }
                            else
                            {
                                if (BarcodePosition != null)
                                {
                                    BarcodePosition[ba, ra] = null;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no barcodes in Params, GetCameraInfo adds none.
                    BarcodePosition = null;
                }
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Height of an alignment row: the largest mark row count among its non-null blocks, or 0
        /// when all are null.
        /// </summary>
        private int getMaxMarksInRow(int align_row)
        {
            int rows = 0;
            for (int c = 0; c < MarkPosition.GetLength(1); c++)
            {
                if (MarkPosition[align_row, c] != null)
                {
                    rows = Math.Max(rows, MarkPosition[align_row, c].GetLength(0));
                }
            }
            return rows;
        }

        /// <summary>
        /// Width of an alignment column: the largest mark column count among its non-null blocks,
        /// or 0 when all are null.
        /// </summary>
        private int getMaxMarksInColumn(int align_col)
        {
            int cols = 0;
            for (int r = 0; r < MarkPosition.GetLength(0); r++)
            {
                if (MarkPosition[r, align_col] != null)
                {
                    cols = Math.Max(cols, MarkPosition[r, align_col].GetLength(1));
                }
            }
            return cols;
        }

        /// <summary>
        /// For each non-null block in the row, counts filled cells in the block's first column,
        /// then returns the largest count.
        /// </summary>
        private int getNumOfMeasureMarksInRow(int align_row)
        {
            int max_count = 0;
            for (int c = 0; c < MarkPosition.GetLength(1); c++)
            {
                if (MarkPosition[align_row, c] != null)
                {
                    int count = 0;
                    for (int i = 0; i < MarkPosition[align_row, c].GetLength(0); ++i)
                        if (MarkPosition[align_row, c][i, 0] != null)
                            count++;

                    max_count = Math.Max(max_count, count);
                }
            }
            return max_count;
        }

        /// <summary>
        /// For each non-null block in the column, counts filled cells in the block's first row,
        /// then returns the largest count.
        /// </summary>
        private int getNumOfMeasureMarksInColumn(int align_col)
        {
            int max_count = 0;
            for (int r = 0; r < MarkPosition.GetLength(0); r++)
            {
                if (MarkPosition[r, align_col] != null)
                {
                    int count = 0;
                    for (int i = 0; i < MarkPosition[r, align_col].GetLength(1); ++i)
                        if (MarkPosition[r, align_col][0, i] != null)
                            count++;

                    max_count = Math.Max(max_count, count);
                }
            }
            return max_count;
        }
    }
}
