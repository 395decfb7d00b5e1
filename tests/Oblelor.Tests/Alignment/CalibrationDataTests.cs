/*
 * Checks the calibration objects against hand-worked numbers. It covers the correction grid
 * (AlignCoordinates), which interpolates node offsets, keeps its correction through a pitch change
 * and a rotation, and reads back what it saves. It also covers the camera scale that turns a
 * camera reading into a stage position, the plot grid, the scale-factor tables, the
 * measured-result CSV readers, the per-head offset fit and the camera tilt taken from two marks.
 * Each file test saves into, or writes by hand into, the temp folder that the TempDirTests base
 * gives as dir. It then loads that file into a fresh object, so a pass shows the file format
 * carries the values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.Alignment;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.Alignment
{
    /// <summary>Calibration data files and the corrections made from them</summary>
    public class CalibrationDataTests : TempDirTests
    {
        /// <summary>
        /// Builds a mark reading at (x, y) with the remaining arguments fixed, so only the position
        /// changes from test to test.
        /// </summary>
        private static MarkResult at(double x, double y)
        {
            return new MarkResult(x, y, 1, 0, 1, MarkResult.AlignType.PatternMatching);
        }

        [Fact]
        public void AlignCoordinates_CorrectsBetweenGridNodesAndReloads()
        {
            AlignCoordinates coord = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
            // nodes [40, 2] and [40, 3] are at Y = 53.25 + 40 * 4.5 = 233.25, X = 45 + 2 * 18 and 45 + 3 * 18
            coord.Offset[40, 2] = new OblelorPointD(0.010, 0.0);
            coord.Offset[40, 3] = new OblelorPointD(0.020, 0.0);
            // The mark is on row 40 and midway between X = 81 and X = 99, so it takes the mean of
            // the two node offsets, 0.015, giving 90 + 0.015 = 90.015.
            MarkResult p = coord.Calibrate(at(90.0, 233.25));
            Assert.Equal(90.015, p.X, 6);
            // Y = 100 is near row (100 - 53.25) / 4.5 ≈ 10.4, outside the rows this channel holds,
            // so Calibrate must throw; Assert.Throws needs exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => coord.Calibrate(at(90.0, 100.0)));

            string file = Path.Combine(dir, "coord.txt");
            coord.Save(file);
            AlignCoordinates back = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
            back.Load(file);
            // After the save and load, the grid is compared to four decimal places instead of six.
            Assert.Equal(90.015, back.Calibrate(at(90.0, 233.25)).X, 4);
        }

        [Fact]
        public void AlignCoordinates_ChangePitchKeepsTheCorrectionOfAChannel()
        {
            // channel 1 holds rows 32..91 only; every node gets a linear field (a scale error) of its nominal position
            AlignCoordinates coord = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
            // Only rows inside RowRange get offsets. The X offset is 0.001 times the node's X
            // distance from the origin and the Y offset is -0.002 times its Y distance, so the
            // field is linear in node position.
            for (int y = coord.RowRange.Min; y <= coord.RowRange.Max; y++)
                for (int x = 0; x < coord.Offset.GetLength(1); x++)
                    coord.Offset[y, x] = new OblelorPointD(0.001 * x * 18.0, -0.002 * y * 4.5);
            MarkResult before = coord.Calibrate(at(200.3, 300.7));

            // Both pitches halve, 18 to 9 and 4.5 to 2.25, so each old cell becomes four. Because
            // the field is linear, the mark at (200.3, 300.7) must come out the same to six
            // places.
            coord.ChangePitch(9.0, 2.25);
            MarkResult after = coord.Calibrate(at(200.3, 300.7));
            Assert.Equal(before.X, after.X, 6);
            Assert.Equal(before.Y, after.Y, 6);
        }

        [Fact]
        public void AlignCoordinates_RotatedGridTurnsTheMarkAboutTheOrigin()
        {
            // with zero offsets the cell corners are the grid turned by 0.1 rad about the origin, and so is a mark mid-cell
            AlignCoordinates coord = new AlignCoordinates(AlignMachineType.DXP3512, 1, 125.0);
            // Rotation is in radians; the expected values turn the mark's distance from the origin
            // (45, 53.25) by 0.1 rad with the usual 2-D rotation.
            coord.Rotation = 0.1;
            // The mark is mid-cell: 63 = 3.5 * 18 from the X origin and 182.25 = 40.5 * 4.5 from
            // the Y origin.
            double dx = 108.0 - 45.0, dy = 235.5 - 53.25;
            MarkResult p = coord.Calibrate(at(108.0, 235.5));
            Assert.Equal(45.0 + dx * Math.Cos(0.1) - dy * Math.Sin(0.1), p.X, 6);
            Assert.Equal(53.25 + dx * Math.Sin(0.1) + dy * Math.Cos(0.1), p.Y, 6);
        }

        [Fact]
        public void AlignCoordinates_DefaultGridOfEachModel()
        {
            // a mark on a node of the default (zero) grid comes back where it was
            foreach (AlignMachineType type in new[] { AlignMachineType.EXTRA12_DUO_T1, AlignMachineType.EXTRA12_DUO_T2, AlignMachineType.EXTRA10_DUO, AlignMachineType.DXP3900_NOAF })
            {
                AlignCoordinates coord = new AlignCoordinates(type, 1, 125.0);
                // One row past RowRange.Min keeps the mark inside this channel's rows for every
                // model; only Y is checked, and it must come back unchanged with the all-zero
                // grid.
                double y = coord.OriginY + (coord.RowRange.Min + 1) * coord.PitchY;
                Assert.Equal(y, coord.Calibrate(at(coord.OriginX + 36.0, y)).Y, 6);
            }
        }

        [Fact]
        public void CameraScale_CameraOriginFromScaleMarkAndFileMarks()
        {
            CameraScale scale = new CameraScale();
            scale.SetScalePitch(10.0, 100.0);
            scale.SetDefault();
            // Pitch 10 over 100 puts marks at 0, 10, ..., 100, which is eleven marks when both
            // ends are counted.
            Assert.Equal(11, scale.Marks.Count);
            // The skew moves each mark in X by 0.001 times its Y, so mark 10 at Y = 100 lands at X
            // = 0.1.
            scale.SkewMarks(0.001);
            Assert.Equal(0.1, scale.Marks[10].X, 9);

            // the camera moved 95 and sees the nearest scale mark (no. 9 or 10) at -5.2 / +4.8
            scale.SetCameraPosition(2, 95.0, at(0.3, 4.8));
            // Mark 10 at Y = 100 is the one seen at +4.8, so camera 2's origin Y is 100 - 4.8 =
            // 95.2.
            Assert.Equal(100.0 - 4.8, scale.CamOrigin[2].Y, 9);
            MarkResult m = scale.GetMarkPosition(2, 20.0, at(1.0, 2.0));
            // X is traced as the skewed mark's 0.1, minus the 0.3 seen at calibration, plus the
            // reading 1.0, minus the move of 20, which gives -19.2.
            Assert.Equal(0.1 - 0.3 + 1.0 - 20.0, m.X, 9);
            // Y is the camera origin 95.2 plus the reading 2.0, which is 97.2; the move of 20 does
            // not enter Y.
            Assert.Equal(97.2, m.Y, 9);

            string file = Path.Combine(dir, "scale.txt");
            scale.Save(file);
            CameraScale back = new CameraScale();
            back.Load(file);
            Assert.Equal(11, back.Marks.Count);
            // The reloaded scale keeps all eleven marks, with the last one still at Y = 100.
            Assert.Equal(100.0, back.Marks[10].Y, 4);
        }

        [Fact]
        public void PlotPositions_AndFixScale_ReloadWhatTheySave()
        {
            PlotPositions plot = new PlotPositions(AlignMachineType.DXP3512);
            plot.Offset[5, 3] = new OblelorPointD(0.0123, -0.0045);
            string file = Path.Combine(dir, "plot.txt");
            plot.Save(file);
            PlotPositions back = new PlotPositions(AlignMachineType.DXP3512);
            back.Load(file);
            Assert.Equal(-0.0045, back.Offset[5, 3].Y, 6);
            // After the reload the origin Y is 53.25, the same Y origin used by the DXP3512
            // correction grid.
            Assert.Equal(53.25, back.OriginY, 6);

            // GroupNo, Region, FX and FY are parallel lists; index 0 of each describes the same
            // region.
            FixScale fs = new FixScale();
            fs.GroupNo.Add(4);
            // The asserts below on Min.Y = 0.997 and Max.X = 1.002 show the argument order is min
            // X, min Y, max X, max Y.
            fs.Region.Add(new OblelorRegionD(0.998, 0.997, 1.002, 1.003));
            fs.FX.Add(1.0005);
            fs.FY.Add(0.9995);
            file = Path.Combine(dir, "fix.txt");
            fs.Save(file);
            FixScale fb = new FixScale();
            fb.Load(file);
            Assert.Equal(4, fb.GroupNo[0]);
            Assert.Equal(0.997, fb.Region[0].Min.Y, 7);
            Assert.Equal(1.002, fb.Region[0].Max.X, 7);
            Assert.Equal(0.9995, fb.FY[0], 7);
        }

        [Fact]
        public void FixScale_RegionKeepsItsFactorBesideRanges()
        {
            string file = Path.Combine(dir, "fix.txt");
            // Each ScaleRange line gives two bounds and then that range's factor. The ScaleRegion
            // line gives group 2, four bounds and then the X and Y factors.
            File.WriteAllLines(file, new[]
            {
                "ScaleRangeX = 0.99, 1.0, 0.995", "ScaleRangeX = 1.0, 1.01, 1.005",
                "ScaleRangeY = 0.99, 1.0, 0.995", "ScaleRangeY = 1.0, 1.01, 1.005",
                "ScaleRegion = 2, 0.999, 1.001, 0.999, 1.001, 1.0002, 0.9998",
            });
            FixScale fs = new FixScale();
            fs.Load(file);
            // The region's factors come from the last two fields of the ScaleRegion line and sit
            // at index 0 of FX and FY.
            Assert.Equal(1.0002, fs.FX[0], 7);
            Assert.Equal(0.9998, fs.FY[0], 7);
            // the second range keeps its own factor
            Assert.Equal(1.005, fs.FX[1], 7);
        }

        [Fact]
        public void AlignAdjustResult_AndMeasurementResult_ReadMeasuredFiles()
        {
            string file = Path.Combine(dir, "adjust.csv");
            File.WriteAllLines(file, new[]
            {
                "ROW, COL, DX, DY, PX, PY, RX, RY, AX, AY",
                "0, 0, 1.0, 2.0, 1.1, 2.1, 1.2, 2.2, 0, 0",
                "1, 2, 3.0, 4.0, 3.1, 4.1, 3.2, 4.2, 0, 0",
            });
            AlignAdjustResult adj = new AlignAdjustResult();
            adj.Load(file);
            // The grid size is the largest ROW and COL plus one: rows 0 to 1 and columns 0 to 2
            // give 2 x 3.
            Assert.Equal(2, adj.RowCount);
            Assert.Equal(3, adj.ColCount);
            Assert.Equal(64.2, adj.Ring[1, 2].Y, 9);
            // A cell that no line names, such as [1, 0], stays null instead of becoming zero.
            Assert.Null(adj.Data[1, 0]);

            // points listed out of order come back as a [row, column] grid
            file = Path.Combine(dir, "measure.csv");
            List<string> lines = new List<string> { "No, DX, DY, RX, RY, EX, EY" };
            int[] order = { 4, 0, 5, 2, 1, 3 };
            foreach (int k in order)
            {
                // Point k sits at row k / 3 and column k % 3. So k = 5 is [1, 2], with DX 100 and
                // DY 20 and a reading of (100.01, 19.98).
                int r = k / 3, c = k % 3;
                lines.Add(k + ", " + (c * 50.0) + ", " + (r * 20.0) + ", " + (c * 50.0 + 0.01) + ", " + (r * 20.0 - 0.02) + ", 0, 0");
            }
            File.WriteAllLines(file, lines);
            MeasurementResult mr = new MeasurementResult();
            mr.Load(file);
            OblelorPointD[,] data = mr.SortedData;
            Assert.Equal(2, data.GetLength(0));
            Assert.Equal(3, data.GetLength(1));
            // [1, 2] holds DX = 2 * 50 = 100 even though point 5 is third in the file.
            // SortedResult[1, 0].Y is RY = 20 - 0.02 = 19.98.
            Assert.Equal(100.0, data[1, 2].X, 6);
            Assert.Equal(19.98, mr.SortedResult[1, 0].Y, 6);
        }

        [Fact]
        public void MeasurementResult_FileWithoutRowHeaderAfterOneWithIt()
        {
            string withR = Path.Combine(dir, "measure_r.csv"), plain = Path.Combine(dir, "measure.csv");
            File.WriteAllLines(withR, new[] { "R, No, DX, DY, RX, RY, EX", "0, 0, 0.0, 0.0, 0.01, 0.02, 0" });
            File.WriteAllLines(plain, new[] { "No, DX, DY, RX, RY, EX, EY", "0, 50.0, 20.0, 50.01, 19.98, 0, 0" });
            MeasurementResult mr = new MeasurementResult();
            // The first file has an extra R column before No. After it, loading the plain file
            // must read DX and RY from that file's own columns.
            mr.Load(withR);
            mr.Load(plain);
            Assert.Equal(50.0, mr.SortedData[0, 0].X, 6);
            Assert.Equal(19.98, mr.SortedResult[0, 0].Y, 6);
        }

        [Fact]
        public void HeadOffset_OutlyingHeadIsLeftOutOfTheFit()
        {
            HeadOffset head = new HeadOffset { HeadNum = 4, HeadPitch = 2, Limit = 0.01 };
            List<OblelorPointD> gaps = new List<OblelorPointD>();
            // The loop writes two gap samples per head, matching HeadPitch 2, listed head by head:
            // 4 x 2 = 8 in all.
            for (int h = 0; h < 4; h++)
                for (int i = 0; i < 2; i++)
                    gaps.Add(new OblelorPointD(h == 2 ? 1.05 : 1.0 + 0.001 * h, 0.5));
            head.Calcurate(gaps);
            // There is one fitted offset per head, whatever the number of samples.
            Assert.Equal(4, head.Offset.Length);
            Assert.True(head.OffsetErrorX[2]);
            Assert.False(head.OffsetErrorX[0]);
        }

        [Fact]
        public void HeadOffset_AllHeadsWithinTheLimitSpreadOverOne()
        {
            // gaps 0.6, -0.6, 0.6, -0.6 fit a line with offsets 0.24, -0.72, 0.72, -0.24: all within
            // the limit of 1, so no head is left out of the fit
            HeadOffset head = new HeadOffset { HeadNum = 4, HeadPitch = 1 };
            head.Calcurate(new[] { new OblelorPointD(0.6, 0.1), new OblelorPointD(-0.6, 0.1), new OblelorPointD(0.6, 0.1), new OblelorPointD(-0.6, 0.1) });
            // Limit is left at its default here, and with HeadPitch 1 each gap is one head. The
            // largest offsets, ±0.72, are the ones nearest the limit.
            Assert.Equal(-0.72, head.Offset[1].X, 9);
            Assert.Equal(0.72, head.Offset[2].X, 9);
            Assert.DoesNotContain(true, head.OffsetErrorX);
        }

        [Fact]
        public void CameraSight_TiltFromTwoMarksIsTakenOut()
        {
            CameraSight sight = new CameraSight();
            double th = 0.002;
            // The second mark is one unit along a line tilted by th, matching the step of 1, so
            // the slope found is th itself.
            sight.createSlope(new OblelorPointD(0, 0), new OblelorPointD(Math.Cos(th), Math.Sin(th)), 1.0, 1.0, false);
            Assert.Equal(th, sight.Th, 9);
            // A reading two units along the tilted line comes back on the X axis at (2, 0), so
            // correct turns readings back by Th.
            MarkResult c = sight.correct(at(2 * Math.Cos(th), 2 * Math.Sin(th)));
            Assert.Equal(2.0, c.X, 9);
            Assert.Equal(0.0, c.Y, 9);
            // A pair lying along Y instead of along X is rejected with an Exception.
            Assert.Throws<Exception>(() => sight.createSlope(new OblelorPointD(0, 0), new OblelorPointD(0, 1), 1.0, 1.0, false));
        }

        [Fact]
        public void CameraSight_TiltFromAStageStepOtherThanOne()
        {
            // one mark read before and after a stage step of 2 along X; with no scale pitch (CsPitch 0)
            // the pair takes the second formula
            CameraSight sight = new CameraSight();
            double th = 0.002;
            // The second reading is two units along the tilted line, matching the step of 2, so
            // the slope found is still th.
            sight.createSlope(new OblelorPointD(0, 0), new OblelorPointD(2 * Math.Cos(th), 2 * Math.Sin(th)), 2.0, 0.0, false);
            Assert.Equal(th, sight.Th, 9);
        }
    }
}
