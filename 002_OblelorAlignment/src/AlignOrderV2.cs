/*
 * Builds the per-camera step lists A1Info to A4Info for machines with three or four cameras. The
 * marks come from built-in tables per machine type, from a plot grid, or from the inherited
 * arrangement routines. Each public Make method lays out its marks, then deals mark rows or mark
 * lines to the cameras with a stride that keeps cameras working in the same step at least
 * CameraPitch apart in Y. The align methods first merge marks into mixedMarks cells;
 * makeOrderWithCam3/4 or makeDieByDieOrderWithCam3/4 decide which camera takes which cell, and
 * addOrderWithCam3 or addOrderWithCam4 append to every list in use together, so index n means the
 * same step for each camera. Those two methods share the AnCurPosition values and anMeasured flags
 * across calls, so call order decides when a camera moves in Y and when it stays; every public
 * method except MakeAdjustAlignPositions needs cameraCount of three or four, and the measurement
 * and align paths also need Params.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// This Class makes the Measurement Order for Machines which have 3 or 4 Cameras
    /// </summary>
    public class AlignOrderV2 : AlignOrder
    {
        #region Paramater for Mark Measurement
        /// <summary>
        /// This Method Makes Position Information for Mark Measurement
        /// </summary>
        /// <param name="type">Machine Type, Because Camprofile should be set fitting machine type</param>
        /// <param name="area">Measurement Area</param>
        /// <param name="skip">set True to measure every other column</param>
        public override void MakeMasterGlassMeasurementPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // The count is checked before the four lists are cleared, so a bad count throws and
            // leaves the previous contents of A1Info to A4Info untouched. The view column numbers
            // written below are cameraCount minus the camera number, which gives 2, 1, 0 for A1 to
            // A3 on a three-camera machine and 3, 2, 1, 0 for A1 to A4 on a four-camera one.
            if (cameraCount != 3 && cameraCount != 4)
            {
                throw new Exception("Bad Camera Count, " + cameraCount);
            }

            // This layout always has one view row and one view column per camera, whatever the
            // size of the mark grid. The grid size itself goes into RowCount and ColumnCount,
            // which the switch below sets for each machine type.
            ViewRowCount = 1;
            ViewColumnCount = cameraCount;

            // The lists are emptied before the switch, so an unknown machine type that reaches the
            // default throw leaves all four lists empty rather than holding stale steps. The loop
            // below only appends.
            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();
            A4Info.Clear();

            // Roles as used below: y1 is A1's first row Y and y2 to y4 the other cameras' first
            // rows. pitch is the X step between mark columns and ACpitch the Y step between mark
            // rows. x1 is the X of column 0, the highest. x_end and x_max bound the kept columns,
            // and area_ymin and area_ymax bound the kept rows.
            double y1, y2, y3, y4, pitch, ACpitch;
            double x1, x_end, x_max, area_ymin, area_ymax;

            // Each case only fills constants. In every case the column step is 18, or 36 when skip
            // is set. The cases differ in start Y, row pitch, row count, column span and band. The
            // MMS types and FDI3M use a band that starts at a fixed X and reaches area.X beyond
            // it; the others centre the X band on a fixed value. Every Y band is centred on 282.5
            // except those of EDI8010 and RDIMP_DUO.
            switch (type)
            {
                // Worked values for MMS504 or MMS508 without skip: ColumnCount = (int)(666.0 / 18)
                // + 1 = 37 + 1 = 38 and x1 = 18.5 + 18 × 38 = 702.5. The columns run from 702.5
                // down to 702.5 − 18 × 37 = 36.5, exactly x_end. With skip, pitch 36 gives
                // (int)18.5 + 1 = 19 columns; x1 is again 18.5 + 36 × 19 = 702.5, and the lowest
                // column is 54.5.
                case AlignMachineType.MMS504:
                case AlignMachineType.MMS508:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.5;
                    RowCount = 116;
                    ColumnCount = (int)(666.0 / pitch) + 1;
                    x1 = 18.5 + pitch * ColumnCount;
                    x_end = 36.5;
                    x_max = 18.5 + area.X;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                // MMS604_HALF and MMS608 differ from the MMS504 case only in the row pitch of
                // 3.375 and the 84 rows. Their column layout, X band and Y band are the same.
                case AlignMachineType.MMS604_HALF:
                case AlignMachineType.MMS608:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.375;
                    RowCount = 84;
                    ColumnCount = (int)(666.0 / pitch) + 1;
                    x1 = 18.5 + pitch * ColumnCount;
                    x_end = 36.5;
                    x_max = 18.5 + area.X;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                case AlignMachineType.MMS808:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 4.5;
                    RowCount = 65;
                    ColumnCount = (int)(666.0 / pitch) + 1;
                    x1 = 18.5 + pitch * ColumnCount;
                    x_end = 36.5;
                    x_max = 18.5 + area.X;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                // Identical to MMS808 apart from the start Y of −47.5. Rows whose camera positions
                // fall below area_ymin are dropped by the band test in the row loop, so the
                // negative start only changes which row indices survive.
                case AlignMachineType.MMS808D:
                    y1 = -47.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 4.5;
                    RowCount = 65;
                    ColumnCount = (int)(666.0 / pitch) + 1;
                    x1 = 18.5 + pitch * ColumnCount;
                    x_end = 36.5;
                    x_max = 18.5 + area.X;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                // Most cases from here on use a 612.0 span, which gives (int)(612.0 / 18) + 1 = 35
                // columns, or 18 with skip. For EDI5008, x1 = 52.5 + 18 × 35 = 682.5, the lowest
                // column is 70.5, and columns are kept between 372.5 − area.X / 2 and 372.5 +
                // area.X / 2.
                case AlignMachineType.EDI5008:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.500;
                    RowCount = 116;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // Same X band as EDI5008 but with a negative start Y, 150 rows and a column base
                // of 34.5. That gives x1 = 34.5 + 18 × 35 = 664.5 without skip.
                case AlignMachineType.EDI5008_FO:
                    y1 = -47.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.500;
                    RowCount = 150;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 34.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                case AlignMachineType.EDI6008:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.375;
                    RowCount = 84;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                case AlignMachineType.EDI8008:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 4.500;
                    RowCount = 65;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // The only case with a 792.0 span: (int)(792.0 / 18) + 1 = 44 + 1 = 45 columns.
                // Its bands are centred on 461.5 in X and 345.0 in Y rather than the 282.5 used by
                // most other cases.
                case AlignMachineType.EDI8010:
                    y1 = 15.0;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 4.500;
                    RowCount = 92;
                    ColumnCount = (int)(792.0 / pitch) + 1;
                    x1 = 51.5 + pitch * ColumnCount;
                    x_end = 461.5 - area.X / 2.0;
                    x_max = 461.5 + area.X / 2.0;
                    area_ymin = 345.0 - area.Y / 2.0;
                    area_ymax = 345.0 + area.Y / 2.0;
                    break;
                // Same layout as EDI8008 but moved 20 in X: the column base is 72.5 and the band
                // is centred on 392.5.
                case AlignMachineType.EDI80_RR:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 4.5;
                    RowCount = 65;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 72.5 + pitch * ColumnCount;
                    x_end = 392.5 - area.X / 2.0;
                    x_max = 392.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // Smallest row pitch among the EDI/FDI8 cases, 2.045, with 141 rows. The column
                // and band layout match EDI5008.
                case AlignMachineType.FDI8:
                    y1 = 12.5;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.045;
                    RowCount = 141;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                case AlignMachineType.FDI5:
                    y1 = 12.8;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.100;
                    RowCount = 92;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                case AlignMachineType.FDI5_FO:
                    y1 = -46.1;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.100;
                    RowCount = 150;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 34.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                case AlignMachineType.FDI3:
                    y1 = 12.8;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 1.550;
                    RowCount = 196;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // FDI3SS shares FDI3's rows but uses a column base of 2.5 and centres its X band
                // on 322.5. That gives x1 = 2.5 + 630 = 632.5 without skip.
                case AlignMachineType.FDI3SS:
                    y1 = 12.8;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 1.550;
                    RowCount = 196;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 2.5 + pitch * ColumnCount;
                    x_end = 322.5 - area.X / 2.0;
                    x_max = 322.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // FDI3M uses a fixed lower X bound like the MMS cases. Without skip, x1 = 68.0 +
                // 18 × 35 = 698.0, and column 34 lands on 698.0 − 612.0 = 86.0, exactly on x_end,
                // so it is kept.
                case AlignMachineType.FDI3M:
                    y1 = 12.8;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 1.550;
                    RowCount = 196;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 68.0 + pitch * ColumnCount;
                    x_end = 86.0;
                    x_max = 68.0 + area.X;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // The largest row count, 216, with a negative start Y and a Y band centred on
                // 315.0 instead of 282.5.
                case AlignMachineType.RDIMP_DUO:
                    y1 = -61.625;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 1.550;
                    RowCount = 216;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 40.0 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 315.0 - area.Y / 2.0;
                    area_ymax = 315.0 + area.Y / 2.0;
                    break;

                case AlignMachineType.EXTRA10:
                    y1 = 12.4;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.700;
                    RowCount = 84;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 37.25 + pitch * ColumnCount;
                    x_end = 361.25 - area.X / 2.0;
                    x_max = 361.25 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;

                // EXTRA12_DUO_T1 and EXTRA12_DUO_T2 share rows, pitches and the Y band. They
                // differ only in the column base and X band centre: 52.5 and 372.5 against 18.75
                // and 338.75.
                case AlignMachineType.EXTRA12_DUO_T1:
                    y1 = 12.83;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.020;
                    RowCount = 124;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 52.5 + pitch * ColumnCount;
                    x_end = 372.5 - area.X / 2.0;
                    x_max = 372.5 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                case AlignMachineType.EXTRA12_DUO_T2:
                    y1 = 12.83;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 2.020;
                    RowCount = 124;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 18.75 + pitch * ColumnCount;
                    x_end = 338.75 - area.X / 2.0;
                    x_max = 338.75 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                case AlignMachineType.EXTRA10_DUO:
                    y1 = 13.4;
                    pitch = skip ? 18 * 2 : 18;
                    ACpitch = 3.900;
                    RowCount = 142;
                    ColumnCount = (int)(612.0 / pitch) + 1;
                    x1 = 31.0 + pitch * ColumnCount;
                    x_end = 338.75 - area.X / 2.0;
                    x_max = 338.75 + area.X / 2.0;
                    area_ymin = 282.5 - area.Y / 2.0;
                    area_ymax = 282.5 + area.Y / 2.0;
                    break;
                // The lists were already cleared above, so this throw leaves them empty. RowCount
                // and ColumnCount keep the values from any earlier call.
                default:
                    throw new Exception("Cannot Make Master Glass Measure Positions, Bad Machine Type");
            }
            // Moves A1's first row up by half a row pitch. For MMS808, 12.5 + 4.5 / 2 = 14.75, the
            // same start Y that MakeMasterGlassPlotPositions uses for that type.
            y1 += ACpitch / 2.0;
            // Each next camera starts a whole number of row pitches above the previous one: the
            // smallest count whose span reaches CameraPitch. This keeps all cameras on the same
            // row grid. For a CameraPitch of 100 with ACpitch 4.5, Math.Ceiling(22.22) = 23 rows,
            // so y2 = y1 + 103.5 and y3 = y1 + 207.
            y2 = y1 + Math.Ceiling(CameraPitch / ACpitch) * ACpitch;
            y3 = y2 + Math.Ceiling(CameraPitch / ACpitch) * ACpitch;
            y4 = y3 + Math.Ceiling(CameraPitch / ACpitch) * ACpitch;

            // Row i places each camera i row pitches past its own start, so all cameras step
            // through their share of the grid together. A row only produces entries if it passes
            // both skip tests below.
            for (int i = 0; i < RowCount; i++)
            {
                double row1Y = y1 + ACpitch * i;
                double row2Y = y2 + ACpitch * i;
                double row3Y = y3 + ACpitch * i;
                double row4Y = y4 + ACpitch * i;

                // Drops rows where even A3's position is still below the band or A1's is already
                // above it. The test uses row3Y for either camera count, so with four cameras a
                // row can pass while A4 is the only camera above area_ymax.
                if ((row3Y < area_ymin) || (area_ymax < row1Y))
                {
                    continue;
                }
                else
                {
                    // Drops rows where the last camera would pass its own origin Y: A3Origin for
                    // three cameras, A4Origin for four. ACpitch is positive in every case, so row
                    // positions grow with i, and once this test drops a row it drops every later
                    // row too.
                    if (cameraCount == 3)
                    {
                        if ((A3Origin.Y < row3Y))
                        {
                            continue;
                        }
                    }
                    else
                    {

                        if ((A4Origin.Y < row4Y))
                        {
                            continue;
                        }
                    }

                    // Each surviving row starts with exactly two entries per camera. An idle pair
                    // at X 0 and the row Y goes to a camera whose row lies outside the band.
                    // Otherwise the camera gets a pair at its origin X and at origin X −
                    // CsMeasurePitch, both at its row Y. Equal counts keep the lists
                    // index-aligned.
                    if ((row1Y < area_ymin) || (area_ymax < row1Y))
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, row1Y));
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, row1Y));
                    }
                    else
                    {
                        // View row 0 and view column cameraCount − 1 mark this as A1's view, A2
                        // gets cameraCount − 2, and so on down to 0 for the last camera.
                        A1Info.Add(new CameraViewInfo(0, cameraCount - 1, A1Origin.X, row1Y));
                        A1Info.Add(new CameraViewInfo(0, cameraCount - 1, A1Origin.X - CsMeasurePitch, row1Y));
                    }

                    if ((row2Y < area_ymin) || (area_ymax < row2Y))
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, row2Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, row2Y));
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(0, cameraCount - 2, A2Origin.X, row2Y));
                        A2Info.Add(new CameraViewInfo(0, cameraCount - 2, A2Origin.X - CsMeasurePitch, row2Y));
                    }

                    if ((row3Y < area_ymin) || (area_ymax < row3Y))
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, row3Y));
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, row3Y));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(0, cameraCount - 3, A3Origin.X, row3Y));
                        A3Info.Add(new CameraViewInfo(0, cameraCount - 3, A3Origin.X - CsMeasurePitch, row3Y));
                    }

                    // A4Info only receives entries on four-camera machines. With three cameras it
                    // stays empty after the Clear above.
                    if (4 <= cameraCount)
                    {
                        if ((row4Y < area_ymin) || (area_ymax < row4Y))
                        {
                            A4Info.Add(new CameraViewInfo(-1, -1, 0, row4Y));
                            A4Info.Add(new CameraViewInfo(-1, -1, 0, row4Y));
                        }
                        else
                        {
                            A4Info.Add(new CameraViewInfo(0, cameraCount - 4, A4Origin.X, row4Y));
                            A4Info.Add(new CameraViewInfo(0, cameraCount - 4, A4Origin.X - CsMeasurePitch, row4Y));
                        }
                    }

                    // Columns are walked from the highest X, x1, downward by pitch. Every kept
                    // column adds exactly one entry per camera in use: either a view holding one
                    // MarkInfo with row i, column j, the column X and that camera's row Y, or an
                    // empty idle view.
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        double col1X = x1 - pitch * j;

                        // Columns outside [x_end, x_max] are dropped for all cameras at once, and
                        // both bounds are inclusive. For MMS808 with area.X 600, x_max is 618.5: j
                        // = 4 at 630.5 is dropped and j = 5 at 612.5 is the first kept column.
                        if ((col1X < x_end) || (x_max < col1X))
                        {
                            continue;
                        }

                        // Each camera's per-column test checks only one band edge. A1 and A2
                        // compare their row Y with area_ymin, and A3 and A4 compare with
                        // area_ymax. The row-start pairs above check both edges.
                        if (row1Y < area_ymin)
                        {
                            A1Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                        }
                        else
                        {
                            A1Info.Add(new CameraViewInfo(0, cameraCount - 1, 0, 0));
                            // The MarkInfo is attached to the view just appended by reading the
                            // last index, so the Add and the indexer must stay next to each other,
                            // with no other append in between.
                            A1Info[A1Info.Count - 1].Add(new MarkInfo(0, 0, i, j, col1X, row1Y, 0));
                        }

                        if (row2Y < area_ymin)
                        {
                            A2Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                        }
                        else
                        {
                            A2Info.Add(new CameraViewInfo(0, cameraCount - 2, 0, 0));
                            A2Info[A2Info.Count - 1].Add(new MarkInfo(0, 0, i, j, col1X, row2Y, 0));
                        }

                        // Inclusive upper test: a row lying exactly on area_ymax still gets its
                        // mark, and only rows strictly above it get an idle entry.
                        if (row3Y <= area_ymax)
                        {
                            A3Info.Add(new CameraViewInfo(0, cameraCount - 3, 0, 0));
                            A3Info[A3Info.Count - 1].Add(new MarkInfo(0, 0, i, j, col1X, row3Y, 0));
                        }
                        else
                        {
                            A3Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                        }

                        if (4 <= cameraCount)
                        {
                            if (row4Y <= area_ymax)
                            {
                                A4Info.Add(new CameraViewInfo(0, cameraCount - 4, 0, 0));
                                A4Info[A4Info.Count - 1].Add(new MarkInfo(0, 0, i, j, col1X, row4Y, 0));
                            }
                            else
                            {
                                A4Info.Add(new CameraViewInfo(-1, -1, 0, 0));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Mark Measurement Method for Plot Array
        /// <summary>
        /// This Method Makes Position Information for Measuring Mark Position on Plot_Array
        /// </summary>
        /// <param name="type">Machine Type, Because Camprofile should be set fitting machine type</param>
        /// <param name="area">Measurement Area</param>
        /// <param name="skip">set True to measure every other column</param>
        public override void MakeMasterGlassPlotPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // Same camera-count precondition as the measurement variant. The check runs before the
            // lists are cleared, so a bad count leaves previous results untouched.
            if (cameraCount != 3 && cameraCount != 4)
            {
                throw new Exception("Bad Camera Count, " + cameraCount);
            }

            // One view row with one view column per camera, and the four lists emptied before the
            // switch, as in the measurement variant. Here, though, the order itself is appended by
            // addOrderWithCam3 or addOrderWithCam4, not directly.
            ViewRowCount = 1;
            ViewColumnCount = cameraCount;

            A1Info.Clear();
            A2Info.Clear();
            A3Info.Clear();
            A4Info.Clear();

            // initPosition is the grid origin, and XPitch and YPitch are the grid steps. The grid
            // is clipped to the requested area in the search loops below, then stored as a single
            // block in MarkPosition and MarkShapeId.
            OblelorPointD initPosition;
            double XPitch;
            double YPitch;

            // Unlike the measurement variant, MMS808 and MMS808D share one case here, as do
            // EDI5008 and EDI5008_FO and FDI5 and FDI5_FO. FDI3M and RDIMP_DUO have no case here
            // and reach the default throw, which leaves the four lists empty.
            switch (type)
            {
                case AlignMachineType.MMS504:
                case AlignMachineType.MMS508:
                    initPosition = new OblelorPointD(18.50, 13.75);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 2.50;
                    break;

                case AlignMachineType.MMS604_HALF:
                case AlignMachineType.MMS608:
                    initPosition = new OblelorPointD(18.50, 14.1875);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 3.375;
                    break;

                case AlignMachineType.MMS808:
                case AlignMachineType.MMS808D:
                    initPosition = new OblelorPointD(18.50, 14.75);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 4.50;
                    break;


                case AlignMachineType.EDI5008:
                case AlignMachineType.EDI5008_FO:
                    initPosition = new OblelorPointD(52.50, 13.75);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 2.500;
                    break;

                case AlignMachineType.EDI6008:
                    initPosition = new OblelorPointD(52.50, 14.1875);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 3.375;
                    break;

                case AlignMachineType.EDI8008:
                    initPosition = new OblelorPointD(52.50, 14.75);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 4.500;
                    break;
                case AlignMachineType.EDI8010:
                    initPosition = new OblelorPointD(51.50, 26.25);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 4.500;
                    break;
                case AlignMachineType.EDI80_RR:
                    initPosition = new OblelorPointD(72.50, 14.75);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 4.5;
                    break;

                case AlignMachineType.FDI8:
                    initPosition = new OblelorPointD(52.50, 13.5225);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 2.0450;
                    break;

                case AlignMachineType.FDI5:
                case AlignMachineType.FDI5_FO:
                    initPosition = new OblelorPointD(52.5, 23.650000000000002);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 3.100;
                    break;


                case AlignMachineType.FDI3:
                    initPosition = new OblelorPointD(52.50, 22.875);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 1.550;
                    break;
                case AlignMachineType.FDI3SS:
                    initPosition = new OblelorPointD(2.50, 22.875);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 1.550;
                    break;
                case AlignMachineType.EXTRA10:
                    initPosition = new OblelorPointD(37.25, 17.950000000000003);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 3.7;
                    break;
                case AlignMachineType.EXTRA12_DUO_T1:
                    initPosition = new OblelorPointD(52.5, 12.83);
                    // 18 / 2 is integer division and yields 9, so this type steps at 9 without
                    // skip and at 18 with it, half the column step of every other case.
                    XPitch = skip ? 18 * 1 : 18 / 2;
                    YPitch = 2.020;
                    break;
                case AlignMachineType.EXTRA12_DUO_T2:
                    initPosition = new OblelorPointD(18.75, 12.83);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 2.020;
                    break;
                case AlignMachineType.EXTRA10_DUO:
                    initPosition = new OblelorPointD(31.0, 1.70);
                    XPitch = skip ? 18 * 2 : 18;
                    YPitch = 3.9;
                    break;
                default:
                    throw new Exception("Cannot Make Master Glass Plot Positions");
            }

            // startY and endY default to the grid origin. If a search loop below finds no grid
            // line within 500 steps, that default stays, and the row count then comes from
            // whatever pair the loops left.
            double startY = initPosition.Y;
            double endY = initPosition.Y;
            int j = 0;
            // startY is the first grid line strictly above the lower edge TableCenter.Y − area.Y /
            // 2, and endY is the last line not above the upper edge. For MMS604_HALF the upper
            // edge is TableCenter.Y itself, so only the lower half of the area is covered. The
            // second loop carries on from the j where the first stopped, which is valid because
            // the upper edge is never below the lower one.
            if (type == AlignMachineType.MMS604_HALF)
            {
                for (; j < 500; j++)
                {
                    if (this.TableCenter.Y - area.Y / 2.0 < initPosition.Y + YPitch * j)
                    {
                        startY = initPosition.Y + YPitch * j;
                        break;
                    }
                }

                for (; j < 500; j++)
                {
                    if (this.TableCenter.Y < initPosition.Y + YPitch * j)
                    {
                        // j − 1 is the last line still inside the edge. Worked case with origin Y
                        // 14.75, YPitch 4.5, TableCenter.Y 282.5 and area.Y 100: the lower edge
                        // 232.5 gives startY at j = 49, 235.25. The upper edge 332.5 is first
                        // exceeded at j = 71, so endY is at j = 70, 329.75.
                        endY = initPosition.Y + YPitch * (j - 1);
                        break;
                    }
                }
            }
            else
            {
                for (; j < 500; j++)
                {
                    if (this.TableCenter.Y - area.Y / 2.0 < initPosition.Y + YPitch * j)
                    {
                        startY = initPosition.Y + YPitch * j;
                        break;
                    }
                }

                for (; j < 500; j++)
                {
                    if (this.TableCenter.Y + area.Y / 2.0 < initPosition.Y + YPitch * j)
                    {
                        endY = initPosition.Y + YPitch * (j - 1);
                        break;
                    }
                }
            }

            // X limits follow the same pattern. The five MMS types named in the test (MMS808D is
            // not among them) start one step past the origin and end at the last line not beyond
            // initPosition.X + area.X. Every other type uses TableCenter.X ± area.X / 2 the way
            // the Y search does.
            double startX = initPosition.X;
            double endX = initPosition.X;
            j = 0;
            if (type == AlignMachineType.MMS504 || type == AlignMachineType.MMS604_HALF || type == AlignMachineType.MMS608 || type == AlignMachineType.MMS808 || type == AlignMachineType.MMS508)
            {
                // Worked MMS808 case with XPitch 18 and area.X 600: startX is 36.5. The first line
                // past 18.5 + 600 is j = 34 at 630.5, so endX is 18.5 + 18 × 33 = 612.5, giving
                // (612.5 − 36.5) / 18 + 1 = 33 columns.
                startX = initPosition.X + XPitch;

                for (; j < 100; j++)
                {
                    if ((initPosition.X + area.X < (initPosition.X + XPitch * j)))
                    {
                        endX = initPosition.X + XPitch * (j - 1);
                        break;
                    }
                }
            }
            else
            {
                for (; j < 100; j++)
                {
                    if (TableCenter.X - area.X / 2.0 < initPosition.X + XPitch * j)
                    {
                        startX = initPosition.X + XPitch * j;
                        break;
                    }
                }

                for (; j < 100; j++)
                {
                    if (TableCenter.X + area.X / 2.0 < initPosition.X + XPitch * j)
                    {
                        endX = initPosition.X + XPitch * (j - 1);
                        break;
                    }
                }
            }

            // The cast truncates and the +1 counts both end lines: (329.75 − 235.25) / 4.5 = 21
            // gives 22 rows. If both edges matched at the same j, endY lies one step below startY,
            // the quotient is −1 and the count comes out 0.
            RowCount = (int)((endY - startY) / YPitch) + 1;
            ColumnCount = (int)((endX - startX) / XPitch) + 1;

            // The grid is stored as the single block [0, 0] of RowCount × ColumnCount, the same
            // shape MakeMeasurementPositions reads. Each position is rounded to three decimals,
            // and each gets a one-element shape array holding 100.
            this.MarkPosition = new OblelorPointD[1, 1][,];
            this.MarkShapeId = new int[1, 1][,][];
            this.MarkPosition[0, 0] = new OblelorPointD[this.RowCount, this.ColumnCount];
            this.MarkShapeId[0, 0] = new int[this.RowCount, this.ColumnCount][];

            for (int i = 0; i < this.RowCount; i++)
            {
                for (int k = 0; k < this.ColumnCount; k++)
                {
                    this.MarkPosition[0, 0][i, k] = new OblelorPointD(Math.Round(startX + XPitch * k, 3), Math.Round(startY + YPitch * i, 3));

                    this.MarkShapeId[0, 0][i, k] = new int[1];

                    this.MarkShapeId[0, 0][i, k][0] = 100;
                }
            }

            // Rows are dealt in strides: in pass j, A1 takes row j, A2 row j + stride, A3 row j +
            // 2 × stride and A4 row j + 3 × stride. The stride starts at the ceiling of RowCount /
            // cameraCount; 22 rows on four cameras give 22 / 4 = 5, raised to 6 by the remainder
            // of 2. MMS604_HALF divides by 2 instead, but the remainder test below still uses
            // cameraCount.
            int measureRowCount;
            if (type == AlignMachineType.MMS604_HALF)
            {
                measureRowCount = this.RowCount / 2;
            }
            else
            {
                measureRowCount = this.RowCount / cameraCount;
            }

            if (measureRowCount == 0)
            {
                measureRowCount = 1;
            }
            else if (this.RowCount % cameraCount != 0)
            {
                // A grid with fewer rows than cameras gives 0, which is raised to 1 so each row
                // becomes its own pass. Otherwise a nonzero remainder adds one so the strides
                // cover every row.
                measureRowCount++;
            }

            // Grows the stride until, for every row i, the Y values of row i and its partners i +
            // stride, i + 2 × stride and, with four cameras, i + 3 × stride are each at least
            // CameraPitch apart. If no stride passes, the loop ends at RowCount: each pass then
            // has only its first row and goes to the single-camera branch.
            bool checkPitch;
            for (; measureRowCount < this.RowCount; measureRowCount++)
            {
                checkPitch = true;
                for (int i = 0; i < this.RowCount; i++)
                {
                    // A row's Y is read from its first column with a nonzero Y. Zero stands for
                    // "no mark", so a mark lying exactly at Y = 0 counts as missing throughout
                    // this method.
                    double thisRow = 0;
                    for (j = 0; j < this.ColumnCount; j++)
                    {
                        if (this.MarkPosition[0, 0][i, j].Y != 0)
                        {
                            thisRow = this.MarkPosition[0, 0][i, j].Y;
                            break;
                        }
                    }

                    double nextRow = 0;
                    if (i + measureRowCount < this.RowCount)
                    {
                        for (j = 0; j < this.ColumnCount; j++)
                        {
                            if (this.MarkPosition[0, 0][i + measureRowCount, j].Y != 0)
                            {
                                nextRow = this.MarkPosition[0, 0][i + measureRowCount, j].Y;
                                break;
                            }
                        }
                    }

                    double nextNextRow = 0;
                    if (i + measureRowCount * 2 < this.RowCount)
                    {
                        for (j = 0; j < this.ColumnCount; j++)
                        {
                            if (this.MarkPosition[0, 0][i + measureRowCount * 2, j].Y != 0)
                            {
                                nextNextRow = this.MarkPosition[0, 0][i + measureRowCount * 2, j].Y;
                                break;
                            }
                        }
                    }

                    double next3Row = 0;
                    if (4 <= this.cameraCount)
                    {
                        if (i + measureRowCount * 3 < this.RowCount)
                        {
                            for (j = 0; j < this.ColumnCount; j++)
                            {
                                if (this.MarkPosition[0, 0][i + measureRowCount * 3, j].Y != 0)
                                {
                                    next3Row = this.MarkPosition[0, 0][i + measureRowCount * 3, j].Y;
                                    break;
                                }
                            }
                        }
                    }

                    // Only gaps between partner rows that exist are tested, so near the end of the
                    // grid fewer gaps are checked. The differences are signed, so a partner must
                    // also be higher in Y than the row before it by at least CameraPitch.
                    if (thisRow != 0 && nextRow != 0 && nextNextRow != 0 && next3Row != 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch ||
                                 nextNextRow - nextRow < this.CameraPitch ||
                             (next3Row - nextNextRow < this.CameraPitch))
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                    else if (thisRow != 0 && nextRow != 0 && nextNextRow != 0 && next3Row == 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch ||
                                 nextNextRow - nextRow < this.CameraPitch)
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                    else if (thisRow != 0 && nextRow != 0 && nextNextRow == 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch)
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                }

                if (checkPitch)
                {
                    break;
                }
            }

            // One pass per j below the stride. row[0] to row[3] receive the Y of the pass's
            // partner rows, and 0 marks a partner beyond the grid. row[3] is only read on
            // four-camera machines, so with three cameras it stays 0.
            for (j = 0; j < measureRowCount; j++)
            {
                double[] row = new double[4];
                for (int k = 0; k < this.ColumnCount; k++)
                {
                    if (this.MarkPosition[0, 0][j, k].Y != 0)
                    {
                        row[0] = this.MarkPosition[0, 0][j, k].Y;
                    }

                    if (j + measureRowCount < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount, k].Y != 0)
                    {
                        row[1] = this.MarkPosition[0, 0][j + measureRowCount, k].Y;
                    }

                    if (j + measureRowCount * 2 < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount * 2, k].Y != 0)
                    {
                        row[2] = this.MarkPosition[0, 0][j + measureRowCount * 2, k].Y;
                    }

                    if (4 <= this.cameraCount && j + measureRowCount * 3 < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount * 3, k].Y != 0)
                    {
                        row[3] = this.MarkPosition[0, 0][j + measureRowCount * 3, k].Y;
                    }
                }

                // Every partner row exists. Because row[3] is filled only with four cameras, in
                // practice this branch serves four-camera machines and calls addOrderWithCam4.
                if (row[0] != 0 && row[1] != 0 && row[2] != 0 && row[3] != 0)
                {

                    // Columns run from the highest index down, and each column gives one addOrder
                    // call with one single-mark view per camera. MarkShapeId was filled for every
                    // cell of the grid above, so each null test here finds an array.
                    for (int k = this.ColumnCount - 1; 0 <= k; k--)
                    {
                        CameraViewInfo mark1 = null;
                        CameraViewInfo mark2 = null;
                        CameraViewInfo mark3 = null;
                        CameraViewInfo mark4 = null;
                        if (this.MarkShapeId[0, 0][j, k] != null)
                        {
                            mark1 = new CameraViewInfo(0, cameraCount - 1, 0, 0);
                            mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                        }

                        if (this.MarkShapeId[0, 0][j + measureRowCount, k] != null)
                        {
                            mark2 = new CameraViewInfo(0, cameraCount - 2, 0, 0);
                            mark2.Add(new MarkInfo(0, 0, j + measureRowCount, k, MarkPosition[0, 0][j + measureRowCount, k].X, MarkPosition[0, 0][j + measureRowCount, k].Y, MarkShapeId[0, 0][j + measureRowCount, k][0]));
                        }

                        if (this.MarkShapeId[0, 0][j + measureRowCount * 2, k] != null)
                        {
                            mark3 = new CameraViewInfo(0, cameraCount - 3, 0, 0);
                            mark3.Add(new MarkInfo(0, 0, j + measureRowCount * 2, k, MarkPosition[0, 0][j + measureRowCount * 2, k].X, MarkPosition[0, 0][j + measureRowCount * 2, k].Y, MarkShapeId[0, 0][j + measureRowCount * 2, k][0]));
                        }

                        if (this.MarkShapeId[0, 0][j + measureRowCount * 3, k] != null)
                        {
                            mark4 = new CameraViewInfo(0, cameraCount - 4, 0, 0);
                            mark4.Add(new MarkInfo(0, 0, j + measureRowCount * 3, k, MarkPosition[0, 0][j + measureRowCount * 3, k].X, MarkPosition[0, 0][j + measureRowCount * 3, k].Y, MarkShapeId[0, 0][j + measureRowCount * 3, k][0]));
                        }

                        if (cameraCount == 3)
                        {
                            this.addOrderWithCam3(mark1, mark2, mark3);
                        }
                        else
                        {
                            this.addOrderWithCam4(mark1, mark2, mark3, mark4);
                        }
                    }
                }
                else if (row[0] != 0 && row[1] != 0 && row[2] != 0 && row[3] == 0)
                {
                    // Three partner rows exist. The three views go to A1, A2 and A3 with view
                    // columns cameraCount − 1 to cameraCount − 3.
                    for (int k = this.ColumnCount - 1; 0 <= k; k--)
                    {
                        CameraViewInfo mark1 = null;
                        CameraViewInfo mark2 = null;
                        CameraViewInfo mark3 = null;

                        if (this.MarkShapeId[0, 0][j, k] != null)
                        {
                            mark1 = new CameraViewInfo(0, cameraCount - 1, 0, 0);
                            mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                        }

                        if (this.MarkShapeId[0, 0][j + measureRowCount, k] != null)
                        {
                            mark2 = new CameraViewInfo(0, cameraCount - 2, 0, 0);
                            mark2.Add(new MarkInfo(0, 0, j + measureRowCount, k, MarkPosition[0, 0][j + measureRowCount, k].X, MarkPosition[0, 0][j + measureRowCount, k].Y, MarkShapeId[0, 0][j + measureRowCount, k][0]));
                        }

                        if (this.MarkShapeId[0, 0][j + measureRowCount * 2, k] != null)
                        {
                            mark3 = new CameraViewInfo(0, cameraCount - 3, 0, 0);
                            mark3.Add(new MarkInfo(0, 0, j + measureRowCount * 2, k, MarkPosition[0, 0][j + measureRowCount * 2, k].X, MarkPosition[0, 0][j + measureRowCount * 2, k].Y, MarkShapeId[0, 0][j + measureRowCount * 2, k][0]));
                        }

                        if (cameraCount == 3)
                        {
                            addOrderWithCam3(mark1, mark2, mark3);
                        }
                        else
                        {
                            // The fourth slot is null, so addOrderWithCam4 treats A4 as unused;
                            // when a Y move is emitted, it parks A4 at A4Origin.Y.
                            addOrderWithCam4(mark1, mark2, mark3, null);
                        }
                    }
                }
                else if (row[0] != 0 && row[1] != 0 && row[2] == 0 && row[3] == 0)
                {
                    // With two rows, the pair is picked by the three-camera selector even on
                    // four-camera machines, so A4 stays idle. Result 0 uses A1 and A2, 1 uses A1
                    // and A3, and any other value uses A2 and A3. The lower row always goes to the
                    // lower-numbered camera.
                    int camNo = select2CamFrom3Cam(row[0], row[1]);

                    for (int k = this.ColumnCount - 1; 0 <= k; k--)
                    {
                        CameraViewInfo mark1 = null;
                        CameraViewInfo mark2 = null;

                        switch (camNo)
                        {
                            case 0:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 1, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (this.MarkShapeId[0, 0][j + measureRowCount, k] != null)
                                {
                                    mark2 = new CameraViewInfo(0, cameraCount - 2, 0, 0);
                                    mark2.Add(new MarkInfo(0, 0, j + measureRowCount, k, MarkPosition[0, 0][j + measureRowCount, k].X, MarkPosition[0, 0][j + measureRowCount, k].Y, MarkShapeId[0, 0][j + measureRowCount, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(mark1, mark2, null);
                                }
                                else
                                {
                                    addOrderWithCam4(mark1, mark2, null, null);
                                }
                                break;

                            case 1:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 1, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (this.MarkShapeId[0, 0][j + measureRowCount, k] != null)
                                {
                                    mark2 = new CameraViewInfo(0, cameraCount - 3, 0, 0);
                                    mark2.Add(new MarkInfo(0, 0, j + measureRowCount, k, MarkPosition[0, 0][j + measureRowCount, k].X, MarkPosition[0, 0][j + measureRowCount, k].Y, MarkShapeId[0, 0][j + measureRowCount, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(mark1, null, mark2);
                                }
                                else
                                {
                                    addOrderWithCam4(mark1, null, mark2, null);
                                }
                                break;

                            default:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 2, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (this.MarkShapeId[0, 0][j + measureRowCount, k] != null)
                                {
                                    mark2 = new CameraViewInfo(0, cameraCount - 3, 0, 0);
                                    mark2.Add(new MarkInfo(0, 0, j + measureRowCount, k, MarkPosition[0, 0][j + measureRowCount, k].X, MarkPosition[0, 0][j + measureRowCount, k].Y, MarkShapeId[0, 0][j + measureRowCount, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(null, mark1, mark2);
                                }
                                else
                                {
                                    addOrderWithCam4(null, mark1, mark2, null);
                                }
                                break;
                        }
                    }
                }
                else if (row[0] != 0 && row[1] == 0 && row[2] == 0 && row[3] == 0)
                {
                    // A single partner row goes to one camera chosen by select1CamFrom3Cam from
                    // the row Y: 0 means A1, 1 means A2, and anything else A3.
                    int camNo = select1CamFrom3Cam(row[0]);

                    for (int k = this.ColumnCount - 1; 0 <= k; k--)
                    {
                        CameraViewInfo mark1 = null;

                        switch (camNo)
                        {
                            case 0:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 1, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(mark1, null, null);
                                }
                                else
                                {
                                    addOrderWithCam4(mark1, null, null, null);
                                }
                                break;

                            case 1:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 2, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(null, mark1, null);
                                }
                                else
                                {
                                    addOrderWithCam4(null, mark1, null, null);
                                }
                                break;

                            default:
                                if (this.MarkShapeId[0, 0][j, k] != null)
                                {
                                    mark1 = new CameraViewInfo(0, cameraCount - 3, 0, 0);
                                    mark1.Add(new MarkInfo(0, 0, j, k, MarkPosition[0, 0][j, k].X, MarkPosition[0, 0][j, k].Y, MarkShapeId[0, 0][j, k][0]));
                                }

                                if (cameraCount == 3)
                                {
                                    addOrderWithCam3(null, null, mark1);
                                }
                                else
                                {
                                    addOrderWithCam4(null, null, mark1, null);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Reached for row patterns the branches above do not cover, such as a pass
                    // whose first row has no nonzero Y. The steps appended by earlier passes stay
                    // in the lists.
                    throw new Exception("Bad Mark Combination with Plot Position");
                }
            }
        }
        #endregion

        #region Paramater for Adjust Align Measurement
        /// <summary>
        /// Adjust Align Measurement is not supported by this class; always throws
        /// </summary>
        /// <param name="type">Machine Type</param>
        /// <param name="area">Measurement Area</param>
        /// <param name="skip">Not used</param>
        public override void MakeAdjustAlignPositions(AlignMachineType type, OblelorRectD area, bool skip)
        {
            // Nothing is cleared or set before the throw, so A1Info to A4Info and the count
            // properties keep whatever an earlier call produced.
            throw new Exception("AlignOrderV2.MakeAdjustAlignPositions( ) is not implemented");
        }
        #endregion

        #region Measurement Methods
        /// <summary>
        /// Make Measurement Positions and Order of the arranged Measurement Marks
        /// </summary>
        public override void MakeMeasurementPositions()
        {
            // Both preconditions are checked before any work, so a failure leaves the lists and
            // the mark arrays as they were.
            if ((cameraCount != 3) && (cameraCount != 4))
                throw new Exception("Bad Camera Count, " + cameraCount);

            //Check CamProfile is made
            if (this.Params == null)
                throw new Exception("Align Parameters are not Substituted");

            // Everything below reads MarkPosition[0, 0], MarkShapeId[0, 0], RowCount and
            // ColumnCount as they stand after this call, and treats the arranged marks as one
            // block.
            arrangeMeasurementMarks();

            A1Info.Clear(); A2Info.Clear(); A3Info.Clear(); A4Info.Clear();

            ViewRowCount = 1;
            ViewColumnCount = cameraCount;

            // Same stride start as the plot variant: the ceiling of RowCount / cameraCount, raised
            // to 1 when there are fewer rows than cameras. For 10 rows on three cameras, 10 / 3 =
            // 3, raised to 4 by the remainder of 1, so the passes use rows 0, 4, 8 then 1, 5, 9
            // and so on.
            int measureRowCount = this.RowCount / cameraCount;
            if (measureRowCount == 0)
            {
                measureRowCount = 1;
            }
            else if (this.RowCount % cameraCount != 0)
            {
                measureRowCount++;
            }

            int j;
            bool checkPitch;
            // Grows the stride until every row and its partners keep CameraPitch spacing, as in
            // the plot variant. Here the fourth partner is read only when cameraCount is exactly
            // 4, and the first nonzero Y across the columns stands for a row.
            for (; measureRowCount < this.RowCount; measureRowCount++)
            {
                checkPitch = true;
                for (int i = 0; i < this.RowCount; i++)
                {
                    double thisRow = 0;
                    for (j = 0; j < this.ColumnCount; j++)
                    {
                        if (this.MarkPosition[0, 0][i, j].Y != 0)
                        {
                            thisRow = this.MarkPosition[0, 0][i, j].Y;
                            break;
                        }
                    }

                    double nextRow = 0;
                    if (i + measureRowCount < this.RowCount)
                    {
                        for (j = 0; j < this.ColumnCount; j++)
                        {
                            if (this.MarkPosition[0, 0][i + measureRowCount, j].Y != 0)
                            {
                                nextRow = this.MarkPosition[0, 0][i + measureRowCount, j].Y;
                                break;
                            }
                        }
                    }

                    double nextNextRow = 0;
                    if (i + measureRowCount * 2 < this.RowCount)
                    {
                        for (j = 0; j < this.ColumnCount; j++)
                        {
                            if (this.MarkPosition[0, 0][i + measureRowCount * 2, j].Y != 0)
                            {
                                nextNextRow = this.MarkPosition[0, 0][i + measureRowCount * 2, j].Y;
                                break;
                            }
                        }
                    }

                    double next3Row = 0;
                    if (this.cameraCount == 4 && i + measureRowCount * 3 < this.RowCount)
                    {
                        for (j = 0; j < this.ColumnCount; j++)
                        {
                            if (this.MarkPosition[0, 0][i + measureRowCount * 3, j].Y != 0)
                            {
                                next3Row = this.MarkPosition[0, 0][i + measureRowCount * 3, j].Y;
                                break;
                            }
                        }
                    }

                    if (thisRow != 0 && nextRow != 0 && nextNextRow != 0 && next3Row != 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch ||
                                 nextNextRow - nextRow < this.CameraPitch ||
                             (next3Row - nextNextRow < this.CameraPitch))
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                    else if (thisRow != 0 && nextRow != 0 && nextNextRow != 0 && next3Row == 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch ||
                                 nextNextRow - nextRow < this.CameraPitch)
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                    else if (thisRow != 0 && nextRow != 0 && nextNextRow == 0)
                    {
                        if (nextRow - thisRow < this.CameraPitch)
                        {
                            checkPitch = false;
                            break;
                        }
                    }
                }

                if (checkPitch)
                {
                    break;
                }
            }

            //Makes a view with all marks of one position, null when no mark is there
            Func<int, int, int, CameraViewInfo> makeViewInfo = (viewColNo, markRow, markCol) =>
            {
                // Builds one camera's view for one grid position, with every stored shape number
                // becoming its own MarkInfo. A position with two shapes therefore yields a view of
                // two marks at the same X and Y. A null shape array means no mark, and the null
                // view that results is treated by addOrder as an unused camera.
                if (this.MarkShapeId[0, 0][markRow, markCol] == null)
                    return null;

                CameraViewInfo info = new CameraViewInfo(0, viewColNo, 0, 0);
                int shapeCount = this.MarkShapeId[0, 0][markRow, markCol].Length;
                for (int n = 0; n < shapeCount; n++)
                {
                    info.Add(new MarkInfo(0, 0, markRow, markCol, MarkPosition[0, 0][markRow, markCol].X, MarkPosition[0, 0][markRow, markCol].Y, MarkShapeId[0, 0][markRow, markCol][n]));
                }
                return info;
            };

            // One pass per j below the stride, as in the plot variant. Each pass gathers its
            // partner rows' Y values, then emits one addOrder call per column from the highest
            // column index down.
            for (j = 0; j < measureRowCount; j++)
            {
                double[] row = new double[4];
                for (int k = 0; k < this.ColumnCount; k++)
                {
                    if (this.MarkPosition[0, 0][j, k].Y != 0)
                    {
                        row[0] = this.MarkPosition[0, 0][j, k].Y;
                    }

                    if (j + measureRowCount < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount, k].Y != 0)
                    {
                        row[1] = this.MarkPosition[0, 0][j + measureRowCount, k].Y;
                    }

                    if (j + measureRowCount * 2 < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount * 2, k].Y != 0)
                    {
                        row[2] = this.MarkPosition[0, 0][j + measureRowCount * 2, k].Y;
                    }

                    if (this.cameraCount == 4 && j + measureRowCount * 3 < this.RowCount && this.MarkPosition[0, 0][j + measureRowCount * 3, k].Y != 0)
                    {
                        row[3] = this.MarkPosition[0, 0][j + measureRowCount * 3, k].Y;
                    }

                    // The column scan stops once every partner row needed for the camera count has
                    // shown a nonzero Y. A partner row with no mark in any column stays 0 and is
                    // treated like a missing row by the branches below.
                    if (this.cameraCount == 3 && row[0] != 0 && row[1] != 0 && row[2] != 0)
                    {
                        break;
                    }

                    if (this.cameraCount == 4 && row[0] != 0 && row[1] != 0 && row[2] != 0 && row[3] != 0)
                    {
                        break;
                    }
                }

                // All four partners exist. This can only happen with four cameras, since row[3] is
                // filled only then. Rows go to A1 to A4 with fixed view columns 3, 2, 1, 0.
                if (row[0] != 0 && row[1] != 0 && row[2] != 0 && row[3] != 0)
                {
                    for (int k = this.ColumnCount - 1; 0 <= k; k--)
                    {
                        CameraViewInfo mark1 = makeViewInfo(3, j, k);
                        CameraViewInfo mark2 = makeViewInfo(2, j + measureRowCount, k);
                        CameraViewInfo mark3 = makeViewInfo(1, j + measureRowCount * 2, k);
                        CameraViewInfo mark4 = makeViewInfo(0, j + measureRowCount * 3, k);

                        addOrderWithCam4(mark1, mark2, mark3, mark4);
                    }
                }
                else if (row[0] != 0 && row[1] != 0 && row[2] != 0 && row[3] == 0)
                {
                    // Three partners exist. On a three-camera machine they go straight to A1, A2
                    // and A3 with view columns 2, 1, 0.
                    if (cameraCount == 3)
                    {
                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = makeViewInfo(2, j, k);
                            CameraViewInfo mark2 = makeViewInfo(1, j + measureRowCount, k);
                            CameraViewInfo mark3 = makeViewInfo(0, j + measureRowCount * 2, k);

                            addOrderWithCam3(mark1, mark2, mark3);
                        }
                    }
                    else
                    {
                        // On four cameras, select3CamFrom4Cam picks which camera sits idle: 0
                        // leaves A4 idle, 1 leaves A3, 2 leaves A2, and any other value leaves A1.
                        // The three rows still go to the chosen cameras in ascending order, and
                        // each camera keeps its fixed view column.
                        int camNo = select3CamFrom4Cam(row[0], row[1], row[2]);

                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = null;
                            CameraViewInfo mark2 = null;
                            CameraViewInfo mark3 = null;
                            CameraViewInfo mark4 = null;

                            switch (camNo)
                            {
                                case 0:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark2 = makeViewInfo(2, j + measureRowCount, k);
                                    mark3 = makeViewInfo(1, j + measureRowCount * 2, k);
                                    break;

                                case 1:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark2 = makeViewInfo(2, j + measureRowCount, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount * 2, k);
                                    break;

                                case 2:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark3 = makeViewInfo(1, j + measureRowCount, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount * 2, k);
                                    break;

                                default:
                                    mark2 = makeViewInfo(2, j, k);
                                    mark3 = makeViewInfo(1, j + measureRowCount, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount * 2, k);
                                    break;
                            }

                            addOrderWithCam4(mark1, mark2, mark3, mark4);
                        }
                    }
                }
                else if (row[0] != 0 && row[1] != 0 && row[2] == 0 && row[3] == 0)
                {
                    if (cameraCount == 3)
                    {
                        // Two partners on three cameras: select2CamFrom3Cam gives 0 for A1 and A2,
                        // 1 for A1 and A3, and anything else for A2 and A3. The lower row takes
                        // the lower camera.
                        int camNo = select2CamFrom3Cam(row[0], row[1]);

                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = null;
                            CameraViewInfo mark2 = null;
                            CameraViewInfo mark3 = null;

                            switch (camNo)
                            {
                                case 0:
                                    mark1 = makeViewInfo(2, j, k);
                                    mark2 = makeViewInfo(1, j + measureRowCount, k);
                                    break;

                                case 1:
                                    mark1 = makeViewInfo(2, j, k);
                                    mark3 = makeViewInfo(0, j + measureRowCount, k);
                                    break;

                                default:
                                    mark2 = makeViewInfo(1, j, k);
                                    mark3 = makeViewInfo(0, j + measureRowCount, k);
                                    break;
                            }

                            addOrderWithCam3(mark1, mark2, mark3);
                        }
                    }
                    else
                    {
                        // The six results of select2CamFrom4Cam map in order to the pairs A1–A2,
                        // A1–A3, A1–A4, A2–A3, A2–A4 and A3–A4. The first row of the pass always
                        // goes to the lower-numbered camera of the pair.
                        int camNo = select2CamFrom4Cam(row[0], row[1]);

                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = null;
                            CameraViewInfo mark2 = null;
                            CameraViewInfo mark3 = null;
                            CameraViewInfo mark4 = null;

                            switch (camNo)
                            {
                                case 0:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark2 = makeViewInfo(2, j + measureRowCount, k);
                                    break;

                                case 1:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark3 = makeViewInfo(1, j + measureRowCount, k);
                                    break;

                                case 2:
                                    mark1 = makeViewInfo(3, j, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount, k);
                                    break;

                                case 3:
                                    mark2 = makeViewInfo(2, j, k);
                                    mark3 = makeViewInfo(1, j + measureRowCount, k);
                                    break;

                                case 4:
                                    mark2 = makeViewInfo(2, j, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount, k);
                                    break;

                                default:
                                    mark3 = makeViewInfo(1, j, k);
                                    mark4 = makeViewInfo(0, j + measureRowCount, k);
                                    break;
                            }

                            addOrderWithCam4(mark1, mark2, mark3, mark4);
                        }
                    }
                }
                else
                {
                    if (cameraCount == 3)
                    {
                        // Every remaining pattern lands here, including a pass with only its first
                        // row and a pass whose first row is 0. The camera is the one whose band
                        // between neighbouring origin midpoints contains the row Y.
                        int camNo = select1CamFrom3Cam(row[0]);

                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = null;
                            CameraViewInfo mark2 = null;
                            CameraViewInfo mark3 = null;

                            switch (camNo)
                            {
                                case 0:
                                    mark1 = makeViewInfo(2, j, k);
                                    break;

                                case 1:
                                    mark2 = makeViewInfo(1, j, k);
                                    break;

                                default:
                                    mark3 = makeViewInfo(0, j, k);
                                    break;
                            }

                            addOrderWithCam3(mark1, mark2, mark3);
                        }
                    }
                    else
                    {
                        int camNo = select1CamFrom4Cam(row[0]);

                        for (int k = this.ColumnCount - 1; 0 <= k; k--)
                        {
                            CameraViewInfo mark1 = null;
                            CameraViewInfo mark2 = null;
                            CameraViewInfo mark3 = null;
                            CameraViewInfo mark4 = null;

                            switch (camNo)
                            {
                                case 0:
                                    mark1 = makeViewInfo(3, j, k);
                                    break;

                                case 1:
                                    mark2 = makeViewInfo(2, j, k);
                                    break;

                                case 2:
                                    mark3 = makeViewInfo(1, j, k);
                                    break;

                                default:
                                    mark4 = makeViewInfo(0, j, k);
                                    break;
                            }

                            addOrderWithCam4(mark1, mark2, mark3, mark4);
                        }
                    }
                }
            }
        }
        #endregion

        #region Align Measurement Methods
        /// <summary>
        /// Make Align Goal Position and Order of Align Measurement automatically
        /// ...Make Order to Avoid to overlap UpDownCams or Measurement between itself
        /// </summary>
        /// <param name="xr">Max of MeasureRangeX</param>
        /// <param name="yr">Max of MeasureRangeY</param>
        public override void MakeAlignPositions(double xr, double yr)
        {
            // Checked before MeasureRangeX and MeasureRangeY are stored, so a failing call leaves
            // the previous ranges in place.
            if ((cameraCount != 3) && (cameraCount != 4))
                throw new Exception("Bad Camera Count, " + cameraCount);

            //Check CamProfile is made
            if (this.Params == null)
                throw new Exception("Align Parameters are not Substituted");

            // The ranges are stored before arranging and are read again below and in
            // addOrderWithCam3/addOrderWithCam4. There they bound the widest Y span merged into
            // one line and the widest X span measured in one step.
            this.MeasureRangeX = xr;
            this.MeasureRangeY = yr;
            // Everything below reads MarkPosition, MarkShapeId, RowCount and ColumnCount as they
            // stand after this call. Here RowCount and ColumnCount are the dimensions of the block
            // grid, with each block holding its own mark array.
            arrangeAlignMarks();

            A1Info.Clear(); A2Info.Clear(); A3Info.Clear(); A4Info.Clear();
            // Clearing the anMeasured flags makes the first addOrder call emit a Y move for every
            // camera that has a view. Without this, cameras keep the Y state left by the previous
            // run and may skip that move when their old position still falls inside the new range.
            if (MeasureScaleEveryTime == true) //Measure Scale At The Start?
            {
                a1Measured = false;
                a2Measured = false;
                a3Measured = false;
                a4Measured = false;
            }


            //Make mixedMarks for making mixeOrder
            CameraViewInfo[,] mixedPreMark = new CameraViewInfo[RowCount * MAX_MARKS_ROWS, ColumnCount * MAX_MARKS_COLUMNS];

            // mixedPreMark collects merged views. Its first index is the counter named col,
            // advanced per mark row, and its second is the counter named row, advanced per mark
            // column. The later ordering methods treat the first index as the direction along
            // which the cameras are spread.
            ViewRowCount = 0;
            ViewColumnCount = 0;
            int row = 0;
            int col = 0;

            // A single block is walked mark by mark, and neighbouring marks may share a cell. A
            // grid of blocks is walked block by block, with each block's marks placed at the
            // block's running offset.
            if ((RowCount == 1) && (ColumnCount == 1))
            {
                for (int i = 0; i < this.MarkPosition[0, 0].GetLength(0); i++)
                {
                    row = 0;
                    for (int j = 0; j < this.MarkPosition[0, 0].GetLength(1); j++)
                    {
                        if (MarkPosition[0, 0][i, j] != null)
                        {
                            double x1, y1;
                            x1 = MarkPosition[0, 0][i, j].X;
                            y1 = MarkPosition[0, 0][i, j].Y;

                            for (int k = 0; k < MarkShapeId[0, 0][i, j].Length; k++)
                            {
                                int markNo = MarkShapeId[0, 0][i, j][k];
                                MarkInfo mark = new MarkInfo(0, 0, i, j, x1, y1, markNo);
                                double offsetX, offsetY;
                                offsetX = Params.MarkOffset[markNo].X;
                                offsetY = Params.MarkOffset[markNo].Y;

                                // Every shape of one mark goes into the same cell, together with
                                // that shape's offset from Params.MarkOffset. Marks whose
                                // neighbours are reported as the same by the checks below also
                                // share the cell.
                                if (mixedPreMark[col, row] == null)
                                {
                                    mixedPreMark[col, row] = new CameraViewInfo(0, 0, 0, 0);
                                    mixedPreMark[col, row].Add(mark, offsetX, offsetY);
                                }
                                else
                                {
                                    mixedPreMark[col, row].Add(mark, offsetX, offsetY);
                                }
                            }
                        }

                        // When sameNextMarkColumns reports the next mark column as the same, the
                        // counter is not advanced and the next column's marks join this cell.
                        // Otherwise the next column starts a new cell.
                        if (sameNextMarkColumns(0, 0, j) == false)
                        {
                            row++;
                        }
                    }//end of for j

                    // Same rule along the other axis: if the next mark row is reported as the
                    // same, it is merged into this row's cells.
                    if (sameNextMarkRows(0, 0, i) == false)
                    {
                        col++;
                    }
                    // Rewritten after each mark row, so the value kept is the cell count reached
                    // by the last row.
                    this.ViewRowCount = row;
                }//end of for

                this.ViewColumnCount = col;
            }
            else
            {
                // For a block grid, each block's in-block mark [k, m] lands at cell [col + k, row
                // + m]. The counters then advance by the largest block size in that block row or
                // column.
                for (int i = 0; i < this.RowCount; i++)
                {
                    row = 0;
                    for (int j = 0; j < this.ColumnCount; j++)
                    {
                        if (MarkPosition[i, j] != null)
                        {
                            for (int k = 0; k < this.MarkPosition[i, j].GetLength(0); k++)
                            {
                                for (int m = 0; m < this.MarkPosition[i, j].GetLength(1); m++)
                                {
                                    if (MarkPosition[i, j][k, m] != null)
                                    {
                                        double x1, y1;
                                        x1 = MarkPosition[i, j][k, m].X;
                                        y1 = MarkPosition[i, j][k, m].Y;

                                        for (int n = 0; n < MarkShapeId[i, j][k, m].Length; n++)
                                        {
                                            int markNo = MarkShapeId[i, j][k, m][n];
                                            MarkInfo mark = new MarkInfo(i, j, k, m, x1, y1, markNo);
                                            double offsetX, offsetY;
                                            offsetX = Params.MarkOffset[markNo].X;
                                            offsetY = Params.MarkOffset[markNo].Y;

                                            if (mixedPreMark[col + k, row + m] == null)
                                            {
                                                mixedPreMark[col + k, row + m] = new CameraViewInfo(0, 0, 0, 0);
                                                mixedPreMark[col + k, row + m].Add(mark, offsetX, offsetY);
                                            }
                                            else
                                            {
                                                mixedPreMark[col + k, row + m].Add(mark, offsetX, offsetY);
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // Advances by the widest mark count in block column j. When
                        // sameNextAlignColumns says the next block continues this one, the advance
                        // is one less, so the boundary cell is shared: a first block of 3 fills
                        // cells 0 to 2, and the next block of 3 starts at cell 2 and fills 2 to 4.
                        if (sameNextAlignColumns(j) == false)
                        {
                            row += getMaxMarksInColumn(j);
                        }
                        else
                        {
                            row += getMaxMarksInColumn(j) - 1;
                        }
                    }//end of for j

                    // The same shared-boundary rule along the first index, using getMaxMarksInRow
                    // and sameNextAlignRows.
                    if (sameNextAlignRows(i) == false)
                    {
                        col += getMaxMarksInRow(i);
                    }
                    else
                    {
                        col += getMaxMarksInRow(i) - 1;
                    }
                    this.ViewRowCount = row;
                }//end of for

                this.ViewColumnCount = col;
            }

            // Removes repeats inside each cell. A later entry with the same X and Y, each rounded
            // to three decimals, and the same ShapeNo as an earlier entry is dropped. m-- stops
            // the element that slides into slot m from being skipped.
            for (int i = 0; i < this.ViewColumnCount; i++)
            {
                for (int j = 0; j < this.ViewRowCount; j++)
                {
                    if (mixedPreMark[i, j] == null)
                        continue;

                    for (int k = 0; k < mixedPreMark[i, j].Count; k++)
                    {
                        double x1 = Math.Round(mixedPreMark[i, j][k].X, 3);
                        double y1 = Math.Round(mixedPreMark[i, j][k].Y, 3);
                        int shpNo = mixedPreMark[i, j][k].ShapeNo;

                        for (int m = k + 1; m < mixedPreMark[i, j].Count; m++)
                        {
                            if (x1 == Math.Round(mixedPreMark[i, j][m].X, 3)
                                    && y1 == Math.Round(mixedPreMark[i, j][m].Y, 3)
                                    && shpNo == mixedPreMark[i, j][m].ShapeNo)
                            {
                                mixedPreMark[i, j].RemoveAt(m);
                                m--;
                            }
                        }
                    }
                }
            }

            // For each first-index line, the Y spans of all its cells are merged. If the merged
            // span stays within MeasureRangeY, every cell takes the shared MinY and MaxY and their
            // midpoint as AveY, so one camera Y serves the whole line. Cells spanning 100.0–100.4
            // and 100.2–101.0 with a range of 1.5 become 100.0–101.0 with AveY 100.5.
            for (int i = 0; i < this.ViewColumnCount; i++)
            {
                OblelorRangeD measureYinRow = null;
                for (int j = 0; j < this.ViewRowCount; j++)
                {
                    if (mixedPreMark[i, j] == null)
                        continue;

                    if (measureYinRow == null)
                    {
                        measureYinRow = new OblelorRangeD(mixedPreMark[i, j].MinY, mixedPreMark[i, j].MaxY);
                    }
                    else
                    {
                        measureYinRow.Min = Math.Min(measureYinRow.Min, mixedPreMark[i, j].MinY);
                        measureYinRow.Max = Math.Max(measureYinRow.Max, mixedPreMark[i, j].MaxY);
                    }

                    // Once the merged span exceeds MeasureRangeY, the line is abandoned. Its cells
                    // keep their own Y values, and the unification loop below is skipped for that
                    // line.
                    if (MeasureRangeY < measureYinRow.Max - measureYinRow.Min)
                    {
                        measureYinRow = null;
                        break;
                    }
                }

                if (measureYinRow == null)
                    continue;

                for (int j = 0; j < this.ViewRowCount; j++)
                {
                    if (mixedPreMark[i, j] == null)
                        continue;

                    mixedPreMark[i, j].MinY = measureYinRow.Min;
                    mixedPreMark[i, j].MaxY = measureYinRow.Max;
                    mixedPreMark[i, j].AveY = (measureYinRow.Max + measureYinRow.Min) / 2.0;
                }
            }

            // mixedMarks keeps the same indexing as mixedPreMark, trimmed to the counts actually
            // used.
            this.mixedMarks = new CameraViewInfo[ViewColumnCount, ViewRowCount];

            // In each line, gaps after a real cell become idle placeholders (−1, −1) at the last
            // real AveY. The backward pass then fills the leading gaps from the nearest real cell
            // on their far side. An AveY of exactly 0 is not propagated, because 0 also means
            // "nothing seen yet", and a line with no real cell stays entirely null.
            for (int m = 0; m < this.ViewColumnCount; m++)
            {
                double thisRow = 0.0;
                for (int k = 0; k < this.ViewRowCount; k++)
                {
                    if (mixedPreMark[m, k] != null)
                    {
                        this.mixedMarks[m, k] = mixedPreMark[m, k];
                        thisRow = mixedPreMark[m, k].AveY;
                    }
                    else if (thisRow != 0.0)
                    {
                        this.mixedMarks[m, k] = new CameraViewInfo(-1, -1, 0, thisRow);
                    }
                }

                thisRow = 0.0;
                for (int k = ViewRowCount - 1; 0 <= k; k--)
                {
                    if (mixedMarks[m, k] != null)
                    {
                        thisRow = mixedMarks[m, k].AveY;
                    }
                    else if (mixedMarks[m, k] == null && thisRow != 0.0)
                    {
                        this.mixedMarks[m, k] = new CameraViewInfo(-1, -1, 0, thisRow);
                    }
                }
            }

            // The ordering methods read mixedMarks, ViewColumnCount and ViewRowCount and append to
            // the four lists through addOrderWithCam3 or addOrderWithCam4.
            if (cameraCount == 3)
            {
                makeOrderWithCam3();
            }
            else
            {
                makeOrderWithCam4();
            }
        }

        /// <summary>
        /// Make Align Goal Position and Order of Align Measurement automatically
        /// ...Make Order With Die by Die Ways ,which is quite difficult.
        /// </summary>
        /// <param name="xr">Max of MeasureRangeX</param>
        /// <param name="yr">Max of MeasureRangeY</param>
        public override void MakeAlignPositionsWithDieByDie(double xr, double yr)
        {
            // Same preconditions as MakeAlignPositions, checked before the ranges are stored.
            if ((cameraCount != 3) && (cameraCount != 4))
                throw new Exception("Bad Camera Count, " + cameraCount);

            //Check CamProfile is made
            if (this.Params == null)
                throw new Exception("Align Parameters are not Substituted");

            // Both ranges are clamped to at least 1.0, the bucket size used below. Marks in one
            // bucket row lie less than 1.0 apart in Y, and in one bucket column less than 1.0
            // apart in X, so each grouping pass further down always accepts its first row or
            // column and moves on.
            this.MeasureRangeX = (xr < 1.0) ? 1.0 : xr;
            this.MeasureRangeY = (yr < 1.0) ? 1.0 : yr;

            arrangeAlignMarks();

            A1Info.Clear(); A2Info.Clear(); A3Info.Clear(); A4Info.Clear();
            if (MeasureScaleEveryTime == true) //Measure Scale At The Start?
            {
                a1Measured = false;
                a2Measured = false;
                a3Measured = false;
                a4Measured = false;
            }

            // Start values for the bounding box: any mark below 1000 lowers the minimum, and any
            // mark above 0 raises the maximum.
            OblelorPointD minPosition = new OblelorPointD(1000.0, 1000.0);
            OblelorPointD maxPosition = new OblelorPointD(0.0, 0.0);
            List<MarkInfo> markList = new List<MarkInfo>();

            // Every shape of every mark in every block becomes one MarkInfo in markList, keeping
            // its block and in-block indices. All shapes of one mark share its X and Y.
            for (int i = 0; i < this.RowCount; i++)
            {
                for (int j = 0; j < this.ColumnCount; j++)
                {
                    if (MarkPosition[i, j] == null)
                        continue;

                    for (int k = 0; k < this.MarkPosition[i, j].GetLength(0); k++)
                    {
                        for (int m = 0; m < this.MarkPosition[i, j].GetLength(1); m++)
                        {
                            if (MarkPosition[i, j][k, m] == null)
                                continue;

                            double x1, y1;
                            x1 = MarkPosition[i, j][k, m].X;
                            y1 = MarkPosition[i, j][k, m].Y;

                            for (int v = 0; v < MarkShapeId[i, j][k, m].Length; v++)
                            {
                                int markNo = MarkShapeId[i, j][k, m][v];
                                markList.Add(new MarkInfo(i, j, k, m, x1, y1, markNo));

                                minPosition.X = Math.Min(x1, minPosition.X);
                                minPosition.Y = Math.Min(y1, minPosition.Y);
                                maxPosition.X = Math.Max(x1, maxPosition.X);
                                maxPosition.Y = Math.Max(y1, maxPosition.Y);
                            }
                        }
                    }
                }
            }

            // The box is split into 1.0-wide buckets, and the truncated span plus one gives the
            // bucket count. X values from 10.2 to 12.5 give (int)2.3 + 1 = 3 buckets.
            int markCountX = (int)((maxPosition.X - minPosition.X) / 1.0) + 1;
            int markCountY = (int)((maxPosition.Y - minPosition.Y) / 1.0) + 1;

            // preMarkNo maps each bucket to a markList index, with −1 meaning empty. existerX and
            // existerY record which bucket columns and rows hold at least one entry.
            int[,] preMarkNo = new int[markCountY, markCountX];
            bool[] existerX = new bool[markCountX];
            bool[] existerY = new bool[markCountY];

            for (int i = 0; i < markCountY; i++)
            {
                for (int j = 0; j < markCountX; j++)
                {
                    preMarkNo[i, j] = -1;
                }
            }

            for (int i = 0; i < markCountX; i++)
            {
                existerX[i] = false;
            }

            for (int i = 0; i < markCountY; i++)
            {
                existerY[i] = false;
            }

            // Each entry goes into the bucket found by truncating its distance from the minimum. X
            // values 10.2, 10.9 and 12.5 land in buckets 0, 0 and 2. Entries that share both an X
            // and a Y bucket overwrite each other with the later index kept, so of several shapes
            // at one position only the last listed stays in the image.
            for (int i = 0; i < markList.Count; i++)
            {
                int posX = (int)((markList[i].X - minPosition.X) / 1.0);
                int posY = (int)((markList[i].Y - minPosition.Y) / 1.0);
                preMarkNo[posY, posX] = i;
                existerX[posX] = true;
                existerY[posY] = true;
            }

            // Empty bucket rows and columns are dropped, and the occupied ones keep their order.
            // Each kept row and column therefore holds at least one entry, which the grouping
            // loops below rely on when they read measureYinRow and measureXInColumn.
            int exImageCountX = 0;
            for (int i = 0; i < markCountX; i++)
            {
                if (existerX[i])
                    exImageCountX++;
            }

            int exImageCountY = 0;
            for (int i = 0; i < markCountY; i++)
            {
                if (existerY[i])
                    exImageCountY++;
            }

            int[,] markNoImage = new int[exImageCountY, exImageCountX];
            for (int i = 0; i < exImageCountY; i++)
            {
                for (int j = 0; j < exImageCountX; j++)
                {
                    markNoImage[i, j] = -1;
                }
            }

            // Copies the occupied buckets into the compressed image. tmpPosY and tmpPosX count
            // only occupied rows and columns, so image cell [a, b] is the a-th occupied Y bucket
            // and the b-th occupied X bucket.
            int tmpPosY = 0;
            for (int i = 0; i < markCountY; i++)
            {
                if (!existerY[i])
                    continue;

                int tmpPosX = 0;
                for (int j = 0; j < markCountX; j++)
                {
                    if (!existerX[j])
                        continue;

                    markNoImage[tmpPosY, tmpPosX] = preMarkNo[i, j];
                    tmpPosX++;
                }
                tmpPosY++;
            }

            // markImage holds a new MarkInfo built from each surviving list entry, with null for
            // empty cells, and serves as the source for grouping.
            MarkInfo[,] markImage = new MarkInfo[exImageCountY, exImageCountX];
            for (int i = 0; i < exImageCountY; i++)
            {
                for (int j = 0; j < exImageCountX; j++)
                {
                    int markNo = markNoImage[i, j];
                    if (markNo == -1)
                        continue;

                    markImage[i, j] = new MarkInfo(markList[markNo]);
                }
            }

            // Greedy grouping of image rows into view rows: rows join the current group while the
            // Y span of all their marks stays within MeasureRangeY. The row that breaks the span
            // is not consumed and starts the next group, because the inner loop exits before i
            // advances. With rows at 10.0, 10.5 and 12.2 and a range of 2, rows one and two form
            // group 0 and the third forms group 1.
            int[] rowNo = new int[exImageCountY];
            int viewRowNo = 0;
            for (int i = 0; i < markImage.GetLength(0); )
            {
                OblelorRangeD measureYinRow = null;
                for (; i < markImage.GetLength(0); i++)
                {
                    for (int j = 0; j < markImage.GetLength(1); j++)
                    {
                        if (markImage[i, j] == null)
                            continue;

                        if (measureYinRow == null)
                        {
                            measureYinRow = new OblelorRangeD(markImage[i, j].Y, markImage[i, j].Y);
                        }
                        else
                        {
                            measureYinRow.Min = Math.Min(measureYinRow.Min, markImage[i, j].Y);
                            measureYinRow.Max = Math.Max(measureYinRow.Max, markImage[i, j].Y);
                        }
                    }

                    // The test runs after the row's marks are already merged into the range. Since
                    // measureYinRow is rebuilt from scratch for each group, the breaking row's
                    // values do not carry over.
                    if (MeasureRangeY < measureYinRow.Max - measureYinRow.Min)
                        break;

                    rowNo[i] = viewRowNo;
                }

                viewRowNo++;
            }

            // The same greedy grouping along X, using MeasureRangeX and image columns, gives each
            // image column its view column in columnNo.
            int[] columnNo = new int[exImageCountX];
            int viewColNo = 0;
            for (int i = 0; i < markImage.GetLength(1); )
            {
                OblelorRangeD measureXInColumn = null;
                for (; i < markImage.GetLength(1); i++)
                {
                    for (int j = 0; j < markImage.GetLength(0); j++)
                    {
                        if (markImage[j, i] == null)
                            continue;

                        if (measureXInColumn == null)
                        {
                            measureXInColumn = new OblelorRangeD(markImage[j, i].X, markImage[j, i].X);
                        }
                        else
                        {
                            measureXInColumn.Min = Math.Min(measureXInColumn.Min, markImage[j, i].X);
                            measureXInColumn.Max = Math.Max(measureXInColumn.Max, markImage[j, i].X);
                        }
                    }

                    if (MeasureRangeX < measureXInColumn.Max - measureXInColumn.Min)
                        break;

                    columnNo[i] = viewColNo;
                }

                viewColNo++;
            }

            // mixedMarks is sized [Y groups, X groups], so its first index runs along Y, as in the
            // other align methods. ViewRowCount receives the X group count and ViewColumnCount the
            // Y group count to match the way the ordering methods index it.
            this.mixedMarks = new CameraViewInfo[viewRowNo, viewColNo];
            this.ViewRowCount = viewColNo;
            this.ViewColumnCount = viewRowNo;

            for (int i = 0; i < markImage.GetLength(0); i++)
            {
                for (int j = 0; j < markImage.GetLength(1); j++)
                {
                    if (markImage[i, j] == null)
                        continue;

                    int viewRow = rowNo[i];
                    int viewCol = columnNo[j];

                    // Every image mark is added, with its shape offset, to the cell of its Y group
                    // and X group. Marks close together in both axes share one view.
                    if (this.mixedMarks[viewRow, viewCol] == null)
                    {
                        this.mixedMarks[viewRow, viewCol] = new CameraViewInfo(0, 0, 0, 0);
                    }

                    int markNo = markImage[i, j].ShapeNo;
                    double offsetX = this.Params.MarkOffset[markNo].X;
                    double offsetY = this.Params.MarkOffset[markNo].Y;
                    this.mixedMarks[viewRow, viewCol].Add(markImage[i, j], offsetX, offsetY);
                }
            }

            // Each line's cells all take the line's combined MinY and MaxY, with their midpoint as
            // AveY. Unlike MakeAlignPositions, there is no MeasureRangeY check at this step.
            for (int i = 0; i < this.mixedMarks.GetLength(0); i++)
            {
                OblelorRangeD measureY = null;
                for (int j = 0; j < this.mixedMarks.GetLength(1); j++)
                {
                    if (mixedMarks[i, j] == null)
                        continue;

                    if (measureY == null)
                    {
                        measureY = new OblelorRangeD(mixedMarks[i, j].MinY, mixedMarks[i, j].MaxY);
                    }
                    else
                    {
                        measureY.Min = Math.Min(measureY.Min, mixedMarks[i, j].MinY);
                        measureY.Max = Math.Max(measureY.Max, mixedMarks[i, j].MaxY);
                    }
                }

                for (int j = 0; j < this.mixedMarks.GetLength(1); j++)
                {
                    if (mixedMarks[i, j] == null)
                        continue;

                    mixedMarks[i, j].MinY = measureY.Min;
                    mixedMarks[i, j].MaxY = measureY.Max;
                    mixedMarks[i, j].AveY = (measureY.Min + measureY.Max) / 2.0;
                }
            }

            // Empty cells become idle placeholders at the AveY of the line's first real cell, so
            // every cell of mixedMarks is non-null afterwards. The die-by-die orderers rely on
            // this when they read mixedMarks[i, 0] directly.
            for (int i = 0; i < this.mixedMarks.GetLength(0); i++)
            {
                double y = 0;
                for (int j = 0; j < this.mixedMarks.GetLength(1); j++)
                {
                    if (this.mixedMarks[i, j] == null)
                        continue;

                    y = mixedMarks[i, j].AveY;
                    break;
                }

                for (int j = 0; j < this.mixedMarks.GetLength(1); j++)
                {
                    if (this.mixedMarks[i, j] == null)
                    {
                        // A line whose first real AveY is exactly 0 throws here, since 0 is read
                        // as "no cell found".
                        if (y == 0)
                        {
                            throw new Exception("Bad Mark Position(row = " + i + ")");
                        }
                        mixedMarks[i, j] = new CameraViewInfo(-1, -1, 0, y);
                    }
                }
            }

            // The die-by-die orderers choose cameras once per line group and then walk the whole
            // line, rather than choosing per cell.
            if (cameraCount == 3)
            {
                makeDieByDieOrderWithCam3();
            }
            else
            {
                makeDieByDieOrderWithCam4();
            }
        }

        /// <summary>
        /// Make Align Goal Position and Order of Align Measurement automatically
        /// ... Make Order of Align Measurement, which primary Mark From Edge
        /// </summary>
        /// <param name="xr">Max of MeasureRangeX</param>
        /// <param name="yr">Max of MeasureRangeY</param>
        public override void MakeAlignPositionsWithEdge(double xr, double yr)
        {
            if ((cameraCount != 3) && (cameraCount != 4))
                throw new Exception("Bad Camera Count, " + cameraCount);

            //Check CamProfile is made
            if (this.Params == null)
                throw new Exception("Align Parameters are not Substituted");

            // Unlike the die-by-die variant, the ranges are stored as given, without the 1.0
            // clamp.
            this.MeasureRangeX = xr;
            this.MeasureRangeY = yr;
            // Only MarkPosition[0, 0] and MarkShapeId[0, 0] are read after this call, so any other
            // blocks are ignored by this method.
            arrangeAlignMarksWithEdge();

            A1Info.Clear(); A2Info.Clear(); A3Info.Clear(); A4Info.Clear();
            if (MeasureScaleEveryTime == true) //Measure Scale At The Start?
            {
                a1Measured = false;
                a2Measured = false;
                a3Measured = false;
                a4Measured = false;
            }

            // Builds one cell per mark position of block [0, 0], holding all its shapes with their
            // offsets. There is no merging of neighbours, no removal of repeats and no Y
            // unification here, unlike MakeAlignPositions.
            CameraViewInfo[,] mixedPreMark = new CameraViewInfo[MarkPosition[0, 0].GetLength(0), MarkPosition[0, 0].GetLength(1)];

            for (int i = 0; i < this.MarkPosition[0, 0].GetLength(0); i++)
            {
                for (int j = 0; j < this.MarkPosition[0, 0].GetLength(1); j++)
                {
                    if (MarkPosition[0, 0][i, j] != null)
                    {
                        double x1, y1;
                        x1 = MarkPosition[0, 0][i, j].X;
                        y1 = MarkPosition[0, 0][i, j].Y;

                        for (int k = 0; k < MarkShapeId[0, 0][i, j].Length; k++)
                        {
                            int markNo = MarkShapeId[0, 0][i, j][k];
                            MarkInfo mark = new MarkInfo(0, 0, i, j, x1, y1, markNo);
                            double offsetX, offsetY;
                            offsetX = Params.MarkOffset[markNo].X;
                            offsetY = Params.MarkOffset[markNo].Y;

                            if (mixedPreMark[i, j] == null)
                            {
                                mixedPreMark[i, j] = new CameraViewInfo(0, 0, 0, 0);
                                mixedPreMark[i, j].Add(mark, offsetX, offsetY);
                            }
                            else
                            {
                                mixedPreMark[i, j].Add(mark, offsetX, offsetY);
                            }
                        }
                    }
                }
            }

            // The view counts come straight from the block's shape: ViewColumnCount is its first
            // dimension and ViewRowCount its second. mixedMarks uses the block's own indexing, so
            // its first index again runs along mark rows.
            this.ViewRowCount = this.MarkPosition[0, 0].GetLength(1);
            this.ViewColumnCount = this.MarkPosition[0, 0].GetLength(0);
            this.mixedMarks = new CameraViewInfo[ViewColumnCount, ViewRowCount];

            // Gap filling follows the same forward and backward rule as MakeAlignPositions. Gaps
            // take the AveY of the nearest real cell in the line, 0 is not propagated, and lines
            // without marks stay null.
            for (int m = 0; m < this.ViewColumnCount; m++)
            {
                double thisRow = 0.0;
                for (int k = 0; k < this.ViewRowCount; k++)
                {
                    if (mixedPreMark[m, k] != null)
                    {
                        this.mixedMarks[m, k] = mixedPreMark[m, k];
                        thisRow = mixedPreMark[m, k].AveY;
                    }
                    else if (thisRow != 0.0)
                    {
                        this.mixedMarks[m, k] = new CameraViewInfo(-1, -1, 0, thisRow);
                    }
                }
                thisRow = 0.0;
                for (int k = ViewRowCount - 1; 0 <= k; k--)
                {
                    if (mixedMarks[m, k] != null)
                    {
                        thisRow = mixedMarks[m, k].AveY;
                    }
                    else if (mixedMarks[m, k] == null && thisRow != 0.0)
                    {
                        this.mixedMarks[m, k] = new CameraViewInfo(-1, -1, 0, thisRow);
                    }
                }
            }

            if (cameraCount == 3)
            {
                makeOrderWithCam3();
            }
            else
            {
                makeOrderWithCam4();
            }
        }
        #endregion

        #region Method makeOrder
        /// <summary>
        /// Make Align Measurement Order
        /// To Avoit To Overlap mixedMarkes(measurement position)
        /// ...for 3cam Machine
        /// </summary>
        private void makeOrderWithCam3()
        {
            int startCol;
            if (ViewColumnCount % 3 == 0)
                startCol = ViewColumnCount / 3;
            else
                startCol = ViewColumnCount / 3 + 1;

            // Grows the stride until no view index puts two partner lines closer than CameraPitch
            // in Y. If none passes, the loop ends with startCol equal to ViewColumnCount, so each
            // pass holds a single line.
            for (; startCol < ViewColumnCount; startCol++)
            {
                bool go = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    // y1, y2 and y3 are reset per line i but not per view index j, so a null cell
                    // reuses the value seen at an earlier j. A missing third value is taken as
                    // A3Origin.Y and a missing second as the midpoint of the other two, which
                    // checks gaps against A3's end position.
                    double y1 = 0, y2 = 0, y3 = 0;
                    for (int j = 0; j < ViewRowCount; j++)
                    {
                        if (mixedMarks[i, j] != null)
                            y1 = mixedMarks[i, j].AveY;

                        if ((i + startCol) < mixedMarks.GetLength(0) && (mixedMarks[i + startCol, j] != null))
                            y2 = mixedMarks[i + startCol, j].AveY;

                        if ((i + startCol * 2) < mixedMarks.GetLength(0) && (mixedMarks[i + startCol * 2, j] != null))
                            y3 = mixedMarks[i + startCol * 2, j].AveY;

                        if (y3 == 0)
                            y3 = A3Origin.Y;

                        if (y2 == 0)
                            y2 = (y1 + y3) / 2;

                        // Both gaps are tested when the third partner line exists, and only the
                        // first gap when just the second exists. A lone line is not tested at all.
                        if ((i + startCol * 2) < ViewColumnCount)
                        {
                            if (y2 - y1 < CameraPitch || y3 - y2 < CameraPitch)
                            {
                                go = false;
                                break;
                            }
                        }
                        else if ((i + startCol) < ViewColumnCount)
                        {
                            if (y2 - y1 < CameraPitch)
                            {
                                go = false;
                                break;
                            }
                        }
                    }

                    if (go == false)
                    {
                        break;
                    }
                }

                if (go == true)
                {
                    break;
                }
            }

            // Pass i handles lines i, i + startCol and i + 2 × startCol. For each view row j,
            // orgColNo walks the second index from its last value down, so view row 0 is the
            // highest index.
            for (int i = 0; i < startCol; i++)
            {
                for (int j = 0; j < ViewRowCount; j++)
                {
                    int firstCol = -1, secondCol = -1, thirdCol = -1;
                    int orgColNo = ViewRowCount - j - 1;

                    if (i < ViewColumnCount && mixedMarks[i, orgColNo] != null)
                        firstCol = i;

                    if (i + startCol < ViewColumnCount && mixedMarks[i + startCol, orgColNo] != null)
                        secondCol = i + startCol;

                    if (i + startCol * 2 < ViewColumnCount && mixedMarks[i + startCol * 2, orgColNo] != null)
                        thirdCol = i + startCol * 2;

                    int cam1 = -1;
                    int cam2 = -1;
                    int cam3 = -1;
                    // All three lines have a cell: the lowest line index goes to A1, then A2, then
                    // A3. With two cells, select2CamFrom3Cam gives 0 for A1–A2, 1 for A1–A3 and
                    // anything else for A2–A3, and the lower line takes the lower camera. With one
                    // cell, select1CamFrom3Cam chooses the camera. With none, all stay −1 and
                    // addOrderWithCam3 returns without appending.
                    if (firstCol != -1 && secondCol != -1 && thirdCol != -1)
                    {
                        cam1 = firstCol;
                        cam2 = secondCol;
                        cam3 = thirdCol;
                    }
                    else if (firstCol != -1 && secondCol != -1 && thirdCol == -1)
                    {
                        int camNo = this.select2CamFrom3Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[secondCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam3 = secondCol;
                        }
                        else
                        {
                            cam2 = firstCol;
                            cam3 = secondCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol != -1)
                    {
                        int camNo = this.select2CamFrom3Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam3 = thirdCol;
                        }
                        else
                        {
                            cam2 = firstCol;
                            cam3 = thirdCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol != -1)
                    {
                        int camNo = this.select2CamFrom3Cam(mixedMarks[secondCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                            cam2 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = secondCol;
                            cam3 = thirdCol;
                        }
                        else
                        {
                            cam2 = secondCol;
                            cam3 = thirdCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol == -1)
                    {
                        int camNo = this.select1CamFrom3Cam(mixedMarks[firstCol, orgColNo].AveY);
                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = firstCol;
                        }
                        else
                        {
                            cam3 = firstCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol == -1)
                    {
                        int camNo = this.select1CamFrom3Cam(mixedMarks[secondCol, orgColNo].AveY);
                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = secondCol;
                        }
                        else
                        {
                            cam3 = secondCol;
                        }

                    }
                    else if (firstCol == -1 && secondCol == -1 && thirdCol != -1)
                    {
                        int camNo = this.select1CamFrom3Cam(mixedMarks[thirdCol, orgColNo].AveY);
                        if (camNo == 0)
                        {
                            cam1 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = thirdCol;
                        }
                        else
                        {
                            cam3 = thirdCol;
                        }
                    }

                    CameraViewInfo mark1 = null;
                    CameraViewInfo mark2 = null;
                    CameraViewInfo mark3 = null;
                    if (cam1 != -1)
                    {
                        mixedMarks[cam1, orgColNo].ViewRowNo = j;
                        mixedMarks[cam1, orgColNo].ViewColNo = ViewColumnCount - 1 - cam1;
                        mark1 = mixedMarks[cam1, orgColNo];
                    }

                    if (cam2 != -1)
                    {
                        mixedMarks[cam2, orgColNo].ViewRowNo = j;
                        mixedMarks[cam2, orgColNo].ViewColNo = ViewColumnCount - 1 - cam2;
                        mark2 = mixedMarks[cam2, orgColNo];
                    }

                    if (cam3 != -1)
                    {
                        mixedMarks[cam3, orgColNo].ViewRowNo = j;
                        mixedMarks[cam3, orgColNo].ViewColNo = ViewColumnCount - 1 - cam3;
                        mark3 = mixedMarks[cam3, orgColNo];
                    }

                    this.addOrderWithCam3(mark1, mark2, mark3);
                }
            }
        }

        /// <summary>
        /// Make Align Measurement Order
        /// To Avoit To Overlap mixedMarkes(measurement position)
        /// ...for 4cam Machine
        /// </summary>
        private void makeOrderWithCam4()
        {
            int startCol;
            if (ViewColumnCount % 4 == 0)
                startCol = ViewColumnCount / 4;
            else
                startCol = ViewColumnCount / 4 + 1;


            // Each candidate stride is accepted only if every line and view index can place its
            // partner cells on the four cameras. The whole camera row must stay within
            // [A1Origin.Y, A4Origin.Y], with neighbours at least CameraPitch apart.
            for (; startCol < ViewColumnCount; startCol++)
            {
                bool go = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    for (int j = 0; j < ViewRowCount; j++)
                    {
                        // colY gathers the AveY of each partner cell present at view index j, in
                        // line order and skipping missing cells. Its entries are therefore not
                        // tied to particular cameras; the layouts below try the possible
                        // placements.
                        List<double> colY = new List<double>();
                        if (mixedMarks[i, j] != null)
                            colY.Add(mixedMarks[i, j].AveY);

                        if ((i + startCol) < mixedMarks.GetLength(0) && (mixedMarks[i + startCol, j] != null))
                            colY.Add(mixedMarks[i + startCol, j].AveY);

                        if ((i + startCol * 2) < mixedMarks.GetLength(0) && (mixedMarks[i + startCol * 2, j] != null))
                            colY.Add(mixedMarks[i + startCol * 2, j].AveY);

                        if ((i + startCol * 3) < mixedMarks.GetLength(0) && (mixedMarks[i + startCol * 3, j] != null))
                            colY.Add(mixedMarks[i + startCol * 3, j].AveY);

                        if (colY.Count == 0) continue;
                        else if (colY.Count == 1)
                        {//must be between Cam1 & Cam4
                            // A single value passes when it lies between A1's and A4's origin Y,
                            // both inclusive, because some camera can reach it with the others
                            // idle.
                            if (A1Origin.Y <= colY[0] && colY[0] <= A4Origin.Y)
                            {
                                continue;
                            }
                            else
                            {
                                go = false;
                                break;
                            }
                        }//end of colY.Count == 1
                        else if (colY.Count == 2)
                        {
                            // Six layouts for two values, each giving four camera Ys that must fit
                            // the origin range with gaps of at least CameraPitch. 1: the values on
                            // A1 and A2, with A3 and A4 one and two pitches above. 2: on A1 and
                            // A3, with A2 at the midpoint. 3: on A1 and A4, with A2 and A3 derived
                            // from the two values. 4: on A2 and A3. 5: on A2 and A4. 6: on A3 and
                            // A4.
                            double y1, y2, y3, y4;
                            //Condition 1
                            y1 = colY[0];
                            y2 = colY[1];
                            y3 = y2 + CameraPitch;
                            y4 = y3 + CameraPitch;
                            // Example with origins 100 and 400 and CameraPitch 80: values 120 and
                            // 220 put A3 at 300 and A4 at 380. The gaps 100, 80 and 80 all reach
                            // 80, and 380 ≤ 400, so layout 1 passes and the next index is checked.
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 2
                            y1 = colY[0];
                            y2 = (colY[0] + colY[1]) / 2.0;
                            y3 = colY[1];
                            y4 = y3 + CameraPitch;
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 3
                            y1 = colY[0];
                            y2 = (colY[0] + colY[1]) / 3.0;
                            y3 = (colY[0] + colY[1]) * 2.0 / 3.0;
                            y4 = colY[1];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 4
                            y1 = colY[0] - CameraPitch;
                            y2 = colY[0];
                            y3 = colY[1];
                            y4 = colY[1] + CameraPitch;
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 5
                            y1 = colY[0] - CameraPitch;
                            y2 = colY[0];
                            y3 = (colY[0] + colY[1]) / 2.0;
                            y4 = colY[1];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 6
                            y1 = colY[0] - CameraPitch * 2.0;
                            y2 = colY[0] - CameraPitch;
                            y3 = colY[0];
                            y4 = colY[1];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Can't Measure Both
                            go = false;
                            break;
                        }//end of colY.Count == 2
                        else if (colY.Count == 3)
                        {
                            // Four layouts for three values: on A1 to A3 with A4 one pitch above,
                            // on A1, A2, A4 with A3 at the midpoint of the last two, on A1, A3, A4
                            // with A2 at the midpoint of the first two, or on A2 to A4 with A1 one
                            // pitch below. Any fitting layout lets the index pass.
                            double y1, y2, y3, y4;
                            //Condition 1                        
                            y1 = colY[0];
                            y2 = colY[1];
                            y3 = colY[2];
                            y4 = y3 + CameraPitch;
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 2
                            y1 = colY[0];
                            y2 = colY[1];
                            y3 = (colY[1] + colY[2]) / 2.0;
                            y4 = colY[2];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 3
                            y1 = colY[0];
                            y2 = (colY[0] + colY[1]) / 2.0;
                            y3 = colY[1];
                            y4 = colY[2];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Condition 4
                            y1 = colY[0] - CameraPitch;
                            y2 = colY[0];
                            y3 = colY[1];
                            y4 = colY[2];
                            if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                      && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                            {
                                continue;
                            }

                            //Can't Measure Both
                            go = false;
                            break;
                        }//end of colY.Count == 3
                        else
                        {
                            // Four values must sit directly on A1 to A4: the first no lower than
                            // A1's origin, the last no higher than A4's, and consecutive values at
                            // least CameraPitch apart.
                            if (0 < colY.Count)
                            {
                                if (A1Origin.Y <= colY[0] && colY[3] <= A4Origin.Y
                                   && CameraPitch <= colY[1] - colY[0] && CameraPitch <= colY[2] - colY[1] && CameraPitch <= colY[3] - colY[2])
                                {
                                    continue;
                                }

                                //Can't Measure Both
                                go = false;
                                break;
                            }
                        }
                    }

                    if (go == false)
                    {
                        break;
                    }
                }

                if (go == true)
                {
                    break;
                }
            }

            // Pass i handles lines i, i + startCol, i + 2 × startCol and i + 3 × startCol, walking
            // view rows j with orgColNo counting the second index downward.
            for (int i = 0; i < startCol; i++)
            {
                for (int j = 0; j < ViewRowCount; j++)
                {
                    int firstCol = -1, secondCol = -1, thirdCol = -1, fourthCol = -1;
                    int orgColNo = ViewRowCount - j - 1; //In mixedMarks Array, Order of the columns is opposite

                    if (i < ViewColumnCount && mixedMarks[i, orgColNo] != null)
                        firstCol = i;

                    if (i + startCol < ViewColumnCount && mixedMarks[i + startCol, orgColNo] != null)
                        secondCol = i + startCol;

                    if (i + startCol * 2 < ViewColumnCount && mixedMarks[i + startCol * 2, orgColNo] != null)
                        thirdCol = i + startCol * 2;

                    if (i + startCol * 3 < ViewColumnCount && mixedMarks[i + startCol * 3, orgColNo] != null)
                        fourthCol = i + startCol * 3;

                    int cam1 = -1;
                    int cam2 = -1;
                    int cam3 = -1;
                    int cam4 = -1;
                    // With all four present, the lines go to A1 to A4 in line order. With three,
                    // two or one present, the select helpers decide. The lower line index always
                    // takes the lower camera number of the chosen set.
                    if (firstCol != -1 && secondCol != -1 && thirdCol != -1 && fourthCol != -1)
                    {
                        cam1 = firstCol;
                        cam2 = secondCol;
                        cam3 = thirdCol;
                        cam4 = fourthCol;
                    }
                    else if (firstCol != -1 && secondCol != -1 && thirdCol != -1 && fourthCol == -1)
                    {
                        // Mapping of select3CamFrom4Cam: 0 gives A1, A2, A3, 1 gives A1, A2, A4, 2
                        // gives A1, A3, A4, and any other value A2, A3, A4. The idle camera is the
                        // one left out.
                        int camNo = this.select3CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[secondCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                            cam3 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                            cam4 = thirdCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam3 = secondCol;
                            cam4 = thirdCol;
                        }
                        else
                        {
                            cam2 = firstCol;
                            cam3 = secondCol;
                            cam4 = thirdCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol != -1 && thirdCol == -1 && fourthCol != -1)
                    {
                        int camNo = this.select3CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[secondCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam3 = secondCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam2 = firstCol;
                            cam3 = secondCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol != -1 && thirdCol == -1 && fourthCol == -1)
                    {
                        // Mapping of select2CamFrom4Cam results 0 to 5: A1–A2, A1–A3, A1–A4,
                        // A2–A3, A2–A4 and A3–A4, in that order.
                        int camNo = this.select2CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[secondCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = secondCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam3 = secondCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam4 = secondCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = firstCol;
                            cam3 = secondCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = firstCol;
                            cam4 = secondCol;
                        }
                        else
                        {
                            cam3 = firstCol;
                            cam4 = secondCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol != -1 && fourthCol != -1)
                    {

                        int camNo = this.select3CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = thirdCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam2 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam3 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam2 = firstCol;
                            cam3 = thirdCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol != -1 && fourthCol == -1)
                    {

                        int camNo = this.select2CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam3 = thirdCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam4 = thirdCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = firstCol;
                            cam3 = thirdCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = firstCol;
                            cam4 = thirdCol;
                        }
                        else
                        {
                            cam3 = firstCol;
                            cam4 = thirdCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol == -1 && fourthCol != -1)
                    {
                        int camNo = this.select2CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                            cam2 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = firstCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = firstCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = firstCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = firstCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam3 = firstCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol != -1 && secondCol == -1 && thirdCol == -1 && fourthCol == -1)
                    {
                        // A single line goes to the camera whose band between neighbouring origin
                        // midpoints contains its Y.
                        int camNo = this.select1CamFrom4Cam(mixedMarks[firstCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = firstCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = firstCol;
                        }
                        else if (camNo == 2)
                        {
                            cam3 = firstCol;
                        }
                        else
                        {
                            cam4 = firstCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol != -1 && fourthCol != -1)
                    {
                        int camNo = this.select3CamFrom4Cam(mixedMarks[secondCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                            cam2 = thirdCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = secondCol;
                            cam2 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = secondCol;
                            cam3 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam2 = secondCol;
                            cam3 = thirdCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol != -1 && fourthCol == -1)
                    {
                        int camNo = this.select2CamFrom4Cam(mixedMarks[secondCol, orgColNo].AveY, mixedMarks[thirdCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                            cam2 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = secondCol;
                            cam3 = thirdCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = secondCol;
                            cam4 = thirdCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = secondCol;
                            cam3 = thirdCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = secondCol;
                            cam4 = thirdCol;
                        }
                        else
                        {
                            cam3 = secondCol;
                            cam4 = thirdCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol == -1 && fourthCol != -1)
                    {
                        int camNo = this.select2CamFrom4Cam(mixedMarks[secondCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                            cam2 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = secondCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = secondCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = secondCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = secondCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam3 = secondCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol != -1 && thirdCol == -1 && fourthCol == -1)
                    {
                        int camNo = this.select1CamFrom4Cam(mixedMarks[secondCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = secondCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = secondCol;
                        }
                        else if (camNo == 2)
                        {
                            cam3 = secondCol;
                        }
                        else
                        {
                            cam4 = secondCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol == -1 && thirdCol != -1 && fourthCol != -1)
                    {
                        int camNo = this.select2CamFrom4Cam(mixedMarks[thirdCol, orgColNo].AveY, mixedMarks[fourthCol, orgColNo].AveY);

                        if (camNo == 0)
                        {
                            cam1 = thirdCol;
                            cam2 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam1 = thirdCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam1 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else if (camNo == 3)
                        {
                            cam2 = thirdCol;
                            cam3 = fourthCol;
                        }
                        else if (camNo == 4)
                        {
                            cam2 = thirdCol;
                            cam4 = fourthCol;
                        }
                        else
                        {
                            cam3 = thirdCol;
                            cam4 = fourthCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol == -1 && thirdCol != -1 && fourthCol == -1)
                    {
                        int camNo = this.select1CamFrom4Cam(mixedMarks[thirdCol, orgColNo].AveY);
                        if (camNo == 0)
                        {
                            cam1 = thirdCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = thirdCol;
                        }
                        else if (camNo == 2)
                        {
                            cam3 = thirdCol;
                        }
                        else
                        {
                            cam4 = thirdCol;
                        }
                    }
                    else if (firstCol == -1 && secondCol == -1 && thirdCol == -1 && fourthCol != -1)
                    {
                        int camNo = this.select1CamFrom4Cam(mixedMarks[fourthCol, orgColNo].AveY);
                        if (camNo == 0)
                        {
                            cam1 = fourthCol;
                        }
                        else if (camNo == 1)
                        {
                            cam2 = fourthCol;
                        }
                        else if (camNo == 2)
                        {
                            cam3 = fourthCol;
                        }
                        else
                        {
                            cam4 = fourthCol;
                        }
                    }
                    else
                        continue;



                    // Only reached when at least one partner line has a cell at this view index.
                    // The all-empty case continues above without calling addOrderWithCam4.
                    CameraViewInfo mark1 = null;
                    CameraViewInfo mark2 = null;
                    CameraViewInfo mark3 = null;
                    CameraViewInfo mark4 = null;
                    // The chosen cells receive ViewRowNo = j and ViewColNo counted from the far
                    // end, written into the cells held in mixedMarks. addOrderWithCam4 copies them
                    // into the move entries it appends.
                    if (cam1 != -1)
                    {
                        mixedMarks[cam1, orgColNo].ViewRowNo = j;
                        mixedMarks[cam1, orgColNo].ViewColNo = ViewColumnCount - 1 - cam1;
                        mark1 = mixedMarks[cam1, orgColNo];
                    }

                    if (cam2 != -1)
                    {
                        mixedMarks[cam2, orgColNo].ViewRowNo = j;
                        mixedMarks[cam2, orgColNo].ViewColNo = ViewColumnCount - 1 - cam2;
                        mark2 = mixedMarks[cam2, orgColNo];
                    }

                    if (cam3 != -1)
                    {
                        mixedMarks[cam3, orgColNo].ViewRowNo = j;
                        mixedMarks[cam3, orgColNo].ViewColNo = ViewColumnCount - 1 - cam3;
                        mark3 = mixedMarks[cam3, orgColNo];
                    }

                    if (cam4 != -1)
                    {
                        mixedMarks[cam4, orgColNo].ViewRowNo = j;
                        mixedMarks[cam4, orgColNo].ViewColNo = ViewColumnCount - 1 - cam4;
                        mark4 = mixedMarks[cam4, orgColNo];
                    }

                    this.addOrderWithCam4(mark1, mark2, mark3, mark4);
                }
            }
        }

        /// <summary>
        /// To Make Align Measurement Order
        /// Die By Die Way, Quite Difficult
        /// ...for 3cam Maching
        /// </summary>
        private void makeDieByDieOrderWithCam3()
        {
            // Same stride start as makeOrderWithCam3: the ceiling of ViewColumnCount / 3. Here,
            // though, it applies to whole line groups produced by MakeAlignPositionsWithDieByDie.
            int startCol;
            if (ViewColumnCount % 3 == 0)
                startCol = ViewColumnCount / 3;
            else
                startCol = ViewColumnCount / 3 + 1;

            // Only the first cell of each line is read. After MakeAlignPositionsWithDieByDie each
            // line is fully filled, and its real cells share one AveY, with placeholders built
            // from it. One value therefore stands for the whole line, and the stride test runs
            // once per line rather than per view index.
            for (; startCol < ViewColumnCount; startCol++)
            {
                bool go = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    List<double> colY = new List<double>();
                    colY.Add(mixedMarks[i, 0].AveY);

                    if ((i + startCol) < mixedMarks.GetLength(0))
                        colY.Add(mixedMarks[i + startCol, 0].AveY);

                    if ((i + startCol * 2) < mixedMarks.GetLength(0))
                        colY.Add(mixedMarks[i + startCol * 2, 0].AveY);

                    if (colY.Count == 0) continue;
                    else if (colY.Count == 1)
                    {//must be between Cam1 & Cam3
                        // A single line passes when its Y lies between A1's and A3's origin Y,
                        // both inclusive.
                        if (A1Origin.Y <= colY[0] && colY[0] <= A3Origin.Y)
                        {
                            continue;

                        }
                        else
                        {
                            go = false;
                            break;
                        }
                    }//end of colY.Count == 1
                    else if (colY.Count == 2)
                    {
                        // Three layouts for two values, each needing the three camera Ys within
                        // [A1Origin.Y, A3Origin.Y] and at least CameraPitch apart. 1: on A1 and
                        // A2, with A3 one pitch above. 2: on A1 and A3, with A2 at the midpoint.
                        // 3: on A2 and A3, with A1 one pitch below.
                        double y1, y2, y3;
                        //Condition 1
                        y1 = colY[0];
                        y2 = colY[1];
                        y3 = y2 + CameraPitch;
                        if (A1Origin.Y <= y1 && y3 <= A3Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2)
                        {
                            continue;
                        }

                        //Condition 2
                        y1 = colY[0];
                        y2 = (colY[0] + colY[1]) / 2.0;
                        y3 = colY[1];
                        if (A1Origin.Y <= y1 && y3 <= A3Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2)
                        {
                            continue;
                        }

                        //Condition 3
                        y1 = colY[0] - CameraPitch;
                        y2 = colY[0];
                        y3 = colY[1];
                        if (A1Origin.Y <= y1 && y3 <= A3Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2)
                        {
                            continue;
                        }

                        //Can't Measure Both
                        go = false;
                        break;
                    }//end of colY.Count == 2
                    else //colY.Count == 3
                    {
                        // Three values must sit directly on A1 to A3, within the origin range and
                        // at least CameraPitch apart.
                        if (A1Origin.Y <= colY[0] && colY[2] <= A3Origin.Y
                           && CameraPitch <= colY[1] - colY[0] && CameraPitch <= colY[2] - colY[1])
                        {
                            continue;
                        }

                        //Can't Measure Both
                        go = false;
                        break;
                    }
                }

                if (go == true)
                {
                    break;
                }
            }

            // Cameras are chosen once per pass from the lines' Y, not per cell as in
            // makeOrderWithCam3. Each line's cells, placeholders included, are then sent view row
            // by view row with those cameras.
            for (int i = 0; i < startCol; i++)
            {
                int firstCol = -1, secondCol = -1, thirdCol = -1;

                // With all three partner lines present, they take A1, A2 and A3 in order. With
                // two, select2CamFrom3Cam picks the pair. With only line i, select1CamFrom3Cam
                // picks its camera from the line's Y.
                if ((i + startCol * 2) < ViewColumnCount)
                {
                    firstCol = i;
                    secondCol = i + startCol;
                    thirdCol = i + startCol * 2;
                }
                else if ((i + startCol) < ViewColumnCount)
                {
                    int camNo = this.select2CamFrom3Cam(mixedMarks[i, 0].AveY, mixedMarks[i + startCol, 0].AveY);

                    if (camNo == 0)
                    {
                        firstCol = i;
                        secondCol = i + startCol;
                    }
                    else if (camNo == 1)
                    {
                        firstCol = i;
                        thirdCol = i + startCol;
                    }
                    else
                    {
                        secondCol = i;
                        thirdCol = i + startCol;
                    }
                }
                else
                {
                    int camNo = this.select1CamFrom3Cam(mixedMarks[i, 0].AveY);
                    if (camNo == 0)
                    {
                        firstCol = i;
                    }
                    else if (camNo == 1)
                    {
                        secondCol = i;
                    }
                    else
                    {
                        thirdCol = i;
                    }
                }

                // Every cell of a chosen line is non-null here, so each step carries a view for
                // every chosen camera. addOrderWithCam3 still skips the step when none of those
                // views holds a mark.
                for (int j = 0; j < ViewRowCount; j++)
                {
                    int orgRowNo = ViewRowCount - j - 1; //In mixedMarks Array, Order of the columns is opposite

                    CameraViewInfo mark1 = null;
                    CameraViewInfo mark2 = null;
                    CameraViewInfo mark3 = null;
                    if (firstCol != -1)
                    {
                        mixedMarks[firstCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[firstCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - firstCol;
                        mark1 = mixedMarks[firstCol, orgRowNo];
                    }

                    if (secondCol != -1)
                    {
                        mixedMarks[secondCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[secondCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - secondCol;
                        mark2 = mixedMarks[secondCol, orgRowNo];
                    }

                    if (thirdCol != -1)
                    {
                        mixedMarks[thirdCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[thirdCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - thirdCol;
                        mark3 = mixedMarks[thirdCol, orgRowNo];
                    }

                    // Each view row of the pass becomes one call, so a pass of n view rows appends
                    // at least n steps whenever its cells hold marks.
                    this.addOrderWithCam3(mark1, mark2, mark3);
                }
            }
        }

        /// <summary>
        /// To Make Align Measurement Order
        /// Die By Die Way, Quite Difficult
        /// ...for 4cam Maching
        /// </summary>
        private void makeDieByDieOrderWithCam4()
        {
            // Four-camera stride start, the ceiling of ViewColumnCount / 4, applied to line groups
            // as in the three-camera die-by-die order.
            int startCol;
            if (ViewColumnCount % 4 == 0)
                startCol = ViewColumnCount / 4;
            else
                startCol = ViewColumnCount / 4 + 1;

            for (; startCol < ViewColumnCount; startCol++)
            {
                bool go = true;
                for (int i = 0; i < ViewColumnCount; i++)
                {
                    List<double> colY = new List<double>();
                    // Reads the first cell of each partner line, which stands for the whole line
                    // after the die-by-die Y unification and filling. A partner beyond the last
                    // line is left out of colY.
                    colY.Add(mixedMarks[i, 0].AveY);

                    if ((i + startCol) < mixedMarks.GetLength(0))
                        colY.Add(mixedMarks[i + startCol, 0].AveY);

                    if ((i + startCol * 2) < mixedMarks.GetLength(0))
                        colY.Add(mixedMarks[i + startCol * 2, 0].AveY);

                    if ((i + startCol * 3) < mixedMarks.GetLength(0))
                        colY.Add(mixedMarks[i + startCol * 3, 0].AveY);

                    if (colY.Count == 0) continue;
                    else if (colY.Count == 1)
                    {//must be between Cam1 & Cam4
                        // A single line passes when its Y lies between A1's and A4's origin Y,
                        // both inclusive.
                        if (A1Origin.Y <= colY[0] && colY[0] <= A4Origin.Y)
                        {
                            continue;
                        }
                        else
                        {
                            go = false;
                            break;
                        }
                    }//end of colY.Count == 1

                    // Shared by the two- and three-value layouts below. Each layout assigns a full
                    // four-camera Y row and checks range and spacing.
                    double y1, y2, y3, y4;
                    // The same six layouts as in makeOrderWithCam4: the two values are placed on
                    // A1–A2, A1–A3, A1–A4, A2–A3, A2–A4 or A3–A4, and the remaining cameras are
                    // derived from CameraPitch or from the two values.
                    if (colY.Count == 2)
                    {
                        //Condition 1
                        y1 = colY[0];
                        y2 = colY[1];
                        y3 = y2 + CameraPitch;
                        y4 = y3 + CameraPitch;
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 2
                        y1 = colY[0];
                        y2 = (colY[0] + colY[1]) / 2.0;
                        y3 = colY[1];
                        y4 = y3 + CameraPitch;
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 3
                        y1 = colY[0];
                        y2 = (colY[0] + colY[1]) / 3.0;
                        y3 = (colY[0] + colY[1]) * 2.0 / 3.0;
                        y4 = colY[1];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 4
                        y1 = colY[0] - CameraPitch;
                        y2 = colY[0];
                        y3 = colY[1];
                        y4 = colY[1] + CameraPitch;
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 5
                        y1 = colY[0] - CameraPitch;
                        y2 = colY[0];
                        y3 = (colY[0] + colY[1]) / 2.0;
                        y4 = colY[1];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 6
                        y1 = colY[0] - CameraPitch * 2.0;
                        y2 = colY[0] - CameraPitch;
                        y3 = colY[0];
                        y4 = colY[1];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Can't Measure Both
                        go = false;
                        break;
                    }//end of colY.Count == 2
                    else if (colY.Count == 3)//colY.Count == 3
                    {
                        //Condition 1                        
                        y1 = colY[0];
                        // Three values try A1–A3 with A4 above, A1, A2, A4 with A3 between, A1,
                        // A3, A4 with A2 between, and A2–A4 with A1 below, stopping at the first
                        // layout that fits.
                        y2 = colY[1];
                        y3 = colY[2];
                        y4 = y3 + CameraPitch;
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 2
                        y1 = colY[0];
                        y2 = colY[1];
                        y3 = (colY[1] + colY[2]) / 2.0;
                        y4 = colY[2];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 3
                        y1 = colY[0];
                        y2 = (colY[0] + colY[1]) / 2.0;
                        y3 = colY[1];
                        y4 = colY[2];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Condition 4
                        y1 = colY[0] - CameraPitch;
                        y2 = colY[0];
                        y3 = colY[1];
                        y4 = colY[2];
                        if (A1Origin.Y <= y1 && y4 <= A4Origin.Y
                                  && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2 && CameraPitch <= y4 - y3)
                        {
                            continue;
                        }

                        //Can't Measure Both
                        go = false;
                        break;
                    }//end of colY.Count == 3
                    else //colY.Count == 4
                    {
                        // Four values must sit directly on A1 to A4, within the origin range and
                        // at least CameraPitch apart.
                        if (A1Origin.Y <= colY[0] && colY[3] <= A4Origin.Y
                           && CameraPitch <= colY[1] - colY[0] && CameraPitch <= colY[2] - colY[1] && CameraPitch <= colY[3] - colY[2])
                        {
                            continue;
                        }

                        //Can't Measure Both
                        go = false;
                        break;
                    }
                }

                if (go == true)
                {
                    break;
                }
            }

            // Each pass fixes its cameras once. All four partner lines present take A1 to A4;
            // three, two or one use the select helpers on the lines' first-cell Y.
            for (int i = 0; i < startCol; i++)
            {
                int firstCol = -1, secondCol = -1, thirdCol = -1, fourthCol = -1;

                if ((i + startCol * 3) < ViewColumnCount)
                {
                    firstCol = i;
                    secondCol = i + startCol;
                    thirdCol = i + startCol * 2;
                    fourthCol = i + startCol * 3;
                }
                else if ((i + startCol * 2) < ViewColumnCount)
                {
                    // With three lines, the result picks the idle camera: 0 for A4, 1 for A3, 2
                    // for A2, and anything else for A1.
                    int camNo = this.select3CamFrom4Cam(mixedMarks[i, 0].AveY, mixedMarks[i + startCol, 0].AveY, mixedMarks[i + startCol * 2, 0].AveY);

                    if (camNo == 0)
                    {
                        firstCol = i;
                        secondCol = i + startCol;
                        thirdCol = i + startCol * 2;
                    }
                    else if (camNo == 1)
                    {
                        firstCol = i;
                        secondCol = i + startCol;
                        fourthCol = i + startCol * 2;
                    }
                    else if (camNo == 2)
                    {
                        firstCol = i;
                        thirdCol = i + startCol;
                        fourthCol = i + startCol * 2;
                    }
                    else
                    {
                        secondCol = i;
                        thirdCol = i + startCol;
                        fourthCol = i + startCol * 2;
                    }
                }
                else if ((i + startCol) < ViewColumnCount)
                {
                    // With two lines, the result maps to A1–A2, A1–A3, A1–A4, A2–A3, A2–A4 or
                    // A3–A4 in that order, with line i on the lower camera.
                    int camNo = this.select2CamFrom4Cam(mixedMarks[i, 0].AveY, mixedMarks[i + startCol, 0].AveY);

                    if (camNo == 0)
                    {
                        firstCol = i;
                        secondCol = i + startCol;
                    }
                    else if (camNo == 1)
                    {
                        firstCol = i;
                        thirdCol = i + startCol;
                    }
                    else if (camNo == 2)
                    {
                        firstCol = i;
                        fourthCol = i + startCol;
                    }
                    else if (camNo == 3)
                    {
                        secondCol = i;
                        thirdCol = i + startCol;
                    }
                    else if (camNo == 4)
                    {
                        secondCol = i;
                        fourthCol = i + startCol;
                    }
                    else
                    {
                        thirdCol = i;
                        fourthCol = i + startCol;
                    }
                }
                else
                {
                    // A lone line goes to the camera whose origin-midpoint band contains its Y.
                    int camNo = this.select1CamFrom4Cam(mixedMarks[i, 0].AveY);
                    if (camNo == 0)
                    {
                        firstCol = i;
                    }
                    else if (camNo == 1)
                    {
                        secondCol = i;
                    }
                    else if (camNo == 2)
                    {
                        thirdCol = i;
                    }
                    else
                    {
                        fourthCol = i;
                    }
                }

                // The fixed cameras then walk their lines view row by view row, highest second
                // index first. They stamp each cell with its view row and column before handing it
                // to addOrderWithCam4.
                for (int j = 0; j < ViewRowCount; j++)
                {
                    int orgRowNo = ViewRowCount - j - 1; //In mixedMarks Array, Order of the columns is opposite

                    CameraViewInfo mark1 = null;
                    CameraViewInfo mark2 = null;
                    CameraViewInfo mark3 = null;
                    CameraViewInfo mark4 = null;
                    if (firstCol != -1)
                    {
                        mixedMarks[firstCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[firstCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - firstCol;
                        mark1 = mixedMarks[firstCol, orgRowNo];
                    }

                    if (secondCol != -1)
                    {
                        mixedMarks[secondCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[secondCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - secondCol;
                        mark2 = mixedMarks[secondCol, orgRowNo];
                    }

                    if (thirdCol != -1)
                    {
                        mixedMarks[thirdCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[thirdCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - thirdCol;
                        mark3 = mixedMarks[thirdCol, orgRowNo];
                    }

                    if (fourthCol != -1)
                    {
                        mixedMarks[fourthCol, orgRowNo].ViewRowNo = j;
                        mixedMarks[fourthCol, orgRowNo].ViewColNo = ViewColumnCount - 1 - fourthCol;
                        mark4 = mixedMarks[fourthCol, orgRowNo];
                    }

                    this.addOrderWithCam4(mark1, mark2, mark3, mark4);
                }
            }
        }

        /// <summary>
        /// Add Order When Measuring Mark By Only 3 Cams
        /// </summary>
        /// <param name="mark1">Mark measured by A1 Camera</param>
        /// <param name="mark2">Mark measured by A2 Camera</param>
        /// <param name="mark3">Mark measured by A3 Camera</param>
        private void addOrderWithCam3(CameraViewInfo mark1, CameraViewInfo mark2, CameraViewInfo mark3)
        {
            // Goal, min and max points of each given view, all shifted by Offset. A null view
            // leaves its three points null, which marks that camera as unused for this step.
            OblelorPointD pointOfGoalPos1 = null;
            OblelorPointD pointOfGoalPos2 = null;
            OblelorPointD pointOfGoalPos3 = null;
            OblelorPointD pointOfMinPos1 = null;
            OblelorPointD pointOfMinPos2 = null;
            OblelorPointD pointOfMinPos3 = null;
            OblelorPointD pointOfMaxPos1 = null;
            OblelorPointD pointOfMaxPos2 = null;
            OblelorPointD pointOfMaxPos3 = null;

            // count sums the mark counts of the given views, so views with no marks do not count.
            int count = 0;
            if (mark1 != null)
            {
                pointOfGoalPos1 = new OblelorPointD(mark1.AveX + this.Offset.X, mark1.AveY + this.Offset.Y);
                pointOfMinPos1 = new OblelorPointD(mark1.MinX + this.Offset.X, mark1.MinY + this.Offset.Y);
                pointOfMaxPos1 = new OblelorPointD(mark1.MaxX + this.Offset.X, mark1.MaxY + this.Offset.Y);

                count += mark1.Count;
            }

            if (mark2 != null)
            {
                pointOfGoalPos2 = new OblelorPointD(mark2.AveX + this.Offset.X, mark2.AveY + this.Offset.Y);
                pointOfMinPos2 = new OblelorPointD(mark2.MinX + this.Offset.X, mark2.MinY + this.Offset.Y);
                pointOfMaxPos2 = new OblelorPointD(mark2.MaxX + this.Offset.X, mark2.MaxY + this.Offset.Y);

                count += mark2.Count;
            }

            if (mark3 != null)
            {
                pointOfGoalPos3 = new OblelorPointD(mark3.AveX + this.Offset.X, mark3.AveY + this.Offset.Y);
                pointOfMinPos3 = new OblelorPointD(mark3.MinX + this.Offset.X, mark3.MinY + this.Offset.Y);
                pointOfMaxPos3 = new OblelorPointD(mark3.MaxX + this.Offset.X, mark3.MaxY + this.Offset.Y);

                count += mark3.Count;
            }

            // If no given view holds a mark, nothing is appended to any list, which keeps the
            // lists aligned with each other.
            if (count == 0)
                return;
            // Every goal Y must lie between A1's and A3's origin Y. These checks come before any
            // list is touched, so a throw leaves this step unrecorded.
            if (pointOfGoalPos1 != null && (pointOfGoalPos1.Y < A1Origin.Y || A3Origin.Y < pointOfGoalPos1.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos1.X + ", " + pointOfGoalPos1.Y + ") is out of Range");
            }

            if (pointOfGoalPos2 != null && (pointOfGoalPos2.Y < A1Origin.Y || A3Origin.Y < pointOfGoalPos2.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos2.X + ", " + pointOfGoalPos2.Y + ") is out of Range");
            }

            if (pointOfGoalPos3 != null && (pointOfGoalPos3.Y < A1Origin.Y || A3Origin.Y < pointOfGoalPos3.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos3.X + ", " + pointOfGoalPos3.Y + ") is out of Range");
            }

            //Y-Measure
            if ((pointOfGoalPos1 != null
                    && (!a1Measured || pointOfMaxPos1.Y < A1CurPosition.Y || A1CurPosition.Y < pointOfMinPos1.Y))
                || (pointOfGoalPos2 != null
                    && (!a2Measured || pointOfMaxPos2.Y < A2CurPosition.Y || A2CurPosition.Y < pointOfMinPos2.Y))
                || (pointOfGoalPos3 != null
                    && (!a3Measured || pointOfMaxPos3.Y < A3CurPosition.Y || A3CurPosition.Y < pointOfMinPos3.Y)))
            {
                // A Y move is emitted as soon as one camera with a view has not measured yet, or
                // has a current Y outside its view's [MinY, MaxY]. Each camera then appends two
                // entries: a move pair, a stay pair or a park pair. A1 and A3 are handled before
                // A2 because A2's idle position reads their updated current Y.
                if (pointOfGoalPos1 != null)
                {
                    // The move pair sits at the midpoint of MinY and MaxY, at origin X and at
                    // origin X − CsMeasurePitch. The stored current Y becomes the goal Y, AveY +
                    // Offset.Y, and the two are equal whenever AveY is the midpoint of MinY and
                    // MaxY.
                    if (a1Measured == false || pointOfMaxPos1.Y < A1CurPosition.Y || A1CurPosition.Y < pointOfMinPos1.Y)
                    {
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, (pointOfMinPos1.Y + pointOfMaxPos1.Y) / 2.0));
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X - CsMeasurePitch, (pointOfMinPos1.Y + pointOfMaxPos1.Y) / 2.0));
                        // The current Y and the measured flag let later calls see that the camera
                        // already sits inside its next view's Y range, so no Y move is needed for
                        // it.
                        A1CurPosition.Y = pointOfGoalPos1.Y;
                        a1Measured = true;
                    }
                    else
                    {
                        // A camera already inside its range stays where it is. Two idle entries at
                        // its current Y keep its list in step with the others.
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A1 is parked at A1Origin.Y when A2's goal lies no more than
                    // CameraPitch above A1's current Y. With A1 at 120, an A2 goal of 150 and
                    // CameraPitch 40, the gap of 30 ≤ 40 sends A1 back, and clearing its flag
                    // makes its next use move it again.
                    if (pointOfGoalPos2 != null && pointOfGoalPos2.Y - A1CurPosition.Y <= CameraPitch)
                    {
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
                }

                if (pointOfGoalPos3 != null)
                {
                    if (a3Measured == false || pointOfMaxPos3.Y < A3CurPosition.Y || A3CurPosition.Y < pointOfMinPos3.Y)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, (pointOfMinPos3.Y + pointOfMaxPos3.Y) / 2.0));
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X - CsMeasurePitch, (pointOfMinPos3.Y + pointOfMaxPos3.Y) / 2.0));
                        A3CurPosition.Y = pointOfGoalPos3.Y;
                        a3Measured = true;
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                }
                else
                {
                    // Mirror of the A1 rule: unused A3 is parked at A3Origin.Y when A2's goal lies
                    // no more than CameraPitch below A3's current Y. Otherwise it stays at its
                    // current Y.
                    if (pointOfGoalPos2 != null && A3CurPosition.Y - pointOfGoalPos2.Y <= CameraPitch)
                    {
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
                }


                // A2 is handled last so that its idle rule below sees the positions A1 and A3 were
                // just given in this same step.
                if (pointOfGoalPos2 != null)
                {
                    if (a2Measured == false || pointOfMaxPos2.Y < A2CurPosition.Y || A2CurPosition.Y < pointOfMinPos2.Y)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, (pointOfMinPos2.Y + pointOfMaxPos2.Y) / 2.0));
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X - CsMeasurePitch, (pointOfMinPos2.Y + pointOfMaxPos2.Y) / 2.0));
                        A2CurPosition.Y = pointOfGoalPos2.Y;
                        a2Measured = true;
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A2 moves to the midpoint of A1's and A3's current Y when it lies
                    // within CameraPitch of a neighbour that has a goal. With A1 at 100 and A3 at
                    // 300, it goes to 200 and its flag clears.
                    if ((pointOfGoalPos3 != null && A3CurPosition.Y - A2CurPosition.Y <= CameraPitch) || (pointOfGoalPos1 != null && A2CurPosition.Y - A1CurPosition.Y <= CameraPitch))
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, (A1CurPosition.Y + A3CurPosition.Y) / 2.0));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, (A1CurPosition.Y + A3CurPosition.Y) / 2.0));
                        A2CurPosition.Y = (A1CurPosition.Y + A3CurPosition.Y) / 2.0;
                        a2Measured = false;
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }
                }
            }
            else if (MeasureScaleOrigin == true)
            {
                // Without a Y move, this applies only when MeasureScaleOrigin is set and no step
                // has been appended yet. Each camera then gets a single entry at its goal or
                // current Y. All three lists get one entry each, so they stay aligned.
                if (A1Info.Count == 0)
                {
                    if (pointOfGoalPos1 != null)
                    {
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, pointOfGoalPos1.Y));
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    }


                    if (pointOfGoalPos2 != null)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, pointOfGoalPos2.Y));
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }


                    if (pointOfGoalPos3 != null)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, pointOfGoalPos3.Y));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                }
            }

            // Only goal points of views that actually hold marks take part in the X grouping.
            // Cameras without one receive idle entries in every window below.
            List<OblelorPointD> pointList = new List<OblelorPointD>();
            if (pointOfGoalPos1 != null && 0 < mark1.Count)
            {
                pointList.Add(pointOfGoalPos1);
            }

            if (pointOfGoalPos2 != null && 0 < mark2.Count)
            {
                pointList.Add(pointOfGoalPos2);
            }

            if (pointOfGoalPos3 != null && 0 < mark3.Count)
            {
                pointList.Add(pointOfGoalPos3);
            }

            // Sorts goal points by X, highest first. The comparer scales the difference by 1000
            // and truncates it to int, so points less than 0.001 apart compare equal and their
            // relative order is not fixed.
            pointList.Sort(
                   delegate(OblelorPointD p1, OblelorPointD p2)
                   {
                       return (int)((p2.X - p1.X) * 1000.0);
                   });

            // Greedy X windows: starting from the highest X, points are added while the union of
            // their MinX to MaxX spans stays within MeasureRangeX. With single points at 310.0,
            // 300.5 and 300.2 and a range of 5, 310.0 stands alone, because adding 300.5 spans
            // 9.5. A second window then holds 300.5 and 300.2, spanning 0.3 and centred at 300.35.
            for (int t = 0; t < pointList.Count; )
            {
                double xMinLimit, xMaxLimit;
                if (pointList[t].Equals(pointOfGoalPos1))
                {
                    xMinLimit = pointOfMinPos1.X;
                    xMaxLimit = pointOfMaxPos1.X;
                }
                else if (pointList[t].Equals(pointOfGoalPos2))
                {
                    xMinLimit = pointOfMinPos2.X;
                    xMaxLimit = pointOfMaxPos2.X;
                }
                else
                {
                    xMinLimit = pointOfMinPos3.X;
                    xMaxLimit = pointOfMaxPos3.X;
                }

                // i ends at the first point that would break the range, or at the end of the list.
                // That point then opens the next window.
                int i = t + 1;
                for (; i < pointList.Count; i++)
                {
                    double x1, x2;
                    if (pointList[i].Equals(pointOfGoalPos1))
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos1.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos1.X);
                    }
                    else if (pointList[i].Equals(pointOfGoalPos2))
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos2.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos2.X);
                    }
                    else
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos3.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos3.X);
                    }

                    if (MeasureRangeX < x2 - x1)
                        break;

                    xMinLimit = x1;
                    xMaxLimit = x2;
                }

                // Each camera contributes at most one point, so a camera with marks falls into
                // exactly one window. In every other window it gets an idle entry at its current
                // Y, which keeps the lists aligned.
                bool existA1 = false, existA2 = false, existA3 = false;
                for (int j = t; j < i; j++)
                {
                    if (pointList[j].Equals(pointOfGoalPos1))
                    {
                        existA1 = true;
                    }
                    else if (pointList[j].Equals(pointOfGoalPos2))
                    {
                        existA2 = true;
                    }
                    else
                    {
                        existA3 = true;
                    }
                }

                // The view object itself is appended, and its AveX and AveY are overwritten with
                // the window centre and the camera's current Y. In the align paths this object
                // also sits in mixedMarks, so the new values are visible there too.
                if (existA1)
                {
                    A1Info.Add(mark1);
                    A1Info[A1Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A1Info[A1Info.Count - 1].AveY = A1CurPosition.Y;
                }
                else
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                }


                if (existA2)
                {
                    A2Info.Add(mark2);
                    A2Info[A2Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A2Info[A2Info.Count - 1].AveY = A2CurPosition.Y;
                }
                else
                {
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                }


                if (existA3)
                {
                    A3Info.Add(mark3);
                    A3Info[A3Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A3Info[A3Info.Count - 1].AveY = A3CurPosition.Y;
                }
                else
                {
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }

                // The next window starts at the first point not taken. Each window appends exactly
                // one entry to each of the three lists.
                t = i;
            }
        }

        /// <summary>
        /// Add Order When Measuring Mark By 3 or 4 Cams
        /// </summary>
        /// <param name="mark1">Mark Measured by A1 Camera</param>
        /// <param name="mark2">Mark Measured by A2 Camera</param>
        /// <param name="mark3">Mark Measured by A3 Camera</param>
        /// <param name="mark4">Mark Measured by A4 Camera</param>
        private void addOrderWithCam4(CameraViewInfo mark1, CameraViewInfo mark2, CameraViewInfo mark3, CameraViewInfo mark4)
        {
            // Same goal, min and max points as the three-camera version, for four cameras, all
            // shifted by Offset.
            OblelorPointD pointOfGoalPos1 = null;
            OblelorPointD pointOfGoalPos2 = null;
            OblelorPointD pointOfGoalPos3 = null;
            OblelorPointD pointOfGoalPos4 = null;
            OblelorPointD pointOfMinPos1 = null;
            OblelorPointD pointOfMinPos2 = null;
            OblelorPointD pointOfMinPos3 = null;
            OblelorPointD pointOfMinPos4 = null;
            OblelorPointD pointOfMaxPos1 = null;
            OblelorPointD pointOfMaxPos2 = null;
            OblelorPointD pointOfMaxPos3 = null;
            OblelorPointD pointOfMaxPos4 = null;

            // Mark counts are summed as in addOrderWithCam3. A step whose views hold no marks
            // appends nothing.
            int count = 0;
            if (mark1 != null)
            {
                pointOfGoalPos1 = new OblelorPointD(mark1.AveX + this.Offset.X, mark1.AveY + this.Offset.Y);
                pointOfMinPos1 = new OblelorPointD(mark1.MinX + this.Offset.X, mark1.MinY + this.Offset.Y);
                pointOfMaxPos1 = new OblelorPointD(mark1.MaxX + this.Offset.X, mark1.MaxY + this.Offset.Y);
                count += mark1.Count;
            }

            if (mark2 != null)
            {
                pointOfGoalPos2 = new OblelorPointD(mark2.AveX + this.Offset.X, mark2.AveY + this.Offset.Y);
                pointOfMinPos2 = new OblelorPointD(mark2.MinX + this.Offset.X, mark2.MinY + this.Offset.Y);
                pointOfMaxPos2 = new OblelorPointD(mark2.MaxX + this.Offset.X, mark2.MaxY + this.Offset.Y);
                count += mark2.Count;
            }

            if (mark3 != null)
            {
                pointOfGoalPos3 = new OblelorPointD(mark3.AveX + this.Offset.X, mark3.AveY + this.Offset.Y);
                pointOfMinPos3 = new OblelorPointD(mark3.MinX + this.Offset.X, mark3.MinY + this.Offset.Y);
                pointOfMaxPos3 = new OblelorPointD(mark3.MaxX + this.Offset.X, mark3.MaxY + this.Offset.Y);
                count += mark3.Count;
            }

            if (mark4 != null)
            {
                pointOfGoalPos4 = new OblelorPointD(mark4.AveX + this.Offset.X, mark4.AveY + this.Offset.Y);
                pointOfMinPos4 = new OblelorPointD(mark4.MinX + this.Offset.X, mark4.MinY + this.Offset.Y);
                pointOfMaxPos4 = new OblelorPointD(mark4.MaxX + this.Offset.X, mark4.MaxY + this.Offset.Y);
                count += mark4.Count;
            }

            // Returning here before the range checks means all-empty steps never throw, even when
            // their placeholder Y lies outside the camera range.
            if (count == 0)
                return;

            // Goal Ys must lie between A1's and A4's origin Y. The checks come before any append,
            // so a throw records nothing for this step.
            if (pointOfGoalPos1 != null && (pointOfGoalPos1.Y < A1Origin.Y || A4Origin.Y < pointOfGoalPos1.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos1.X + ", " + pointOfGoalPos1.Y + ") is out of Range");
            }

            if (pointOfGoalPos2 != null && (pointOfGoalPos2.Y < A1Origin.Y || A4Origin.Y < pointOfGoalPos2.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos2.X + ", " + pointOfGoalPos2.Y + ") is out of Range");
            }

            if (pointOfGoalPos3 != null && (pointOfGoalPos3.Y < A1Origin.Y || A4Origin.Y < pointOfGoalPos3.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos3.X + ", " + pointOfGoalPos3.Y + ") is out of Range");
            }

            if (pointOfGoalPos4 != null && (pointOfGoalPos4.Y < A1Origin.Y || A4Origin.Y < pointOfGoalPos4.Y))
            {
                throw new Exception("Mark Position Y(" + pointOfGoalPos4.X + ", " + pointOfGoalPos4.Y + ") is out of Range");
            }

            //Y-Measure
            if ((pointOfGoalPos1 != null
                    && (!a1Measured || A1CurPosition.Y < pointOfMinPos1.Y || pointOfMaxPos1.Y < A1CurPosition.Y))
                || (pointOfGoalPos2 != null
                    && (!a2Measured || A2CurPosition.Y < pointOfMinPos2.Y || pointOfMaxPos2.Y < A2CurPosition.Y))
                || (pointOfGoalPos3 != null
                    && (!a3Measured || A3CurPosition.Y < pointOfMinPos3.Y || pointOfMaxPos3.Y < A3CurPosition.Y))
                || (pointOfGoalPos4 != null
                    && (!a4Measured || A4CurPosition.Y < pointOfMinPos4.Y || pointOfMaxPos4.Y < A4CurPosition.Y)))
            {
                // Same trigger for a Y move as the three-camera version. Here the cameras are
                // handled in the order A1, A4, A2, A3, because idle A2 and A3 are placed relative
                // to A1's and A4's new positions.
                if (pointOfGoalPos1 != null)
                {
                    if (a1Measured == false || A1CurPosition.Y < pointOfMinPos1.Y || pointOfMaxPos1.Y < A1CurPosition.Y)
                    {
                        // Unlike the three-camera version, the move pair sits directly at the goal
                        // Y, AveY + Offset.Y, rather than at the midpoint of MinY and MaxY.
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, pointOfGoalPos1.Y));
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X - CsMeasurePitch, pointOfGoalPos1.Y));
                        A1CurPosition.Y = pointOfGoalPos1.Y;
                        a1Measured = true;
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A1 is always parked at A1Origin.Y during a Y move, and its flag
                    // clears, so its next use triggers a fresh move.
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1Origin.Y));
                    A1CurPosition.Y = A1Origin.Y;
                    a1Measured = false;
                }

                // A4 goes second because the idle position of A3 below is derived from A4's
                // current Y.
                if (pointOfGoalPos4 != null)
                {
                    if (a4Measured == false || A4CurPosition.Y < pointOfMinPos4.Y || pointOfMaxPos4.Y < A4CurPosition.Y)
                    {
                        A4Info.Add(new CameraViewInfo(mark4.ViewRowNo, mark4.ViewColNo, A4Origin.X, pointOfGoalPos4.Y));
                        A4Info.Add(new CameraViewInfo(mark4.ViewRowNo, mark4.ViewColNo, A4Origin.X - CsMeasurePitch, pointOfGoalPos4.Y));
                        A4CurPosition.Y = pointOfGoalPos4.Y;
                        a4Measured = true;
                    }
                    else
                    {
                        A4Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y));
                        A4Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A4 is always parked at A4Origin.Y, mirroring the A1 rule.
                    A4Info.Add(new CameraViewInfo(-1, -1, 0, A4Origin.Y));
                    A4Info.Add(new CameraViewInfo(-1, -1, 0, A4Origin.Y));
                    A4CurPosition.Y = A4Origin.Y;
                    a4Measured = false;
                }


                // A2 moves only when its view's Y range does not already contain its current Y, or
                // when it has not measured yet.
                if (pointOfGoalPos2 != null)
                {
                    if (a2Measured == false || A2CurPosition.Y < pointOfMinPos2.Y || pointOfMaxPos2.Y < A2CurPosition.Y)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, pointOfGoalPos2.Y));
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X - CsMeasurePitch, pointOfGoalPos2.Y));
                        A2CurPosition.Y = pointOfGoalPos2.Y;
                        a2Measured = true;
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A2 idles one CameraPitch above A1's current Y; with A1 at 100 and
                    // CameraPitch 80, it goes to 180. This holds even when A1 was just parked at
                    // its origin.
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y + CameraPitch));
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y + CameraPitch));
                    A2CurPosition.Y = A1CurPosition.Y + CameraPitch;
                    a2Measured = false;
                }


                // A3 is handled last among the cameras with views, using the same move-or-stay
                // test as the others.
                if (pointOfGoalPos3 != null)
                {
                    if (a3Measured == false || A3CurPosition.Y < pointOfMinPos3.Y || pointOfMaxPos3.Y < A3CurPosition.Y)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, pointOfGoalPos3.Y));
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X - CsMeasurePitch, pointOfGoalPos3.Y));
                        A3CurPosition.Y = pointOfGoalPos3.Y;
                        a3Measured = true;
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }
                }
                else
                {
                    // Unused A3 idles one CameraPitch below A4's current Y: with A4 at 400 and
                    // CameraPitch 80, it goes to 320.
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y - CameraPitch));
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y - CameraPitch));
                    A3CurPosition.Y = A4CurPosition.Y - CameraPitch;
                    a3Measured = false;
                }
            }
            else if (MeasureScaleOrigin == true)
            {
                // As in the three-camera version, the first step with no Y move gets a single
                // entry per camera when MeasureScaleOrigin is set, with all four lists filled.
                if (A1Info.Count == 0)
                {
                    if (pointOfGoalPos1 != null)
                    {
                        A1Info.Add(new CameraViewInfo(mark1.ViewRowNo, mark1.ViewColNo, A1Origin.X, pointOfGoalPos1.Y));
                    }
                    else
                    {
                        A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                    }

                    if (pointOfGoalPos2 != null)
                    {
                        A2Info.Add(new CameraViewInfo(mark2.ViewRowNo, mark2.ViewColNo, A2Origin.X, pointOfGoalPos2.Y));
                    }
                    else
                    {
                        A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                    }

                    if (pointOfGoalPos3 != null)
                    {
                        A3Info.Add(new CameraViewInfo(mark3.ViewRowNo, mark3.ViewColNo, A3Origin.X, pointOfGoalPos3.Y));
                    }
                    else
                    {
                        A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                    }

                    if (pointOfGoalPos4 != null)
                    {
                        A4Info.Add(new CameraViewInfo(mark4.ViewRowNo, mark4.ViewColNo, A4Origin.X, pointOfGoalPos4.Y));
                    }
                    else
                    {
                        A4Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y));
                    }
                }
            }

            // Only views that hold marks take part in X grouping. A null or empty view yields idle
            // entries for that camera in every window.
            List<OblelorPointD> pointList = new List<OblelorPointD>();
            if (pointOfGoalPos1 != null && 0 < mark1.Count)
            {
                pointList.Add(pointOfGoalPos1);
            }

            if (pointOfGoalPos2 != null && 0 < mark2.Count)
            {
                pointList.Add(pointOfGoalPos2);
            }

            if (pointOfGoalPos3 != null && 0 < mark3.Count)
            {
                pointList.Add(pointOfGoalPos3);
            }

            if (pointOfGoalPos4 != null && 0 < mark4.Count)
            {
                pointList.Add(pointOfGoalPos4);
            }

            // Highest X first. Differences under 0.001 truncate to 0 and compare equal.
            pointList.Sort(
                   delegate(OblelorPointD p1, OblelorPointD p2)
                   {
                       return (int)((p2.X - p1.X) * 1000.0);
                   });

            // Same greedy X windows as the three-camera version. Each window appends one entry to
            // each of the four lists, so A4Info stays aligned with the others.
            for (int t = 0; t < pointList.Count; )
            {
                double xMinLimit, xMaxLimit;
                if (pointList[t].Equals(pointOfGoalPos1))
                {
                    xMinLimit = pointOfMinPos1.X;
                    xMaxLimit = pointOfMaxPos1.X;
                }
                else if (pointList[t].Equals(pointOfGoalPos2))
                {
                    xMinLimit = pointOfMinPos2.X;
                    xMaxLimit = pointOfMaxPos2.X;
                }
                else if (pointList[t].Equals(pointOfGoalPos3))
                {
                    xMinLimit = pointOfMinPos3.X;
                    xMaxLimit = pointOfMaxPos3.X;
                }
                else
                {
                    xMinLimit = pointOfMinPos4.X;
                    xMaxLimit = pointOfMaxPos4.X;
                }

                // The window grows while the combined MinX to MaxX span stays within
                // MeasureRangeX. The first point that would exceed it opens the next window.
                int i = t + 1;
                for (; i < pointList.Count; i++)
                {
                    double x1, x2;
                    if (pointList[i].Equals(pointOfGoalPos1))
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos1.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos1.X);
                    }
                    else if (pointList[i].Equals(pointOfGoalPos2))
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos2.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos2.X);
                    }
                    else if (pointList[i].Equals(pointOfGoalPos3))
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos3.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos3.X);
                    }
                    else
                    {
                        x1 = Math.Min(xMinLimit, pointOfMinPos4.X);
                        x2 = Math.Max(xMaxLimit, pointOfMaxPos4.X);
                    }

                    if (MeasureRangeX < x2 - x1)
                        break;

                    xMinLimit = x1;
                    xMaxLimit = x2;
                }

                // Marks which cameras own a point inside the window. Each camera can own at most
                // one point and so appears in one window at most.
                bool existA1 = false, existA2 = false, existA3 = false, existA4 = false;
                for (int j = t; j < i; j++)
                {
                    if (pointList[j].Equals(pointOfGoalPos1))
                    {
                        existA1 = true;
                    }
                    else if (pointList[j].Equals(pointOfGoalPos2))
                    {
                        existA2 = true;
                    }
                    else if (pointList[j].Equals(pointOfGoalPos3))
                    {
                        existA3 = true;
                    }
                    else
                    {
                        existA4 = true;
                    }
                }

                // The camera's view is appended and updated in place with the window's X centre
                // and the camera's current Y. Cameras without a point get an idle entry.
                if (existA1)
                {
                    A1Info.Add(mark1);
                    A1Info[A1Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A1Info[A1Info.Count - 1].AveY = A1CurPosition.Y;
                }
                else
                {
                    A1Info.Add(new CameraViewInfo(-1, -1, 0, A1CurPosition.Y));
                }


                if (existA2)
                {
                    A2Info.Add(mark2);
                    A2Info[A2Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A2Info[A2Info.Count - 1].AveY = A2CurPosition.Y;
                }
                else
                {
                    A2Info.Add(new CameraViewInfo(-1, -1, 0, A2CurPosition.Y));
                }


                if (existA3)
                {
                    A3Info.Add(mark3);
                    A3Info[A3Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A3Info[A3Info.Count - 1].AveY = A3CurPosition.Y;
                }
                else
                {
                    A3Info.Add(new CameraViewInfo(-1, -1, 0, A3CurPosition.Y));
                }


                if (existA4)
                {
                    A4Info.Add(mark4);
                    A4Info[A4Info.Count - 1].AveX = (xMinLimit + xMaxLimit) / 2.0;
                    A4Info[A4Info.Count - 1].AveY = A4CurPosition.Y;
                }
                else
                {
                    A4Info.Add(new CameraViewInfo(-1, -1, 0, A4CurPosition.Y));
                }

                // Moves to the first point not yet placed. The loop ends once every point belongs
                // to a window.
                t = i;
            }
        }

        #region Methods Of select cam
        /// <summary>
        /// Select Cam by y Coordinates in 1 row with 3 cams
        /// </summary>
        /// <param name="y">To Measure Mark Y position</param>
        /// <returns>No. of Camera</returns>
        private int select1CamFrom3Cam(double y)
        {
            // Boundaries are the midpoints between neighbouring origin Ys. With origins 100, 200
            // and 300, a Y of 160 is not below 150 but is below 250, so camera index 1, A2, is
            // returned. A Y exactly on a midpoint goes to the higher camera.
            if (y < (A1Origin.Y + A2Origin.Y) / 2.0)
                return 0;
            else if (y < (A2Origin.Y + A3Origin.Y) / 2.0)
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// Select Cam  by y1, y2 Coordinates in 1 row with 3 cams
        /// </summary>
        /// <param name="y1">1st  Mark Y position</param>
        /// <param name="y2">2nd Mark Y position</param>
        /// <returns>No. of Camera</returns>
        private int select2CamFrom3Cam(double y1, double y2)
        {
            // Scores each camera pair by the larger of the two Y moves needed: A1–A2, A1–A3 and
            // A2–A3. With origins 100, 200, 300 and CameraPitch 100, marks at 150 and 260 score
            // max(50, 60) = 60 for A1–A2 and max(50, 40) = 50 for A2–A3. A1–A3 is excluded here,
            // so the result is 2.
            double[] move = new double[3];
            move[0] = Math.Abs(y1 - A1Origin.Y);
            move[1] = Math.Abs(y1 - A2Origin.Y);
            move[2] = Math.Abs(y1 - A3Origin.Y);

            double[] move2 = new double[3];
            move2[0] = Math.Abs(y2 - A1Origin.Y);
            move2[1] = Math.Abs(y2 - A2Origin.Y);
            move2[2] = Math.Abs(y2 - A3Origin.Y);

            double[] res = new double[3];

            res[0] = Math.Max(move[0], move2[1]);

            // A1–A3 is allowed only when the marks are at least two CameraPitch apart, which
            // leaves room for idle A2 between them. Otherwise its score becomes 1000 so it cannot
            // win against any realistic move.
            if (y2 - y1 < CameraPitch * 2.0)
            {
                res[1] = 1000.0;
            }
            else
            {
                res[1] = Math.Max(move[0], move2[2]);
            }

            res[2] = Math.Max(move[1], move2[2]);

            // Ties go to the lower result: equal scores prefer A1–A2 over A1–A3, and A1–A3 over
            // A2–A3.
            if (res[0] <= res[1] && res[0] <= res[2])
                return 0;
            else if (res[1] <= res[0] && res[1] <= res[2])
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// Select Cam by y Coordinates in 1 row with 4 cams
        /// </summary>
        /// <param name="y">To Measure Mark Y position</param>
        /// <returns>No. of Camera</returns>
        private int select1CamFrom4Cam(double y)
        {
            // Same midpoint rule over four origins. A Y at or above the midpoint of A3 and A4
            // returns 3.
            if (y < (A1Origin.Y + A2Origin.Y) / 2.0)
                return 0;
            else if (y < (A2Origin.Y + A3Origin.Y) / 2.0)
                return 1;
            else if (y < (A3Origin.Y + A4Origin.Y) / 2.0)
                return 2;
            else
                return 3;
        }

        /// <summary>
        /// Select Cam  by y1, y2 Coordinates in 1 row with 4 cams
        /// </summary>
        /// <param name="y1">1st  Mark Y position</param>
        /// <param name="y2">2nd Mark Y position</param>
        /// <returns>No. of Camera</returns>
        private int select2CamFrom4Cam(double y1, double y2)
        {
            // Scores each pair by the sum of both Y moves, but admits a pair only when the marks
            // are at least CameraPitch apart for each camera step between the two cameras. For
            // example, A1–A4 needs three CameraPitch. If the gap is below one CameraPitch, no pair
            // is admitted and reading res[0] from the empty list throws
            // ArgumentOutOfRangeException.
            List<double> res = new List<double>();

            double sum12 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A2Origin.Y);
            if (CameraPitch <= y2 - y1)
            {
                res.Add(sum12);
            }

            double sum13 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A3Origin.Y);
            if (CameraPitch * 2.0 <= y2 - y1)
            {
                res.Add(sum13);
            }

            double sum14 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A4Origin.Y);
            if (CameraPitch * 3.0 <= y2 - y1)
            {
                res.Add(sum14);
            }

            double sum23 = Math.Abs(y1 - A2Origin.Y) + Math.Abs(y2 - A3Origin.Y);
            if (CameraPitch <= y2 - y1)
            {
                res.Add(sum23);
            }

            double sum24 = Math.Abs(y1 - A2Origin.Y) + Math.Abs(y2 - A4Origin.Y);
            if (CameraPitch * 2.0 <= y2 - y1)
            {
                res.Add(sum24);
            }

            double sum34 = Math.Abs(y1 - A3Origin.Y) + Math.Abs(y2 - A4Origin.Y);
            if (CameraPitch <= y2 - y1)
            {
                res.Add(sum34);
            }

            // Sorts the admitted sums ascending. The comparer truncates scaled differences to int,
            // so sums less than 0.001 apart compare equal.
            res.Sort(delegate(double d1, double d2) { return (int)((d1 - d2) * 1000.0); });

            // The smallest sum is matched against the pairs in fixed order, so equal sums go to
            // the earlier pair. With origins 100 to 400, CameraPitch 80 and marks at 150 and 330,
            // A1–A3 and A2–A3 both sum to 80, and 1 is returned for A1–A3.
            if (res[0].Equals(sum12))
            {
                return 0;
            }
            else if (res[0].Equals(sum13))
            {
                return 1;
            }
            else if (res[0].Equals(sum14))
            {
                return 2;
            }
            else if (res[0].Equals(sum23))
            {
                return 3;
            }
            else if (res[0].Equals(sum24))
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }

        /// <summary>
        /// Select Cam  by y1, y2, y3 Coordinates in 1 row with 4 cams
        /// </summary>
        /// <param name="y1">1st  Mark Y position</param>
        /// <param name="y2">2nd Mark Y position</param>
        /// <param name="y3">3rd Mark Y position</param>
        /// <returns>No. of Camera</returns>
        private int select3CamFrom4Cam(double y1, double y2, double y3)
        {
            // Scores each camera triple by the sum of its three Y moves, admitting only triples
            // whose spacing leaves room for the idle camera. The results map 0 to 3 onto the
            // triples A1–A2–A3, A1–A2–A4, A1–A3–A4 and A2–A3–A4.
            List<double> res = new List<double>();

            double sum123 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A2Origin.Y) + Math.Abs(y3 - A3Origin.Y);
            // Idle A4 must have at least CameraPitch above the third mark, and the marks must be
            // at least CameraPitch apart. With origins 100 to 400 and CameraPitch 80, marks at
            // 110, 200 and 290 are admitted with a sum of 10 + 0 + 10 = 20.
            if ((CameraPitch <= y2 - y1) && (CameraPitch <= y3 - y2) && (CameraPitch <= A4Origin.Y - y3))
            {
                res.Add(sum123);
            }

            double sum124 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A2Origin.Y) + Math.Abs(y3 - A4Origin.Y);
            // Idle A3 sits between the second and third marks, so that gap must be at least two
            // CameraPitch while the first gap needs one.
            if (CameraPitch <= y2 - y1 && CameraPitch * 2.0 <= y3 - y2)
            {
                res.Add(sum124);
            }

            double sum134 = Math.Abs(y1 - A1Origin.Y) + Math.Abs(y2 - A3Origin.Y) + Math.Abs(y3 - A4Origin.Y);
            // Idle A2 sits between the first and second marks, so that gap must be at least two
            // CameraPitch.
            if (CameraPitch * 2.0 <= y2 - y1 && CameraPitch <= y3 - y2)
            {
                res.Add(sum134);
            }

            double sum234 = Math.Abs(y1 - A2Origin.Y) + Math.Abs(y2 - A3Origin.Y) + Math.Abs(y3 - A4Origin.Y);
            // Idle A1 needs at least CameraPitch below the first mark, measured from A1's origin
            // Y, and the marks must be at least CameraPitch apart.
            if (CameraPitch <= y1 - A1Origin.Y && CameraPitch <= y2 - y1 && CameraPitch <= y3 - y2)
            {
                res.Add(sum234);
            }

            // Ascending sort with the same 0.001 truncation. If no triple is admitted, the list is
            // empty and reading res[0] throws ArgumentOutOfRangeException.
            res.Sort(delegate(double d1, double d2) { return (int)((d1 - d2) * 1000.0); });

            // Equal sums go to the earliest triple in the fixed order. Any sum that matches none
            // of the first three returns 3.
            if (res[0].Equals(sum123))
            {
                return 0;
            }
            else if (res[0].Equals(sum124))
            {
                return 1;
            }
            else if (res[0].Equals(sum134))
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }
        #endregion
        #endregion
    }
}
