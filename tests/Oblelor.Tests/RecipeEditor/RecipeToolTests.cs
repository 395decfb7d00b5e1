using System.IO;
using Oblelor.Alignment;
using Oblelor.RecipeEditorWinLib;
using Xunit;

namespace Oblelor.Tests.RecipeEditor
{
    public class RecipeToolTests
    {
        [Fact]
        public void BoardZOffsetParam_LoadChangeSave()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_bz_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try {
                File.WriteAllText(Path.Combine(dir, "bzoffset.txt"),
                    "NumOfCovers = 4\nBzOffset = 1, true, S1\nBzOffset = 2, false, S2\nSelected = 1, 2\n");
                BoardZOffsetParam p = new BoardZOffsetParam();
                p.SetParamPath(dir);
                p.Load();
                Assert.Equal(6, p.Count);                       // padded to six entries
                Assert.Equal("S2", p[1].Label);
                p[1] = new BoardZOffset(2, true, "S2b");
                p.SetSelected(1, 4);
                p.Save();

                BoardZOffsetParam q = new BoardZOffsetParam();
                q.SetParamPath(dir);
                q.Load();
                Assert.True(q[1].Enabled);
                Assert.Equal("S2b", q[1].Label);
                Assert.Equal(1, q.GetSelected(0));
                Assert.Equal(4, q.GetSelected(1));

                // Save(path) writes to the given file.
                string other = Path.Combine(dir, "other.txt");
                p.Save(other);
                Assert.Contains("S2b", File.ReadAllText(other));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void FixScaleFileOffset_OffsetCopyAndCompare()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_fs_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try {
                string src = Path.Combine(dir, "fix.txt"), dst = Path.Combine(dir, "fix2.txt");
                File.WriteAllText(src, "OutOfScale = 0.99, 1.01, 0.99, 1.01, 0, 0\n"
                    + "ScaleRegion = 1, 0.995, 1.0, 0.995, 1.0, 0.9975, 0.9975\n");
                FixScaleFileOffset fo = new FixScaleFileOffset();
                fo.Load(src);
                fo.Offset(1.02, 0.99);
                fo.SaveAs(dst);

                FixScale fs = new FixScale();
                fs.Load(dst);
                Assert.Equal(1.0175, fs.FX[0], 7);
                Assert.Equal(0.9875, fs.FY[0], 7);
                Assert.Equal(1.015, fs.Region[0].Min.X, 7);
                Assert.Equal(1.03, fs.LimitRegion.Max.X, 7);
                string report = fo.CompareResult();
                Assert.Contains(" Modified : " + dst, report);
                Assert.Contains("SC=1.0175", report);
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
