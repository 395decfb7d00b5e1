/*
 * Checks that PairingFile and MeasPairingFile read Top/Bottom lines and resolve their relative
 * paths against the product folder that holds Info, for example Jobs/P/Info/P.par with Data/a.ovf
 * giving Jobs/P/Data/a.ovf. It also checks that PairingFile.Save writes a file that reads back to
 * the same pairs.
 */
using Oblelor.JobInfoLib;
using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Xunit;

namespace Oblelor.Tests.JobInfoLib
{
    public class PairingFileTests
    {
        [Fact]
        public void Read_ResolvesAgainstProduct_SaveReadsBack()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                OblelorEnvParamEDi.DefaultFileName = dir["none.txt"];
                // Two pairs are expected. The leading '# pairs' line and the DfrName line add
                // none, and the bare '#' splits a.ovf and b.ovf from c.ovf and none.
                string par = dir.Write("Jobs/P/Info/P.par",
                    "# pairs", "DfrName=ignored", "Top=Data/a.ovf", "Bottom=Data/b.ovf,Info/b2.rpt", "#", "Top=Data/c.ovf", "Bottom=none");

                PairingFile pf = new PairingFile();
                Assert.True(pf.Read(par));
                Assert.Equal(2, pf.Count);
                Assert.Equal(dir["Jobs/P/Data/a.ovf"], pf[0].TopName);
                Assert.Equal(dir["Jobs/P/Info/b2.rpt"], pf[0].BotReportName);
                // none is kept as the literal word rather than resolved to a path. An index past
                // the end gives null instead of throwing.
                Assert.Equal("none", pf[1].BotName);
                Assert.Null(pf[2]);
                // A pair whose bottom is none is expected to map to FaceType.Top.
                Assert.Equal(FaceType.Top, PairingFile.DataToFace(pf[1].TopName, pf[1].BotName));

                string copy = dir["Jobs/P/Info/copy.par"];
                pf.Save(copy);
                PairingFile back = new PairingFile();
                Assert.True(back.Read(copy));
                Assert.Equal(2, back.Count);
                for (int i = 0; i < 2; i++)
                {
                    Assert.Equal(pf[i].TopName, back[i].TopName);
                    Assert.Equal(pf[i].BotName, back[i].BotName);
                }
            }
        }

        [Fact]
        public void MeasPairingFile_SinglePathIsTheReport()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                // In a .mpr file the single path after Top= or Bottom= is taken as the report, so
                // the data name stays none and there is one pair.
                string mpr = dir.Write("Jobs/M/Info/M.mpr", "Top=Info/m-top.rpt", "Bottom=Info/m-bot.rpt");
                MeasPairingFile pf = new MeasPairingFile();
                Assert.True(pf.Read(mpr));
                Assert.Equal(1, pf.Count);
                Assert.Equal("none", pf[0].TopName);
                Assert.Equal(dir["Jobs/M/Info/m-top.rpt"], pf[0].TopReportName);
                Assert.Equal(dir["Jobs/M/Info/m-bot.rpt"], pf[0].BotReportName);
            }
        }
    }
}
