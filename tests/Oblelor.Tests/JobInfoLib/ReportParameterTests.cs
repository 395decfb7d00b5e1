/*
 * Tests ReportParameter on report files written into a JobInfoTestDir. The tests cover reading
 * marks, shapes and align data and writing them back, building text-stamp files, parsing bracketed
 * align areas and tolerance lines, and copying report values into a SettingChangeParameter and an
 * align recipe. Each test builds a new ReportParameter(true) and passes GetErrorMsg as the failure
 * message when Read returns false.
 */
using System.IO;
using Oblelor.JobInfoLib;
using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Xunit;

namespace Oblelor.Tests.JobInfoLib
{
    public class ReportParameterTests
    {
        [Fact]
        public void Read_MarksAndShapes_WriteBack()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                // WriteReport's third argument comes back as plotRecipe, and the report holds four
                // hole positions for align area 0 and two marks of different shape types.
                string rpt = dir.WriteReport("a.rpt", "BKC1", "rcp");
                ReportParameter rp = new ReportParameter(true);
                Assert.True(rp.Read(rpt), rp.GetErrorMsg());
                Assert.Equal("rcp", rp.plotRecipe);
                Assert.Equal(4, rp.algInfo[0, 0, 0].HolePos.Count);
                Assert.NotNull(rp.MarkShapes[0]);
                Assert.NotNull(rp.MarkShapes[1]);
                Assert.NotEqual(rp.MarkShapes[0].getShapeType(), rp.MarkShapes[1].getShapeType());

                string copy = dir["b.rpt"];
                rp.Save(copy);
                ReportParameter back = new ReportParameter(true);
                Assert.True(back.Read(copy), back.GetErrorMsg());
                // Saving and reading again must give the same SaveParamToString text, which
                // compares the saved values as one string.
                Assert.Equal(rp.SaveParamToString(), back.SaveParamToString());
                Assert.Equal(4, back.algInfo[0, 0, 0].HolePos.Count);
                Assert.Equal(rp.MarkShapes[1].getShapeType(), back.MarkShapes[1].getShapeType());
            }
        }

        [Fact]
        public void CreateTextStampFile_WritesStampAndCopies()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                ReportParameter rp = new ReportParameter(true);
                Assert.True(rp.Read(dir.WriteReport("a.rpt", "B", "r")));
                string fs = dir["fs"];
                Directory.CreateDirectory(fs);
                // Besides the stamp file, five numbered copies, text-stamp0.cfg to
                // text-stamp4.cfg, are expected in the same folder.
                rp.CreateTextStampFile(fs);
                Assert.Contains("TextStamp=LOT", File.ReadAllText(Path.Combine(fs, ReportParameter.StampName)));
                for (int i = 0; i < 5; i++)
                {
                    Assert.True(File.Exists(Path.Combine(fs, "text-stamp" + i + ".cfg")));
                }

                // A report without stamps removes the previous job's stamp file.
                ReportParameter none = new ReportParameter(true);
                // A report with only a JobName has no stamps. Writing it must delete both the
                // stamp file and the numbered copies left by the previous call.
                Assert.True(none.Read(dir.Write("n.rpt", "JobName = N")));
                none.CreateTextStampFile(fs);
                Assert.False(File.Exists(Path.Combine(fs, ReportParameter.StampName)));
                Assert.False(File.Exists(Path.Combine(fs, "text-stamp0.cfg")));

                // A write error is passed on and leaves no numbered copy behind.
                Directory.CreateDirectory(Path.Combine(fs, "text-stamp2.cfg"));
                Assert.ThrowsAny<System.Exception>(() => rp.CreateTextStampFile(fs));
                Assert.False(File.Exists(Path.Combine(fs, "text-stamp0.cfg")));

                // A $BLOCKSEQ variable is counted even when it is the report's first stamp variable.
                ReportParameter seq = new ReportParameter(true);
                Assert.True(seq.Read(dir.Write("s.rpt", "TextStamp = SEQ, 20.0, 5.0, 3.0, 0, 0, $BLOCKSEQ")));
                Assert.Equal(1, seq.NumberOfBlockSeq4TextStamp);
            }
        }

        [Fact]
        public void Read_BracketedAlignArea_SingleValueTolerance_YLimitMaxOnly()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                ReportParameter rp = new ReportParameter(true);
                // AlignArea(1) puts its data at index 1 of algInfo. Each FixScaleTolerance value
                // is read as a distance from 1, which sets both bounds: 1.003 gives 0.997 to
                // 1.003, and 0.998 gives 0.998 to 1.002. A ScaleYLimitMax alone must still leave
                // Min below Max.
                Assert.True(rp.Read(dir.Write("a.rpt",
                    "AlignArea(1) = 0, 0, 0.0, 0.0, 510.0, 610.0",
                    "FixScaleTolerance = 1.003, 0.998",
                    "ScaleYLimitMax = 1.002")), rp.GetErrorMsg());
                Assert.Equal(1, rp.AlignAreaCount);
                Assert.NotNull(rp.algInfo[1, 0, 0]);
                Assert.Equal(0.997, rp.FixScaleTolerance[0].Min, 6);
                Assert.Equal(1.003, rp.FixScaleTolerance[0].Max, 6);
                Assert.Equal(0.998, rp.FixScaleTolerance[1].Min, 6);
                Assert.Equal(1.002, rp.FixScaleTolerance[1].Max, 6);
                Assert.True(rp.ScaleYLimit.Min < rp.ScaleYLimit.Max);
            }
        }

        [Fact]
        public void CopiesIntoSettingsAndAlignRecipe_LightsClippedToMachineMax()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                ReportParameter rp = new ReportParameter(true);
                // AlignRingYellow 12 is above the LightMaxPower of 10 and is clipped to 10, while
                // AlignRingYellow2 at 5 is kept.
                Assert.True(rp.Read(dir.Write("a.rpt", "AlignRingYellow = 12", "AlignRingYellow2 = 5", "MarkScoreLimit = 0.6", "SeqNo = 7")));

                OblelorEnvParamEDi env = new OblelorEnvParamEDi();
                env.LightMaxPower = new int[] { 10, 10 };
                SettingChangeParameter param = new SettingChangeParameter();
                // Only side 1 is filled, so CamRing[0][0] stays 0. MarkScoreLimit 0.6 becomes the
                // Min for side 1, and SeqNo is copied as the string "7".
                rp.SetParamToSettingsParam(1, ref param, env);
                Assert.Equal(10, param.CamRing[1][0]);
                Assert.Equal(5, param.CamRing[1][1]);
                Assert.Equal(0, param.CamRing[0][0]);
                Assert.Equal(0.6, param.MarkScoreLimit[1, 0].Min, 6);
                Assert.Equal("7", param.SeqNo);
                Assert.True(param.SetParamFromReport);

                OblelorAlignCfgFile algCfg = new OblelorAlignCfgFile();
                // In the align recipe the score limit becomes the range 0.6 to 1.0.
                rp.SetParamToRecipeParam(0, ref algCfg);
                Assert.Equal(0.6, algCfg.Limit.MarkScoreLimit[0].Min, 6);
                Assert.Equal(1.0, algCfg.Limit.MarkScoreLimit[0].Max, 6);
            }
        }
    }
}
