using System;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Alignment of one die from its single mark: the offset is the measured minus the design
    /// position; scale and rotation are the given AlignScale and AlignRotate. Zone-wide rotation,
    /// scale and judge errors are made by AlignMarksChecker / MultiAlignChecker from many dies.
    /// </summary>
    public class DieByDieAlignment : AlignMethod
    {
        public DieByDieAlignment()
            : base()
        {
        }

        public DieByDieAlignment(DieByDieAlignment alg)
            : base(alg)
        {
        }

        /// <summary>
        /// Drops the measured result, so the die counts as not measured (ResultCenter is null).
        /// </summary>
        public void ClearResult()
        {
            if (orgResult != null)
                orgResult = new Oblelor.VisionControls.MarkResult[orgResult.GetLength(0), orgResult.GetLength(1)];
            if (modResult != null)
                modResult = new Oblelor.VisionControls.MarkResult[modResult.GetLength(0), modResult.GetLength(1)];
            ResultCenter = null;
            Status = AlignStatus.NG;
        }

        public override void Calculate(OblelorPointD org)
        {
            Status = AlignStatus.NG;

            if (DataCenter == null || ResultCenter == null)
            {
                Messages += "No Alignment Result" + Environment.NewLine;
                return;
            }

            Messages += "Data Center = " + DataCenter.ToString(4) + Environment.NewLine;
            Messages += "Mark Center = " + ResultCenter.ToString(4) + Environment.NewLine;

            CreatedOffset.SetXY(ResultCenter.X - DataCenter.X + AlignOffset.X, ResultCenter.Y - DataCenter.Y + AlignOffset.Y);
            CreatedScale = new OblelorPointD(AlignScale);
            CreatedRotate = new OblelorPointD(AlignRotate);
            CreatedScales[0, 0] = new OblelorPointD(CreatedScale);

            AlignCenter = new OblelorPointD(ResultCenter.X + AlignOffset.X, ResultCenter.Y + AlignOffset.Y);
            PlotCenter = new OblelorPointD(AlignCenter.X - org.X, AlignCenter.Y - org.Y);

            if (correctionCenter != null)
            {
                PlotCenter.X += correctionCenter.X - DataCenter.X;
                PlotCenter.Y += correctionCenter.Y - DataCenter.Y;
            }

            Messages += "Offset = " + CreatedOffset.ToString(4) + Environment.NewLine;
            Messages += "* Last Center = " + PlotCenter.ToString(4) + Environment.NewLine;

            Status = AlignStatus.OK;
        }

        public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p)
        {
            return transform(source_p, DataCenter);
        }
    }
}
