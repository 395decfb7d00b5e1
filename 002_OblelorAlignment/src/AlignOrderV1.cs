/*
 * Builds scan orders for up to three cameras as three parallel lists, A1Info, A2Info and A3Info,
 * of CameraViewInfo entries. Each entry either positions a camera, carries marks to measure, or is
 * a (-1, -1) placeholder that keeps the three lists the same length step by step. The master-glass
 * full scan and the adjustment scan lay out fixed grids from per-machine constants. The plot scan,
 * MakeMeasurementPositions and MakeAlignPositions instead group rows of marks by a stride that
 * keeps simultaneously measured rows at least CameraPitch apart and within each camera's stroke,
 * with selectChannel and selectChannels picking cameras for incomplete groups. Those three
 * builders emit every step through addOrder, which tracks each camera's Y in A1CurPosition,
 * A2CurPosition and A3CurPosition and splits marks whose X spread exceeds MeasureRangeX.
 */
using System;
using System.Linq;

using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Implements the AlignOrder builders. Wherever three view columns are used, camera 1 is given
    /// view column 2, camera 2 view column 1 and camera 3 view column 0, so camera numbers and view
    /// column numbers run in opposite directions; the first two CameraViewInfo constructor
    /// arguments are the view row and view column, as addOrder shows when it passes ViewRowNo and
    /// ViewColNo.
    /// </summary>
    public class AlignOrderV1 : AlignOrder
    {
        // 全てを計測する走査　「オートセットWG１マスタガラス計測位置」
        public override void MakeMasterGlassMeasurementPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // Full scan of the master glass: every grid row is offered to all three cameras at
            // once. Camera 1 takes the row from the band starting at ya2, camera 2 from ya3 and
            // camera 3 from ya4, and each band advances by the same row pitch my. The guard
            // requires exactly three cameras because the loop below writes all three lists.
            if (cameraCount != 3) throw new Exception("Cannot Make Align Order with Master Glass Measure Positions");

            // The result is described as a single view row of three view columns, one per camera.
            ViewRowCount = 1;
            ViewColumnCount = 3;

            // The lists are emptied because everything below only appends; a second call would
            // otherwise extend the previous order.
            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();
            // ya1 is the X of the first column, with later columns stepping down by dx. ya2, ya3
            // and ya4 are the first row Y of cameras 1, 2 and 3. xrI..xrH and yrI..yrH bound the
            // requested area, centred on a fixed per-type point with half of area.X and area.Y on
            // each side.
            double ya1, ya2, ya3, ya4, my, dx;
            double xrI, xrH, yrI, yrH;
            switch (type)
            {
                // Each case fixes the start X, the three band starts, the row pitch, the row count
                // and the column span for one machine type; only dx depends on skip.
                case AlignMachineType.DXP3512:
                    ya1 = 675;
                    // Example for DXP3512 with a 600 x 200 area: xrI = 365 - 300 = 65, xrH = 665,
                    // yrI = 230 and yrH = 430. Camera 1 rows run y1 = 62.25 + 4.5k for k = 0..55,
                    // that is 62.25 to 309.75; camera 2 runs from 206.25 to 453.75 and camera 3
                    // from 422.25 to 669.75.
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 62.25;
                    ya3 = 206.25;
                    ya4 = 422.25;
                    // skip doubles the column pitch from 18 to 36, which roughly halves the
                    // columns without moving the first one.
                    dx = skip ? 36 : 18;
                    my = 4.5;
                    RowCount = 56;
                    // Counts the columns of a 612-wide span including both ends: 612 / 18 + 1 = 35
                    // columns, or 612 / 36 + 1 = 18 with skip. The cast truncates, so a span that
                    // is not a whole multiple of dx loses its partial column.
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3580:
                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 62.8125;
                    ya3 = 209.0625;
                    ya4 = 422.8125;
                    dx = skip ? 36 : 18;
                    my = 5.625;
                    RowCount = 44;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3580_FINE:
                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 61.6875;
                    ya3 = 206.8125;
                    ya4 = 422.8125;
                    dx = skip ? 36 : 18;
                    my = 3.375;
                    RowCount = 74;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3900_NOAF:
                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 61.25;
                    ya3 = 206.25;
                    ya4 = 421.25;
                    dx = skip ? 36 : 18;
                    my = 2.5;
                    RowCount = 100;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3900:
                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 61.25;
                    ya3 = 206.25;
                    ya4 = 401.25;
                    dx = skip ? 36 : 18;
                    my = 2.5;
                    RowCount = 100;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                // The MMS types start columns further out, at X = 741 around a centre of 377, and
                // cover a 666 span, so ColumnCount is 666 / 18 + 1 = 38, or 666 / 36 + 1 = 19 with
                // skip.
                case AlignMachineType.MMS60: 
                    ya1 = 741;
                    xrI = 377 - area.X / 2;
                    xrH = 377 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 61.6875;
                    ya3 = 206.8125;
                    ya4 = 422.8125;
                    dx = skip ? 36 : 18;
                    my = 3.375;
                    RowCount = 74;
                    ColumnCount = (int)(666 / dx + 1.0);
                    break;
                case AlignMachineType.MMS80:
                    ya1 = 741;
                    xrI = 377 - area.X / 2;
                    xrH = 377 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 62.25;
                    ya3 = 206.25;
                    ya4 = 422.25;
                    dx = skip ? 36 : 18;
                    my = 4.5;
                    RowCount = 56;
                    ColumnCount = (int)(666 / dx + 1.0);
                    break;
                // The EXTRA types use another centre, 372.5 and 282.5, and lower band starts;
                // their finer row pitch gives more rows, for example 124 rows at a pitch of 2.02
                // for EXTRA12.
                case AlignMachineType.EXTRA12:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 12.83;
                    ya3 = 158.27;
                    ya4 = 374.41;
                    dx = skip ? 36 : 18;
                    my = 2.02;
                    RowCount = 124;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.EXTRA15:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 13.525;
                    ya3 = 159.275;
                    ya4 = 373.925;
                    dx = skip ? 36 : 18;
                    my = 2.65;
                    RowCount = 92;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.EXTRA18:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 13.75;
                    ya3 = 158.75;
                    ya4 = 373.75;
                    dx = skip ? 36 : 18;
                    my = 2.5;
                    RowCount = 100;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                default:
                    // Any machine type not listed throws here, after the three lists were already
                    // cleared, so they are left empty.
                    throw new Exception("Cannot Make Align Order with Master Glass Measure Positions, Bad Machine Type");
            }
            // For each row k, each camera first gets a positioning pair and then one entry per
            // column that lies inside the area. All three lists therefore grow by the same count
            // per row.
            for (int k = 0; k < RowCount; k++)
            {
                // Row k of each band is k row pitches above that band's start, so the three
                // cameras step together by my per row.
                double y1 = ya2 + my * k;
                double y2 = ya3 + my * k;
                double y3 = ya4 + my * k;
                // Camera 1 measures its row only while the row is no more than A1Stroke above
                // A1Origin.Y and not below the area's lower edge yrI. Otherwise it receives (-1,
                // -1) placeholders with Y 0 that keep its list aligned with the other two.
                if (y1 <= (A1Origin.Y + A1Stroke) && yrI <= y1)
                {
                    // The positioning pair differs only in X, by CsMeasurePitch: first at the
                    // camera's origin X, then one pitch below it, both at the row's Y. addOrder
                    // builds its positioning pairs the same way.
                    A1Info.Add(new CameraViewInfo(0, 2, A1Origin.X, y1));
                    A1Info.Add(new CameraViewInfo(0, 2, A1Origin.X - CsMeasurePitch, y1));
                }
                else
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                }
                // Camera 2 is not range-checked, so it gets a positioning pair for every row and a
                // mark for every in-area column.
                A2Info.Add(new CameraViewInfo(0, 1, A2Origin.X, y2));
                A2Info.Add(new CameraViewInfo(0, 1, A2Origin.X - CsMeasurePitch, y2));
                // Camera 3 measures its row only while the row is not above A3Origin.Y and not
                // above the area's upper edge yrH.
                if (y3 <= (A3Origin.Y) && y3 <= yrH)
                {
                    A3Info.Add(new CameraViewInfo(0, 0, A3Origin.X, y3));
                    A3Info.Add(new CameraViewInfo(0, 0, A3Origin.X - CsMeasurePitch, y3));
                }
                else
                {
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                }

                for (int i = 0; i < ColumnCount; i++)
                {
                    // Columns run from ya1 toward smaller X. In the DXP3512 example, i = 0 gives
                    // 675, which is outside 65..665, and i = 34 gives 63, also outside, so both
                    // are skipped.
                    double x = ya1 - dx * i;
                    // An out-of-area column is skipped for all three cameras together; skipping it
                    // for only some cameras would shift the lists against each other.
                    if (x < xrI || xrH < x)
                    {
                        continue;
                    }

                    if (y1 <= (A1Origin.Y + A1Stroke) && yrI <= y1)
                    {
                        // A view holding one MarkInfo for grid row k and column i at (x, y1) with
                        // shape id 0; the view's own X and Y are left at 0.
                        A1Info.Add(new CameraViewInfo(0, 2, 0, 0));
                        A1Info[A1Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y1, 0));
                    }
                    else
                    {
                        // One placeholder for the missing mark, matching the single entry the
                        // other cameras add for this column.
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                    }

                    // Camera 2's mark shares the column's x with cameras 1 and 3 but uses its own
                    // band Y, y2.
                    A2Info.Add(new CameraViewInfo(0, 1, 0, 0));
                    A2Info[A2Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y2, 0));

                    // Same range test for camera 3 as in its positioning step, so a camera that
                    // was parked for the row stays idle for every column of that row.
                    if (y3 <= (A3Origin.Y) && y3 <= yrH)
                    {
                        A3Info.Add(new CameraViewInfo(0, 0, 0, 0));
                        A3Info[A3Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y3, 0));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                    }
                }
            }
        }

        // プロット間欠走査	「オートセットWGマスタガラス計測位置」
        public override void MakeMasterGlassPlotPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // Intermittent plot scan. A grid of marks spaced dx by my is clipped to the requested
            // area and stored in MarkPosition[0, 0]. It is then split into groups of rows that up
            // to three cameras measure at once through addOrder.
            if (CameraCount != 3) throw new Exception("Cannot Make Align Order with Master Glass Plot Positions");

            // ViewRowCount and ViewColumnCount describe one row of three views; the clipped grid
            // size goes into RowCount and ColumnCount further down.
            ViewRowCount = 1;
            ViewColumnCount = 3;

            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();
            // ya is the origin of the plot grid: its X is the first column and its Y the first
            // row. dx and my are the column and row pitches, and skip doubles dx.
            OblelorPointD ya;
            double dx, my;;
            switch (type)
            {
                case AlignMachineType.DXP3512:
                    ya = new OblelorPointD(45.0, 62.25);
                    dx = skip ? 36 : 18;
                    my = 4.5;
                    break;
                case AlignMachineType.DXP3580:
                    ya = new OblelorPointD(45.0, 62.8125);
                    dx = skip ? 36 : 18;
                    my = 5.625;
                    break;
                case AlignMachineType.DXP3580_FINE:
                    ya = new OblelorPointD(45.0, 61.6875);
                    dx =  skip ? 36 : 18;
                    my = 3.375;
                    break;
                case AlignMachineType.DXP3900_NOAF:
                    ya = new OblelorPointD(45.0, 61.25);
                    dx =  skip ? 36 : 18;
                    my = 2.5;
                    break;
                case AlignMachineType.DXP3900 :
                    ya = new OblelorPointD(45.0, 61.25);
                    dx =  skip ? 36 : 18;
                    my = 2.5;
                    break;
                case AlignMachineType.MMS60:
                    ya = new OblelorPointD(57.0, 61.6875);
                    dx = skip ? 36 : 18;
                    my = 3.375;
                    break;
                case AlignMachineType.MMS80:
                    ya = new OblelorPointD(57.0, 62.25);
                    dx = skip ? 36 : 18;
                    my = 4.5;
                    break;
                case AlignMachineType.EXTRA12:
                    ya = new OblelorPointD(52.50, 12.83);
                    dx =  skip ? 36 : 18;
                    my = 2.02;
                    break;
                case AlignMachineType.EXTRA15:
                    ya = new OblelorPointD(52.50, 13.525);
                    dx =  skip ? 36 : 18;
                    my = 2.65;
                    break;
                case AlignMachineType.EXTRA18:
                    ya = new OblelorPointD(52.50, 13.75);
                    dx =  skip ? 36 : 18;
                    my = 2.5;
                    break;
                default:
                    // Unknown machine types throw after the lists were cleared, leaving them
                    // empty.
                    throw new Exception("Cannot Make Master Glass Plot Positions");
            }

            // yr1 and yr2 start at the grid origin, which is what remains if a search below does
            // not find its boundary within 500 steps.
            double yr1 = ya.Y;
            double yr2 = ya.Y;
            int step = 0;
            // Finds the first grid row strictly above the area's lower edge TableCenter.Y - area.Y
            // / 2. Example with TableCenter.Y = 330, area.Y = 200 and DXP3512 (start 62.25, pitch
            // 4.5): 62.25 + 4.5 * step > 230 first holds at step 38, so yr1 = 233.25.
            for (; step < 500; step++)
            {
                if (TableCenter.Y - area.Y / 2 < (ya.Y + my * step))
                {
                    yr1 = ya.Y + my * step;
                    break;
                }
            }
            // Continues from the step where the first search stopped and keeps the row just before
            // the first one past the upper edge. With the same numbers, 62.25 + 4.5 * step > 430
            // first holds at step 82, so yr2 = 62.25 + 4.5 * 81 = 426.75.
            for (; step < 500; step++)
            {
                if (TableCenter.Y + area.Y / 2 < (ya.Y + my * step))
                {
                    yr2 = ya.Y + my * (step - 1);
                    break;
                }
            }

            double xr1 = ya.X;
            double xr2 = ya.X;
            step = 0;
            // For the MMS types the X range is not centred on TableCenter: it starts one pitch
            // past ya.X and ends at the last column with dx * step not exceeding area.X. Example
            // for MMS60 with area.X = 600 and dx = 18: xr1 = 75, the first step with 18 * step >
            // 600 is 34, so xr2 = 57 + 18 * 33 = 651.
            if (type == AlignMachineType.MMS60 || type == AlignMachineType.MMS80)
            {
                xr1 += dx;
                for (; step < 100; step++)
                {
                    if (ya.X + area.X < (ya.X + dx * step))
                    {
                        xr2 = ya.X + dx * (step - 1);
                        break;
                    }
                }
            }
            else
            {
                // Other types clip X the same way as Y, to TableCenter.X plus or minus half of
                // area.X, searching at most 100 steps.
                for (; step < 100; step++)
                {
                    if (TableCenter.X - area.X / 2 < (ya.X + dx * step))
                    {
                        xr1 = ya.X + dx * step;
                        break;
                    }
                }
                for (; step < 100; step++)
                {
                    if (TableCenter.X + area.X / 2 < (ya.X + dx * step))
                    {
                        xr2 = ya.X + dx * (step - 1);
                        break;
                    }
                }
            }
            // Both counts include both end rows and columns; the cast truncates the quotient. The
            // Y example gives (426.75 - 233.25) / 4.5 + 1 = 44 rows, and the MMS60 example gives
            // (651 - 75) / 18 + 1 = 33 columns.
            RowCount = (int)(((yr2 - yr1) / my) + 1.0);
            ColumnCount = (int)(((xr2 - xr1) / dx) + 1.0);
            // The plot grid is stored as a single 1 x 1 block whose inner array is the clipped
            // grid, the same layout that MakeMeasurementPositions reads from MarkPosition[0, 0].
            MarkPosition = new OblelorPointD[1, 1][,];
            MarkShapeId = new int[1, 1][,][];
            MarkPosition[0, 0] = new OblelorPointD[RowCount, ColumnCount];
            MarkShapeId[0, 0] = new int[RowCount, ColumnCount][];
            for (int i = 0; i < RowCount; i++)
            {
                for (int j = 0; j < ColumnCount; j++)
                {
                    // Each cell gets X and Y rounded to three decimals and exactly one shape id,
                    // 100. Every row shares one Y and every column one X.
                    MarkPosition[0, 0][i, j] = new OblelorPointD(Math.Round(xr1 + dx * j, 3), Math.Round(yr1 + my * i, 3));
                    MarkShapeId[0, 0][i, j] = new int[1];
                    MarkShapeId[0, 0][i, j][0] = 100;
                }
            }

            // The starting stride is the row count divided by the camera count, rounded up and at
            // least 1: 44 rows over three cameras gives 14 with remainder 2, so n = 15. Row k is
            // grouped with rows k + n and k + 2n.
            int n = RowCount / CameraCount;
            if (n == 0)
            {
                n = 1;
            }
            else if (RowCount % cameraCount != 0)
            {
                n++;
            }

            // The stride grows until every group fits; a Y of 0.0 counts as no mark. If no stride
            // fits before RowCount, n ends at RowCount, every group then holds one row, and each
            // row goes to a single camera.
            for (; n < RowCount; n++)
            {
                bool strideFits = true;
                // A row's Y is taken from its first column with a non-zero Y.
                for (int k = 0; k < RowCount; k++)
                {
                    double y1 = 0.0;
                    for (int l = 0; l < ColumnCount; l++)
                    {
                        if (MarkPosition[0, 0][k, l].Y != 0.0)
                        {
                            y1 = MarkPosition[0, 0][k, l].Y;
                            break;
                        }
                    }

                    double y2 = 0.0;
                    // Rows past the end count as missing, which is how the last groups can hold
                    // fewer than three rows.
                    if (k + n < RowCount)
                    {
                        for (int m = 0; m < ColumnCount; m++)
                        {
                            if (MarkPosition[0, 0][k + n, m].Y != 0.0)
                            {
                                y2 = MarkPosition[0, 0][k + n, m].Y;
                                break;
                            }
                        }
                    }

                    double y3 = 0.0;
                    if (k + 2 * n < RowCount)
                    {
                        for (int m = 0; m < ColumnCount; m++)
                        {
                            if (MarkPosition[0, 0][k + 2 * n, m].Y != 0.0)
                            {
                                y3 = MarkPosition[0, 0][k + 2 * n, m].Y;
                                break;
                            }
                        }
                    }

                    // A full group must keep each neighbour at least CameraPitch apart, keep its
                    // lowest row within camera 1's reach (A1Origin.Y + A1Stroke) and keep its
                    // highest row within camera 3's reach (A3Origin.Y - A3Stroke).
                    if (y1 != 0.0 && y2 != 0.0 && y3 != 0.0)
                    {
                        double a1MaxY = A1Origin.Y + A1Stroke;
                        double a3MinY = A3Origin.Y - A3Stroke;
                        if (y2 - y1 < CameraPitch || y3 - y2 < CameraPitch || a1MaxY < y1 || y3 < a3MinY)
                        {
                            strideFits = false;
                            break;
                        }
                    }
                    else if (y1 != 0.0 && y2 != 0.0 && y3 == 0.0)
                    {
                        // A group of two is rejected if its rows are less than CameraPitch apart,
                        // or if both lie strictly between camera 1's limit and camera 3's limit,
                        // both below camera 1's limit, or both above camera 3's limit. A group
                        // with one row sets no condition.
                        double a1MaxY = A1Origin.Y + A1Stroke;
                        double a3MinY = A3Origin.Y - A3Stroke;
                        if (y2 - y1 < CameraPitch || (a1MaxY < y1 && y1 < a3MinY && a1MaxY < y2 && y2 < a3MinY) || (y1 < a1MaxY && y2 < a1MaxY) || (a3MinY < y1 && a3MinY < y2))
                        {
                            strideFits = false;
                            break;
                        }
                    }
                }

                if (strideFits)
                {
                    break;
                }
            }

            // Each group start k below n produces one block of scan steps; the group's rows are k,
            // k + n and k + 2n where they exist.
            for (int k = 0; k < n; k++)
            {
                // rowY keeps, for each of the three rows, the last non-zero Y seen across its
                // columns; 0.0 means the row is missing or past RowCount.
                double[] rowY = new double[3];
                for (int l = 0; l < ColumnCount; l++)
                {
                    if (MarkPosition[0, 0][k, l].Y != 0.0)
                    {
                        rowY[0] = MarkPosition[0, 0][k, l].Y;
                    }

                    if (k + n < RowCount && MarkPosition[0, 0][k + n, l].Y != 0.0)
                    {
                        rowY[1] = MarkPosition[0, 0][k + n, l].Y;
                    }

                    if (k + 2 * n < RowCount && MarkPosition[0, 0][k + 2 * n, l].Y != 0.0)
                    {
                        rowY[2] = MarkPosition[0, 0][k + 2 * n, l].Y;
                    }
                }

                // With all three rows present, row k goes to camera 1, row k + n to camera 2 and
                // row k + 2n to camera 3. Columns are walked from last to first, so each step
                // measures the same column on all three cameras, in descending X.
                if (rowY[0] != 0.0 && rowY[1] != 0.0 && rowY[2] != 0.0)
                {
                    for (int m = ColumnCount - 1; m >= 0; m--)
                    {
                        CameraViewInfo view1 = null;
                        CameraViewInfo view2 = null;
                        CameraViewInfo view3 = null;
                        // Every plot cell was given a one-element shape array above, so these null
                        // checks pass and each view carries exactly one mark with shape id 100.
                        if (MarkShapeId[0, 0][k, m] != null)
                        {
                            view1 = new CameraViewInfo(0, 2, 0, 0);
                            int markCount = MarkShapeId[0, 0][k, m].Length;
                            for (int l = 0; l < markCount; l++)
                            {
                                view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                            }
                        }

                        if (MarkShapeId[0, 0][k + n, m] != null)
                        {
                            view2 = new CameraViewInfo(0, 1, 0, 0);
                            int markCount = MarkShapeId[0, 0][k + n, m].Length;
                            for (int l = 0; l < markCount; l++)
                            {
                                view2.Add(new MarkInfo(0, 0, k + n, m, MarkPosition[0, 0][k + n, m].X, MarkPosition[0, 0][k + n, m].Y, MarkShapeId[0, 0][k + n, m][l]));
                            }
                        }

                        if (MarkShapeId[0, 0][k + 2 * n, m] != null)
                        {
                            view3 = new CameraViewInfo(0, 0, 0, 0);
                            int markCount = MarkShapeId[0, 0][k + 2 * n, m].Length;
                            for (int l = 0; l < markCount; l++)
                            {
                                view3.Add(new MarkInfo(0, 0, k + 2 * n, m, MarkPosition[0, 0][k + 2 * n, m].X, MarkPosition[0, 0][k + 2 * n, m].Y, MarkShapeId[0, 0][k + 2 * n, m][l]));
                            }
                        }

                        // addOrder decides whether each camera needs a positioning move before
                        // these views and appends the same number of entries to all three lists.
                        addOrder(view1, view2, view3);
                    }
                }
                else if (rowY[0] != 0.0 && rowY[1] != 0.0 && rowY[2] == 0.0)
                {
                    // With two rows, selectChannels picks the camera pair from the two row Y
                    // values: 0 uses cameras 1 and 2, 1 uses cameras 1 and 3, and 2 uses cameras 2
                    // and 3. It throws if no pair fits, abandoning the order with the lists partly
                    // filled.
                    int channelPair = selectChannels(rowY[0], rowY[1]);
                    for (int m = ColumnCount - 1; m >= 0; m--)
                    {
                        CameraViewInfo view1 = null;
                        CameraViewInfo view2 = null;
                        switch (channelPair)
                        {
                            case 0:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 2, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                if (MarkShapeId[0, 0][k + n, m] != null)
                                {
                                    view2 = new CameraViewInfo(0, 1, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k + n, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view2.Add(new MarkInfo(0, 0, k + n, m, MarkPosition[0, 0][k + n, m].X, MarkPosition[0, 0][k + n, m].Y, MarkShapeId[0, 0][k + n, m][l]));
                                    }
                                }

                                // Case 0: the lower row goes to camera 1 with view column 2 and
                                // the upper row to camera 2 with view column 1, and camera 3 is
                                // idle.
                                addOrder(view1, view2, null);
                                break;
                            case 1:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 2, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                if (MarkShapeId[0, 0][k + n, m] != null)
                                {
                                    view2 = new CameraViewInfo(0, 0, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k + n, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view2.Add(new MarkInfo(0, 0, k + n, m, MarkPosition[0, 0][k + n, m].X, MarkPosition[0, 0][k + n, m].Y, MarkShapeId[0, 0][k + n, m][l]));
                                    }
                                }

                                // Case 1: the upper row's view carries view column 0 and is passed
                                // as camera 3, leaving camera 2 idle for the whole group.
                                addOrder(view1, null, view2);
                                break;
                            default:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 1, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                if (MarkShapeId[0, 0][k + n, m] != null)
                                {
                                    view2 = new CameraViewInfo(0, 0, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k + n, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view2.Add(new MarkInfo(0, 0, k + n, m, MarkPosition[0, 0][k + n, m].X, MarkPosition[0, 0][k + n, m].Y, MarkShapeId[0, 0][k + n, m][l]));
                                    }
                                }

                                // Other value: camera 1 is idle, the lower row goes to camera 2
                                // and the upper row to camera 3.
                                addOrder(null, view1, view2);
                                break;
                        }
                    }
                }
                else
                {
                    // A lone row, including every row when no stride fitted, goes to the single
                    // camera that selectChannel picks from its Y.
                    int channel = selectChannel(rowY[0]);
                    for (int m = ColumnCount - 1; m >= 0; m--)
                    {
                        CameraViewInfo view1 = null;
                        switch (channel)
                        {
                            case 0:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    // The view column set on each view follows the camera argument
                                    // it is passed as: 2 for camera 1, 1 for camera 2 and 0 for
                                    // camera 3.
                                    view1 = new CameraViewInfo(0, 2, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                addOrder(view1, null, null);
                                break;
                            case 1:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 1, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                addOrder(null, view1, null);
                                break;
                            default:
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 0, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                addOrder(null, null, view1);
                                break;
                        }
                    }
                }
            }
        }

        /// オートセットＷＧＡ調整１　走査指令の生成
        /// <summary>
        /// マスタガラス計測位置？
        /// </summary>
        public override void MakeAdjustAlignPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // Adjustment scan: the same three-band layout as the full master-glass scan, with a
            // coarser row pitch and fewer rows. Example for DXP3512: y1 = 71.25 + 22.5k for k =
            // 0..11 runs from 71.25 to 318.75, y2 from 206.25 to 453.75 and y3 from 431.25 to
            // 678.75.
            if (cameraCount != 3) throw new Exception("Cannot Make Align Order with Master Glass Measure Positions");

            // As in the full scan, the result is one view row of three view columns and the lists
            // are rebuilt from empty.
            ViewRowCount = 1;
            ViewColumnCount = 3;
            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();
            double ya1, ya2, ya3, ya4, my, dx;
            double xrI, xrH, yrI, yrH;
            switch (type)
            {
                case AlignMachineType.DXP3512:	// DXP3512(G5)
                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 71.25;
                    ya3 = 206.25;
                    ya4 = 431.25;
                    dx = skip ? 36 : 18;
                    my = 22.5;
                    RowCount = 12;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3580:	// US-3580
                // DXP3580 and DXP3580_FINE share one layout here, although the full scan gives
                // them different values.
                case AlignMachineType.DXP3580_FINE:

                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 68.4375;
                    ya3 = 220.3125;
                    ya4 = 422.8125;
                    dx = skip ? 36 : 18;
                    my = 16.875;
                    RowCount = 14;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.DXP3900_NOAF:	// DXP3900
                // DXP3900_NOAF and DXP3900 also share one layout here, and it matches the DXP3512
                // and MMS80 values apart from the column start and span.
                case AlignMachineType.DXP3900:	// DXP3900

                    ya1 = 675;
                    xrI = 365 - area.X / 2;
                    xrH = 365 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 71.25;
                    ya3 = 206.25;
                    ya4 = 431.25;
                    dx = skip ? 36 : 18;
                    my = 22.5;
                    RowCount = 12;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.MMS60:
                    ya1 = 741;
                    xrI = 377 - area.X / 2;
                    xrH = 377 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 68.4375;
                    ya3 = 220.3125;
                    ya4 = 422.8125;
                    dx = skip ? 36 : 18;
                    my = 16.875;
                    RowCount = 14;
                    ColumnCount = (int)(666 / dx + 1.0);
                    break;
                case AlignMachineType.MMS80:
                    ya1 = 741;
                    xrI = 377 - area.X / 2;
                    xrH = 377 + area.X / 2;
                    yrI = 330 - area.Y / 2;
                    yrH = 330 + area.Y / 2;
                    ya2 = 71.25;
                    ya3 = 206.25;
                    ya4 = 431.25;
                    dx = skip ? 36 : 18;
                    my = 22.5;
                    RowCount = 12;
                    ColumnCount = (int)(666 / dx + 1.0);
                    break;
                case AlignMachineType.EXTRA12:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 19.9;
                    ya3 = 161.3;
                    ya4 = 383.49999999999994;
                    dx = skip ? 36 : 18;
                    my = 20.2;
                    RowCount = 13;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.EXTRA15:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 17.5;
                    ya3 = 176.5;
                    ya4 = 388.5;
                    dx = skip ? 36 : 18;
                    my = 26.5;
                    RowCount = 9;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                case AlignMachineType.EXTRA18:
                    ya1 = 682.5;
                    xrI = 372.5 - area.X / 2;
                    xrH = 372.5 + area.X / 2;
                    yrI = 282.5 - area.Y / 2;
                    yrH = 282.5 + area.Y / 2;
                    ya2 = 20;
                    ya3 = 170;
                    ya4 = 380;
                    dx = skip ? 36 : 18;
                    my = 15;
                    RowCount = 15;
                    ColumnCount = (int)(612 / dx + 1.0);
                    break;
                default:
                    throw new Exception("Cannot Make Align Order with Master Glass Measure Positions");
            }
            // Per row the steps follow the full scan: a positioning pair per camera, then one
            // entry per in-area column, so all three lists grow by the same count.
            for (int k = 0; k < RowCount; k++)
            {
                double y1 = ya2 + my * k;
                double y2 = ya3 + my * k;
                double y3 = ya4 + my * k;
                if (y1 <= (A1Origin.Y + A1Stroke) && yrI <= y1)
                {
                    A1Info.Add(new CameraViewInfo(0, 2, A1Origin.X, y1));
                    A1Info.Add(new CameraViewInfo(0, 2, A1Origin.X - CsMeasurePitch, y1));
                }
                else
                {
                    // Unlike the full scan, idle camera 1's placeholders carry A1Origin.Y as their
                    // Y instead of 0.
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                }
                A2Info.Add(new CameraViewInfo(0, 1, A2Origin.X, y2));
                A2Info.Add(new CameraViewInfo(0, 1, A2Origin.X - CsMeasurePitch, y2));
                if (y3 <= (A3Origin.Y) && y3 <= yrH)
                {
                    A3Info.Add(new CameraViewInfo(0, 0, A3Origin.X, y3));
                    A3Info.Add(new CameraViewInfo(0, 0, A3Origin.X - CsMeasurePitch, y3));
                }
                else
                {
                    // Idle camera 3's placeholders likewise carry A3Origin.Y.
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3Origin.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3Origin.Y));
                }
                for (int i = 0; i < ColumnCount; i++)
                {
                    // x runs from ya1 downward: 675, 657, 639 and so on for the DXP types at dx =
                    // 18, each checked against xrI..xrH.
                    double x = ya1 - dx * i;
                    if (x < xrI || xrH < x)
                    {
                        continue;
                    }

                    if (y1 <= (A1Origin.Y + A1Stroke) && yrI <= y1)
                    {
                        A1Info.Add(new CameraViewInfo(0, 2, 0, 0));
                        A1Info[A1Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y1, 0));
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                    }

                    A2Info.Add(new CameraViewInfo(0, 1, 0, 0));
                    A2Info[A2Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y2, 0));

                    if (y3 <= (A3Origin.Y) && y3 <= yrH)
                    {
                        A3Info.Add(new CameraViewInfo(0, 0, 0, 0));
                        A3Info[A3Info.Count - 1].Add(new MarkInfo(0, 0, k, i, x, y3, 0));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1,-1, 0, 0));
                    }
                }
            }
        }

        /// <summary>
        /// アライメント調整？
        /// 測定時のカメラのポジションを決めます
        /// チャンネルを決定し、A1,A2,A3へそれぞれのチャンネルのマーク位置情報を格納しています。
        /// </summary>
        public override void MakeMeasurementPositions()
        {
            // Arranges the measurement marks and turns them into scan steps for two or three
            // cameras. Rows of MarkPosition[0, 0] are grouped by a stride as in the plot scan, and
            // each group is passed to addOrder column by column, from last to first.
            if (cameraCount != 2 && cameraCount != 3) throw new Exception("Bad Camera Count, " + cameraCount);

            // Params must be assigned first; without it the method throws before touching any
            // list.
            if (Params == null) throw new Exception("Align Parameters are not Substituted");

            // このＦＵＮＣでマークの位置情報を決めています。
            arrangeMeasurementMarks();

            // The lists are cleared only after the marks are arranged, so an exception from
            // arrangeMeasurementMarks leaves the previous order in place.
            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();

            ViewRowCount = 1;
            // One view column per camera; the code below reads MarkPosition[0, 0], MarkShapeId[0,
            // 0], RowCount and ColumnCount, so they must be set by this point.
            ViewColumnCount = cameraCount;

            // The initial stride is RowCount divided by the camera count, rounded up and at least
            // 1. With 10 rows, two cameras give 5, and three give 3 with remainder 1, so 4.
            int rowStride = RowCount / cameraCount;
            if (rowStride == 0)
            {
                rowStride = 1;
            }
            else if (RowCount % cameraCount != 0)
            {
                rowStride++;
            }
            if (cameraCount == 2)
            {
                // With two cameras the only rule is that row k+rowStride must be at least CameraPitch
                // above row k. Rows with no partner do not constrain the stride.
                for (; rowStride < RowCount; rowStride++)
                {
                    bool strideFits = true;
                    for (int k = 0; k < RowCount; k++)
                    {
                        // A row's Y is its first non-zero mark Y; a row with none counts as absent
                        // and sets no condition. The cells of MarkPosition[0, 0] are read without
                        // a null check, so each must hold a point.
                        double y1 = 0.0;
                        for (int l = 0; l < ColumnCount; l++)
                        {
                            if (MarkPosition[0, 0][k, l].Y != 0.0)
                            {
                                y1 = MarkPosition[0, 0][k, l].Y;
                                break;
                            }
                        }

                        double y2 = 0.0;
                        // A partner row past the end leaves y2 at 0.0, so the last rows never
                        // block a stride.
                        if (k + rowStride < RowCount)
                        {
                            for (int m = 0; m < ColumnCount; m++)
                            {
                                if (MarkPosition[0, 0][k + rowStride, m].Y != 0.0)
                                {
                                    y2 = MarkPosition[0, 0][k + rowStride, m].Y;
                                    break;
                                }
                            }
                        }

                        if (y1 != 0.0 && y2 != 0.0)
                        {
                            if (y2 - y1 < CameraPitch)
                            {
                                strideFits = false;
                                break;
                            }
                        }
                    }

                    if (strideFits)
                    {
                        break;
                    }
                }

                // 行数に応じて処理しています。
                for (int k = 0; k < rowStride; k++) // rowStride は　行数/チャンネル数
                {
                    // rowY[0] and rowY[1] hold the last non-zero Y across the columns of rows k
                    // and k + rowStride.
                    double[] rowY = new double[2];
                    for (int l = 0; l < ColumnCount; l++)
                    {
                        if (MarkPosition[0, 0][k, l].Y != 0.0)
                        {
                            rowY[0] = MarkPosition[0, 0][k, l].Y;
                        }

                        if (k + rowStride < RowCount && MarkPosition[0, 0][k + rowStride, l].Y != 0.0)
                        {
                            rowY[1] = MarkPosition[0, 0][k + rowStride, l].Y;
                        }
                    }

                    // When both rows exist, row k is measured by camera 1 with view column 1 and
                    // row k + rowStride by camera 2 with view column 0, column by column from last
                    // to first.
                    if (rowY[0] != 0.0 && rowY[1] != 0.0)
                    {
                        for (int m = ColumnCount - 1; m >= 0; m--)
                        {
                            CameraViewInfo view1 = null;
                            CameraViewInfo view2 = null;
                            if (MarkShapeId[0, 0][k, m] != null)
                            {
                                view1 = new CameraViewInfo(0, 1, 0, 0);
                                int markCount = MarkShapeId[0, 0][k, m].Length;
                                for (int l = 0; l < markCount; l++)
                                {
                                    view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                }
                            }

                            if (MarkShapeId[0, 0][k + rowStride, m] != null)
                            {
                                view2 = new CameraViewInfo(0, 0, 0, 0);
                                int markCount = MarkShapeId[0, 0][k + rowStride, m].Length;
                                for (int l = 0; l < markCount; l++)
                                {
                                    view2.Add(new MarkInfo(0, 0, k + rowStride, m, MarkPosition[0, 0][k + rowStride, m].X, MarkPosition[0, 0][k + rowStride, m].Y, MarkShapeId[0, 0][k + rowStride, m][l]));
                                }
                            }

                            // With two cameras the third slot is always null, so camera 3's list
                            // only receives placeholders from addOrder.
                            addOrder(view1, view2, null);
                        }
                    }
                    else
                    {
                        // A row without a partner is assigned per column to the camera whose
                        // origin Y is nearer. Example with A1Origin.Y = 100 and A2Origin.Y = 400:
                        // a mark at 200 gives 100 < 200 and goes to camera 1; a mark at 300 gives
                        // 200 < 100, which is false, so it goes to camera 2.
                        for (int m = ColumnCount - 1; m >= 0; m--)
                        {
                            CameraViewInfo view1 = null;
                            if (MarkPosition[0, 0][k, m].Y - A1Origin.Y < A2Origin.Y - MarkPosition[0, 0][k, m].Y)
                            {
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    view1 = new CameraViewInfo(0, 1, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                addOrder(view1, null, null);
                            }
                            else
                            {
                                if (MarkShapeId[0, 0][k, m] != null)
                                {
                                    // This view carries view column 0 to match camera 2, the
                                    // second argument of addOrder below.
                                    view1 = new CameraViewInfo(0, 0, 0, 0);
                                    int markCount = MarkShapeId[0, 0][k, m].Length;
                                    for (int l = 0; l < markCount; l++)
                                    {
                                        view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                    }
                                }

                                addOrder(null, view1, null);
                            }
                        }
                    }
                }
            }
            else if (cameraCount == 3)
            {
                // Three cameras: the stride search and grouping apply the same tests as the plot
                // scan, here to the arranged marks.
                for (; rowStride < RowCount; rowStride++)
                {
                    bool strideFits = true;
                    for (int k = 0; k < RowCount; k++)
                    {
                        double y1 = 0.0;
                        for (int l = 0; l < ColumnCount; l++)
                        {
                            if (MarkPosition[0, 0][k, l].Y != 0.0)
                            {
                                y1 = MarkPosition[0, 0][k, l].Y;
                                break;
                            }
                        }

                        double y2 = 0.0;
                        if (k + rowStride < RowCount)
                        {
                            for (int m = 0; m < ColumnCount; m++)
                            {
                                if (MarkPosition[0, 0][k + rowStride, m].Y != 0.0)
                                {
                                    y2 = MarkPosition[0, 0][k + rowStride, m].Y;
                                    break;
                                }
                            }
                        }

                        double y3 = 0.0;
                        if (k + 2 * rowStride < RowCount)
                        {
                            for (int m = 0; m < ColumnCount; m++)
                            {
                                if (MarkPosition[0, 0][k + 2 * rowStride, m].Y != 0.0)
                                {
                                    y3 = MarkPosition[0, 0][k + 2 * rowStride, m].Y;
                                    break;
                                }
                            }
                        }

                        // Example with CameraPitch = 100, camera 1 limit A1Origin.Y + A1Stroke =
                        // 150 and camera 3 limit A3Origin.Y - A3Stroke = 450: rows at 120, 300 and
                        // 500 fit. Rows at 120, 200 and 500 fail because 200 - 120 < 100, and rows
                        // at 160, 300 and 500 fail because 160 is past camera 1's limit.
                        if (y1 != 0.0 && y2 != 0.0 && y3 != 0.0)
                        {
                            double a1MaxY = A1Origin.Y + A1Stroke;
                            double a3MinY = A3Origin.Y - A3Stroke;
                            if (y2 - y1 < CameraPitch || y3 - y2 < CameraPitch || a1MaxY < y1 || y3 < a3MinY)
                            {
                                strideFits = false;
                                break;
                            }
                        }
                        else if (y1 != 0.0 && y2 != 0.0 && y3 == 0.0)
                        {
                            double a1MaxY = A1Origin.Y + A1Stroke;
                            double a3MinY = A3Origin.Y - A3Stroke;
                            // With the same limits, a pair at 120 and 300 fits. A pair at 200 and
                            // 350 fails because both lie between 150 and 450, and a pair at 460
                            // and 570 fails because both lie above 450.
                            if (y2 - y1 < CameraPitch || (a1MaxY < y1 && y1 < a3MinY && a1MaxY < y2 && y2 < a3MinY) || (y1 < a1MaxY && y2 < a1MaxY) || (a3MinY < y1 && a3MinY < y2))
                            {
                                strideFits = false;
                                break;
                            }
                        }
                    }

                    if (strideFits)
                    {
                        break;
                    }
                }

                // Group k holds rows k, k + rowStride and k + 2 * rowStride; the branch below
                // decides how many cameras run in parallel for it.
                for (int k = 0; k < rowStride; k++)
                {
                    double[] rowY = new double[3];
                    for (int l = 0; l < ColumnCount; l++)
                    {
                        if (MarkPosition[0, 0][k, l].Y != 0.0)
                        {
                            rowY[0] = MarkPosition[0, 0][k, l].Y;
                        }

                        if (k + rowStride < RowCount && MarkPosition[0, 0][k + rowStride, l].Y != 0.0)
                        {
                            rowY[1] = MarkPosition[0, 0][k + rowStride, l].Y;
                        }

                        if (k + 2 * rowStride < RowCount && MarkPosition[0, 0][k + 2 * rowStride, l].Y != 0.0)
                        {
                            rowY[2] = MarkPosition[0, 0][k + 2 * rowStride, l].Y;
                        }
                    }

                    if (rowY[0] != 0.0 && rowY[1] != 0.0 && rowY[2] != 0.0)
                    {
                        for (int m = ColumnCount - 1; m >= 0; m--)
                        {
                            CameraViewInfo view1 = null;
                            CameraViewInfo view2 = null;
                            CameraViewInfo view3 = null;
                            if (MarkShapeId[0, 0][k, m] != null)
                            {
                                view1 = new CameraViewInfo(0, 2, 0, 0);
                                int markCount = MarkShapeId[0, 0][k, m].Length;
                                for (int l = 0; l < markCount; l++)
                                {
                                    view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                }
                            }

                            if (MarkShapeId[0, 0][k + rowStride, m] != null)
                            {
                                view2 = new CameraViewInfo(0, 1, 0, 0);
                                int markCount = MarkShapeId[0, 0][k + rowStride, m].Length;
                                for (int l = 0; l < markCount; l++)
                                {
                                    view2.Add(new MarkInfo(0, 0, k + rowStride, m, MarkPosition[0, 0][k + rowStride, m].X, MarkPosition[0, 0][k + rowStride, m].Y, MarkShapeId[0, 0][k + rowStride, m][l]));
                                }
                            }

                            if (MarkShapeId[0, 0][k + 2 * rowStride, m] != null)
                            {
                                view3 = new CameraViewInfo(0, 0, 0, 0);
                                int markCount = MarkShapeId[0, 0][k + 2 * rowStride, m].Length;
                                for (int l = 0; l < markCount; l++)
                                {
                                    view3.Add(new MarkInfo(0, 0, k + 2 * rowStride, m, MarkPosition[0, 0][k + 2 * rowStride, m].X, MarkPosition[0, 0][k + 2 * rowStride, m].Y, MarkShapeId[0, 0][k + 2 * rowStride, m][l]));
                                }
                            }

                            // One step measures the same column m on all three rows.
                            addOrder(view1, view2, view3);
                        }
                    }
                    else if (rowY[0] != 0.0 && rowY[1] != 0.0 && rowY[2] == 0.0)
                    {
                        // selectChannels throws when the two Y values fit no camera pair, which
                        // abandons the whole order with the lists partly filled.
                        int channelPair = selectChannels(rowY[0], rowY[1]);
                        for (int m = ColumnCount - 1; m >= 0; m--)
                        {
                            CameraViewInfo view1 = null;
                            CameraViewInfo view2 = null;
                            switch (channelPair)
                            {
                                case 0:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 2, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    if (MarkShapeId[0, 0][k + rowStride, m] != null)
                                    {
                                        view2 = new CameraViewInfo(0, 1, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k + rowStride, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view2.Add(new MarkInfo(0, 0, k + rowStride, m, MarkPosition[0, 0][k + rowStride, m].X, MarkPosition[0, 0][k + rowStride, m].Y, MarkShapeId[0, 0][k + rowStride, m][l]));
                                        }
                                    }

                                    addOrder(view1, view2, null);
                                    break;
                                case 1:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 2, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    if (MarkShapeId[0, 0][k + rowStride, m] != null)
                                    {
                                        view2 = new CameraViewInfo(0, 0, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k + rowStride, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view2.Add(new MarkInfo(0, 0, k + rowStride, m, MarkPosition[0, 0][k + rowStride, m].X, MarkPosition[0, 0][k + rowStride, m].Y, MarkShapeId[0, 0][k + rowStride, m][l]));
                                        }
                                    }

                                    addOrder(view1, null, view2);
                                    break;
                                default:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 1, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    if (MarkShapeId[0, 0][k + rowStride, m] != null)
                                    {
                                        view2 = new CameraViewInfo(0, 0, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k + rowStride, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view2.Add(new MarkInfo(0, 0, k + rowStride, m, MarkPosition[0, 0][k + rowStride, m].X, MarkPosition[0, 0][k + rowStride, m].Y, MarkShapeId[0, 0][k + rowStride, m][l]));
                                        }
                                    }

                                    addOrder(null, view1, view2);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // With one row, selectChannel picks the camera from that row's Y alone:
                        // camera 1 if the Y is within its stroke, camera 2 up to CameraPitch past
                        // A2Origin.Y, and camera 3 otherwise.
                        int channel = selectChannel(rowY[0]);
                        for (int m = ColumnCount - 1; m >= 0; m--)
                        {
                            CameraViewInfo view1 = null;
                            switch (channel)
                            {
                                case 0:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 2, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    addOrder(view1, null, null);
                                    break;
                                case 1:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 1, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    addOrder(null, view1, null);
                                    break;
                                default:
                                    if (MarkShapeId[0, 0][k, m] != null)
                                    {
                                        view1 = new CameraViewInfo(0, 0, 0, 0);
                                        int markCount = MarkShapeId[0, 0][k, m].Length;
                                        for (int l = 0; l < markCount; l++)
                                        {
                                            view1.Add(new MarkInfo(0, 0, k, m, MarkPosition[0, 0][k, m].X, MarkPosition[0, 0][k, m].Y, MarkShapeId[0, 0][k, m][l]));
                                        }
                                    }

                                    addOrder(null, null, view1);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Die-by-die and board-edge orders are made only by AlignOrderV2; always throws</summary>
        public override void MakeAlignPositionsWithDieByDie(double xr, double yr) { throw new Exception("AlignOrderV1.MakeAlignPositionsWithDieByDie( ) is not implemented"); }
        public override void MakeAlignPositionsWithEdge(double xr, double yr) { throw new Exception("AlignOrderV1.MakeAlignPositionsWithEdge( ) is not implemented"); }

        /// <summary>
        /// アライメント測定用の処理
        /// </summary>
        public override void MakeAlignPositions(double xr, double yr)
        {
            // Builds the align scan. Marks from arrangeAlignMarks are stored as a grid of blocks
            // MarkPosition[j, k], each with its own sub-grid of views. They are merged into one
            // view grid, mixedMarks, duplicates are removed, each merged row's Y is unified when
            // it fits MeasureRangeY, and makeOrderWithCam2 or makeOrderWithCam3 then emits the
            // steps.
            if (cameraCount != 2 && cameraCount != 3) throw new Exception("Bad Camera Count, " + cameraCount);

            if (Params == null) throw new Exception("Align Parameters are not Substituted");
            // xr and yr are kept for later steps: marks whose X span fits MeasureRangeX share one
            // step in addOrder, and a merged row whose Y span fits MeasureRangeY shares one Y
            // below.
            MeasureRangeX = xr;
            MeasureRangeY = yr;

            arrangeAlignMarks();

            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();

            // Clearing the measured flags makes addOrder issue a positioning pair for each camera
            // on its first mark, instead of relying on a camera position left from an earlier
            // order.
            if (MeasureScaleEveryTime)
            {
                a1Measured = false;
                a2Measured = false;
                a3Measured = false;
            }

            // The merged grid has six cells per side for every block; rowOffset + l and
            // columnOffset + m below must stay inside it.
            mixedMarks = new CameraViewInfo[RowCount * 6, ColumnCount * 6];

            ViewRowCount = 0;
            ViewColumnCount = 0;

            // rowOffset and columnOffset are where the current block's first view lands in the
            // merged grid.
            int rowOffset = 0;
            for (int j = 0; j < RowCount; j++)
            {
                int columnOffset = 0;
                int rowHeight = 0;
                for (int k = 0; k < ColumnCount; k++)
                {
                    // l and m index the views inside block (j, k). Offsetting them by rowOffset and columnOffset
                    // places them in the merged grid.
                    for (int l = 0; l < MarkPosition[j, k].GetLength(0); l++)
                    {
                        for (int m = 0; m < MarkPosition[j, k].GetLength(1); m++)
                        {
                            // Empty views of a block leave their merged cell untouched, so it
                            // stays null unless a neighbouring block fills it.
                            if (MarkPosition[j, k][l, m] != null)
                            {
                                double x = MarkPosition[j, k][l, m].X;
                                double y = MarkPosition[j, k][l, m].Y;
                                for (int n = 0; n < MarkShapeId[j, k][l, m].Length; n++)
                                {
                                    int shapeId = MarkShapeId[j, k][l, m][n];
                                    // Each shape id in a view becomes its own MarkInfo, keeping
                                    // the block indices (j, k) and view indices (l, m), and is
                                    // added with that shape's MarkOffset from Params;
                                    // Params.MarkOffset must have an entry for every shape id
                                    // used.
                                    MarkInfo markInfo = new MarkInfo(j, k, l, m, x, y, shapeId);
                                    double offsetX = Params.MarkOffset[shapeId].X;
                                    double offsetY = Params.MarkOffset[shapeId].Y;
                                    // Cells are created on first use, so marks from two blocks
                                    // that land on the same merged cell end up in one
                                    // CameraViewInfo.
                                    if (mixedMarks[rowOffset + l, columnOffset + m] == null)
                                    {
                                        mixedMarks[rowOffset + l, columnOffset + m] = new CameraViewInfo(0, 0, 0, 0);
                                        mixedMarks[rowOffset + l, columnOffset + m].Add(markInfo, offsetX, offsetY);
                                    }
                                    else
                                    {
                                        mixedMarks[rowOffset + l, columnOffset + m].Add(markInfo, offsetX, offsetY);
                                    }
                                }
                            }
                        }
                    }

                    // When sameNextAlignColumns(k) is true, the next block starts on this block's
                    // last column, so the shared column is merged. Example: two blocks three
                    // columns wide occupy columns 0 to 2 and 2 to 4 instead of 0 to 2 and 3 to 5.
                    if (!sameNextAlignColumns(k))
                    {
                        columnOffset += MarkPosition[j, k].GetLength(1);
                    }
                    else
                    {
                        columnOffset += MarkPosition[j, k].GetLength(1) - 1;
                    }

                    // A block row is as tall as its tallest block.
                    rowHeight = Math.Max(rowHeight, MarkPosition[j, k].GetLength(0));
                }

                // Rows overlap by one in the same way when sameNextAlignRows(j) is true.
                if (!sameNextAlignRows(j))
                {
                    rowOffset += rowHeight;
                }
                else
                {
                    rowOffset += rowHeight - 1;
                }

                // ViewRowCount ends holding the merged width of the last block row and
                // ViewColumnCount the merged height. The loops below index mixedMarks with the
                // first index below ViewColumnCount and the second below ViewRowCount, following
                // that assignment.
                ViewRowCount = columnOffset;
            }
            ViewColumnCount = rowOffset;

            // Within each cell, marks that are equal in X and Y to three decimals are reduced to
            // the first one. After RemoveAt, m is stepped back so the element that moved into that
            // place is also compared.
            for (int j = 0; j < ViewColumnCount; j++)
            {
                for (int k = 0; k < ViewRowCount; k++)
                {
                    if (mixedMarks[j, k] == null)
                    {
                        continue;
                    }

                    for (int l = 0; l < mixedMarks[j, k].Count; l++)
                    {
                        double roundedX = Math.Round(mixedMarks[j, k][l].X, 3);
                        double roundedY = Math.Round(mixedMarks[j, k][l].Y, 3);
                        for (int m = l + 1; m < mixedMarks[j, k].Count; m++)
                        {
                            if (roundedX == Math.Round(mixedMarks[j, k][m].X, 3) && roundedY == Math.Round(mixedMarks[j, k][m].Y, 3))
                            {
                                mixedMarks[j, k].RemoveAt(m);
                                m--;
                            }
                        }
                    }
                }
            }

            // For each merged row, the Y ranges of its cells are combined. If the combined span
            // stays within MeasureRangeY, every cell in the row gets that range and its midpoint
            // as AveY, so one camera Y covers the row. Example: cells [100, 101] and [100.5, 102]
            // with MeasureRangeY = 3 combine to [100, 102], and all get AveY 101; with
            // MeasureRangeY = 1.5 the row is left unchanged.
            for (int j = 0; j < ViewColumnCount; j++)
            {
                OblelorRangeD yRange = null;
                for (int k = 0; k < ViewRowCount; k++)
                {
                    if (mixedMarks[j, k] == null)
                    {
                        continue;
                    }

                    if (yRange == null)
                    {
                        yRange = new OblelorRangeD(mixedMarks[j, k].MinY, mixedMarks[j, k].MaxY);
                    }
                    else
                    {
                        yRange.Min = Math.Min(yRange.Min, mixedMarks[j, k].MinY);
                        yRange.Max = Math.Max(yRange.Max, mixedMarks[j, k].MaxY);
                    }

                    // Once the span is exceeded the row is given up at once, and its cells keep
                    // their own Y values.
                    if (MeasureRangeY < yRange.Max - yRange.Min)
                    {
                        yRange = null;
                        break;
                    }
                }

                if (yRange == null)
                {
                    continue;
                }

                for (int k = 0; k < ViewRowCount; k++)
                {
                    if (mixedMarks[j, k] != null)
                    {
                        mixedMarks[j, k].MinY = yRange.Min;
                        mixedMarks[j, k].MaxY = yRange.Max;
                        mixedMarks[j, k].AveY = (yRange.Max + yRange.Min) / 2.0;
                    }
                }
            }

            // cameraCount was checked above to be 2 or 3, so the else branch is the three-camera
            // case.
            if (cameraCount == 2)
            {
                makeOrderWithCam2();
            }
            else
            {
                makeOrderWithCam3();
            }
        }

        /// <summary>
        /// 計測パターンより、計測時に必要なカメラを決定します
        /// </summary>
        private int selectChannel(double y)
        {
            // Picks one camera for a lone Y: camera 1 (0) up to A1Origin.Y + A1Stroke, camera 2
            // (1) up to A2Origin.Y + CameraPitch, and camera 3 (2) above that. Example with
            // A1Origin.Y = 100, A1Stroke = 50, A2Origin.Y = 300 and CameraPitch = 100: 140 gives
            // 0, 350 gives 1 and 420 gives 2.
            if (y <= A1Origin.Y + A1Stroke)
            {
                return 0;
            }
            else if (y <= A2Origin.Y + CameraPitch)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// 計測パターンより、計測時に必要なカメラを決定します
        /// </summary>
        private int selectChannels(double yl, double yh)
        {
            // Picks a camera pair for a lower Y yl and a higher Y yh. It first records which
            // cameras can reach each value, then tries the pairs in a fixed order.
            bool[] lowReachable = new bool[3];
            bool[] highReachable = new bool[3];
            if (yl <= A1Origin.Y + A1Stroke)
            {
                lowReachable[0] = true;
            }

            // Camera 2 reaches a value within CameraPitch of A2Origin.Y; for the lower value the
            // exact distance is accepted, while for the higher value only a smaller distance is.
            if (Math.Abs(yl - A2Origin.Y) <= CameraPitch)
            {
                lowReachable[1] = true;
            }

            if (A3Origin.Y - A3Stroke <= yl)
            {
                lowReachable[2] = true;
            }

            if (yh <= A1Origin.Y + A1Stroke)
            {
                highReachable[0] = true;
            }

            if (Math.Abs(yh - A2Origin.Y) < CameraPitch)
            {
                highReachable[1] = true;
            }

            if (A3Origin.Y - A3Stroke <= yh)
            {
                highReachable[2] = true;
            }

            // Pairs are tried in the order 1-2, 1-3, 2-3, and 1-3 needs at least twice CameraPitch
            // between the values. Example with the limits above: yl = 120 and yh = 280 give camera
            // 1 for 120, camera 2 for 280 (20 from 300) and a gap of 160, so the result is 0.
            if (lowReachable[0] && highReachable[1] && CameraPitch <= yh - yl)
            {
                return 0;
            }
            else if (lowReachable[0] && highReachable[2] && CameraPitch * 2.0 <= yh - yl)
            {
                return 1;
            }
            else if (lowReachable[1] && highReachable[2] && CameraPitch <= yh - yl)
            {
                return 2;
            }
            else
            {
                // When no pair fits, the caller's order is abandoned with an exception that names
                // both Y values.
                throw new Exception("Bad Camera Combination(yl = " + yl.ToString("F3") + ", yh = " + yh.ToString("F3") + ")");
            }
        }

        /// <summary>
        /// カメラが複数ある場合は、こちら
        /// </summary>
        private void makeOrderWithCam2()
        {
            // Pairs merged row i with row i + stride. The stride starts at half the merged row
            // count, at least 1, and grows until every pair is at least CameraPitch apart in AveY
            // and the two rows are not both inside camera 2's band, A2Origin.Y plus or minus
            // CameraPitch. Only the first cell of each merged row is compared. Example: 4 merged
            // rows start at stride 2, pairing (0, 2) and (1, 3).
            int stride = ((ViewColumnCount / 2 <= 0) ? 1 : (ViewColumnCount / 2));
            double a2BandMin = A2Origin.Y - CameraPitch;
            double a2BandMax = A2Origin.Y + CameraPitch;
            while (stride < ViewColumnCount)
            {
                bool strideFits = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    if (i + stride < ViewColumnCount)
                    {
                        if (mixedMarks[i + stride, 0].AveY - mixedMarks[i, 0].AveY < CameraPitch)
                        {
                            strideFits = false;
                            break;
                        }

                        // Two partners that both sit in camera 2's band reject the stride, even
                        // when they are CameraPitch apart.
                        if (a2BandMin <= mixedMarks[i, 0].AveY && mixedMarks[i, 0].AveY <= a2BandMax && a2BandMin <= mixedMarks[i + stride, 0].AveY && mixedMarks[i + stride, 0].AveY <= a2BandMax)
                        {
                            strideFits = false;
                            break;
                        }
                    }
                }

                if (strideFits)
                {
                    break;
                }

                stride++;
            }

            // Lines with no partner, where i+stride is past the end, go to whichever camera origin
            // they lie closer to.
            for (int i = 0; i < stride; i++)
            {
                // Paired lines put the lower-indexed line on camera 1 and the other on camera 2;
                // the stride check made camera 2's AveY at least CameraPitch higher.
                int a1Line;
                int a2Line;
                if (ViewColumnCount > i + stride)
                {
                    a1Line = i;
                    a2Line = i + stride;
                }
                else if (mixedMarks[i, 0].AveY - A1Origin.Y < A2Origin.Y - mixedMarks[i, 0].AveY)
                {
                    a1Line = i;
                    a2Line = -1;
                }
                else
                {
                    a1Line = -1;
                    a2Line = i;
                }

                // Cells are walked from last to first. Each cell used gets ViewRowNo = j and a
                // ViewColNo counted from the end of the merged rows, so merged row ViewColumnCount
                // - 1 gets view column 0.
                for (int j = 0; j < ViewRowCount; j++)
                {
                    CameraViewInfo camera = null;
                    CameraViewInfo camera2 = null;
                    if (a1Line != -1)
                    {
                        mixedMarks[a1Line, ViewRowCount - 1 - j].ViewRowNo = j;
                        mixedMarks[a1Line, ViewRowCount - 1 - j].ViewColNo = ViewColumnCount - 1 - a1Line;
                        camera = mixedMarks[a1Line, ViewRowCount - 1 - j];
                    }

                    if (a2Line != -1)
                    {
                        mixedMarks[a2Line, ViewRowCount - 1 - j].ViewRowNo = j;
                        mixedMarks[a2Line, ViewRowCount - 1 - j].ViewColNo = ViewColumnCount - 1 - a2Line;
                        camera2 = mixedMarks[a2Line, ViewRowCount - 1 - j];
                    }

                    addOrder(camera, camera2, null);
                }
            }
        }

        /// <summary>
        /// カメラが３つの場合は、こちら
        /// </summary>
        private void makeOrderWithCam3()
        {
            // Three-camera stride search over merged rows i, i + stride and i + 2 * stride,
            // starting from a third of the merged row count. y1, y2 and y3 are not reset between
            // cells, so an empty cell reuses the previous value. A missing third line is taken as
            // A3Origin.Y, and a missing middle line as the midpoint of the other two.
            int stride = ((ViewColumnCount / 3 <= 0) ? 1 : (ViewColumnCount / 3));
            while (stride < ViewColumnCount)
            {
                bool strideFits = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    double a1MaxY = A1Origin.Y + A1Stroke;
                    double a3MinY = A3Origin.Y - A3Stroke;
                    double y1 = 0.0;
                    double y2 = 0.0;
                    double y3 = 0.0;
                    for (int j = 0; j < ViewRowCount; j++)
                    {
                        if (mixedMarks[i, j] != null)
                        {
                            y1 = mixedMarks[i, j].AveY;
                        }

                        // These bounds use the allocated size of mixedMarks, which is at least
                        // ViewColumnCount; cells past the merged rows were never filled, so they
                        // read as empty.
                        if (i + stride < mixedMarks.GetLength(0) && mixedMarks[i + stride, j] != null)
                        {
                            y2 = mixedMarks[i + stride, j].AveY;
                        }

                        if (i + 2 * stride < mixedMarks.GetLength(0) && mixedMarks[i + 2 * stride, j] != null)
                        {
                            y3 = mixedMarks[i + 2 * stride, j].AveY;
                        }

                        if (y3 == 0.0)
                        {
                            y3 = A3Origin.Y;
                        }

                        if (y2 == 0.0)
                        {
                            y2 = (y1 + y3) / 2.0;
                        }

                        // Full triples must satisfy the pitch and stroke limits. Pairs that only
                        // reach i+stride must be splittable between two distinct cameras, just as in
                        // the row-based checks above.
                        if (i + 2 * stride < ViewColumnCount)
                        {
                            // With CameraPitch = 100, camera 1 limit 150 and camera 3 limit 450,
                            // AveY values 120, 300 and 500 pass, while 120, 180 and 500 fail on
                            // the first gap.
                            if (y2 - y1 < CameraPitch || y3 - y2 < CameraPitch || a1MaxY < y1 || y3 < a3MinY)
                            {
                                strideFits = false;
                                break;
                            }

                            continue;
                        }

                        if (i + stride < ViewColumnCount)
                        {
                            if (y2 - y1 < CameraPitch)
                            {
                                strideFits = false;
                                break;
                            }

                            // The pair zones include their boundary values here, so a Y exactly at
                            // a limit counts as inside the zone when the test is made.
                            if ((y1 <= a1MaxY && y2 <= a1MaxY) || (a1MaxY <= y1 && y1 <= a3MinY && a1MaxY <= y2 && y2 <= a3MinY) || (a3MinY <= y1 && a3MinY <= y2))
                            {
                                strideFits = false;
                                break;
                            }
                        }
                    }

                    if (!strideFits)
                    {
                        break;
                    }
                }

                if (strideFits)
                {
                    break;
                }

                stride++;
            }

            // For each starting line i, and for each cell from last to first, the lines i, i +
            // stride and i + 2 * stride that have a view in that cell are found and assigned.
            // Three lines go to cameras 1, 2 and 3 in order, two lines go to the pair that
            // selectChannels picks from their AveY, and one line goes to the camera that
            // selectChannel picks.
            for (int i = 0; i < stride; i++)
            {
                for (int j = 0; j < ViewRowCount; j++)
                {
                    int line1 = -1;
                    int line2 = -1;
                    int line3 = -1;
                    // cell walks the view cells from last to first, matching the reversed order
                    // used for two cameras.
                    int cell = ViewRowCount - j - 1;
                    if (i < ViewColumnCount && mixedMarks[i, cell] != null)
                    {
                        line1 = i;
                    }

                    if (i + stride < ViewColumnCount && mixedMarks[i + stride, cell] != null)
                    {
                        line2 = i + stride;
                    }

                    if (i + stride * 2 < ViewColumnCount && mixedMarks[i + stride * 2, cell] != null)
                    {
                        line3 = i + stride * 2;
                    }

                    int a1Line = -1;
                    int a2Line = -1;
                    int a3Line = -1;
                    if (line1 != -1 && line2 != -1 && line3 != -1)
                    {
                        a1Line = line1;
                        a2Line = line2;
                        a3Line = line3;
                    }
                    else if (line1 != -1 && line2 != -1 && line3 == -1)
                    {
                        // Whichever two lines remain, the lower-indexed one is passed as yl and
                        // mapped to the lower camera of the chosen pair.
                        switch (selectChannels(mixedMarks[line1, cell].AveY, mixedMarks[line2, cell].AveY))
                        {
                            case 0:
                                a1Line = line1;
                                a2Line = line2;
                                break;
                            case 1:
                                a1Line = line1;
                                a3Line = line2;
                                break;
                            default:
                                a2Line = line1;
                                a3Line = line2;
                                break;
                        }
                    }
                    else if (line1 != -1 && line2 == -1 && line3 != -1)
                    {
                        switch (selectChannels(mixedMarks[line1, cell].AveY, mixedMarks[line3, cell].AveY))
                        {
                            case 0:
                                a1Line = line1;
                                a2Line = line3;
                                break;
                            case 1:
                                a1Line = line1;
                                a3Line = line3;
                                break;
                            default:
                                a2Line = line1;
                                a3Line = line3;
                                break;
                        }
                    }
                    else if (line1 == -1 && line2 != -1 && line3 != -1)
                    {
                        switch (selectChannels(mixedMarks[line2, cell].AveY, mixedMarks[line3, cell].AveY))
                        {
                            case 0:
                                a1Line = line2;
                                a2Line = line3;
                                break;
                            case 1:
                                a1Line = line2;
                                a3Line = line3;
                                break;
                            default:
                                a2Line = line2;
                                a3Line = line3;
                                break;
                        }
                    }
                    else if (line1 != -1 && line2 == -1 && line3 == -1)
                    {
                        switch (selectChannel(mixedMarks[line1, cell].AveY))
                        {
                            case 0:
                                a1Line = line1;
                                break;
                            case 1:
                                a2Line = line1;
                                break;
                            default:
                                a3Line = line1;
                                break;
                        }
                    }
                    else if (line1 == -1 && line2 != -1 && line3 == -1)
                    {
                        switch (selectChannel(mixedMarks[line2, cell].AveY))
                        {
                            case 0:
                                a1Line = line2;
                                break;
                            case 1:
                                a2Line = line2;
                                break;
                            default:
                                a3Line = line2;
                                break;
                        }
                    }
                    else if (line1 == -1 && line2 == -1 && line3 != -1)
                    {
                        switch (selectChannel(mixedMarks[line3, cell].AveY))
                        {
                            case 0:
                                a1Line = line3;
                                break;
                            case 1:
                                a2Line = line3;
                                break;
                            default:
                                a3Line = line3;
                                break;
                        }
                    }

                    // Only assigned cells get view numbers: ViewRowNo is the step j, and ViewColNo
                    // counts merged rows from the end.
                    CameraViewInfo camera = null;
                    CameraViewInfo camera2 = null;
                    CameraViewInfo camera3 = null;
                    if (a1Line != -1)
                    {
                        mixedMarks[a1Line, cell].ViewRowNo = j;
                        mixedMarks[a1Line, cell].ViewColNo = ViewColumnCount - 1 - a1Line;
                        camera = mixedMarks[a1Line, cell];
                    }

                    if (a2Line != -1)
                    {
                        mixedMarks[a2Line, cell].ViewRowNo = j;
                        mixedMarks[a2Line, cell].ViewColNo = ViewColumnCount - 1 - a2Line;
                        camera2 = mixedMarks[a2Line, cell];
                    }

                    if (a3Line != -1)
                    {
                        mixedMarks[a3Line, cell].ViewRowNo = j;
                        mixedMarks[a3Line, cell].ViewColNo = ViewColumnCount - 1 - a3Line;
                        camera3 = mixedMarks[a3Line, cell];
                    }

                    // A cell where none of the three lines has a view yields three nulls, and
                    // addOrder adds nothing for it.
                    addOrder(camera, camera2, camera3);
                }
            }
        }

        /// <summary>
        /// Appends one scan step, or several when the marks cannot share an X, for up to three
        /// cameras. Each call adds the same number of entries to A1Info, A2Info and A3Info, so
        /// matching indices describe the same moment. Cameras without a mark get (-1, -1) entries
        /// at their current Y, and the mark objects passed in are changed and stored themselves.
        /// </summary>
        private void addOrder(CameraViewInfo mark1, CameraViewInfo mark2, CameraViewInfo mark3)
        {
            OblelorPointD center1 = null;
            OblelorPointD center2 = null;
            OblelorPointD center3 = null;
            OblelorPointD min1 = null;
            OblelorPointD min2 = null;
            OblelorPointD min3 = null;
            OblelorPointD max1 = null;
            OblelorPointD max2 = null;
            OblelorPointD max3 = null;
            OblelorRangeD span12 = null;
            OblelorRangeD span13 = null;
            OblelorRangeD span23 = null;
            OblelorRangeD span123 = null;
            // Each mark's centre, minimum and maximum are shifted by Offset before any comparison,
            // so range checks and stored positions all use the shifted coordinates.
            if (mark1 != null)
            {
                center1 = new OblelorPointD(mark1.AveX + Offset.X, mark1.AveY + Offset.Y);
                min1 = new OblelorPointD(mark1.MinX + Offset.X, mark1.MinY + Offset.Y);
                max1 = new OblelorPointD(mark1.MaxX + Offset.X, mark1.MaxY + Offset.Y);
            }

            if (mark2 != null)
            {
                center2 = new OblelorPointD(mark2.AveX + Offset.X, mark2.AveY + Offset.Y);
                min2 = new OblelorPointD(mark2.MinX + Offset.X, mark2.MinY + Offset.Y);
                max2 = new OblelorPointD(mark2.MaxX + Offset.X, mark2.MaxY + Offset.Y);
            }

            if (mark3 != null)
            {
                center3 = new OblelorPointD(mark3.AveX + Offset.X, mark3.AveY + Offset.Y);
                min3 = new OblelorPointD(mark3.MinX + Offset.X, mark3.MinY + Offset.Y);
                max3 = new OblelorPointD(mark3.MaxX + Offset.X, mark3.MaxY + Offset.Y);
            }

            // With no marks the call adds nothing, which keeps the lists aligned.
            if (center1 == null && center2 == null && center3 == null)
            {
                return;
            }

            // The X spans of each pair and of the triple decide below whether marks can share one
            // step: a span no wider than MeasureRangeX fits.
            if (center1 != null && center2 != null)
            {
                span12 = new OblelorRangeD(Math.Min(min1.X, min2.X), Math.Max(max1.X, max2.X));
            }

            if (center1 != null && center3 != null)
            {
                span13 = new OblelorRangeD(Math.Min(min1.X, min3.X), Math.Max(max1.X, max3.X));
            }

            if (center2 != null && center3 != null)
            {
                span23 = new OblelorRangeD(Math.Min(min2.X, min3.X), Math.Max(max2.X, max3.X));
            }

            if (center1 != null && center2 != null && center3 != null)
            {
                span123 = new OblelorRangeD(Math.Min(Math.Min(min1.X, min2.X), min3.X), Math.Max(Math.Max(max1.X, max2.X), max3.X));
            }

            // Mark centres must lie between A1Origin.Y and the last camera's origin Y, which is
            // A2Origin.Y with two cameras and A3Origin.Y with three. A centre outside that band
            // throws and abandons the order with the lists partly filled.
            double bandMinY;
            double bandMaxY;
            if (cameraCount == 2)
            {
                bandMinY = A1Origin.Y;
                bandMaxY = A2Origin.Y;
            }
            else
            {
                bandMinY = A1Origin.Y;
                bandMaxY = A3Origin.Y;
            }

            if (center1 != null && (center1.Y < bandMinY || bandMaxY < center1.Y))
            {
                throw new Exception("Mark Position Y(" + center1.X + ", " + center1.Y + ") is out of Range");
            }

            if (center2 != null && (center2.Y < bandMinY || bandMaxY < center2.Y))
            {
                throw new Exception("Mark Position Y(" + center2.X + ", " + center2.Y + ") is out of Range");
            }

            if (center3 != null && (center3.Y < bandMinY || bandMaxY < center3.Y))
            {
                throw new Exception("Mark Position Y(" + center3.X + ", " + center3.Y + ") is out of Range");
            }

            // inView is true when every camera that has a mark was already positioned and its
            // current Y lies within that mark's Y extent, min to max; then no move is needed.
            // Example: a camera at Y 200 and a mark spanning 199.5 to 200.5 is in view, and a mark
            // spanning 201 to 202 is not.
            bool inView = (center1 == null || (a1Measured && !(max1.Y < A1CurPosition.Y) && !(A1CurPosition.Y < min1.Y)))
                && (center2 == null || (a2Measured && !(max2.Y < A2CurPosition.Y) && !(A2CurPosition.Y < min2.Y)))
                && (center3 == null || (a3Measured && !(max3.Y < A3CurPosition.Y) && !(A3CurPosition.Y < min3.Y)));

            // When some camera must move, each camera gets either a positioning pair or two
            // placeholders. A positioning pair is placed at the origin X and at origin X minus
            // CsMeasurePitch, with Y at the middle of the mark's extent. Camera 2 is handled last
            // because its choices read the current Y of cameras 1 and 3, which may just have
            // changed.
            if (!inView)
            {
                if (center1 != null)
                {
                    // Camera 1 moves only if it is not yet positioned or its current Y falls
                    // outside its mark's extent; after moving, its current Y is the mark centre
                    // and it counts as positioned.
                    if (!a1Measured || max1.Y < A1CurPosition.Y || A1CurPosition.Y < min1.Y)
                    {
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, (min1.Y + max1.Y) / 2.0));
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X - CsMeasurePitch, (min1.Y + max1.Y) / 2.0));
                        A1CurPosition.Y = center1.Y;
                        a1Measured = true;
                    }
                    else
                    {
                        // A camera that stays put gets placeholders at its current Y, so its list
                        // keeps pace with the others.
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    }
                }
                else if (center2 != null && center2.Y - A1CurPosition.Y <= CameraPitch)
                {
                    // Camera 1 without a mark is returned to A1Origin.Y when camera 2's target
                    // lies no more than CameraPitch above camera 1's current Y, matching the
                    // spacing that the stride searches enforce; it then counts as not positioned.
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                    A1CurPosition.Y = A1Origin.Y;
                    a1Measured = false;
                }
                else
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                }

                if (center3 != null)
                {
                    if (!a3Measured || max3.Y < A3CurPosition.Y || A3CurPosition.Y < min3.Y)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, (min3.Y + max3.Y) / 2.0));
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X - CsMeasurePitch, (min3.Y + max3.Y) / 2.0));
                        A3CurPosition.Y = center3.Y;
                        a3Measured = true;
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                }
                else if (cameraCount == 3 && center2 != null && A3CurPosition.Y - center2.Y <= CameraPitch)
                {
                    // With three cameras, camera 3 without a mark is likewise returned to
                    // A3Origin.Y when camera 2's target lies within CameraPitch below it.
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3Origin.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3Origin.Y));
                    A3CurPosition.Y = A3Origin.Y;
                    a3Measured = false;
                }
                else
                {
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }

                if (center2 != null)
                {
                    if (!a2Measured || max2.Y < A2CurPosition.Y || A2CurPosition.Y < min2.Y)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, (min2.Y + max2.Y) / 2.0));
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X - CsMeasurePitch, (min2.Y + max2.Y) / 2.0));
                        A2CurPosition.Y = center2.Y;
                        a2Measured = true;
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }
                }
                else if (cameraCount == 2 && center1 != null && A2CurPosition.Y - A1CurPosition.Y <= CameraPitch)
                {
                    // With two cameras, camera 2 without a mark returns to A2Origin.Y when camera
                    // 1 has a mark and the two current positions are no more than CameraPitch
                    // apart.
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2Origin.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2Origin.Y));
                    A2CurPosition.Y = A2Origin.Y;
                    a2Measured = false;
                }
                else if ((cameraCount == 3 && center3 != null && A3CurPosition.Y - A2CurPosition.Y <= CameraPitch) || (cameraCount == 3 && center1 != null && A2CurPosition.Y - A1CurPosition.Y <= CameraPitch))
                {
                    // With three cameras, an idle camera 2 that is too close to camera 3 or camera
                    // 1 is placed midway between them. Example: cameras 1 and 3 at 150 and 550 put
                    // camera 2 at 350.
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, (A1CurPosition.Y + A3CurPosition.Y) / 2.0));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, (A1CurPosition.Y + A3CurPosition.Y) / 2.0));
                    A2CurPosition.Y = (A1CurPosition.Y + A3CurPosition.Y) / 2.0;
                    a2Measured = false;
                }
                else
                {
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    // With MeasureScaleOrigin, an idle camera 2 gets a positioning pair at its
                    // origin in place of the placeholders and counts as positioned there.
                    if (MeasureScaleOrigin)
                    {
                        A2Info[A2Info.Count - 2].AveX = A2Origin.X;
                        A2Info[A2Info.Count - 2].AveY = A2Origin.Y;
                        A2Info[A2Info.Count - 1].AveX = A2Origin.X - CsMeasurePitch;
                        A2Info[A2Info.Count - 1].AveY = A2Origin.Y;
                        A2CurPosition.Y = A2Origin.Y;
                        a2Measured = true;
                    }
                }
            }
            else if (MeasureScaleOrigin)
            {
                // When no move is needed and MeasureScaleOrigin is set, the very first step of an
                // empty order still gets one entry per camera at its origin X, with Y at the mark
                // centre for cameras that have a mark.
                if (A1Info.Count == 0)
                {
                    if (center1 != null)
                    {
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, center1.Y));
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, A1Origin.X, A1CurPosition.Y));
                    }

                    if (center2 != null)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, center2.Y));
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, A2Origin.X, A2CurPosition.Y));
                    }

                    if (center3 != null)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, center3.Y));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, A3Origin.X, A3CurPosition.Y));
                    }
                }
            }

            // From here the marks are emitted. Each mark's AveY is set to its camera's current Y,
            // so it is measured where the camera stands, and AveX to the X at which the step is
            // taken.
            if (center1 != null && center2 == null && center3 == null)
            {
                mark1.AveX = center1.X;
                mark1.AveY = A1CurPosition.Y;
                // The same object passed in, for example a cell of mixedMarks, is stored in the
                // list, so the changed AveX and AveY are visible through both.
                A1Info.Add(mark1);
                A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                return;
            }

            if (center1 == null && center2 != null && center3 == null)
            {
                A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                mark2.AveX = center2.X;
                mark2.AveY = A2CurPosition.Y;
                A2Info.Add(mark2);
                A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                return;
            }

            if (center1 == null && center2 == null && center3 != null)
            {
                A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                mark3.AveX = center3.X;
                mark3.AveY = A3CurPosition.Y;
                A3Info.Add(mark3);
                return;
            }

            // Two marks on cameras 1 and 2 share one step at the middle of their span if the
            // combined X span fits MeasureRangeX. Example: a span from 100 to 130 with
            // MeasureRangeX = 40 gives one step at X = 115; with MeasureRangeX = 20 it becomes two
            // steps.
            if (center1 != null && center2 != null && center3 == null)
            {
                if (span12.Max - span12.Min <= MeasureRangeX)
                {
                    mark1.AveX = (span12.Min + span12.Max) / 2.0;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    mark2.AveX = (span12.Min + span12.Max) / 2.0;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    return;
                }

                // Split steps run in descending X: the mark with the larger centre X goes first,
                // and the other camera gets a placeholder in that step.
                if (center1.X < center2.X)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = center2.X;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }
                else
                {
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = center2.X;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }

                return;
            }

            if (center1 != null && center2 == null && center3 != null)
            {
                // Cameras 1 and 3 follow the same fit-or-split rule, and camera 2 is idle in every
                // step.
                if (span13.Max - span13.Min <= MeasureRangeX)
                {
                    mark1.AveX = (span13.Min + span13.Max) / 2.0;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(new CameraViewInfo(mark1));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = (span13.Min + span13.Max) / 2.0;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(new CameraViewInfo(mark3));
                }
                else if (center1.X < center3.X)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = center3.X;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }
                else
                {
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = center3.X;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                }

                return;
            }

            // Cameras 2 and 3 follow the same rule as well, and camera 1 is idle throughout.
            if (center1 == null && center2 != null && center3 != null)
            {
                if (span23.Max - span23.Min <= MeasureRangeX)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = (span23.Min + span23.Max) / 2.0;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    mark3.AveX = (span23.Min + span23.Max) / 2.0;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    return;
                }

                if (center2.X < center3.X)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = center3.X;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = center2.X;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    return;
                }

                A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                mark2.AveX = center2.X;
                mark2.AveY = A2CurPosition.Y;
                A2Info.Add(mark2);
                A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                mark3.AveX = center3.X;
                mark3.AveY = A3CurPosition.Y;
                A3Info.Add(mark3);
                return;
            }

            // All three marks share one step only if the triple's X span fits MeasureRangeX.
            // Otherwise a fitting pair is measured together and the third mark on its own, with
            // the pairs tried in the order 1-2, 1-3, 2-3 and the larger X measured first.
            if (span123.Max - span123.Min <= MeasureRangeX)
            {
                mark1.AveX = (span123.Min + span123.Max) / 2.0;
                mark1.AveY = A1CurPosition.Y;
                A1Info.Add(mark1);
                mark2.AveX = (span123.Min + span123.Max) / 2.0;
                mark2.AveY = A2CurPosition.Y;
                A2Info.Add(mark2);
                mark3.AveX = (span123.Min + span123.Max) / 2.0;
                mark3.AveY = A3CurPosition.Y;
                A3Info.Add(mark3);
                return;
            }

            if (span12.Max - span12.Min <= MeasureRangeX)
            {
                // Example: marks 1 and 2 span 100 to 110 and mark 3 sits at 150 with MeasureRangeX
                // = 20. pairX = 105 < 150, so mark 3 is measured in the first step and the pair in
                // the second.
                double pairX = (span12.Min + span12.Max) / 2.0;
                if (pairX < center3.X)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = center3.X;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    mark1.AveX = pairX;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    mark2.AveX = pairX;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }
                else
                {
                    mark1.AveX = pairX;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    mark2.AveX = pairX;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = center3.X;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                }
            }
            else if (span13.Max - span13.Min <= MeasureRangeX)
            {
                double pairX = (span13.Min + span13.Max) / 2.0;
                if (pairX < center2.X)
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = center2.X;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    mark1.AveX = pairX;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = pairX;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                }
                else
                {
                    mark1.AveX = pairX;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    mark3.AveX = pairX;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = center2.X;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }
            }
            else if (span23.Max - span23.Min <= MeasureRangeX)
            {
                double pairX = (span23.Min + span23.Max) / 2.0;
                if (pairX < center1.X)
                {
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = pairX;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    mark3.AveX = pairX;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                }
                else
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    mark2.AveX = pairX;
                    mark2.AveY = A2CurPosition.Y;
                    A2Info.Add(mark2);
                    mark3.AveX = pairX;
                    mark3.AveY = A3CurPosition.Y;
                    A3Info.Add(mark3);
                    mark1.AveX = center1.X;
                    mark1.AveY = A1CurPosition.Y;
                    A1Info.Add(mark1);
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }
            }
            else
            {
                // No pair fits, so there are three steps, one per mark, in descending X. The three
                // compare-and-swap steps sort the centres from largest to smallest X: 10, 30, 20
                // become 30, 10, 20 and then 30, 20, 10.
                OblelorPointD[] byX = new OblelorPointD[]
                {
					center1,
					center2,
					center3
				};

                if (byX[0].X < byX[1].X)
                {
                    OblelorPointD swap = byX[0];
                    byX[0] = byX[1];
                    byX[1] = swap;
                }

                if (byX[1].X < byX[2].X)
                {
                    OblelorPointD swap = byX[1];
                    byX[1] = byX[2];
                    byX[2] = swap;
                }

                if (byX[0].X < byX[1].X)
                {
                    OblelorPointD swap = byX[0];
                    byX[0] = byX[1];
                    byX[1] = swap;
                }

                // Each sorted centre is matched back to its camera with Equals, and each step adds
                // exactly one entry to each list.
                for (int i = 0; i < 3; i++)
                {
                    if (byX[i].Equals(center1))
                    {
                        mark1.AveX = center1.X;
                        mark1.AveY = A1CurPosition.Y;
                        A1Info.Add(mark1);
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                    else if (byX[i].Equals(center2))
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                        mark2.AveX = center2.X;
                        mark2.AveY = A2CurPosition.Y;
                        A2Info.Add(mark2);
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        mark3.AveX = center3.X;
                        mark3.AveY = A3CurPosition.Y;
                        A3Info.Add(mark3);
                    }
                }
            }
        }
    }
}
