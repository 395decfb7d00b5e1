/*
 * A WinForms control that plots point series, filled and framed rectangles, grid lines and extra
 * vertical lines in graph coordinates. The Add and Set methods store items in private lists or
 * fields and call Invalidate. OnPaint then maps every item from rangeX/rangeY onto the plot area
 * through toScreen. Drawing is clipped to the plot area, and the border and axis labels are drawn
 * outside it afterwards. OnMouseDown reverses the mapping with ToGraph and raises
 * MouseDownOnGraph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Mouse position on the graph, in graph coordinates
    /// </summary>
    public class XyGraphEventArgs : EventArgs
    {
        public double X { get; }
        public double Y { get; }

        public XyGraphEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// X-Y scatter graph: marks (optionally joined by lines), filled and framed rectangles, scale lines
    /// </summary>
    public class XyGraph : UserControl
    {
        /// <summary>
        /// Handler type for MouseDownOnGraph; the args carry the point already converted by
        /// ToGraph.
        /// </summary>
        public delegate void XyGraphEventHander(object sender, XyGraphEventArgs args);

        /// <summary>Raised when the mouse is pressed on the plot area (graph coordinates)</summary>
        public event XyGraphEventHander MouseDownOnGraph;

        /// <summary>
        /// One series: Points are painted in list order, so with Line set the joining polyline
        /// follows that order.
        /// </summary>
        public class Marks
        {
            public Color Color;
            public List<OblelorPointD> Points;
            public int Size;
            public bool Line;
        }

        public class RectFill
        {
            public Color Color;
            public OblelorRegionD Region;
        }

        public class RectFrame
        {
            public Color Color;
            public OblelorRegionD Region;
        }

        private readonly List<Marks> marks = new List<Marks>();
        private readonly List<RectFill> rectFills = new List<RectFill>();
        private readonly List<RectFrame> rectFrames = new List<RectFrame>();
        /// <summary>
        /// Empty rather than null so OnPaint can iterate it directly; SetVerticalLines also turns
        /// null into an empty array.
        /// </summary>
        private double[] verticalLines = new double[0];

        private OblelorRangeD rangeX = new OblelorRangeD(0, 1);
        private OblelorRangeD rangeY = new OblelorRangeD(0, 1);
        /// <summary>
        /// A pitch of zero or less turns off both the grid lines and the axis labels for that axis
        /// in OnPaint.
        /// </summary>
        private double scaleX = 0.1, scaleY = 0.1;          // scale line pitch
        private int startX = 0, startY = 0;                 // first scale line, in pitches from 0
        /// <summary>
        /// The setters keep this at 1 or more, so the modulo in OnPaint never divides by zero.
        /// </summary>
        private int labelX = 1, labelY = 1;                 // axis label on every n-th scale line

        /// <summary>
        /// Room on the left for Y labels and at the bottom for X labels.
        /// </summary>
        private const int MARGIN = 40;

        public XyGraph()
        {
            // ResizeRedraw matters because plotArea is computed from Width and Height, so a resize
            // moves everything.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public OblelorRangeD RangeX
        {
            get { return rangeX; }
            set { rangeX = value; Invalidate(); }
        }

        public OblelorRangeD RangeY
        {
            get { return rangeY; }
            set { rangeY = value; Invalidate(); }
        }

        /// <summary>Show the coordinates beside each mark</summary>
        public bool LabelEnable { get; set; } = true;

        public int AxisXDecimalPlaces { get; set; } = 1;

        public int AxisYDecimalPlaces { get; set; } = 1;

        /// <summary>Title drawn above the plot</summary>
        public string Tytle { get; set; } = "";

        /// <summary>
        /// Set the X scale lines: one every pitch, starting at start * pitch, with an axis label on every interval-th line
        /// </summary>
        public void SetScaleLineX(double pitch, int start, int interval)
        {
            scaleX = pitch;
            startX = start;
            // An interval of zero or less becomes 1, which labels every line.
            labelX = Math.Max(1, interval);
            Invalidate();
        }

        public void SetScaleLineY(double pitch, int start, int interval)
        {
            scaleY = pitch;
            startY = start;
            labelY = Math.Max(1, interval);
            Invalidate();
        }

        /// <summary>Extra vertical lines at the given X values (kept by Clear)</summary>
        public void SetVerticalLines(double[] xs)
        {
            verticalLines = xs ?? new double[0];
            Invalidate();
        }

        public void AddMarks(List<OblelorPointD> points, Color color, int size)
        {
            AddMarks(points, color, size, false);
        }

        /// <summary>Add marks; line joins them in order</summary>
        public void AddMarks(List<OblelorPointD> points, Color color, int size, bool line)
        {
            // The points list is copied, so later changes to the caller's list do not change this
            // series.
            marks.Add(new Marks { Color = color, Points = new List<OblelorPointD>(points), Size = size, Line = line });
            Invalidate();
        }

        public void AddRectFill(OblelorRegionD region, Color color)
        {
            rectFills.Add(new RectFill { Color = color, Region = region });
            Invalidate();
        }

        public void AddRectFrame(OblelorRegionD region, Color color)
        {
            rectFrames.Add(new RectFrame { Color = color, Region = region });
            Invalidate();
        }

        /// <summary>Add a frame for every non-null region of the matrix</summary>
        public void AddRectFrameMatrix(OblelorRegionD[,] regions, Color color)
        {
            // foreach over a 2-D array visits every element row by row; null cells are skipped.
            foreach (OblelorRegionD r in regions)
            {
                if (r != null)
                    rectFrames.Add(new RectFrame { Color = color, Region = r });
            }
            Invalidate();
        }

        /// <summary>The lists themselves: callers may change them and then call Repaint</summary>
        public List<Marks> GetMarks() { return marks; }
        public List<RectFill> GetRectFills() { return rectFills; }
        public List<RectFrame> GetRectFrame() { return rectFrames; }

        public void ClearMarks() { marks.Clear(); Invalidate(); }
        public void ClearRectFills() { rectFills.Clear(); Invalidate(); }
        public void ClearRectframes() { rectFrames.Clear(); Invalidate(); }

        /// <summary>Clear marks, fills and frames (ranges and scale lines stay)</summary>
        public void Clear()
        {
            marks.Clear();
            rectFills.Clear();
            rectFrames.Clear();
            Invalidate();
        }

        public void Repaint()
        {
            Invalidate();
        }

        private Rectangle plotArea
        {
            // Plot rectangle left after the margins, 16 pixels shorter when a title is shown. For
            // a 400x300 control without a title this gives (50, 10, 340, 240), so Bottom is 250.
            // Math.Max keeps width and height at least 1.
            get { return new Rectangle(MARGIN + 10, 10 + (Tytle.Length > 0 ? 16 : 0), Math.Max(1, Width - MARGIN - 20), Math.Max(1, Height - MARGIN - 20 - (Tytle.Length > 0 ? 16 : 0))); }
        }

        private PointF toScreen(double x, double y)
        {
            Rectangle a = plotArea;
            double w = rangeX.Max - rangeX.Min, h = rangeY.Max - rangeY.Min;
            // A zero-width range would divide by zero, so the span is taken as 1 and every point
            // maps relative to Min.
            if (w == 0) w = 1;
            if (h == 0) h = 1;
            // Y is flipped: rangeY.Min lands on the bottom edge. With range 0..1 and the 400x300
            // area, y = 0.5 gives 250 - 0.5 * 240 = 130.
            return new PointF((float)(a.Left + (x - rangeX.Min) / w * a.Width), (float)(a.Bottom - (y - rangeY.Min) / h * a.Height));
        }

        /// <summary>Screen position to graph coordinates</summary>
        public OblelorPointD ToGraph(int x, int y)
        {
            Rectangle a = plotArea;
            // Inverse of toScreen. In the 400x300 example with range 0..1, screen x = 220 gives
            // (220 - 50) / 340 = 0.5.
            return new OblelorPointD(rangeX.Min + (double)(x - a.Left) / a.Width * (rangeX.Max - rangeX.Min),
                                     rangeY.Min + (double)(a.Bottom - y) / a.Height * (rangeY.Max - rangeY.Min));
        }

        private RectangleF toScreen(OblelorRegionD r)
        {
            PointF p1 = toScreen(r.Min.X, r.Min.Y), p2 = toScreen(r.Max.X, r.Max.Y);
            // Min and Max of the corners are taken because the Y flip puts the region's Min.Y at
            // the bottom of the screen rectangle.
            return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Presses in the margins raise no event.
            if (plotArea.Contains(e.Location))
            {
                OblelorPointD p = ToGraph(e.X, e.Y);
                MouseDownOnGraph?.Invoke(this, new XyGraphEventArgs(p.X, p.Y));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle a = plotArea;

            if (Tytle.Length > 0)
                g.DrawString(Tytle, Font, Brushes.Black, a.Left, 2);

            // Clipping keeps items outside the ranges out of the margins where the labels go.
            g.SetClip(a);
            // Fills are painted first so the grid, frames and marks show on top of them.
            foreach (RectFill f in rectFills)
            {
                using (Brush b = new SolidBrush(f.Color))
                    g.FillRectangle(b, toScreen(f.Region));
            }

            // scale lines
            using (Pen grid = new Pen(Color.LightGray))
            {
                // Skipped when the pitch is zero or less, or when 1000 or more lines would be
                // drawn.
                if (scaleX > 0 && (rangeX.Max - rangeX.Min) / scaleX < 1000)
                {
                    // Starts at the first multiple of the pitch that is not below Min. For a range
                    // of 0.05..0.45 with pitch 0.1, lines are drawn for i = 1 to 4.
                    for (int i = (int)Math.Ceiling(rangeX.Min / scaleX); i * scaleX <= rangeX.Max; i++)
                    {
                        PointF p = toScreen(i * scaleX, rangeY.Min);
                        g.DrawLine(grid, p.X, a.Top, p.X, a.Bottom);
                    }
                }
                if (scaleY > 0 && (rangeY.Max - rangeY.Min) / scaleY < 1000)
                {
                    for (int i = (int)Math.Ceiling(rangeY.Min / scaleY); i * scaleY <= rangeY.Max; i++)
                    {
                        PointF p = toScreen(rangeX.Min, i * scaleY);
                        g.DrawLine(grid, a.Left, p.Y, a.Right, p.Y);
                    }
                }
            }
            foreach (double v in verticalLines)
            {
                PointF p = toScreen(v, rangeY.Min);
                g.DrawLine(Pens.Green, p.X, a.Top, p.X, a.Bottom);
            }

            foreach (RectFrame f in rectFrames)
            {
                RectangleF r = toScreen(f.Region);
                using (Pen p = new Pen(f.Color))
                    g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            }

            foreach (Marks m in marks)
            {
                using (Pen p = new Pen(m.Color))
                using (Brush b = new SolidBrush(m.Color))
                {
                    // Reset for each series, so lines never join one series to the next.
                    PointF? last = null;
                    foreach (OblelorPointD pt in m.Points)
                    {
                        PointF s = toScreen(pt.X, pt.Y);
                        // The mark is centred on the point; Size is its diameter in pixels.
                        g.FillEllipse(b, s.X - m.Size / 2f, s.Y - m.Size / 2f, m.Size, m.Size);
                        if (m.Line && last.HasValue)
                            g.DrawLine(p, last.Value, s);
                        if (LabelEnable)
                            g.DrawString(pt.X.ToString("F" + AxisXDecimalPlaces) + ", " + pt.Y.ToString("F" + AxisYDecimalPlaces), Font, b, s.X + m.Size, s.Y);
                        last = s;
                    }
                }
            }
            // Clipping is lifted so the border and labels can be drawn in the margins.
            g.ResetClip();

            // axes and labels
            g.DrawRectangle(Pens.Black, a);
            if (scaleX > 0 && (rangeX.Max - rangeX.Min) / scaleX < 1000)
            {
                for (int i = (int)Math.Ceiling(rangeX.Min / scaleX); i * scaleX <= rangeX.Max; i++)
                {
                    // Only every labelX-th line, counted from startX, gets a label.
                    if ((i - startX) % labelX != 0)
                        continue;
                    PointF p = toScreen(i * scaleX, rangeY.Min);
                    // The label goes below the plot area, shifted 10 pixels left to sit roughly
                    // under its line.
                    g.DrawString((i * scaleX).ToString("F" + AxisXDecimalPlaces), Font, Brushes.Black, p.X - 10, a.Bottom + 2);
                }
            }
            if (scaleY > 0 && (rangeY.Max - rangeY.Min) / scaleY < 1000)
            {
                for (int i = (int)Math.Ceiling(rangeY.Min / scaleY); i * scaleY <= rangeY.Max; i++)
                {
                    if ((i - startY) % labelY != 0)
                        continue;
                    PointF p = toScreen(rangeX.Min, i * scaleY);
                    // Y labels are drawn in the left margin, raised 6 pixels to line up with their
                    // grid line.
                    g.DrawString((i * scaleY).ToString("F" + AxisYDecimalPlaces), Font, Brushes.Black, 2, p.Y - 6);
                }
            }
        }
    }
}
