/*
 * Checks the job-information file readers against small text files that JobInfoTestDir writes into
 * a temporary folder, which is deleted when each using block ends. Each test writes the files,
 * hands them to the reader and asserts on the parsed values. Cached repeat loads, missing files,
 * unreadable list items and absent folders are covered as well.
 */
using System;
using System.IO;
using Oblelor.JobInfoLib;
using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Xunit;

namespace Oblelor.Tests.JobInfoLib
{
    /// <summary>ReportFileInfo, AdjustQueueList, VernierFile and PairingFileList.</summary>
    public class JobInfoFilesTests
    {
        [Fact]
        public void ReportFileInfo_CachesPerSide_SwallowsErrorsInUncachedLoad()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                string rpt = dir.WriteReport("a.rpt", "BKC1", "r");
                ReportFileInfo cache = new ReportFileInfo();
                cache.Load(1, rpt, true);
                Assert.Equal("BKC1", cache.GetParam(1).Barcode);
                Assert.True(cache.FileNameCheck(1, rpt));
                // The name check is per side: only side 1 was loaded.
                Assert.False(cache.FileNameCheck(0, rpt));

                // Same name: the cached report is kept even though the file changed.
                dir.WriteReport("a.rpt", "BKC2", "r");
                cache.Load(1, rpt, true);
                Assert.Equal("BKC1", cache.GetParam(1).Barcode);

                // With the last argument true a missing file throws; the overload with false
                // returns normally and leaves GetParam() returning null.
                Assert.ThrowsAny<Exception>(() => cache.Load(0, dir["missing.rpt"], true));
                cache.Load(dir["missing.rpt"], false);
                Assert.Null(cache.GetParam());
            }
        }

        [Fact]
        public void AdjustQueueList_ReadsQueueLinesAndSettings()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                string file = dir.Write("adjust.txt",
                    "# adjust queue",
                    "align q1.cfg rect pad",
                    "both q2.cfg",
                    "okrange = -0.003",
                    "excludeband = 1, 3, x, 3",
                    "adjtype = align",
                    "alignringlight 2 7");
                AdjustQueueList list = new AdjustQueueList();
                list.AdjDir = dir["adj"];
                // ErrMsg doubles as the assertion message, so a failed Read shows why it failed.
                Assert.True(list.Read(file), list.ErrMsg);

                // Only the two queue lines count as entries; the comment and setting lines do not.
                Assert.Equal(2, list.Count);
                Assert.Equal(AdjustActionMode.Align, list[0].Mode);
                Assert.Equal(AdjustQueue.AdjAlignType.Rect, list[0].AlignType);
                Assert.Equal(AdjustQueue.AdjAlignSetType.Pad, list[0].SetTarget);
                // The queue file name is joined onto AdjDir.
                Assert.Equal(dir["adj"] + Path.DirectorySeparatorChar + "q1.cfg", list[0].Name);
                Assert.Equal(AdjustActionMode.Complex, list[1].Mode);
                // An okrange of -0.003 is expected to become the range 0 to 0.003.
                Assert.Equal(0.0, list.OkRange.Min);
                Assert.Equal(0.003, list.OkRange.Max, 6);
                // The unreadable "x" and the repeated 3 do not appear, leaving 1 and 3.
                Assert.Equal(new[] { 1, 3 }, list.ExcludeBand.ToArray());
                Assert.True(list.IsAlignMode);
                // The test expects "alignringlight 2 7" to put 7 at CamLigthPower[0, 2].
                Assert.Equal(7, list.CamLigthPower[0, 2]);
            }
        }

        [Fact]
        public void VernierFile_ReadsBeamAndDataReportLines()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                string file = dir.Write(VernierFile.DefVernierName,
                    "HeadCorrect = 0, 1.5",
                    "DataRpt = Data/a.ovf",
                    "DataRpt = Data/b.ovf, Info/b.rpt",
                    "DataRpt = Data/d.ovf, Info/d.rpt, 2",
                    "CorrectRange = -5, 5");
                VernierFile vernier = new VernierFile();
                vernier.Read(file);

                Assert.Equal(1.5, vernier.HeadCorrect[0]);
                Assert.Equal(-5.0, vernier.correctRange.Min);
                // The file sets no adjust range, so 20 is the reader's own maximum.
                Assert.Equal(20.0, vernier.adjustRange.Max);
                // The match ignores case, and a file that no DataRpt line lists is not a vernier
                // file.
                Assert.True(vernier.IsVernierFile("DATA/B.OVF"));
                Assert.False(vernier.IsVernierFile("Data/c.ovf"));
                string dump = vernier.ParamToStringAf();
                // A DataRpt line without a report gets one made from the data path, the same
                // folder and name with .rpt, joined with the platform's separator.
                Assert.Contains("Data&Rpt[0] = Data/a.ovf,Data" + Path.DirectorySeparatorChar + "a.rpt", dump);
                Assert.Contains("Data&Rpt[1] = Data/b.ovf,Info/b.rpt", dump);
                Assert.Contains("Data&Rpt[2] = Data/d.ovf,Info/d.rpt", dump);
            }
        }

        [Fact]
        public void PairingFileList_CountsPairFiles()
        {
            using (JobInfoTestDir dir = new JobInfoTestDir())
            {
                dir.Write("Info/a.par", "Top=a.ovf");
                dir.Write("Info/b.par", "Top=b.ovf");
                dir.Write("Info/c.mpr", "Top=c.rpt");
                // By default .par files are counted, .mpr only when asked for, and a folder that
                // doesn't exist gives -1.
                Assert.Equal(2, new PairingFileList().GetList(dir["Info"]));
                Assert.Equal(1, new PairingFileList().GetList(dir["Info"], ".mpr"));
                Assert.Equal(-1, new PairingFileList().GetList(dir["NoInfo"]));
            }
        }
    }
}
