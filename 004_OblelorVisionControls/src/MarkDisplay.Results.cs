using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.TwoDSymbol;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// The main half of MarkDisplay: holds one channel's search results (Results, Shapes and the
    /// tools' records) with the limits and times they were found under, and draws them over the
    /// image.
    /// </summary>
    public partial class MarkDisplay
    {
        /// <summary>
        /// What DisplayResults(int) draws, as bit flags: Zero the search graphics (Shapes and the
        /// tools' records), One the result of each mark, Two the capture and search times.
        /// </summary>
        public enum DisplayResult
        {
            Zero = 1,
            One = 2,
            Two = 4
        }

        private MarkShapes shapes = new MarkShapes();
        private MarkResults results = new MarkResults();
        private List<ICogRecord> records = new List<ICogRecord>();
        private CogDisplayToolbarV2 toolBar;
        private CogDisplayStatusBarV2 statusBar;

        /// <summary>Search graphics (in image pixels) drawn by DisplayResults.</summary>
        public MarkShapes Shapes
        {
            get { return shapes; }
            set { shapes = value ?? new MarkShapes(); }
        }

        /// <summary>Results of the marks found, in the order they are listed.</summary>
        public MarkResults Results
        {
            get { return results; }
            set { results = value ?? new MarkResults(); }
        }

        public double CaptureTime { get; set; }
        public double SearchTime { get; set; }
        public OblelorRangeD ScoreLimit { get; set; } = new OblelorRangeD(0, 1.0);
        public OblelorRangeD ScaleLimit { get; set; } = new OblelorRangeD(0.7, 1.4);

        /// <summary>Size of the trained model in pixels (X width, Y height).</summary>
        public OblelorRectD ModelSize { get; set; } = new OblelorRectD(1000, 1000);

        public bool ScrollBarEnable { get; set; }

        /// <summary>Clears the results, search graphics and drawn graphics; the image stays.</summary>
        public void ClearResults()
        {
            results = new MarkResults();
            shapes = new MarkShapes();
            records.Clear();
            StaticGraphics.Clear();
        }

        /// <summary>Adds the results of a search and the tools' records whose graphics show it.</summary>
        public void AddResult(MarkResults res, List<ICogRecord> recs)
        {
            if (res != null && !ReferenceEquals(res, results))
            {
                results.AddRange(res);
            }
            if (recs != null)
            {
                records.AddRange(recs);
            }
        }

        public void DisplayResults(Display kind)
        {
            DisplayResults((int)(DisplayResult.Zero | DisplayResult.One | DisplayResult.Two));
        }

        /// <summary>The merged (matrix) view has small cells: graphics and results, no times.</summary>
        public void DisplayResults(KindAlignShape kind)
        {
            DisplayResults((int)(DisplayResult.Zero | DisplayResult.One));
        }

        public void DisplayResults(int flags)
        {
            StaticGraphics.Clear();
            if ((flags & (int)DisplayResult.Zero) != 0)
            {
                for (int i = 0; i < shapes.Count; i++)
                {
                    StaticGraphics.Add(shapes[i], "Shapes");
                }
                foreach (ICogRecord rec in records)
                {
                    if (rec == null)
                    {
                        continue;
                    }
                    MarkShapes recShapes = new MarkShapes(rec);
                    for (int i = 0; i < recShapes.Count; i++)
                    {
                        StaticGraphics.Add(recShapes[i], "Records");
                    }
                }
            }
            int line = 0;
            if ((flags & (int)DisplayResult.Two) != 0)
            {
                addText(line++, "Capture " + CaptureTime.ToString("F3") + " s, Search " + SearchTime.ToString("F3") + " s",
                    CogColorConstants.Yellow);
            }
            if ((flags & (int)DisplayResult.One) != 0)
            {
                if (results.Count == 0)
                {
                    addText(line++, "Not Found", CogColorConstants.Red);
                }
                for (int i = 0; i < results.Count; i++)
                {
                    addText(line++, (i + 1) + ": " + results[i].ToString(), isGood(results[i]) ? CogColorConstants.Green : CogColorConstants.Red);
                }
            }
            Invalidate();
        }

        public void DisplayResultsWithFit()
        {
            Fit(true);
            DisplayResults((int)(DisplayResult.Zero | DisplayResult.One | DisplayResult.Two));
        }

        /// <summary>Marks the view as live (a free-running camera).</summary>
        public void DisplayLiveStatus()
        {
            StaticGraphics.Remove("Live");
            CogGraphicLabel label = new CogGraphicLabel();
            label.SetXYText(2, Height - 2, "LIVE");
            label.Color = CogColorConstants.Red;
            label.SelectedSpaceName = "*";
            StaticGraphics.Add(label, "Live");
        }

        public void AddToolBar(CogDisplayToolbarV2 bar)
        {
            toolBar = bar;
        }

        public void AddStatusBar(CogDisplayStatusBarV2 bar)
        {
            statusBar = bar;
        }

        /// <summary>The caliper model: the expected circle that the calipers search along.</summary>
        public void DisplayCaliperModel(CogFindCircleTool tool)
        {
            StaticGraphics.Add(tool.RunParams.ExpectedCircularArc, "CaliperModel");
        }

        /// <summary>The caliper model: the expected line that the calipers search across.</summary>
        public void DisplayCaliperModel(CogFindLineTool tool)
        {
            StaticGraphics.Add(tool.RunParams.ExpectedLineSegment, "CaliperModel");
        }

        public void DisplayCalibrationResult(CogCalibCheckerboardTool tool)
        {
            bool calibrated = tool != null && tool.Calibration.Calibrated;
            addText(0, calibrated ? "Calibrated" : "Not Calibrated", calibrated ? CogColorConstants.Green : CogColorConstants.Red);
        }

        public void DisplayBarcodeResult(Cog2DSymbolTool tool)
        {
            bool decoded = tool != null && tool.Result != null && tool.Result.Decoded;
            addText(0, decoded ? tool.Result.DecodedString : "No Symbol", decoded ? CogColorConstants.Green : CogColorConstants.Red);
        }

        /// <summary>The region the sharpness was measured in, with its score.</summary>
        public void DisplaySharpnessResult(CogImageSharpnessTool tool)
        {
            if (tool.Region is ICogGraphic)
            {
                StaticGraphics.Add((ICogGraphic)tool.Region, "Sharpness");
            }
            addText(0, "Score = " + tool.Score.ToString("F3"), CogColorConstants.Yellow);
        }

        /// <summary>As DisplaySharpnessResult(tool), with the best score so far.</summary>
        public void DisplaySharpnessResult(CogImageSharpnessTool tool, double maxScore)
        {
            DisplaySharpnessResult(tool);
            addText(1, "Max = " + maxScore.ToString("F3"), CogColorConstants.Yellow);
        }

        /// <summary>The grey-level spread of the region the histogram was taken in.</summary>
        public void DisplayHistogramResult(CogHistogramTool tool)
        {
            if (tool.Region is ICogGraphic)
            {
                StaticGraphics.Add((ICogGraphic)tool.Region, "Histogram");
            }
            if (tool.Result != null)
            {
                addText(0, "StdDev. = " + tool.Result.StandardDeviation.ToString("F3"), CogColorConstants.Yellow);
            }
        }

        /// <summary>The display as it is shown, as a bitmap of the control's size.</summary>
        public Bitmap CreateContents()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Render(g);
            }
            return bmp;
        }

        // a result counts as good when its type is not an error and it lies in the limits
        private bool isGood(MarkResult r)
        {
            switch (r.Type)
            {
                case MarkResult.AlignType.None:
                case MarkResult.AlignType.ScoreError:
                case MarkResult.AlignType.ScaleError:
                case MarkResult.AlignType.Unknow:
                    return false;
                case MarkResult.AlignType.PatternMatching:
                    return ScoreLimit.Min <= r.Score && r.Score <= ScoreLimit.Max
                        && ScaleLimit.Min <= r.Scaling && r.Scaling <= ScaleLimit.Max;
                default:
                    return true;
            }
        }

        // a text line at the top-left of the view, in screen pixels ("*")
        private void addText(int line, string text, CogColorConstants color)
        {
            CogGraphicLabel label = new CogGraphicLabel();
            label.SetXYText(2, (Font.Height + 2) * (line + 1), text);
            label.Color = color;
            label.SelectedSpaceName = "*";
            StaticGraphics.Add(label, "Text");
        }
    }
}
