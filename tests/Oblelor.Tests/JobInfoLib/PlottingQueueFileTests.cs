/*
 * Exercises PlottingQueueFile from pairing file to queue file. Setup writes a product P with one
 * pair, its OVF data and top report, a PAIR1 pair recipe in the common recipe folder and side
 * recipes in two machine folders, then returns the CreateQueueFileParams that CreateFromPairFile
 * uses. The tests read the written queue back, read reports through it and build the text-stamp
 * file in the left machine's Init folder. The error cases check the OblelorException code and that
 * no output file was left.
 */
using System.IO;
using Oblelor.JobInfoLib;
using Oblelor.McLibs;
using Oblelor.RecipeFile;
using Xunit;

namespace Oblelor.Tests.JobInfoLib
{
    public class PlottingQueueFileTests
    {
        /// <summary>A product with one pair, its OVF data, a top report, a pair recipe and side recipes.</summary>
        private static CreateQueueFileParams Setup(JobInfoTestDir dir, string topData)
        {
            OblelorEnvParamEDi.DefaultFileName = dir["none.txt"];
            // topData lets a test point the top at a file that was never written. The top names
            // Info/t.rpt as its report; the bottom's b.rpt is never written, which is why
            // ReadReport(1) fails later.
            string par = dir.Write("Jobs/P/Info/P.par", "Top=" + topData + ",Info/t.rpt", "Bottom=Data/b.ovf,Info/b.rpt");
            // t.ovf gets a non-zero BandSpace; the OvfWithoutBandSpace test later rewrites it with
            // 0.
            dir.Write("Jobs/P/Data/t.ovf", "OVF", "Page = 0", "BandSpace = 0.5");
            dir.Write("Jobs/P/Data/b.ovf", "OVF2", "Page = 0", "BandSpace = 0");
            dir.WriteReport("Jobs/P/Info/t.rpt", "BKC1", "top");
            // PAIR1.xcf maps the pair to top.xcf and bot.xcf. Those two are written into the left
            // and right machine folders and name the same four category files.
            dir.Write("Settings/Common/Recipe/PAIR1.xcf", "Top = top.xcf", "Bottom = bot.xcf");
            string[] categories = { "Position = p.cfg", "Beam = b.cfg", "Align = a.cfg", "Plot = d.cfg" };
            dir.Write("Settings/left/Recipe/top.xcf", categories);
            dir.Write("Settings/right/Recipe/bot.xcf", categories);
            // The Queue folder and the left Init folder are created up front as the places the
            // queue and text-stamp files are written.
            Directory.CreateDirectory(dir["Queue"]);
            Directory.CreateDirectory(dir["Settings/left/Init"]);

            PairingFile pf = new PairingFile();
            Assert.True(pf.Read(par));
            CreateQueueFileParams p = new CreateQueueFileParams();
            p.Pinfo = pf;
            // Pair 0 is the only pair in P.par.
            p.PairNo = 0;
            p.JobName = "P";
            p.DfrName = "PAIR1";
            p.QueueName = "q1.par";
            p.ComRecipeDir = dir["Settings/Common/Recipe"];
            p.QueueDir = dir["Queue"];
            // With this flag on, plotting.par is written next to q1.par, as the first test checks.
            p.CreatePlottingQueue = true;
            // Slot 0 is the left folder, which holds top.xcf, and slot 1 is the right folder,
            // which holds bot.xcf.
            p.MachineDir[0] = new OblelorMachineDir(dir["Settings/left"]);
            p.MachineDir[1] = new OblelorMachineDir(dir["Settings/right"]);
            return p;
        }

        [Fact]
        public void CreateFromPairFile_WritesQueue_ReadBack_ReadReport_TextStamp()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                CreateQueueFileParams p = Setup(dir, "Data/t.ovf");
                new PlottingQueueFile().CreateFromPairFile(p);
                Assert.True(File.Exists(dir["Queue/plotting.par"]));

                PlottingQueueFile queue = new PlottingQueueFile();
                Assert.True(queue.Read(dir["Queue/q1.par"]));
                PlotQueueParameter info = queue.Info;
                Assert.Equal(dir["Jobs/P/Data/t.ovf"], info.TopName);
                Assert.Equal(dir["Jobs/P/Info/t.rpt"], info.TopReportName);
                // Each format is expected to match the first line of its OVF file. DfrName comes
                // back with the .xcf extension added.
                Assert.Equal("OVF", info.TopFormat);
                Assert.Equal("OVF2", info.BotFormat);
                Assert.Equal("top.xcf", info.TopRecipe);
                Assert.Equal("bot.xcf", info.BotRecipe);
                Assert.Equal("PAIR1.xcf", info.DfrName);
                Assert.Equal(0, info.PairNo);

                ReportParameter top = queue.ReadReport(0);
                Assert.NotNull(top);
                Assert.Equal("BKC1", top.Barcode);
                // Index 1 is the bottom, whose b.rpt was never written, so ReadReport returns null
                // and leaves a "not found" message in ReadRptResMsg.
                Assert.Null(queue.ReadReport(1));
                Assert.Contains("not found", queue.ReadRptResMsg);

                // The stamp is built from t.rpt and lands as text-stamp.cfg in the Init folder of
                // the given machine directory.
                queue.CreateTextStamp(0, info, p.MachineDir[0]);
                string stamp = File.ReadAllText(dir["Settings/left/Init/text-stamp.cfg"]);
                Assert.Contains("TextStamp=LOT", stamp);

                // Long data: a segment's report is the one its RptFiles line names.
                dir.WriteReport("Jobs/P/Info/seg1.rpt", "BKC9", "top");
                PlottingQueueFile longQueue = new PlottingQueueFile();
                // LongDataCount 2 gives two segments. The DataFiles and RptFiles lines differ only
                // in their third field, 0 or 1, and ReadReport(0, 1) picks the line marked 1,
                // which is seg1.rpt, so the result is BKC9.
                Assert.True(longQueue.Read(dir.Write("Queue/long.par", "LongDataCount = 2",
                    "DataFiles=,0,0,\"" + dir["Jobs/P/Data/t.ovf"] + "\"", "DataFiles=,0,1,\"" + dir["Jobs/P/Data/t2.ovf"] + "\"",
                    "RptFiles=,0,0,\"" + dir["Jobs/P/Info/t.rpt"] + "\"", "RptFiles=,0,1,\"" + dir["Jobs/P/Info/seg1.rpt"] + "\"")));
                Assert.Equal("BKC9", longQueue.ReadReport(0, 1).Barcode);
            }
        }

        /// <summary>The test runs from its output folder, not from the product folder.</summary>
        [Fact]
        public void DataNamesOnly_ReportsAreBesideTheDataFolder()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                CreateQueueFileParams p = Setup(dir, "Data/t.ovf");
                // P.par is rewritten without report paths and read again into the same
                // PairingFile. The queue is still expected to reach t.rpt, which Setup wrote in
                // Info next to the Data folder.
                Assert.True(p.Pinfo.Read(dir.Write("Jobs/P/Info/P.par", "Top=Data/t.ovf", "Bottom=Data/b.ovf")));
                new PlottingQueueFile().CreateFromPairFile(p);

                PlottingQueueFile queue = new PlottingQueueFile();
                Assert.True(queue.Read(dir["Queue/q1.par"]));
                Assert.Equal("BKC1", queue.ReadReport(0).Barcode);
                queue.CreateTextStamp(0, queue.Info, p.MachineDir[0]);
                Assert.Contains("TextStamp=LOT", File.ReadAllText(dir["Settings/left/Init/text-stamp.cfg"]));
            }
        }

        [Fact]
        public void CreateFromPairFile_NoDfr_NoneBottomRecipe_DefaultQueueByName_SavesQueue()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                // An empty DFR name keeps the default recipes.
                CreateQueueFileParams p = Setup(dir, "Data/t.ovf");
                p.DfrName = "";
                new PlottingQueueFile().CreateFromPairFile(p);
                Assert.True(File.Exists(dir["Queue/q1.par"]));

                // A single-sided pair whose bottom recipe is none.
                File.Delete(dir["Queue/q1.par"]);
                p.DfrName = "PAIR1";
                Assert.True(p.Pinfo.Read(dir.Write("Jobs/P/Info/P.par", "Top=Data/t.ovf,Info/t.rpt", "Bottom=none")));
                // PAIR1.xcf is rewritten so that the pair recipe's bottom agrees with the none
                // bottom in P.par.
                dir.Write("Settings/Common/Recipe/PAIR1.xcf", "Top = top.xcf", "Bottom = none");
                new PlottingQueueFile().CreateFromPairFile(p);
                Assert.True(File.Exists(dir["Queue/q1.par"]));

                // The default queue asked for by name is saved without the extra default-queue request.
                File.Delete(dir["Queue/plotting.par"]);
                p.QueueName = "plotting.par";
                p.CreatePlottingQueue = false;
                new PlottingQueueFile().CreateFromPairFile(p);
                // plotting.par was deleted above, so it exists now only because it was saved as
                // the named queue.
                Assert.True(File.Exists(dir["Queue/plotting.par"]));
            }
        }

        [Fact]
        public void CreateTextStamp_UnreadableReport_Throws32003()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                CreateQueueFileParams p = Setup(dir, "Data/t.ovf");
                new PlottingQueueFile().CreateFromPairFile(p);
                PlottingQueueFile queue = new PlottingQueueFile();
                Assert.True(queue.Read(dir["Queue/q1.par"]));
                // The report is replaced after the queue was read with one whose BoardSize values
                // x and y are not numbers. The stamp step must throw code 32003 and leave no
                // text-stamp.cfg.
                dir.Write("Jobs/P/Info/t.rpt", "TextStamp = LOT, 20.0, 5.0, 3.0, 0, 0, $LOTNO", "BoardSize = x, y, 1.6");
                OblelorException ex = Assert.Throws<OblelorException>(() => queue.CreateTextStamp(0, queue.Info, p.MachineDir[0]));
                Assert.Equal(32003, ex.Code);
                Assert.False(File.Exists(dir["Settings/left/Init/text-stamp.cfg"]));
            }
        }

        [Fact]
        public void CreateFromPairFile_MissingPatternFile_Throws32023()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                // Data/missing.ovf is never written, so CreateFromPairFile must throw code 32023
                // and q1.par must not appear.
                CreateQueueFileParams p = Setup(dir, "Data/missing.ovf");
                OblelorException ex = Assert.Throws<OblelorException>(() => new PlottingQueueFile().CreateFromPairFile(p));
                Assert.Equal(32023, ex.Code);
                Assert.False(File.Exists(dir["Queue/q1.par"]));
            }
        }

        [Fact]
        public void CreateFromPairFile_OvfWithoutBandSpace_Throws()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                CreateQueueFileParams p = Setup(dir, "Data/t.ovf");
                // Rewriting t.ovf with BandSpace = 0 after Setup makes the queue step throw code
                // 32026.
                dir.Write("Jobs/P/Data/t.ovf", "OVF", "Page = 0", "BandSpace = 0");
                OblelorException ex = Assert.Throws<OblelorException>(() => new PlottingQueueFile().CreateFromPairFile(p));
                Assert.Equal(32026, ex.Code);
            }
        }
    }
}
