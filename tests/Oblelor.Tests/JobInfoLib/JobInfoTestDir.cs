using System;
using System.IO;

namespace Oblelor.Tests.JobInfoLib
{
    /// <summary>A temp folder for one test, with writers for the job files the part reads.</summary>
    internal sealed class JobInfoTestDir : IDisposable
    {
        public readonly string Root;

        public JobInfoTestDir()
        {
            Root = Path.Combine(Path.GetTempPath(), "p001_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
        }

        public string this[string relative]
        {
            get { return Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar)); }
        }

        /// <summary>Writes a file (folders created) and returns its full path.</summary>
        public string Write(string relative, params string[] lines)
        {
            string path = this[relative];
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>A job report with two shapes, one align region with four marks and a text stamp.</summary>
        public string WriteReport(string relative, string barcode, string recipe)
        {
            return Write(relative,
                "# report",
                "JobName = JOB",
                "BoardSize = 510.0, 610.0, 1.6",
                "PlotRecipe = " + recipe + ".xcf",
                "Barcode = " + barcode,
                "FreeMark = 0.0, 0.0, 1.0, 0",
                "RingMark = 0.0, 0.0, 1, 2.0, 1",
                "AlignRegion = 0, 0, 0.0, 0.0, 510.0, 610.0",
                "AlignMark = 0, 0, 10.0, 10.0, 0",
                "AlignMark = 0, 0, 500.0, 10.0, 0",
                "AlignMark = 0, 0, 500.0, 600.0, 1",
                "AlignMark = 0, 0, 10.0, 600.0, 1",
                "TextStamp = LOT, 20.0, 5.0, 3.0, 0, 0, $LOTNO");
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
