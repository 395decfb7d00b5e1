/*
 * MarkResult stores one mark-alignment result: X/Y position, scaling, rotation, score and an
 * AlignType tag. MarkResults is a list of these results. Both types have copy constructors that
 * build independent instances field by field. ToString turns a result into one comma-separated
 * line of text.
 */
namespace Oblelor.VisionControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Cognex.VisionPro;
    using Cognex.VisionPro.Blob;
    using Cognex.VisionPro.Caliper;
    using Cognex.VisionPro.CalibFix;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.PMAlign;

    using Oblelor.McLibs;
    using Oblelor.McLibs.OblelorGrabber;
    using Oblelor.McLibs.OblelorMotions;

    public class MarkResult
    {
        /// <summary>
        /// Only some values have their own ToString label; the others print as NG.
        /// </summary>
        public enum AlignType
        {
            PatternMatching,
            CircleFitting,
            MatrixFitting,
            CircleCaliper,
            CornerCaliper,
            EdgeCaliper,
            Overlappng,
            BlobSearch,
            ManualCircle,
            ManualCircleCaliper,
            ManualCornerCaliper,
            ManualEdgeCaliper,

            ManualRectangle,
            ManualRectangleCaliper,
            None,
            ScoreError,
            ScaleError,
            Repaired, FlowAlign, Unknow
        }

        #region

        /// <summary>
        /// The zero and PatternMatching defaults in these field initializers never survive
        /// construction, because both constructors assign all six fields.
        /// </summary>
        public double X = 0;

        public double Y = 0;

        public double Scaling = 0;

        public double Rotation = 0;

        public double Score = 0;

        public AlignType Type = AlignType.PatternMatching;

        public MarkResult(double x, double y, double scl, double rotate, double sco, AlignType type)
        {
            this.X = x;
            this.Y = y;

            this.Scaling = scl;
            this.Rotation = rotate;
            this.Score = sco;

            this.Type = type;
        }

        /// <summary>
        /// Copies all six fields, so later changes to either object leave the other unchanged; a
        /// null argument throws NullReferenceException.
        /// </summary>
        public MarkResult(MarkResult result)
        {
            this.X = result.X;
            this.Y = result.Y;

            this.Scaling = result.Scaling;
            this.Rotation = result.Rotation;
            this.Score = result.Score;

            this.Type = result.Type;
        }

        /// <summary>
        /// A new point is built from X and Y on each read, so changing the returned point does not
        /// change this result.
        /// </summary>
        public OblelorPointD Position { get { return new OblelorPointD(X, Y); } }

        /// <summary>
        /// Writes the five numbers with four decimals in the current culture, then appends a label
        /// for Type. For example, X=1.5, Y=-2, Scaling=1, Rotation=0.25, Score=0.9 with
        /// PatternMatching gives "1.5000, -2.0000, 1.0000, 0.2500, 0.9000, Pattern Matching".
        /// </summary>
        public string ToString()
        {
            string strTemp = X.ToString("F4") + ", "
                           + Y.ToString("F4") + ", "
                           + Scaling.ToString("F4") + ", "
                           + Rotation.ToString("F4") + ", "
                           + Score.ToString("F4");

            switch (Type)
            {
                case AlignType.PatternMatching:
                    strTemp += ", Pattern Matching";
                    break;
                case AlignType.CircleFitting:
                    strTemp += ", Circle Fitting";
                    break;
                case AlignType.MatrixFitting:
                    strTemp += ", Matrix Fitting";
                    break;
                case AlignType.CircleCaliper:
                    strTemp += ", Circle Caliper";
                    break;
                case AlignType.CornerCaliper:
                    strTemp += ", Corner Caliper";
                    break;
                case AlignType.EdgeCaliper:
                    strTemp += ", Edge Caliper";
                    break;
                case AlignType.Overlappng:
                    strTemp += ", Overlapping";
                    break;
                case AlignType.BlobSearch:
                    strTemp += ", Blob Search";
                    break;
                case AlignType.ManualCircle:
                    strTemp += ", Manual Circle";
                    break;
                case AlignType.ManualCircleCaliper:
                    strTemp += ", Manual Caliper";
                    break;
                case AlignType.ManualCornerCaliper:
                    strTemp += ", Manual Corner Caliper";
                    break;
                case AlignType.ManualEdgeCaliper:
                    strTemp += ", Manual Edge Caliper";
                    break;
                case AlignType.ScoreError:
                    strTemp += ", Score Error";
                    break;
                case AlignType.ScaleError:
                    strTemp += ", Scale Error";
                    break;
                case AlignType.Repaired:
                    strTemp += ", Repaired";
                    break;
                // None, ManualRectangle, ManualRectangleCaliper, FlowAlign and Unknow have no case
                // of their own, so they end up here and print ", NG".
                default:
                    strTemp += ", NG";
                    break;
            }

            return strTemp;
        }
        #endregion
    }

    public class MarkResults : List<MarkResult>
    {
        public MarkResults()
        { }

        /// <summary>
        /// Performs a deep copy: each element is cloned through MarkResult's copy constructor, so
        /// the two lists share no items. An empty source gives an empty list, and a null element
        /// throws.
        /// </summary>
        public MarkResults(MarkResults results)
        {
            for (int i = 0; i < results.Count; ++i)
                this.Add(new MarkResult(results[i]));
        }
    }
}
