/*
 * Turns a grid of per-zone alignment measurements into per-area corrections. For each area
 * rectangle it fits one rotation, offset and scale across the zones inside it, rejects zones whose
 * residual exceeds a limit, refits, and fills rejected zones from their OK neighbours.
 * InterpolateResults (or LoadResult, which first builds the grid from a saved log) keeps untouched
 * copies in alignSource. calculate works on CalculatedAlign, which graph_ValueChanged rebuilds
 * from those copies before every rerun because judging rewrites statuses in place. calculate
 * drives extractAligns, checkJudgeError and interpolateAligns per area, fills the shared zone
 * arrays and Area lists, and draws a zone map on scatterGraph and one value per zone of the
 * selected area on lineGraph; AreaRegion must be set before results arrive, ZoneRegion before
 * saving, and GetMaxShiftY and SaveLocalAlignConfig read what the last completed calculate left
 * behind.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    public partial class MultiAlignChecker : UserControl
    {
        /// <summary>
        /// Write-only. Replaces areaRegion with a new OblelorRegionD built from each given region
        /// and refills areaSelect with one entry per region, numbered from 1 (three regions give
        /// Area 1, Area 2, Area 3), then selects the first. The list needs at least one region,
        /// since SelectedIndex 0 is set unconditionally. It does not rerun calculate; the new
        /// rectangles are used from the next recalculation on.
        /// </summary>
        public List<OblelorRegionD> AreaRegion
        {
            set
            {
                areaRegion.Clear();
                // Detached while the items are rebuilt, so that clearing the list and selecting
                // index 0 do not run graph_ValueChanged against a half-filled areaRegion;
                // reattached once the rebuild is done. Removal works because a new delegate to the
                // same method on the same instance compares equal.
                areaSelect.SelectedIndexChanged -= new EventHandler(graph_ValueChanged);
                // Off the UI thread, the control updates run through a synchronous Invoke; the
                // else branch does the same work directly. areaRegion itself is cleared on the
                // calling thread in both cases.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                                                 {
                                                     areaSelect.Items.Clear();
                                                     for (int i = 0; i < value.Count; i++)
                                                     {
                                                         areaRegion.Add(new OblelorRegionD(value[i]));
                                                         areaSelect.Items.Add("Area " + (i + 1));
                                                     }
                                                     areaSelect.SelectedIndex = 0;
                                                 }));
                }
                else
                {
                    areaSelect.Items.Clear();
                    for (int i = 0; i < value.Count; i++)
                    {
                        areaRegion.Add(new OblelorRegionD(value[i]));
                        areaSelect.Items.Add("Area " + (i + 1));
                    }
                    areaSelect.SelectedIndex = 0;
                }
                areaSelect.SelectedIndexChanged += new EventHandler(graph_ValueChanged);
            }
        }

        /// <summary>
        /// Write-only. Keeps the zone rectangles trimmed to the smallest grid anchored at [0,0]
        /// that still holds every non-null entry; null holes inside that grid stay null. Only
        /// SaveLocalAlignConfig reads it, indexing it with CalculatedAlign's row and column, so it
        /// has to cover every zone that can be saved.
        /// </summary>
        public OblelorRegionD[,] ZoneRegion
        {
            set
            {
                OblelorRegionD[,] zone = value;
                int row, column;

                // Extent scan. Example: a 4x5 input whose non-null entries reach no further than
                // row 2 and column 3 gives max_row 3 and max_column 4, so a 3x4 array is kept.
                int max_row = 0;
                int max_column = 0;
                for (int i = 0; i < zone.GetLength(0); i++)
                {
                    for (int j = 0; j < zone.GetLength(1); j++)
                    {
                        if (zone[i, j] == null) continue;
                        max_row = Math.Max(max_row, i + 1);
                        max_column = Math.Max(max_column, j + 1);
                    }
                }

                // Each non-null region is passed through the OblelorRegionD constructor rather
                // than stored by reference.
                zoneRegion = new OblelorRegionD[max_row, max_column];
                for (row = 0; row < max_row; row++)
                {
                    for (column = 0; column < max_column; column++)
                    {
                        if (zone[row, column] == null) continue;
                        zoneRegion[row, column] = new OblelorRegionD(zone[row, column]);
                    }
                }
            }
        }


        /// <summary>
        /// Sets the limit checkJudgeError compares each zone's residual length against. The value
        /// is clamped into the control's Minimum..Maximum first because assigning
        /// NumericUpDown.Value outside that range throws; with the designer range of 0 to 1, 1.5 is
        /// stored as 1 and -0.2 as 0. A changed value raises ValueChanged and so reruns the whole
        /// calculation through graph_ValueChanged.
        /// </summary>
        public double AreaJE
        {
            set
            {
                // The double-to-decimal cast throws OverflowException for NaN, infinity or
                // magnitudes beyond decimal's range, before any clamping happens.
                if ((decimal)value < areaJE.Minimum)
                {
                    areaJE.Value = areaJE.Minimum;
                }
                else if (areaJE.Maximum < (decimal)value)
                {
                    areaJE.Value = areaJE.Maximum;
                }
                else
                {
                    areaJE.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// Sets how many extra judge passes calculate allows per area before giving up. Clamped the
        /// same way; the designer range is 0 to 5, so 8 becomes 5. A value of N permits N+1 calls
        /// to checkJudgeError for one area.
        /// </summary>
        public int RetryCount
        {
            set
            {
                if ((decimal)value < retryCount.Minimum)
                {
                    retryCount.Value = retryCount.Minimum;
                }
                else if (retryCount.Maximum < (decimal)value)
                {
                    retryCount.Value = retryCount.Maximum;
                }
                else
                {
                    retryCount.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// Clamped into the control range, 0 to 1 from the designer. Within this class the value is
        /// read only by LoadResult, which copies it into AlignMethod.JeLimit before each zone is
        /// calculated; changing it also fires graph_ValueChanged like every other control.
        /// </summary>
        public double UnitJE
        {
            set
            {
                if ((decimal)value < unitJE.Minimum)
                {
                    unitJE.Value = unitJE.Minimum;
                }
                else if (unitJE.Maximum < (decimal)value)
                {
                    unitJE.Value = unitJE.Maximum;
                }
                else
                {
                    unitJE.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// Per-zone mark positions: the outer [row, column] is the zone grid, the inner [i, j] the
        /// marks within one zone. Replaced wholesale by SetMarks or rebuilt by FindCornerMarks.
        /// </summary>
        private OblelorPointD[,][,] marks = null;
        /// <summary>
        /// Result lists laid out exactly like marks, one MarkResults per mark; FindCornerMarks
        /// counts a mark as measured when its list is non-null and non-empty.
        /// </summary>
        private MarkResults[,][,] results = null;
        /// <summary>
        /// One past the highest row and column holding an alignment in the last grid given to
        /// InterpolateResults. Zero means no data yet, which makes graph_ValueChanged stop after
        /// updating its labels.
        /// </summary>
        private int alignRow = 0;
        private int alignColumn = 0;
        /// <summary>
        /// Untouched copies of the input alignments, sized like the input grid. calculate rewrites
        /// status, centres and judge errors in CalculatedAlign, so each rerun starts again from
        /// fresh copies of these.
        /// </summary>
        private AlignMethod[,] alignSource = null;
        /// <summary>
        /// Subtracted from each area's mean result and from each repaired zone's estimated centre
        /// to give the PlotCenter values.
        /// </summary>
        private OblelorPointD plotOrigin = new OblelorPointD();
        /// <summary>
        /// Board size from the last loaded log; SaveLocalAlignConfig halves it to find the board's
        /// lower corner.
        /// </summary>
        private OblelorBoardSizeD boardSize = new OblelorBoardSizeD();
        /// <summary>
        /// Working copies that calculate judges and repairs in place, sized alignRow by
        /// alignColumn. Public, so callers can read statuses, messages and repaired centres after a
        /// run.
        /// </summary>
        public AlignMethod[,] CalculatedAlign = null;
        private List<OblelorRegionD> areaRegion = new List<OblelorRegionD>();
        /// <summary>
        /// PlotCenter, AreaCenter, AreaOffset, AreaScale and AreaRotate each get one entry per
        /// area, in area order, from the judge pass of that area that found no errors. After
        /// calculate returns normally each holds exactly areaRegion.Count entries; after an
        /// exception they hold only the areas already finished. GetMaxShiftY and
        /// SaveLocalAlignConfig index them by area number.
        /// </summary>
        public List<OblelorPointD> PlotCenter = new List<OblelorPointD>();
        public List<OblelorPointD> AreaCenter = new List<OblelorPointD>();
        public List<OblelorPointD> AreaOffset = new List<OblelorPointD>();
        public List<OblelorPointD> AreaScale = new List<OblelorPointD>();
        public List<OblelorPointD> AreaRotate = new List<OblelorPointD>();
        private OblelorRegionD[,] zoneRegion = null;
        /// <summary>
        /// Per-zone residual offset after removing the area rotation and mean offset, before scale
        /// removal. Set for zones judged OK, averaged from neighbours for repaired zones, and null
        /// for zones judged NG. Sized like the input grid, as are the three arrays below.
        /// </summary>
        private OblelorPointD[,] zoneOffset = null;
        /// <summary>
        /// Per-zone judge-error vector: the residual after removing rotation, offset and scale. Its
        /// length is what is compared with the Area JE limit, and calculate plots it on both
        /// graphs.
        /// </summary>
        private OblelorPointD[,] zoneJE = null;
        /// <summary>
        /// The zone's own CreatedScale for OK zones, or the mean of two neighbours' values for
        /// repaired zones; written to the LocalScale lines.
        /// </summary>
        private OblelorPointD[,] zoneScale = null;
        /// <summary>
        /// The zone's own CreatedRotate with the area rotation subtracted, so it holds the rotation
        /// left after the area fit; written to the LocalRotate lines and plotted as result type 3.
        /// </summary>
        private OblelorPointD[,] zoneRotate = null;

        public MultiAlignChecker()
        {
            InitializeComponent();

            // The order of these four entries is the result_type index calculate switches on: 0
            // offset X, 1 offset Y, 2 scale, 3 rotate.
            resultType.Items.Add("Offset X");
            resultType.Items.Add("Offset Y");
            resultType.Items.Add("Scale");
            resultType.Items.Add("Rotate");
            resultType.SelectedIndex = 0;

            // scaleBar 2 gives a grid spacing of 0.02, and offsetBar 25 gives zero vertical shift,
            // since calculate uses 0.01 * scaleBar and range * (offsetBar - 25). Both assignments
            // fire graph_ValueChanged, which only refreshes the labels here because alignRow is
            // still 0.
            scaleBar.Value = 2;
            offsetBar.Value = 25;
        }

        /// <summary>
        /// Stores the caller's array itself, so later changes by the caller show through;
        /// FindCornerMarks replaces it.
        /// </summary>
        public void SetMarks(OblelorPointD[,][,] marks)
        {
            this.marks = marks;
        }

        /// <summary>
        /// Stores the caller's array itself, like SetMarks; FindCornerMarks replaces it.
        /// </summary>
        public void SetResults(MarkResults[,][,] results)
        {
            this.results = results;
        }

        /// <summary>
        /// For one area, picks the mark farthest from the centre in each of four quadrants and
        /// writes it and its result into the caller's arrays, which must be at least 2x2. It
        /// rebuilds marks and results from align, finds the block of zones whose marks lie fully
        /// inside the area rectangle, takes the bounding box of the measured marks in that block,
        /// and splits around the box centre. A quadrant with no mark leaves its ret entry as it
        /// was.
        /// </summary>
        public void FindCornerMarks(int area_no, AlignMethod[,] align,OblelorPointD[,] ret_marks, MarkResults[,] ret_results)
        {
            // Throws for an area number outside areaRegion.
            if (area_no < 0 || areaRegion.Count <= area_no)
            {
                throw new Exception("Bad Area Region, Cannot Find Corner Marks");
            }

            // marks and results are rebuilt here from align, discarding anything set by SetMarks
            // or SetResults; null zones stay null. Each mark goes through a new OblelorPointD and
            // each result is wrapped in its own one-item MarkResults.
            marks = new OblelorPointD[align.GetLength(0), align.GetLength(1)][,];
            results = new MarkResults[align.GetLength(0), align.GetLength(1)][,];
            for (int row = 0; row < align.GetLength(0); row++)
            {
                for (int column = 0; column < align.GetLength(1); column++)
                {
                    if (align[row, column] == null) continue;
                    int i_max = align[row, column].GetDataLength(0);
                    int j_max = align[row, column].GetDataLength(1);
                    marks[row, column] = new OblelorPointD[i_max, j_max];
                    results[row, column] = new MarkResults[i_max, j_max];

                    for (int i = 0; i < i_max; i++)
                    {
                        for (int j = 0; j < j_max; j++)
                        {
                            OblelorPointD mark = align[row, column].GetData(i, j);
                            MarkResult result = align[row, column].GetResult(i, j);
                            marks[row, column][i, j] = new OblelorPointD(mark);
                            results[row, column][i, j] = new MarkResults();
                            results[row, column][i, j].Add(result);
                        }
                    }
                }
            }

            // Zone bounds scan. Despite the names, max_row and max_column shrink towards the first
            // qualifying row and column, while min_row and min_column grow to one past the last.
            // Example: qualifying zones in rows 1 and 3 give max_row 1 and min_row 4, so the loops
            // below cover rows 1 to 3, including any zone in between.
            int max_row = marks.GetLength(0);
            int min_row = 0;
            int max_column = marks.GetLength(1);
            int min_column = 0;

            for (int row = 0; row < marks.GetLength(0); row++)
            {
                for (int column = 0; column < marks.GetLength(1); column++)
                {
                    if (marks[row, column] == null) continue;

                    // A zone qualifies only if it has at least one non-null mark and every
                    // non-null mark lies inside the area rectangle, edges included. measured is
                    // reset to false and both inner loops break at the first mark outside; null
                    // marks neither pass nor fail.
                    bool measured = false;
                    for (int i = 0; i < marks[row, column].GetLength(0); i++)
                    {
                         for (int j = 0; j < marks[row, column].GetLength(1); j++)
                         {
                            if (marks[row, column][i, j] == null) continue;
                            double x = marks[row, column][i, j].X;
                            double y = marks[row, column][i, j].Y;
                            if (x < areaRegion[area_no].Min.X || areaRegion[area_no].Max.X < x)
                            {
                                measured = false;
                                break;
                            }
                            if (y < areaRegion[area_no].Min.Y || areaRegion[area_no].Max.Y < y)
                            {
                                measured = false;
                                break;
                            }
                            measured = true;
                        }
                        if (measured == false) break;
                    }
                    if (measured == false) continue;

                    max_row = Math.Min(max_row, row);
                    min_row = Math.Max(min_row, row + 1);
                    max_column = Math.Min(max_column, column);
                    min_column = Math.Max(min_column, column + 1);
                }
            }

            // Bounding box of every mark with a non-empty result list in the zone block. If no
            // zone qualified, the block loops do not run, minMeasure stays null and reading its X
            // below throws NullReferenceException.
            OblelorPointD minMeasure = null;
            OblelorPointD maxMeasure = null;

            for (int row = max_row; row < min_row; row++)
            {
                for (int column = max_column; column < min_column; column++)
                {
                    if (marks[row, column] == null) continue;

                    for (int i = 0; i < marks[row, column].GetLength(0); i++)
                    {
                        for (int j = 0; j < marks[row, column].GetLength(1); j++)
                        {
                            if (results[row, column][i, j] != null && 0 < results[row, column][i, j].Count)
                            {
                                double x = marks[row, column][i, j].X;
                                double y = marks[row, column][i, j].Y;
                                if (minMeasure == null)
                                {
                                    minMeasure = new OblelorPointD(x, y);
                                    maxMeasure = new OblelorPointD(x, y);
                                }
                                else
                                {
                                    minMeasure.X = Math.Min(minMeasure.X, x);
                                    minMeasure.Y = Math.Min(minMeasure.Y, y);
                                    maxMeasure.X = Math.Max(maxMeasure.X, x);
                                    maxMeasure.Y = Math.Max(maxMeasure.Y, y);
                                }
                            }
                        }
                    }
                }
            }

            // Box centre; quadrants are taken relative to this point, not to the area rectangle's
            // centre.
            double cx = (maxMeasure.X + minMeasure.X) / 2;
            double cy = (maxMeasure.Y + minMeasure.Y) / 2;

            double[,] dist = new double[2, 2];
            for (int row = 0; row < 2; row++)
            {
                for (int column = 0; column < 2; column++)
                {
                    dist[row, column] = 0;
                }
            }

            // Quadrant pass: each measured mark is assigned by the signs of its offset from the
            // centre, row index from y and column index from x, and kept if it is farther away
            // than the best so far.
            for (int row = max_row; row < min_row; row++)
            {
                for (int column = max_column; column < min_column; column++)
                {
                    if (marks[row, column] == null) continue;

                    for (int i = 0; i < marks[row, column].GetLength(0); i++)
                    {
                        for (int j = 0; j < marks[row, column].GetLength(1); j++)
                        {
                            if (results[row, column][i, j] != null && 0 < results[row, column][i, j].Count)
                            {
                                double x = marks[row, column][i, j].X - cx;
                                double y = marks[row, column][i, j].Y - cy;
                                int min_row_no;
                                int min_column_no;
                                // Negative x and y go to [0,0], negative x with y >= 0 to [1,0], x
                                // >= 0 with negative y to [0,1], the rest to [1,1]. A mark exactly
                                // on a centre line counts as non-negative on that axis.
                                if (x < 0)
                                {
                                    if (y < 0)
                                    {
                                        min_row_no = 0;
                                        min_column_no = 0;
                                    }
                                    else
                                    {
                                        min_row_no = 1;
                                        min_column_no = 0;
                                    }
                                }
                                else
                                {
                                    if (y < 0)
                                    {
                                        min_row_no = 0;
                                        min_column_no = 1;
                                    }
                                    else
                                    {
                                        min_row_no = 1;
                                        min_column_no = 1;
                                    }
                                }
                                // Example: centre (50, 50) and a mark at (10, 90) give x -40, y
                                // 40, quadrant [1,0] and r about 56.57; it replaces the current
                                // [1,0] pick only if that pick lies closer. Because dist starts at
                                // 0 and the test is strict, a mark at the centre itself is never
                                // picked, and of two equally far marks the first found is kept.
                                double r = Math.Sqrt(x * x + y * y);
                                if (dist[min_row_no, min_column_no] < r)
                                {
                                    // The stored mark and result are the same objects held in
                                    // marks and results, not separate copies.
                                    ret_marks[min_row_no, min_column_no] = marks[row, column][i, j];
                                    ret_results[min_row_no, min_column_no] = results[row, column][i, j];
                                    dist[min_row_no, min_column_no] = r;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for a new set of alignments. It resets the Area lists, keeps a copy of the
        /// plot origin, allocates the zone arrays at the input grid size and stores a type-matched
        /// copy of each alignment in alignSource. It then builds CalculatedAlign from those copies
        /// at the trimmed size alignRow by alignColumn and runs calculate; any exception from
        /// calculate reaches the caller, unlike the message-box path in graph_ValueChanged.
        /// </summary>
        public void InterpolateResults(AlignMethod[,] align, OblelorPointD org)
        {
            AreaCenter.Clear();
            PlotCenter.Clear();
            AreaOffset.Clear();
            AreaScale.Clear();
            AreaRotate.Clear();
            plotOrigin = new OblelorPointD(org);

            zoneOffset = new OblelorPointD[align.GetLength(0), align.GetLength(1)];
            zoneJE = new OblelorPointD[align.GetLength(0), align.GetLength(1)];
            zoneScale = new OblelorPointD[align.GetLength(0), align.GetLength(1)];
            zoneRotate = new OblelorPointD[align.GetLength(0), align.GetLength(1)];
            alignSource = new AlignMethod[align.GetLength(0), align.GetLength(1)];

            alignRow = 0;
            alignColumn = 0;
            for (int row = 0; row < align.GetLength(0); row++)
            {
                for (int column = 0; column < align.GetLength(1); column++)
                {
                    if (align[row, column] == null) continue;
                    // The concrete type is found by matching text in its full type name, so that
                    // the matching copy constructor can be called. Any other type throws, naming
                    // the type, and leaves alignSource only partly filled.
                    if (align[row, column].GetType().ToString().Contains("DieByDieAlignment"))
                    {
                        alignSource[row, column] = new DieByDieAlignment((DieByDieAlignment)align[row, column]);
                    }
                    else if (align[row, column].GetType().ToString().Contains("AreaAlignment"))
                    {
                        alignSource[row, column] = new AreaAlignment((AreaAlignment)align[row, column]);
                    }
                    else if (align[row, column].GetType().ToString().Contains("LineAlignment"))
                    {
                        alignSource[row, column] = new LineAlignment((LineAlignment)align[row, column]);
                    }
                    else if (align[row, column].GetType().ToString().Contains("LinearAlignment"))
                    {
                        alignSource[row, column] = new LinearAlignment((LinearAlignment)align[row, column]);
                    }
                    else
                    {
                        throw new Exception("Bad Alignment Method, Object = " + align[row, column].GetType().ToString());
                    }
                    // Example: entries at [0,0] and [2,4] give alignRow 3 and alignColumn 5,
                    // however many other cells are null.
                    alignRow = Math.Max((row + 1), alignRow);
                    alignColumn = Math.Max((column + 1), alignColumn);
                }
            }

            // A second copy is taken so that alignSource stays as it was for later reruns;
            // calculate rewrites these objects, not alignSource.
            CalculatedAlign = new AlignMethod[alignRow, alignColumn];
            for (int row = 0; row < alignRow; row++)
            {
                for (int column = 0; column < alignColumn; column++)
                {
                    if (alignSource[row, column] == null) continue;
                    else if (alignSource[row, column].GetType().ToString().Contains("DieByDieAlignment"))
                    {
                        CalculatedAlign[row, column] = new DieByDieAlignment((DieByDieAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("AreaAlignment"))
                    {
                        CalculatedAlign[row, column] = new AreaAlignment((AreaAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("LineAlignment"))
                    {
                        CalculatedAlign[row, column] = new LineAlignment((LineAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("LinearAlignment"))
                    {
                        CalculatedAlign[row, column] = new LinearAlignment((LinearAlignment)alignSource[row, column]);
                    }
                }
            }
            calculate();
        }

        /// <summary>
        /// Returns the largest vertical shift over all areas, found by pushing two points through
        /// each area's fitted scale, rotation and offset and measuring how far their y moves. The
        /// points are (-w/2, -h/2) and (w/2, -h/2) relative to the area centre, w and h being the
        /// rectangle's width and height. AreaScale, AreaRotate and AreaOffset need an entry for
        /// every area, as a completed calculate leaves them; otherwise the index throws.
        /// </summary>
        public double GetMaxShiftY()
        {
            double d = 0;
            for (int i = 0; i < areaRegion.Count; i++)
            {
                double range_x = areaRegion[i].Max.X - areaRegion[i].Min.X;
                double range_y = areaRegion[i].Max.Y - areaRegion[i].Min.Y;
                double min_x = -range_x / 2;
                double min_y = -range_y / 2;
                double scl_min_x = min_x * AreaScale[i].X;
                double scl_min_y = min_y * AreaScale[i].Y;
                // After scaling, y becomes x * sin(rotate X) + y * cos(rotate Y) + offset Y.
                // Example: w 100, h 40, scale 1, rotate 0.001 and offset Y 0.02 move the x -50
                // point to about -20.03, a shift of 0.03, and the x 50 point to about -19.93, a
                // shift of 0.07, so this area contributes 0.07.
                double rot_min_y = scl_min_x * Math.Sin(AreaRotate[i].X) + scl_min_y * Math.Cos(AreaRotate[i].Y) + AreaOffset[i].Y;
                double diff_min_x = Math.Abs(rot_min_y - min_y);

                double max_x = range_x / 2;
                double max_y = -range_y / 2;
                double scl_max_x = max_x * AreaScale[i].X;
                double scl_max_y = max_y * AreaScale[i].Y;
                double rot_max_y = scl_max_x * Math.Sin(AreaRotate[i].X) + scl_max_y * Math.Cos(AreaRotate[i].Y) + AreaOffset[i].Y;
                double diff_max_x = Math.Abs(rot_max_y - max_y);

                if (d < Math.Max(diff_min_x, diff_max_x))
                {
                    d = Math.Max(diff_min_x, diff_max_x);
                }
            }
            // Starts from 0, so an empty area list yields 0.
            return d;
        }

        /// <summary>
        /// Rebuilds the alignment grid from a saved result log and feeds it through
        /// InterpolateResults. Grid size, board size and each zone's marks and results come from
        /// the log.
        /// </summary>
        public void LoadResult(string filename, AlignMethod[,] align, OblelorPointD org)
        {
            AlignResultLog log;
            int row, column;

            log = new AlignResultLog();
            log.Load(filename);

            boardSize = new OblelorBoardSizeD(log.BoardSize);
            align = new AlignMethod[log.RowCount, log.ColumnCount];

            // JeLimit is assigned through the AlignMethod type, so it applies to every alignment
            // object, not only those built here; it is taken from the Unit JE control at load
            // time.
            AlignMethod.JeLimit = (double)unitJE.Value;

            // A row or column outside log.RowCount or log.ColumnCount throws
            // IndexOutOfRangeException; a repeated row and column pair replaces the earlier entry.
            for (int m = 0; m < log.Data.Count; m++)
            {

                row = log.RowNo[m];
                column = log.ColumnNo[m];
                // The type follows the data shape: 1x1 gives DieByDieAlignment, a single row or
                // single column (1x5, 5x1) gives LineAlignment, anything larger gives
                // AreaAlignment. LinearAlignment is not created here.
                int data_rows = log.Data[m].GetLength(0);
                int data_columns = log.Data[m].GetLength(1);
                if (data_rows == 1 && data_columns == 1) 
                {
                    align[row, column] = new DieByDieAlignment();
                }
                else if (data_rows == 1 || data_columns == 1 )
                {
                    align[row, column] = new LineAlignment();
                }
                else
                {
                    align[row, column] = new AreaAlignment();
                }

                align[row, column].SetMarks(log.Data[m], null);
                align[row, column].SetResults(log.Result[m]);
                // A zone whose Calculate throws is kept but marked NG, so it is left out of the
                // area fit and can be repaired from neighbours, instead of aborting the load.
                try
                {
                    align[row, column].Calculate(org);
                }
                catch
                {
                    align[row, column].Status = AlignMethod.AlignStatus.NG;
                }
            }
            // calculate runs inside this call, so judge errors or too-small areas reach the caller
            // as exceptions.
            InterpolateResults(align, org);
        }

        /// <summary>
        /// Writes a text config: an area-region block, a fixed group-transform line, per-area local
        /// zone corrections, then per-mark results in each area's local frame. All positions are
        /// shifted so the board's lower corner is the origin. It reads CalculatedAlign, the zone
        /// arrays, zoneRegion and the Area lists, so it needs a completed calculate and ZoneRegion
        /// set.
        /// </summary>
        public void SaveLocalAlignConfig(string filename,OblelorPointD boardCenter)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    // Board lower corner. Example: board centre (100, 80) and size 200 x 120 give
                    // (0, 20), so an area whose Min is (10, 30) is written as 10.0000, 10.0000.
                    double board_min_x = boardCenter.X - (boardSize.Width / 2);
                    double board_min_y = boardCenter.Y - (boardSize.Height / 2);

                    writer.WriteLine("#####################################################################");
                    writer.WriteLine("#");
                    writer.WriteLine("# Created on " + DateTime.Now.ToString("yy/MM/dd hh:mm:ss"));
                    writer.WriteLine("# GroupTransform, group_no, xsc_min, ysc_min, xsc_max, ysc_max");
                    writer.WriteLine("# AreaRegion, area_no, xmin, ymin, xmax, ymax");
                    writer.WriteLine("# LocalZone, area_no, group_no, zone_no, xmin, ymin, xmax, ymax");
                    writer.WriteLine("# LocalCenter, area_no, group_no, zone_no, xc, yc");
                    writer.WriteLine("# LocalScale, area_no, group_no, zone_no, xsc, ysc");
                    writer.WriteLine("# LocalOffset, area_no, group_no, zone_no, xoff, yoff");
                    writer.WriteLine("# LocalRotate, area_no, group_no, zone_no, th");
                    writer.WriteLine("#");
                    writer.WriteLine("#####################################################################");
                    writer.WriteLine("");

                    OblelorPointD[] area_min = new OblelorPointD[areaRegion.Count];
                    OblelorPointD[] area_max = new OblelorPointD[areaRegion.Count];
                    OblelorPointD[] area_center = new OblelorPointD[areaRegion.Count];

                    writer.WriteLine("#");
                    writer.WriteLine("# Area Region");
                    writer.WriteLine("#");
                    for (int i = 0; i < areaRegion.Count; i++)
                    {
                        area_min[i] = new OblelorPointD((areaRegion[i].Min.X - board_min_x), (areaRegion[i].Min.Y - board_min_y));
                        area_max[i] = new OblelorPointD((areaRegion[i].Max.X - board_min_x), (areaRegion[i].Max.Y - board_min_y));
                        area_center[i] = new OblelorPointD((area_min[i].X + area_max[i].X) / 2, (area_min[i].Y + area_max[i].Y) / 2);
                        writer.WriteLine("AreaRegion, " + i + ", " + area_min[i].X.ToString("F4") + ", " + area_min[i].Y.ToString("F4") +
                                                       ", " + area_max[i].X.ToString("F4") + ", " + area_max[i].Y.ToString("F4"));
                    }

                    writer.WriteLine("#");
                    writer.WriteLine("# Group Scale");
                    writer.WriteLine("#");
                    // Written with fixed numbers, not from any fitted value.
                    writer.WriteLine("GroupTransform, 0, 0.990000, 0.990000, 1.010000, 1.010000");

                    for (int i = 0; i < areaRegion.Count; i++)
                    {
                        writer.WriteLine("#");
                        writer.WriteLine("# Local Corrections(Area " + i + ")");
                        writer.WriteLine("#");

                        // zone_count numbers zones from 0 again for each area. A zone belongs to
                        // an area when its rectangle overlaps the area rectangle at all, touching
                        // edges included, so one zone can appear under several areas.
                        int zone_count = 0;
                        for (int row = 0; row < CalculatedAlign.GetLength(0); row++)
                        {
                            for (int column = 0; column < CalculatedAlign.GetLength(1); column++)
                            {
                                if (CalculatedAlign[row, column] == null) continue;
                                // NG zones are skipped, while OK and Repaired zones are written. A
                                // zone that gets past these checks needs an entry in zoneRegion,
                                // otherwise the exception names its indices.
                                if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.NG) continue;

                                if (zoneRegion[row, column] == null) throw new Exception("Bad Local Zone[" + row + ", " + column + "]");

                                double zone_min_x = zoneRegion[row, column].Min.X - board_min_x;
                                double zone_min_y = zoneRegion[row, column].Min.Y - board_min_y;
                                double zone_max_x = zoneRegion[row, column].Max.X - board_min_x;
                                double zone_max_y = zoneRegion[row, column].Max.Y - board_min_y;

                                if (zone_max_x < area_min[i].X || area_max[i].X < zone_min_x) continue;
                                if (zone_max_y < area_min[i].Y || area_max[i].Y < zone_min_y) continue;

                                // LocalCenter is the zone's DataCenter in board coordinates;
                                // LocalOffset, LocalScale and LocalRotate come from the zone
                                // arrays filled by calculate. Centres and offsets use four
                                // decimals, scale and rotation six.
                                double cx = CalculatedAlign[row, column].DataCenter.X - board_min_x;
                                double cy = CalculatedAlign[row, column].DataCenter.Y - board_min_y;
                                writer.WriteLine("LocalZone, " + i + ", 0, " + zone_count + ", " +
                                                 zone_min_x.ToString("F4") + ", " + zone_min_y.ToString("F4") + ", " +
                                                 zone_max_x.ToString("F4") + ", " + zone_max_y.ToString("F4"));
                                writer.WriteLine("LocalCenter, " + i + ", 0, " + zone_count + ", " +
                                                 cx.ToString("F4") + ", " + cy.ToString("F4"));
                                writer.WriteLine("LocalOffset, " + i + ", 0, " + zone_count + ", " +
                                                 zoneOffset[row, column].X.ToString("F4") + ", " + zoneOffset[row, column].Y.ToString("F4"));
                                writer.WriteLine("LocalScale, " + i + ", 0, " + zone_count + ", " +
                                                 zoneScale[row, column].X.ToString("F6") + ", " + zoneScale[row, column].Y.ToString("F6"));
                                writer.WriteLine("LocalRotate, " + i + ", " + 0 + ", " + zone_count + ", " +
                                                 zoneRotate[row, column].X.ToString("F6"));
                                zone_count++;
                            }
                        }
                    }

                    writer.WriteLine("");
                    writer.WriteLine("#######################################################################################################");
                    writer.WriteLine("#");
                    writer.WriteLine("# MarkResult, area_no, area_row, area_column, mark_row, mark_column, data_x, data_y, result_x, result_y");
                    writer.WriteLine("#");
                    writer.WriteLine("#######################################################################################################");
                    for (int n = 0; n < areaRegion.Count; n++)
                    {
                        writer.WriteLine("#");
                        writer.WriteLine("# Local Coordinates(Area " + n + ")");
                        writer.WriteLine("#");

                        // Mark section: for area n, every mark of every zone overlapping it is
                        // written with its data and result in that area's frame, using the same
                        // overlap and status rules as above.
                        for (int row = 0; row < CalculatedAlign.GetLength(0); row++)
                        {
                            for (int column = 0; column < CalculatedAlign.GetLength(1); column++)
                            {
                                if (CalculatedAlign[row, column] == null) continue;
                                if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.NG) continue;

                                if (zoneRegion[row, column] == null) throw new Exception("Bad Local Zone[" + row + ", " + column + "]");

                                double zone_min_x = zoneRegion[row, column].Min.X - board_min_x;
                                double zone_min_y = zoneRegion[row, column].Min.Y - board_min_y;
                                double zone_max_x = zoneRegion[row, column].Max.X - board_min_x;
                                double zone_max_y = zoneRegion[row, column].Max.Y - board_min_y;

                                if (zone_max_x < area_min[n].X || area_max[n].X < zone_min_x) continue;
                                if (zone_max_y < area_min[n].Y || area_max[n].Y < zone_min_y) continue;

                                for (int data_row = 0; data_row < CalculatedAlign[row, column].GetDataLength(0); data_row++)
                                {
                                    for (int data_column = 0; data_column < CalculatedAlign[row, column].GetDataLength(1); data_column++)
                                    {
                                        // Data is measured from AreaCenter minus AreaOffset and
                                        // the result from AreaCenter; the result is then rotated
                                        // by minus the area rotation and divided by the area
                                        // scale. Example: a result 100 to the right of the centre,
                                        // with rotation 0.001 and scale 1.0005, becomes about
                                        // (99.95, -0.10).
                                        double data_x           = CalculatedAlign[row, column].GetData(data_row, data_column).X
                                                                - (AreaCenter[n].X - AreaOffset[n].X);
                                        double data_y           = CalculatedAlign[row, column].GetData(data_row, data_column).Y
                                                                - (AreaCenter[n].Y - AreaOffset[n].Y);
                                        double result_x         = CalculatedAlign[row, column].GetResult(data_row, data_column).X
                                                                - (AreaCenter[n].X);
                                        double result_y         = CalculatedAlign[row, column].GetResult(data_row, data_column).Y
                                                                - (AreaCenter[n].Y);
                                        double result_x_rotate  = result_x * Math.Cos(-AreaRotate[n].X) - result_y * Math.Sin(-AreaRotate[n].Y);
                                        double result_y_rotate  = result_x * Math.Sin(-AreaRotate[n].X) + result_y * Math.Cos(-AreaRotate[n].Y);
                                        double result_x_unscale = result_x_rotate / AreaScale[n].X;
                                        double result_y_unscale = result_y_rotate / AreaScale[n].Y;

                                        MarkResult result = CalculatedAlign[row, column].GetResult(data_row, data_column);
                                        writer.WriteLine("MarkResult, " + n + ", " + row + ", " + column + ", " +
                                                        data_row + ", " + data_column + ", " + 
                                                          data_x.ToString("F4")         + ", " + data_y.ToString("F4") + ", " +
                                                        result_x_unscale.ToString("F4") + ", " + result_y_unscale.ToString("F4"));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an index error in the loops above, is rethrown with the
                // file name and the original message only. The using block has already closed the
                // writer, so the file keeps whatever had been written.
                throw new Exception("Cannot Save " + filename + "(" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Runs the area fits and redraws both graphs from CalculatedAlign. For each area it finds
        /// the zone block, judges and refits until no errors remain or retries run out, repairs NG
        /// zones from neighbours and plots every zone on scatterGraph. For the area picked in
        /// areaSelect it also plots one value per zone on lineGraph, chosen by resultType. It
        /// throws on too-small areas, unresolved judge errors or too many errors, leaving the Area
        /// lists with only the finished areas.
        /// </summary>
        private void calculate()
        {
            // Nothing to do before InterpolateResults has built the working grid.
            if (CalculatedAlign == null) return;
            double range = 0;
            double offset = 0;
            int area_select = 0;
            int result_type = 0;

            // Control values are read on the UI thread through Invoke when needed. Example:
            // scaleBar 3 and offsetBar 30 give range 0.03 and offset 0.15; range is the spacing
            // between zone grid points on the scatter graph and the y tick unit of the line graph.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                                             {
                                                 range = 0.01 * scaleBar.Value;
                                                 offset = range * (offsetBar.Value - 25);
                                                 area_select = areaSelect.SelectedIndex;
                                                 result_type = resultType.SelectedIndex;
                                             }));
            }
            else
            {
                range = 0.01 * scaleBar.Value;
                offset = range * (offsetBar.Value - 25);
                area_select = areaSelect.SelectedIndex;
                result_type = resultType.SelectedIndex;
            }

            scatterGraph.Tytle = "OK = Blue, Repaired = Magenta, NG = Red";
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                                             {
                                                 scatterGraph.LabelEnable = false;
                                             }));
            }
            else
            {
                scatterGraph.LabelEnable = false;
            }
            // Axes run from one spacing before the first zone to one spacing past the last, so
            // zone [r, c] sits at grid point (c * range, r * range) with room on both sides.
            scatterGraph.RangeX = new OblelorRangeD(-range, range * alignColumn);
            scatterGraph.RangeY = new OblelorRangeD(-range, range * alignRow);
            scatterGraph.SetScaleLineX(range,0,1);
            scatterGraph.SetScaleLineY(range,0,1);
            scatterGraph.Clear();
            // Cleared here because checkJudgeError appends one entry per finished area below.
            AreaCenter.Clear();
            PlotCenter.Clear();
            AreaRotate.Clear();
            AreaOffset.Clear();
            AreaScale.Clear();

            for (int n = 0; n < areaRegion.Count; n++)
            {
                List<OblelorPointD> okList = new List<OblelorPointD>();
                List<OblelorPointD> repairedList = new List<OblelorPointD>();
                List<OblelorPointD> ngList = new List<OblelorPointD>();

                int min_row, max_row, min_column, max_column;
                // The block must span at least two rows and two columns. Example: zones found only
                // in rows 3 and 4 give min_row 3 and max_row 5, which passes; a block within one
                // row fails. An area with no zones gives min above max and fails too.
                extractAligns(n, out min_row, out max_row, out min_column, out max_column);
                if (max_row - min_row < 2 || max_column - min_column < 2)
                    throw new Exception("Bad Outside Align Region, Cannot Extract Align Results, Row Range = " +
                                        min_row + ", " + max_row + ", Column Range = " + min_column + ", " + max_column);

                // Each checkJudgeError pass marks outliers NG, and the next pass refits without
                // them, since NG zones are left out of the fit. With Retry Count 1 a second pass
                // that still finds errors throws; with 0 the first pass must be clean. NG set here
                // stays set for the rest of this run.
                int retry_count = 0;
                while (true)
                {
                    int errors = checkJudgeError(min_row, max_row, min_column, max_column);
                    if (errors == 0) break;
                    if (retry_count == (int)retryCount.Value) throw new Exception("Detected Judge Error, Limit = " + ((double)areaJE.Value).ToString("F3") +
                                                                        ", Error Count = " + errors + ", Retry Count = " + (int)retryCount.Value);
                    retry_count++;
                }

                // Runs after judging so that zones rejected in any pass can be filled from OK
                // neighbours.
                interpolateAligns(min_row, max_row, min_column, max_column);

                // Scatter plot: OK and repaired zones are drawn at their grid point moved by their
                // judge-error vector, NG zones on the grid point itself, as their zoneJE is null.
                // Example: with range 0.02, zone [2,3] with judge error (0.005, -0.01) is drawn at
                // (0.065, 0.03).
                for (int row = min_row; row < max_row; row++)
                {
                    for (int column = min_column; column < max_column; column++)
                    {
                        if (CalculatedAlign[row, column] == null) continue;
                        if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK)
                        {
                            okList.Add(new OblelorPointD(column * range + zoneJE[row, column].X, row * range + zoneJE[row, column].Y));
                        }
                        else if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.Repaired)
                        {
                            repairedList.Add(new OblelorPointD(column * range + zoneJE[row, column].X, row * range + zoneJE[row, column].Y));
                        }
                        else
                        {
                            // Any status other than OK or Repaired lands here, including NG zones
                            // no neighbour could repair.
                            ngList.Add(new OblelorPointD(column * range, row * range));
                        }
                    }
                }

                // The selected area's block is shaded gray, its corners at its first and last zone
                // grid points.
                if (n == area_select)
                {
                    scatterGraph.AddRectFill(new OblelorRegionD(range * min_column, range * min_row, range * (max_column - 1), range * (max_row - 1)), Color.Gray);
                }
                scatterGraph.AddMarks(okList, Color.Blue, 7, false);
                scatterGraph.AddMarks(repairedList, Color.Magenta, 11, false);
                scatterGraph.AddMarks(ngList, Color.Red, 15, false);

                // Only the selected area goes on to fill lineGraph, so the line graph is cleared
                // and drawn once per run.
                if (n != area_select) continue;
                okList.Clear();
                repairedList.Clear();
                ngList.Clear();

                // Bounds are taken again for the selected area, and the emptied lists are reused
                // for the line series.
                extractAligns(area_select, out min_row, out max_row, out min_column, out max_column);

                for (int row = min_row; row < max_row; row++)
                {
                    for (int column = min_column; column < max_column; column++)
                    {
                        if (CalculatedAlign[row, column] == null || 
                            CalculatedAlign[row, column].DataCenter == null) continue;
                        // align_no numbers the block's cells row by row from 1, empty cells
                        // included. Example: block rows 2 to 4 and columns 1 to 4 (max_column 5,
                        // width 4): zone [3,2] gets 1 * 4 + 1 + 1 = 6.
                        int align_no = (row - min_row) * (max_column - min_column) + (column - min_column) + 1;
                        // Type 0 and 1 plot the judge-error X or Y, type 2 plots (scale X - 1)
                        // times Unit Size, type 3 plots sin(rotate X) times Unit Size, each lifted
                        // by offset. Example: scale 1.0005 with Unit Size 10 gives 0.005 before
                        // the offset. NG zones sit at 0 for types 0 and 1 but at offset for types
                        // 2 and 3.
                        if (result_type == 0)
                        {
                            if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK)
                            {
                                okList.Add(new OblelorPointD(align_no, zoneJE[row, column].X
                                                                 + offset));
                            }
                            else if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.Repaired)
                            {
                                repairedList.Add(new OblelorPointD(align_no, zoneJE[row, column].X
                                                                       + offset));
                            }
                            else
                            {
                                ngList.Add(new OblelorPointD(align_no, 0));
                            }
                        }
                        else if (result_type == 1)
                        {
                            if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK)
                            {
                                okList.Add(new OblelorPointD(align_no, zoneJE[row, column].Y
                                                                 + offset));
                            }
                            else if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.Repaired)
                            {
                                repairedList.Add(new OblelorPointD(align_no, zoneJE[row, column].Y
                                                                       + offset));
                            }
                            else
                            {
                                ngList.Add(new OblelorPointD(align_no, 0));
                            }
                        }
                        else if (result_type == 2)
                        {
                            if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK)
                            {
                                okList.Add(new OblelorPointD(align_no, (zoneScale[row, column].X - 1) * (double)unitSize.Value
                                                                 + offset));
                            }
                            else if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.Repaired)
                            {
                                repairedList.Add(new OblelorPointD(align_no, (zoneScale[row, column].X - 1) * (double)unitSize.Value
                                                                       + offset));
                            }
                            else
                            {
                                ngList.Add(new OblelorPointD(align_no, offset));
                            }
                        }
                        else if (result_type == 3)
                        {
                            if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK)
                            {
                                okList.Add(new OblelorPointD(align_no, Math.Sin(zoneRotate[row, column].X) * (double)unitSize.Value
                                                                 + offset));
                            }
                            else if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.Repaired)
                            {
                                repairedList.Add(new OblelorPointD(align_no, Math.Sin(zoneRotate[row, column].X) * (double)unitSize.Value
                                                                       + offset));
                            }
                            else
                            {
                                ngList.Add(new OblelorPointD(align_no, offset));
                            }
                        }
                    }
                }
                // The x axis spans one past the last cell number and y spans three grid spacings
                // each way. Ticks fall on every cell while align_max is below 20, else every
                // align_max / 20 cells in integer division: 50 gives ticks every 2 cells, 39 every
                // cell.
                int align_max = (max_row - min_row) * (max_column - min_column) + 1;

                lineGraph.Tytle = "OK = Blue, Repaired = Magenta, NG = Red";
                lineGraph.LabelEnable = false;
                lineGraph.RangeX = new OblelorRangeD(0, align_max);
                lineGraph.RangeY = new OblelorRangeD(-range * 3, range * 3);
                if (align_max < 20)
                {
                    lineGraph.SetScaleLineX(1, 0, 1);
                }
                else
                {
                    lineGraph.SetScaleLineX(align_max / 20, 0, 1);
                }
                lineGraph.SetScaleLineY(range, 0, 1);
                lineGraph.Clear();
                lineGraph.AddMarks(okList, Color.Blue, 7, false);
                lineGraph.AddMarks(repairedList, Color.Magenta, 7, false);
                lineGraph.AddMarks(ngList, Color.Red, 7, false);
            }
        }

        /// <summary>
        /// Finds an area's grid block: the rows and columns of every alignment whose DataCenter
        /// lies inside the area rectangle, edges included, as half-open ranges. The block is a
        /// bounding box, so it can also hold zones whose centres fall outside the area. Example:
        /// matches at [1,2] and [3,5] give rows 1 to 4 and columns 2 to 6, ends exclusive. With no
        /// match, min stays at the grid size and max at 0.
        /// </summary>
        private void extractAligns(int area_no, out int min_row, out int max_row, out int min_col, out int max_col)
        {
            min_row = CalculatedAlign.GetLength(0);
            min_col = CalculatedAlign.GetLength(1);
            max_row = 0;
            max_col = 0;
            for (int i = 0; i < CalculatedAlign.GetLength(0); i++)
            {
                for (int j = 0; j < CalculatedAlign.GetLength(1); j++)
                {
                    if (CalculatedAlign[i, j] == null || CalculatedAlign[i, j].DataCenter == null) continue;
                    double x = CalculatedAlign[i, j].DataCenter.X;
                    double y = CalculatedAlign[i, j].DataCenter.Y;
                    if (x < areaRegion[area_no].Min.X || areaRegion[area_no].Max.X < x) continue;
                    if (y < areaRegion[area_no].Min.Y || areaRegion[area_no].Max.Y < y) continue;
                    if (i < min_row) min_row = i;
                    if (j < min_col) min_col = j;
                    if (max_row <= i) max_row = i + 1;
                    if (max_col <= j) max_col = j + 1;
                }
            }
        }

        /// <summary>
        /// One judge pass over a zone block. It fits one rotation, offset and scale mapping the
        /// zones' data centres onto their result centres, then marks each zone OK or NG by the
        /// length of what is left after removing that fit, compared with Area JE. It fills the zone
        /// arrays for each judged zone and, when none failed, appends the fit to the Area lists.
        /// Returns the NG count; zones NG from earlier passes are left out of both fit and judging.
        /// </summary>
        private int checkJudgeError(int min_row, int max_row, int min_col, int max_col)
        {
            // Sized from 0 to the block's end so grid indices can be used directly; cells outside
            // the block and NG or empty zones stay null, and a null resultList entry is what the
            // later loops use to skip a zone. Both hold new point objects, so the rotation and
            // offset steps below do not move the alignment objects' own centres.
            OblelorPointD[,] dataList = new OblelorPointD[max_row, max_col];
            OblelorPointD[,] resultList = new OblelorPointD[max_row, max_col];

            Debug.WriteLine("JE Calcuration, rows = " + min_row + ", " + max_row + ", columns = " + min_col + ", " + max_col);

            OblelorPointD meanResult = new OblelorPointD(0, 0);
            int resultCount = 0;
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (CalculatedAlign[row, column] == null) continue;
                    if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.NG) continue;
                    dataList[row, column] = new OblelorPointD(CalculatedAlign[row, column].DataCenter);
                    resultList[row, column] = new OblelorPointD(CalculatedAlign[row, column].ResultCenter);
                    meanResult.X += CalculatedAlign[row, column].ResultCenter.X;
                    meanResult.Y += CalculatedAlign[row, column].ResultCenter.Y;
                    resultCount++;
                }
            }
            // Mean result centre of the fitted zones, the pivot for the rotation below. With no
            // fittable zone resultCount is 0 and the mean becomes NaN.
            meanResult.X /= resultCount;
            meanResult.Y /= resultCount;

            // Calc Rotate
            double rotate = 0;
            // Rotation estimate: for each row with at least two fitted zones, data centres and
            // result centres are regressed separately and the difference of the two line angles is
            // taken; rotate is the mean over all such rows and columns. Example: data slope 0 and
            // result slope 0.001 add about 0.001 rad.
            resultCount = 0;
            for (int row = min_row; row < max_row; row++)
            {
                List<OblelorPointD> p = new List<OblelorPointD>();
                List<OblelorPointD> q = new List<OblelorPointD>();
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;
                    p.Add(dataList[row, column]);
                    q.Add(resultList[row, column]);
                }
                if (q.Count < 2) continue;

                double ps, qs, pi, qi;
                RegressionLine.CreateSlope(p, out ps, out pi);
                RegressionLine.CreateSlope(q, out qs, out qi);

                rotate += Math.Atan(qs) - Math.Atan(ps);
                resultCount++;
            }
            // Columns map (x, y) to (y, -x), a quarter turn, so near-vertical columns become
            // near-horizontal lines with finite slopes; the same turn applied to both sets leaves
            // their angle difference unchanged.
            for (int column = min_col; column < max_col; column++)
            {
                List<OblelorPointD> p = new List<OblelorPointD>();
                List<OblelorPointD> q = new List<OblelorPointD>();
                for (int row = min_row; row < max_row; row++)
                {
                    if (resultList[row, column] == null) continue;
                    p.Add(new OblelorPointD(dataList[row, column].Y, -dataList[row, column].X));
                    q.Add(new OblelorPointD(resultList[row, column].Y, -resultList[row, column].X));
                }
                if (q.Count < 2) continue;

                double ps, qs, pi, qi;
                RegressionLine.CreateSlope(p, out ps, out pi);
                RegressionLine.CreateSlope(q, out qs, out qi);

                rotate += Math.Atan(qs) - Math.Atan(ps);
                resultCount++;
            }
            // If no row or column had two fitted zones, this divides 0 by 0 and rotate is NaN.
            rotate /= resultCount;
            Debug.WriteLine("Rotate, " + rotate.ToString("F7") + ", Center = " + meanResult.X.ToString("F4")+", "+meanResult.Y.ToString("F4"));

            // Results are turned back by the fitted rotation around their mean, leaving offset,
            // scale and residual.
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;
                    double x = resultList[row, column].X - meanResult.X;
                    double y = resultList[row, column].Y - meanResult.Y;
                    resultList[row, column].X = x * Math.Cos(-rotate) - y * Math.Sin(-rotate) + meanResult.X;
                    resultList[row, column].Y = x * Math.Sin(-rotate) + y * Math.Cos(-rotate) + meanResult.Y;
                }
            }

            // Offset is the mean remaining difference of result minus data, then removed from
            // every result. Example: differences (0.02, 0.01) and (0.04, 0.03) give offset (0.03,
            // 0.02).
            OblelorPointD offset = new OblelorPointD();
            resultCount = 0;
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;
                    offset.X += resultList[row, column].X - dataList[row, column].X;
                    offset.Y += resultList[row, column].Y - dataList[row, column].Y;
                    resultCount++;
                }
            }
            offset.X /= resultCount;
            offset.Y /= resultCount;
            Debug.WriteLine("Offset, " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4"));

            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;
                    resultList[row, column].X -= offset.X;
                    resultList[row, column].Y -= offset.Y;
                }
            }

            // Scale
            double sum_divX = 0;
            // The scale pivot is meanResult minus offset. Scale per axis is the summed absolute
            // distance of results from the pivot over that of the data. Example: data distances
            // summing to 300 against result distances summing to 300.15 give 1.0005.
            double sum_divY = 0;
            double sum_resX = 0;
            double sum_resY = 0;
            double sum_offX = meanResult.X - offset.X;
            double sum_offY = meanResult.Y - offset.Y;
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;
                    sum_divX += Math.Abs(dataList[row, column].X - sum_offX);
                    sum_divY += Math.Abs(dataList[row, column].Y - sum_offY);
                    sum_resX += Math.Abs(resultList[row, column].X - sum_offX);
                    sum_resY += Math.Abs(resultList[row, column].Y - sum_offY);
                }
            }
            OblelorPointD scale = new OblelorPointD(sum_resX / sum_divX, sum_resY / sum_divY);
            Debug.WriteLine("Scale = " + scale.X.ToString("F4") + ", " + scale.Y.ToString("F4"));
            // Judge Error
            double limit = (double)areaJE.Value;
            // mx, my is the residual after also undoing scale about the pivot, and its length is
            // what the limit is compared with; rx, ry keep the residual before scale removal.
            // okCount counts every judged zone, failed or not.
            int okCount = 0;
            int ngCount = 0;
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (resultList[row, column] == null) continue;

                    double rx = resultList[row, column].X - dataList[row, column].X;
                    double ry = resultList[row, column].Y - dataList[row, column].Y;

                    double mx = (resultList[row, column].X - sum_offX) / scale.X + sum_offX - dataList[row, column].X;
                    double my = (resultList[row, column].Y - sum_offY) / scale.Y + sum_offY - dataList[row, column].Y;
                    double mag = Math.Sqrt(mx * mx + my * my);
                    // Only DieByDieAlignment zones get JeX, JeY and JeR set here, each as a 1x1x1
                    // array holding the value.
                    if (CalculatedAlign[row, column].GetType().ToString().Contains("DieByDieAlignment"))
                    {
                        ((DieByDieAlignment)CalculatedAlign[row, column]).JeX = new double[1, 1, 1] { { { mx } } };
                        ((DieByDieAlignment)CalculatedAlign[row, column]).JeY = new double[1, 1, 1] { { { my } } };
                        ((DieByDieAlignment)CalculatedAlign[row, column]).JeR = new double[1, 1, 1] { { { mag } } };
                    }

                    // A failed zone loses its zone-array entries and gets a message and NG status,
                    // so later passes skip it and interpolateAligns may repair it. A passing zone
                    // gets its residuals, its own scale and its rotation minus the area rotation,
                    // and status OK.
                    if (limit < mag)
                    {
                        zoneOffset[row, column] = null;
                        zoneJE[row, column] = null;
                        zoneScale[row, column] = null;
                        zoneRotate[row, column] = null;
                        CalculatedAlign[row, column].Messages = "Judge Error at Zone[" + row + ", " + column + "], Error = " +
                                                                CalculatedAlign[row, column].JeR[0, 0, 0].ToString("F4") +
                                                                ", Limit = " + limit.ToString("F4");
                        CalculatedAlign[row, column].Status = AlignMethod.AlignStatus.NG;
                        ngCount++;
                    }
                    else
                    {
                        zoneOffset[row, column] = new OblelorPointD(rx, ry);
                        zoneJE[row, column] = new OblelorPointD(mx, my);
                        zoneScale[row, column] = new OblelorPointD(CalculatedAlign[row, column].CreatedScale.X, CalculatedAlign[row, column].CreatedScale.Y);
                        zoneRotate[row, column] = new OblelorPointD(CalculatedAlign[row, column].CreatedRotate.X - rotate, CalculatedAlign[row, column].CreatedRotate.Y - rotate);
                        CalculatedAlign[row, column].Messages = "No Judge Error";
                        CalculatedAlign[row, column].Status = AlignMethod.AlignStatus.OK;
                    }
                    okCount++;
                }
            }

            // Too many failures throw instead of returning. okCount / 2 is integer division: 10
            // judged zones throw at 5 failures and pass at 4; 3 zones throw at 1; a single judged
            // zone always throws since 1 / 2 is 0.
            if (okCount / 2 <= ngCount)
            {
                throw new Exception("Too many Judge Errors, Total = " + okCount + ", Errors = " + ngCount);
            }

            // Only a clean pass records the area's fit, so each area adds one entry per list when
            // calculate's retry loop ends normally. AreaRotate holds the single angle in both X
            // and Y.
            if (ngCount == 0)
            {
                AreaCenter.Add(meanResult);
                PlotCenter.Add(new OblelorPointD(meanResult.X - plotOrigin.X, meanResult.Y - plotOrigin.Y));
                AreaRotate.Add(new OblelorPointD(rotate, rotate));
                AreaOffset.Add(offset);
                AreaScale.Add(scale);
            }

            return ngCount;
        }

        /// <summary>
        /// Repairs each non-OK zone in the block that has a DataCenter, using OK neighbours in its
        /// row and column. Each direction gives at most one estimate, from the first of: the
        /// neighbours on both sides, two on the low side, or two on the high side; the zone takes
        /// the mean of its one or two estimates. Neighbours must be OK, so a zone repaired earlier
        /// in the same sweep is never a source. Zones with no usable pair are left unchanged.
        /// </summary>
        private void interpolateAligns(int min_row, int max_row, int min_col, int max_col)
        {
            for (int row = min_row; row < max_row; row++)
            {
                for (int column = min_col; column < max_col; column++)
                {
                    if (CalculatedAlign[row, column] == null) continue;
                    if (CalculatedAlign[row, column].DataCenter == null) continue;
                    if (CalculatedAlign[row, column].Status == AlignMethod.AlignStatus.OK) continue;

                    int count = 0;
                    OblelorPointD resultSum = new OblelorPointD();
                    OblelorPointD rotateSum = new OblelorPointD();
                    OblelorPointD scaleSum = new OblelorPointD();
                    OblelorPointD offsetSum = new OblelorPointD();
                    OblelorPointD jeSum = new OblelorPointD();
                    OblelorPointD zoneScaleSum = new OblelorPointD();
                    OblelorPointD zoneRotateSum = new OblelorPointD();
                    //
                    // Outside Interpolate
                    //
                    if (column - 1 >= min_col && column < max_col - 1 && CalculatedAlign[row, column - 1] != null && CalculatedAlign[row, column - 1].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row, column + 1] != null && CalculatedAlign[row, column + 1].Status == AlignMethod.AlignStatus.OK)
                    {
                        // Between-neighbours case: a is the zone's fractional position between
                        // them along X, and centre, offset and judge error are interpolated
                        // linearly with it. Example: neighbours at X 10 and 30 with result X 10.02
                        // and 30.04, zone at X 20: a is 0.5 and the estimated result X is 20.03.
                        // Rotation and scale are plain pair averages, not weighted by a.
                        double a = (CalculatedAlign[row, column].DataCenter.X - CalculatedAlign[row, column - 1].DataCenter.X) /
                                 (CalculatedAlign[row, column + 1].DataCenter.X - CalculatedAlign[row, column - 1].DataCenter.X);
                        resultSum.X += CalculatedAlign[row, column - 1].ResultCenter.X + 
                                     (CalculatedAlign[row, column + 1].ResultCenter.X - CalculatedAlign[row, column - 1].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row, column - 1].ResultCenter.Y + 
                                     (CalculatedAlign[row, column + 1].ResultCenter.Y - CalculatedAlign[row, column - 1].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row, column - 1].CreatedRotate.X + CalculatedAlign[row, column + 1].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row, column - 1].CreatedRotate.Y + CalculatedAlign[row, column + 1].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row, column - 1].CreatedScale.X + CalculatedAlign[row, column + 1].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row, column - 1].CreatedScale.Y + CalculatedAlign[row, column + 1].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row, column - 1].X + (zoneOffset[row, column + 1].X - zoneOffset[row, column - 1].X) * a;
                        offsetSum.Y += zoneOffset[row, column - 1].Y + (zoneOffset[row, column + 1].Y - zoneOffset[row, column - 1].Y) * a;
                        jeSum.X += zoneJE[row, column - 1].X + (zoneJE[row, column + 1].X - zoneJE[row, column - 1].X) * a;
                        jeSum.Y += zoneJE[row, column - 1].Y + (zoneJE[row, column + 1].Y - zoneJE[row, column - 1].Y) * a;
                        zoneScaleSum.X += (zoneScale[row, column - 1].X + zoneScale[row, column + 1].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row, column - 1].Y + zoneScale[row, column + 1].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row, column - 1].X + zoneRotate[row, column + 1].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row, column - 1].Y + zoneRotate[row, column + 1].Y) / 2;
                        count++;
                    }
                    else if (column - 2 >= min_col && CalculatedAlign[row, column - 2] != null && CalculatedAlign[row, column - 2].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row, column - 1] != null && CalculatedAlign[row, column - 1].Status == AlignMethod.AlignStatus.OK)
                    {
                        // Low-side case extrapolates past the nearer of the two zones to the left.
                        // Example: columns c-2 and c-1 at X 10 and 20, zone at X 30: a is 2, so
                        // the estimate is the c-2 value plus twice the step between the two.
                        double a = (CalculatedAlign[row, column].DataCenter.X - CalculatedAlign[row, column - 2].DataCenter.X) /
                                 (CalculatedAlign[row, column - 1].DataCenter.X - CalculatedAlign[row, column - 2].DataCenter.X);
                        resultSum.X += CalculatedAlign[row, column - 2].ResultCenter.X + 
                                     (CalculatedAlign[row, column - 1].ResultCenter.X - CalculatedAlign[row, column - 2].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row, column - 2].ResultCenter.Y + 
                                     (CalculatedAlign[row, column - 1].ResultCenter.Y - CalculatedAlign[row, column - 2].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row, column - 2].CreatedRotate.X + CalculatedAlign[row, column - 1].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row, column - 2].CreatedRotate.Y + CalculatedAlign[row, column - 1].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row, column - 2].CreatedScale.X + CalculatedAlign[row, column - 1].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row, column - 2].CreatedScale.Y + CalculatedAlign[row, column - 1].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row, column - 2].X + (zoneOffset[row, column - 1].X - zoneOffset[row, column - 2].X) * a;
                        offsetSum.Y += zoneOffset[row, column - 2].Y + (zoneOffset[row, column - 1].Y - zoneOffset[row, column - 2].Y) * a;
                        jeSum.X += zoneJE[row, column - 2].X + (zoneJE[row, column - 1].X - zoneJE[row, column - 2].X) * a;
                        jeSum.Y += zoneJE[row, column - 2].Y + (zoneJE[row, column - 1].Y - zoneJE[row, column - 2].Y) * a;
                        zoneScaleSum.X += (zoneScale[row, column - 2].X + zoneScale[row, column - 1].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row, column - 2].Y + zoneScale[row, column - 1].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row, column - 2].X + zoneRotate[row, column - 1].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row, column - 2].Y + zoneRotate[row, column - 1].Y) / 2;
                        count++;
                    }
                    else if (column < max_col - 2 && CalculatedAlign[row, column + 1] != null && CalculatedAlign[row, column + 1].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row, column + 2] != null && CalculatedAlign[row, column + 2].Status == AlignMethod.AlignStatus.OK)
                    {
                        // High-side case: a is measured from the farther neighbour, c+2, in units
                        // of the step between c+1 and c+2, and comes out negative. Example: zone
                        // at X 10, neighbours at 20 and 30 with results 20.01 and 30.02: a is -2
                        // and the estimate is 30.02 - 2 * 10.01 = 10.00, the straight-line value.
                        double a = (CalculatedAlign[row, column].DataCenter.X - CalculatedAlign[row, column + 2].DataCenter.X) /
                                 (CalculatedAlign[row, column + 2].DataCenter.X - CalculatedAlign[row, column + 1].DataCenter.X);
                        resultSum.X += CalculatedAlign[row, column + 2].ResultCenter.X + 
                                     (CalculatedAlign[row, column + 2].ResultCenter.X - CalculatedAlign[row, column + 1].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row, column + 2].ResultCenter.Y + 
                                     (CalculatedAlign[row, column + 2].ResultCenter.Y - CalculatedAlign[row, column + 1].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row, column + 1].CreatedRotate.X + CalculatedAlign[row, column + 2].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row, column + 1].CreatedRotate.Y + CalculatedAlign[row, column + 2].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row, column + 1].CreatedScale.X + CalculatedAlign[row, column + 2].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row, column + 1].CreatedScale.Y + CalculatedAlign[row, column + 2].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row, column + 2].X + (zoneOffset[row, column + 2].X - zoneOffset[row, column + 1].X) * a;
                        offsetSum.Y += zoneOffset[row, column + 2].Y + (zoneOffset[row, column + 2].Y - zoneOffset[row, column + 1].Y) * a;
                        jeSum.X += zoneJE[row, column + 2].X + (zoneJE[row, column + 2].X - zoneJE[row, column + 1].X) * a;
                        jeSum.Y += zoneJE[row, column + 2].Y + (zoneJE[row, column + 2].Y - zoneJE[row, column + 1].Y) * a;
                        zoneScaleSum.X += (zoneScale[row, column + 1].X + zoneScale[row, column + 2].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row, column + 1].Y + zoneScale[row, column + 2].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row, column + 1].X + zoneRotate[row, column + 2].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row, column + 1].Y + zoneRotate[row, column + 2].Y) / 2;
                        count++;
                    }
                    // The same three cases down the column, with a taken along Y and rows in place
                    // of columns.
                    if (row - 1 >= min_row && row < max_row - 1 && CalculatedAlign[row - 1, column] != null && CalculatedAlign[row - 1, column].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row + 1, column] != null && CalculatedAlign[row + 1, column].Status == AlignMethod.AlignStatus.OK)
                    {
                        double a = (CalculatedAlign[row, column].DataCenter.Y - CalculatedAlign[row - 1, column].DataCenter.Y) /
                                 (CalculatedAlign[row + 1, column].DataCenter.Y - CalculatedAlign[row - 1, column].DataCenter.Y);
                        resultSum.X += CalculatedAlign[row - 1, column].ResultCenter.X + 
                                     (CalculatedAlign[row + 1, column].ResultCenter.X - CalculatedAlign[row - 1, column].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row - 1, column].ResultCenter.Y + 
                                     (CalculatedAlign[row + 1, column].ResultCenter.Y - CalculatedAlign[row - 1, column].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row - 1, column].CreatedRotate.X + CalculatedAlign[row + 1, column].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row - 1, column].CreatedRotate.Y + CalculatedAlign[row + 1, column].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row - 1, column].CreatedScale.X + CalculatedAlign[row + 1, column].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row - 1, column].CreatedScale.Y + CalculatedAlign[row + 1, column].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row - 1, column].X + (zoneOffset[row + 1, column].X - zoneOffset[row - 1, column].X) * a;
                        offsetSum.Y += zoneOffset[row - 1, column].Y + (zoneOffset[row + 1, column].Y - zoneOffset[row - 1, column].Y) * a;
                        jeSum.X += zoneJE[row - 1, column].X + (zoneJE[row + 1, column].X - zoneJE[row - 1, column].X) * a;
                        jeSum.Y += zoneJE[row - 1, column].Y + (zoneJE[row + 1, column].Y - zoneJE[row - 1, column].Y) * a;
                        zoneScaleSum.X += (zoneScale[row - 1, column].X + zoneScale[row + 1, column].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row - 1, column].Y + zoneScale[row + 1, column].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row - 1, column].X + zoneRotate[row + 1, column].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row - 1, column].Y + zoneRotate[row + 1, column].Y) / 2;
                        count++;
                    }
                    else if (row - 2 >= min_row && CalculatedAlign[row - 2, column] != null && CalculatedAlign[row - 2, column].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row - 1, column] != null && CalculatedAlign[row - 1, column].Status == AlignMethod.AlignStatus.OK)
                    {
                        double a = (CalculatedAlign[row, column].DataCenter.Y - CalculatedAlign[row - 2, column].DataCenter.Y) /
                                 (CalculatedAlign[row - 1, column].DataCenter.Y - CalculatedAlign[row - 2, column].DataCenter.Y);
                        resultSum.X += CalculatedAlign[row - 2, column].ResultCenter.X + 
                                     (CalculatedAlign[row - 1, column].ResultCenter.X - CalculatedAlign[row - 2, column].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row - 2, column].ResultCenter.Y + 
                                     (CalculatedAlign[row - 1, column].ResultCenter.Y - CalculatedAlign[row - 2, column].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row - 2, column].CreatedRotate.X + CalculatedAlign[row - 1, column].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row - 2, column].CreatedRotate.Y + CalculatedAlign[row - 1, column].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row - 2, column].CreatedScale.X + CalculatedAlign[row - 1, column].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row - 2, column].CreatedScale.Y + CalculatedAlign[row - 1, column].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row - 2, column].X + (zoneOffset[row - 1, column].X - zoneOffset[row - 2, column].X) * a;
                        offsetSum.Y += zoneOffset[row - 2, column].Y + (zoneOffset[row - 1, column].Y - zoneOffset[row - 2, column].Y) * a;
                        jeSum.X += zoneJE[row - 2, column].X + (zoneJE[row - 1, column].X - zoneJE[row - 2, column].X) * a;
                        jeSum.Y += zoneJE[row - 2, column].Y + (zoneJE[row - 1, column].Y - zoneJE[row - 2, column].Y) * a;
                        zoneScaleSum.X += (zoneScale[row - 2, column].X + zoneScale[row - 1, column].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row - 2, column].Y + zoneScale[row - 1, column].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row - 2, column].X + zoneRotate[row - 1, column].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row - 2, column].Y + zoneRotate[row - 1, column].Y) / 2;
                        count++;
                    }
                    else if (row < max_row - 2 && CalculatedAlign[row + 1, column] != null && CalculatedAlign[row + 1, column].Status == AlignMethod.AlignStatus.OK &&
                        CalculatedAlign[row + 2, column] != null && CalculatedAlign[row + 2, column].Status == AlignMethod.AlignStatus.OK)
                    {
                        double a = (CalculatedAlign[row, column].DataCenter.Y - CalculatedAlign[row + 2, column].DataCenter.Y) /
                                 (CalculatedAlign[row + 2, column].DataCenter.Y - CalculatedAlign[row + 1, column].DataCenter.Y);
                        resultSum.X += CalculatedAlign[row + 2, column].ResultCenter.X + 
                                     (CalculatedAlign[row + 2, column].ResultCenter.X - CalculatedAlign[row + 1, column].ResultCenter.X) * a;
                        resultSum.Y += CalculatedAlign[row + 2, column].ResultCenter.Y + 
                                     (CalculatedAlign[row + 2, column].ResultCenter.Y - CalculatedAlign[row + 1, column].ResultCenter.Y) * a;
                        rotateSum.X += (CalculatedAlign[row + 1, column].CreatedRotate.X + CalculatedAlign[row + 2, column].CreatedRotate.X) / 2;
                        rotateSum.Y += (CalculatedAlign[row + 1, column].CreatedRotate.Y + CalculatedAlign[row + 2, column].CreatedRotate.Y) / 2;
                        scaleSum.X += (CalculatedAlign[row + 1, column].CreatedScale.X + CalculatedAlign[row + 2, column].CreatedScale.X) / 2;
                        scaleSum.Y += (CalculatedAlign[row + 1, column].CreatedScale.Y + CalculatedAlign[row + 2, column].CreatedScale.Y) / 2;
                        offsetSum.X += zoneOffset[row + 2, column].X + (zoneOffset[row + 2, column].X - zoneOffset[row + 1, column].X) * a;
                        offsetSum.Y += zoneOffset[row + 2, column].Y + (zoneOffset[row + 2, column].Y - zoneOffset[row + 1, column].Y) * a;
                        jeSum.X += zoneJE[row + 2, column].X + (zoneJE[row + 2, column].X - zoneJE[row + 1, column].X) * a;
                        jeSum.Y += zoneJE[row + 2, column].Y + (zoneJE[row + 2, column].Y - zoneJE[row + 1, column].Y) * a;
                        zoneScaleSum.X += (zoneScale[row + 1, column].X + zoneScale[row + 2, column].X) / 2;
                        zoneScaleSum.Y += (zoneScale[row + 1, column].Y + zoneScale[row + 2, column].Y) / 2;
                        zoneRotateSum.X += (zoneRotate[row + 1, column].X + zoneRotate[row + 2, column].X) / 2;
                        zoneRotateSum.Y += (zoneRotate[row + 1, column].Y + zoneRotate[row + 2, column].Y) / 2;
                        count++;
                    }

                    // Sums are divided by the number of estimates, 1 or 2. The zone's centre,
                    // offset, scale and rotation are replaced, its judge-error arrays cleared and
                    // its status set to Repaired; the zone arrays get the matching averages, which
                    // calculate plots and SaveLocalAlignConfig writes.
                    if (count > 0)
                    {
                        // CreatedOffset is the estimated result minus the zone's own data centre;
                        // PlotCenter subtracts plotOrigin as the area centres do.
                        CalculatedAlign[row, column].CreatedOffset = new OblelorPointD(resultSum.X / count - CalculatedAlign[row, column].DataCenter.X,
                                                                                   resultSum.Y / count - CalculatedAlign[row, column].DataCenter.Y);
                        CalculatedAlign[row, column].AlignCenter = new OblelorPointD(resultSum.X / count, resultSum.Y / count);
                        CalculatedAlign[row, column].PlotCenter = new OblelorPointD(resultSum.X / count - plotOrigin.X, resultSum.Y / count - plotOrigin.Y);
                        CalculatedAlign[row, column].CreatedScale = new OblelorPointD(scaleSum.X / count, scaleSum.Y / count);
                        CalculatedAlign[row, column].CreatedRotate = new OblelorPointD(rotateSum.X / count, rotateSum.Y / count);
                        CalculatedAlign[row, column].JeX = null;
                        CalculatedAlign[row, column].JeY = null;
                        CalculatedAlign[row, column].JeR = null;
                        CalculatedAlign[row, column].Status = AlignMethod.AlignStatus.Repaired;

                        zoneOffset[row, column] = new OblelorPointD(offsetSum.X / count, offsetSum.Y / count);
                        zoneJE[row, column] = new OblelorPointD(jeSum.X / count, jeSum.Y / count);
                        zoneScale[row, column] = new OblelorPointD(zoneScaleSum.X / count, zoneScaleSum.Y / count);
                        zoneRotate[row, column] = new OblelorPointD(zoneRotateSum.X / count, zoneRotateSum.Y / count);
                    }
                }
            }
        }

        /// <summary>
        /// Shared handler for every control on the panel. It updates the scale and offset labels,
        /// rebuilds CalculatedAlign from alignSource and reruns calculate, showing any error in a
        /// message box instead of letting it leave the event. Example: scaleBar 3 and offsetBar 20
        /// show 0.030 and -0.150.
        /// </summary>
        private void graph_ValueChanged(object sender, EventArgs e)
        {
            graphScale.Text = (0.01 * scaleBar.Value).ToString("F3");
            graphOffset.Text = (0.01 * scaleBar.Value * (offsetBar.Value - 25)).ToString("F3");
            // Before any results have been given, only the labels change.
            if (alignRow == 0 || alignColumn == 0) return;
            // Without this fresh copy, zones marked NG by the previous run would stay excluded and
            // repaired zones would keep their estimated values in the new fit.
            CalculatedAlign = new AlignMethod[alignRow, alignColumn];

            for (int row = 0; row < alignRow; row++)
            {
                for (int column = 0; column < alignColumn; column++)
                {
                    if (alignSource[row, column] == null) continue;
                    if (alignSource[row, column].GetType().ToString().Contains("DieByDieAlignment"))
                    {
                        CalculatedAlign[row, column] = new DieByDieAlignment((DieByDieAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("AreaAlignment"))
                    {
                        CalculatedAlign[row, column] = new AreaAlignment((AreaAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("LineAlignment"))
                    {
                        CalculatedAlign[row, column] = new LineAlignment((LineAlignment)alignSource[row, column]);
                    }
                    else if (alignSource[row, column].GetType().ToString().Contains("LinearAlignment"))
                    {
                        CalculatedAlign[row, column] = new LinearAlignment((LinearAlignment)alignSource[row, column]);
                    }
                }
            }

            try
            {
                // When calculate throws, the graphs and Area lists may already hold the areas it
                // finished before the failure.
                calculate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
