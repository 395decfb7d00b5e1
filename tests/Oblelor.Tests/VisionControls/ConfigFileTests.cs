/*
 * Round-trip tests for the configuration file classes. Each test writes a small text file in a
 * temporary directory and loads it. For most classes the test then saves that file and loads the
 * saved copy, so the asserted values must pass through both the hand-written format and the one
 * Save produces. FocusLog and OnTheFlyShift are only loaded, and their tests check values computed
 * from the file: shifted depth columns and interpolated shifts.
 */
using System.IO;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    public class ConfigFileTests
    {
        /// <summary>
        /// Saves to path, then loads that file into a fresh T made by its parameterless
        /// constructor; a field survives only if Save writes it and Load reads it back.
        /// </summary>
        private static T reload<T>(T saved, string path) where T : ConfigFile, new()
        {
            saved.Save(path);
            T loaded = new T();
            loaded.Load(path);
            return loaded;
        }

        [Fact]
        public void ConfigFiles_LoadWhatTheySave()
        {
            using (TempDir dir = new TempDir())
            {
                MeasureConfig mc = new MeasureConfig();
                // Both loads get the same separators (space, equals, comma, tab), so the saved
                // file must split correctly on the characters the input was read with.
                mc.Load(TestImages.FileConfig(dir.File("in.cfg"), dir.File("board.png"), 640, 480, 0.005), new[] { ' ', '=', ',', '\t' });
                mc.Save(dir.File("out.cfg"));
                MeasureConfig mc2 = new MeasureConfig();
                mc2.Load(dir.File("out.cfg"), new[] { ' ', '=', ',', '\t' });
                Assert.Equal(1, mc2.Common.ChannelCount);
                Assert.Equal(0.005, mc2.Common.Resolution);
                Assert.Equal("FILE", mc2.Acquisition[0].InputSelect);
                Assert.Equal(dir.File("board.png"), mc2.Acquisition[0].ImageFile);
                Assert.Equal(640, mc2.Acquisition[0].ImageSize.Width);
                Assert.Equal(100, mc2.Calibration[0].UncalibratedPointX[1]);

                CameraOrigin org = new CameraOrigin();
                // ROTATE_CENTER takes x, y, and CAMERA_ORG takes an index then x, y, so the second
                // line fills org[1] with (10.5, 20.25).
                File.WriteAllText(dir.File("org0.txt"), "ROTATE_CENTER = 1.5, -2.25\nCAMERA_ORG = 1, 10.5, 20.25\n");
                org.Load(dir.File("org0.txt"));
                CameraOrigin org2 = reload(org, dir.File("org.txt"));
                Assert.Equal(-2.25, org2.RotateCenter.Y);
                Assert.Equal(20.25, org2[1].Y);

                CameraPositionCheckLS pos = new CameraPositionCheckLS();
                // After the Limit line, a bare line of index, x, y fills CamPosition[3] with
                // (100.5, -7.5).
                File.WriteAllText(dir.File("pos0.txt"), "Limit = 0.5, 0.25\n3, 100.5, -7.5\n");
                pos.Load(dir.File("pos0.txt"));
                CameraPositionCheckLS pos2 = reload(pos, dir.File("pos.txt"));
                Assert.Equal(0.25, pos2.CamPositionLimit.Y);
                Assert.Equal(-7.5, pos2.CamPosition[3].Y);

                CaptureOffsetLS cap = new CaptureOffsetLS();
                // Two indices, then the X and Y offsets: this line sets OffsetX[5, 4] = 12 and
                // OffsetY[5, 4] = -3.
                File.WriteAllText(dir.File("cap0.txt"), "5, 4, 12, -3\n");
                cap.Load(dir.File("cap0.txt"));
                CaptureOffsetLS cap2 = reload(cap, dir.File("cap.txt"));
                Assert.Equal(12, cap2.OffsetX[5, 4]);
                Assert.Equal(-3, cap2.OffsetY[5, 4]);

                HpmOffsetLS hpm = new HpmOffsetLS();
                File.WriteAllText(dir.File("hpm0.txt"), "2, 3.25, -4\n");
                hpm.Load(dir.File("hpm0.txt"));
                HpmOffsetLS hpm2 = reload(hpm, dir.File("hpm.txt"));
                Assert.Equal(3.25, hpm2.HpmOffset[2].X);
                Assert.Equal(-4, hpm2.HpmOffset[2].Y);

                SharpnessConfig sh = new SharpnessConfig();
                // One line gives one entry in each array: its first value lands in H and its last
                // in Zoffset.
                File.WriteAllText(dir.File("sh0.txt"), "1, 10.5, 20, 0.125\n");
                sh.Load(dir.File("sh0.txt"));
                SharpnessConfig sh2 = reload(sh, dir.File("sh.txt"));
                Assert.Equal(new[] { 1.0 }, sh2.H);
                Assert.Equal(new[] { 0.125 }, sh2.Zoffset);
            }
        }

        [Fact]
        public void MeasureConfig_KeepsTheBoardAndPortCamera_AndSavesAChannelWithoutCalibrationPoints()
        {
            using (TempDir dir = new TempDir())
            {
                // a two-camera config, camera 0 by board and port, camera 1 by frame grabber name;
                // neither has calibration points yet
                File.WriteAllLines(dir.File("in.cfg"), new[]
                {
                    "ChannelCount = 2",
                    "VideoFormat = \"Generic GigEVision (Mono)\"",
                    "InputSelect = 0, CAMERA", "CameraPort = 0, 1, 0",
                    "InputSelect = 1, CAMERA", "CameraPort = 1, \"GigE Vision: Basler acA2500-14gm\", \"Basler 8-bit\", 127.0.0.1",
                });
                MeasureConfig mc = new MeasureConfig();
                mc.Load(dir.File("in.cfg"), new[] { ' ', '=', ',', '\t' });
                mc.Save(dir.File("out.cfg"));
                MeasureConfig mc2 = new MeasureConfig();
                mc2.Load(dir.File("out.cfg"), new[] { ' ', '=', ',', '\t' });
                // After the channel index, CameraPort reads as board then port, so "0, 1, 0" gives
                // board 1 and port 0; the VideoFormat line has no channel index and is read back
                // on channel 0.
                Assert.Equal(1, mc2.Acquisition[0].BoardNo);
                Assert.Equal(0, mc2.Acquisition[0].CameraPort);
                Assert.Equal("Generic GigEVision (Mono)", mc2.Acquisition[0].VideoFormat);
                // Quoted values keep their spaces even though space is a separator.
                Assert.Equal("GigE Vision: Basler acA2500-14gm", mc2.Acquisition[1].FrameGrabber);
                Assert.Equal("Basler 8-bit", mc2.Acquisition[1].VideoFormat);
            }
        }

        [Fact]
        public void FocusLog_ReadsDepthsIntoRowsAndShiftedColumns()
        {
            using (TempDir dir = new TempDir())
            {
                // Each data line is row, column, depth. RowOffset = 1, 20 moves row 1 by 20 /
                // PitchX = 2 columns, so "1, 0, 7" lands at column 2 and the column count grows to
                // 3.
                File.WriteAllText(dir.File("focus.log"), "PitchX = 10\nRowOffset = 1, 20\n0, 0, 5\n0, 1, 6\n1, 0, 7\n");
                FocusLog log = new FocusLog();
                log.Load(dir.File("focus.log"));
                Assert.Equal(2, log.RowCount);
                Assert.Equal(3, log.ColumnCount);
                Assert.Equal(6, log.Depth[0, 1]);
                // row 1 starts 20 / PitchX = 2 columns further on
                Assert.Equal(7, log.Depth[1, 2]);
                // A cell that no data line reaches reads -5000.
                Assert.Equal(-5000, log.Depth[1, 0]);
            }
        }

        [Fact]
        public void OnTheFlyShift_InterpolatesBetweenSpeedsExposuresAndPowers()
        {
            using (TempDir dir = new TempDir())
            {
                // Shift lines are speed, exposure, shift, and PowerShift lines are speed, power,
                // shift; GetShiftValue takes speed, exposure, power and adds the two interpolated
                // terms.
                File.WriteAllText(dir.File("shift.txt"),
                    "Shift = 100, 0, 0\nShift = 100, 10, 0.01\nShift = 200, 0, 0\nShift = 200, 10, 0.03\n" +
                    "PowerShift = 100, 0, 0\nPowerShift = 100, 100, 0.01\nPowerShift = 200, 0, 0\nPowerShift = 200, 100, 0.01\n");
                OnTheFlyShift shift = new OnTheFlyShift();
                shift.Load(dir.File("shift.txt"));
                Assert.Equal(0.0, shift.GetShiftValue(0, 5, 50));
                // At speed 150 and exposure 5, the exposure term is 0.005 at speed 100 and 0.015
                // at speed 200, which gives 0.01. Power 50 gives 0.005 at both speeds, so the
                // total is 0.015.
                Assert.Equal(0.015, shift.GetShiftValue(150, 5, 50), 6);
                // A speed above the highest one listed (200) throws.
                Assert.ThrowsAny<System.Exception>(() => shift.GetShiftValue(300, 5, 50));
            }
        }

        [Fact]
        public void OnTheFlyShift_ReadsSpeedsListedHighToLow_AndFilesWithoutPowerShifts()
        {
            using (TempDir dir = new TempDir())
            {
                File.WriteAllText(dir.File("down.txt"),
                    "Shift = 200, 0, 0\nShift = 200, 10, 0.03\nShift = 100, 0, 0\nShift = 100, 10, 0.01\n" +
                    "PowerShift = 200, 0, 0\nPowerShift = 200, 100, 0.01\nPowerShift = 100, 0, 0\nPowerShift = 100, 100, 0.01\n");
                OnTheFlyShift down = new OnTheFlyShift();
                down.Load(dir.File("down.txt"));
                Assert.Equal(0.01, down.GetShiftValue(100, 5, 50), 6);
                // Speed 120 is 20 % of the way from 100 to 200. The exposure term is 0.005 + 0.2 x
                // 0.01 = 0.007 and the power term is 0.005, for 0.012, even with the speeds listed
                // in falling order.
                Assert.Equal(0.012, down.GetShiftValue(120, 5, 50), 6);

                File.WriteAllText(dir.File("exposure.txt"), "Shift = 100, 0, 0\nShift = 100, 10, 0.01\nShift = 200, 0, 0\nShift = 200, 10, 0.03\n");
                OnTheFlyShift exposureOnly = new OnTheFlyShift();
                exposureOnly.Load(dir.File("exposure.txt"));
                // With no PowerShift lines the power term is 0, leaving only the exposure term of
                // 0.01 at speed 150.
                Assert.Equal(0.01, exposureOnly.GetShiftValue(150, 5, 50), 6);
            }
        }
    }
}
