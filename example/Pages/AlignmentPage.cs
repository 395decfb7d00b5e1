using System;
using System.IO;
using System.Windows.Forms;

using Oblelor.Alignment;
using Oblelor.McLibs;

namespace Oblelor.Example
{
    /// <summary>
    /// 002 Alignment: AlignResultView on the sample alignment result log SampleData/002/AlignResults.csv
    /// (six boards of 2 x 3 zones, four marks a zone). The log is read with AlignResultLog, each zone is
    /// aligned again from its logged design and measured marks (AreaAlignment, or LineAlignment /
    /// DieByDieAlignment for zones of two or one mark), the alignments go into an AlignResults table,
    /// and the view shows the scale statistics and the group-scale proposal of that table.
    /// </summary>
    public class AlignmentPage : LogPage
    {
        private AlignResultView view;

        public AlignmentPage()
            : base(100)
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "002", "AlignResults.csv");

            view = new AlignResultView();
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            Controls.Add(logBox);
            Text = "002 Alignment";

            try
            {
                AlignResults results = load(sample);
                view.AddResults(results.Table);
                view.Run();
                log("Log: " + sample + ", " + results.RowCount + " zone results");
                log("Scale min = " + view.ScaleMin.ToString(6) + ", max = " + view.ScaleMax.ToString(6)
                    + ", ave = " + view.ScaleAve.ToString(6) + ", stdev = " + view.ScaleStdev.ToString(6));
            }
            catch (Exception ex)
            {
                log("Error: " + ex.Message);
            }
        }

        /// <summary>Aligns every zone line of the log again, as MultiAlignChecker.LoadResult does</summary>
        private static AlignResults load(string file)
        {
            AlignResultLog resultLog = new AlignResultLog();
            resultLog.Load(file);

            AlignResults results = new AlignResults();
            results.BoardSize = new OblelorBoardSizeD(resultLog.BoardSize);
            results.MaxRowCount = resultLog.Data.Count;
            for (int m = 0; m < resultLog.Data.Count; m++)
            {
                OblelorPointD[,] data = resultLog.Data[m];
                AlignMethod align;
                if (data.Length == 1)
                    align = new DieByDieAlignment();
                else if (data.GetLength(0) == 1 || data.GetLength(1) == 1)
                    align = new LineAlignment();
                else
                    align = new AreaAlignment();

                align.SetMarks(data, null);
                align.SetResults(resultLog.Result[m]);
                try
                {
                    align.Calculate(new OblelorPointD(0, 0));
                }
                catch
                {
                    align.Status = AlignMethod.AlignStatus.NG;
                }
                results.Add(resultLog.RowNo[m], resultLog.ColumnNo[m], align);
            }
            return results;
        }
    }
}
