/*
 * Drives a two-camera pre-alignment screen. It captures one image per channel through
 * MeasureTool2D, searches each image for a circle, corner or polygon mark, and turns the two found
 * positions into a rotation-corrected H value and two V values shown on the labels. Channel 0 is
 * drawn in the lower display and channel 1 in the upper one. LoadConfig sets up the captures and
 * measure limits the other methods use. CalibrateCameraPosition fills Camera, whose offsets the
 * measure methods add to each found mark. Mouse clicks store a per-channel mark centre that the
 * draw helpers use as the origin of their shape overlays.
 */
using Microsoft.Win32;
using Oblelor.McLibs;
using Oblelor.CommonControls;
using Oblelor.VisionControls.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Oblelor.SocketLibs;

namespace Oblelor.VisionControls
{
    public partial class PreAlignView : UserControl
    {
        /// <summary>
        /// Index 0 holds lowerDisplay and index 1 holds upperDisplay, so a channel number picks
        /// both the capture in tool and the display it is drawn on.
        /// </summary>
        private MarkDisplay[] display = new MarkDisplay[2];
        /// <summary>
        /// Holds the two capture and measure channels; every capture, search, calibration and image
        /// save in this control goes through this one instance.
        /// </summary>
        private MeasureTool2D tool = new MeasureTool2D();
        /// <summary>
        /// Log lines shown newest-first in measureMessage; addMessage keeps at most 51 entries.
        /// </summary>
        private List<string> messages = new List<string>();
        /// <summary>
        /// Compared to "LEFT" ignoring case; any other value, including "left " with a space, takes
        /// the right-side branch everywhere it is tested.
        /// </summary>
        public string Side = "LEFT";

        /// <summary>
        /// Per-channel camera offsets plus RotateCenter, written by CalibrateCameraPosition or
        /// LoadCameraPosition and added to every found mark in calcurateAxisMoves.
        /// </summary>
        public CameraOrigin Camera = new CameraOrigin();
        /// <summary>
        /// Mark positions after the camera offset is added; a channel that finds no mark keeps its
        /// previous value.
        /// </summary>
        public OblelorPointD[] Marks = new OblelorPointD[2];
        public double AxisH = 0.0f;
        public double[] AxisV = new double[2];
        public double CornerDistance = 0.0f;
        /// <summary>
        /// Clicked mark centre per channel in physical units (display coordinates multiplied by
        /// Resolution); every overlay is drawn relative to it.
        /// </summary>
        private OblelorPointD[] dispMarkCenter = new OblelorPointD[2];
        /// <summary>
        /// A value above zero selects a circle model of this radius; zero or less selects the
        /// corner model.
        /// </summary>
        public double TargetRadius = 0.0f;
        public Oblelor.CommonControls.MultiShapes MultiShapes = new Oblelor.CommonControls.MultiShapes();
        public bool MultiCircleEnable = false;
        public bool MultiPolygonEnable = false;
        /// <summary>
        /// Inside box bounds: when its width or height is zero there is no exclusion area and no
        /// dotted inner rectangle.
        /// </summary>
        public double multiShapeInsideMaxX = 0.0f;
        public double multiShapeInsideMinX = 0.0f;
        public double multiShapeInsideMaxY = 0.0f;
        public double multiShapeInsideMinY = 0.0f;
        /// <summary>
        /// Outside box bounds: shapes reaching past this box are dropped or clipped in
        /// drawMultiShapes, and its centre sets the reference crosshair there.
        /// </summary>
        public double multiShapeOutsideMaxX = 500.0f;
        public double multiShapeOutsideMinX = 0.0f;
        public double multiShapeOutsideMaxY = 500.0f;
        public double multiShapeOutsideMinY = 0.0f;

        /// <summary>
        /// Per-channel search window (centre and margin) copied into the measure align parameters
        /// only for circle searches in MeasureBoardCorners, and drawn as the cyan rectangle.
        /// </summary>
        public double[] AlignCenterX = new double[2];
        public double[] AlignCenterY = new double[2];
        public double[] AlignMarginX = new double[2];
        public double[] AlignMarginY = new double[2];
        /// <summary>
        /// Set by calcurateAxisMoves: true for a channel whose last search returned no result.
        /// </summary>
        public bool[] MarkSerchtNg = new bool[2];

        public PreAlignView()
        {
            InitializeComponent();
            // Channel 0 is bound to the lower display, so the order here must match the channel
            // numbers used by tool.
            display[0] = lowerDisplay;
            display[1] = upperDisplay;
            for (int n = 0; n < 2; n++)
            {
                dispMarkCenter[n] = new OblelorPointD(0, 0);
            }
            display[0].MouseUp += new System.Windows.Forms.MouseEventHandler(this.display_MouseUp);
            display[0].MouseDown += new System.Windows.Forms.MouseEventHandler(this.display_MouseDown);
            // Mouse move is routed to the same handler as mouse down, so dragging with the left
            // button held keeps moving the mark centre and redrawing the overlay.
            display[0].MouseMove += new System.Windows.Forms.MouseEventHandler(this.display_MouseDown);
            display[1].MouseUp += new System.Windows.Forms.MouseEventHandler(this.display_MouseUp);
            display[1].MouseDown += new System.Windows.Forms.MouseEventHandler(this.display_MouseDown);
            display[1].MouseMove += new System.Windows.Forms.MouseEventHandler(this.display_MouseDown);
        }

        public void LoadConfig(string name)
        {
            // Loads the named configuration into the tool; the extra arguments are passed as they
            // stand.
            tool.LoadConfig(name, 10, true);
            for (int n = 0; n < 2; n++)
            {
                // Routes each free-run frame of either capture into the handler that picks the
                // matching display.
                tool.Capture[n].CycleCaptureCompleted += new FreeRunHandler(PreAlignView_CycleCaptureCompleted);
            }
            List<int> ch = new List<int>();
            ch.Add(0);
            ch.Add(1);
            // Takes one still image per channel so the displays show a picture as soon as the
            // configuration is loaded.
            tool.CaptureImages(ch);
            for (int n = 0; n < 2; n++)
            {
                // The same scale, score and position limits are set on both channels, overriding
                // whatever the loaded configuration held for them.
                tool.Measure[n].ScaleLimit = new OblelorRangeD(0.8, 1.2);
                tool.Measure[n].ScoreLimit = new OblelorRangeD(0.3, 1.0);
                tool.Measure[n].PositionLimit = new OblelorRangeD(-100, 100);
                display[n].ClearResults();
                display[n].Image = tool.OutputImages[n];
                display[n].Fit(true);
            }
        }

        /// <summary>
        /// Called per free-run frame; the sender is compared against both captures and the frame
        /// goes to the display of the matching channel, while a sender matching neither is ignored.
        /// </summary>
        private void PreAlignView_CycleCaptureCompleted(object sender, ICogImage image)
        {
            for (int n = 0; n < 2; n++)
            {
                if (sender.Equals(tool.Capture[n]))
                {
                    display[n].Image = image;
                }
            }
        }

        public void SaveConfig(string filename)
        {
            tool.SaveConfig(filename);
        }
        public void LoadCameraPosition(string filename)
        {
            Camera.Load(filename);
            // Formats each camera offset with two decimals, for example X 12.345 and Y -3.1 show
            // as "C1 = 12.35, -3.10".
            cam1Label.Text = "C1 = " + Camera[0].X.ToString("F2") + ", " + Camera[0].Y.ToString("F2");
            cam2Label.Text = "C2 = " + Camera[1].X.ToString("F2") + ", " + Camera[1].Y.ToString("F2");
        }
        public void SaveCameraPosition(string filename)
        {
            Camera.Save(filename);
        }

        /// <summary>
        /// Stops free run and then terminates each capture that exists, in that order, and finally
        /// forces a garbage collection.
        /// </summary>
        public void Close()
        {
            for (int n = 0; n < 2; n++)
            {
                if (tool.Capture[n] != null)
                {
                    tool.Capture[n].StopFreeRun();
                    tool.Capture[n].Terminate();
                }
            }
            System.GC.Collect();
        }

        /// <summary>
        /// sw true starts streaming frames to the display through the capture-completed handler;
        /// false stops streaming and blanks that display.
        /// </summary>
        public void StartLive(int ch, bool sw)
        {
            if (sw == true)
            {
                tool.Capture[ch].StartFreeRun();
            }
            else
            {
                tool.Capture[ch].StopFreeRun();
                display[ch].ClearImage();
            }
        }

        public void CalibrateImages(int ch)
        {
            // Free run is stopped before calibrating so live frames do not replace the calibrated
            // image shown afterwards.
            tool.Capture[ch].StopFreeRun();
            tool.Calibrate(ch);
            display[ch].ClearResults();
            display[ch].Image = tool.OutputImages[ch];
            display[ch].Fit(true);
            display[ch].DisplayCalibrationResult(tool.Capture[ch].CalibCheckerTool);
        }
        /// <summary>
        /// Finds one mark per camera and stores its negated position as that camera's offset, so
        /// that adding the offset to a later result measures marks relative to the calibration
        /// target.
        /// </summary>
        public void CalibrateCameraPosition(double radius)
        {
            List<int> ch = new List<int>();
            ch.Add(0);
            ch.Add(1);
            tool.CaptureImages(ch);
            TargetRadius = radius;
            // Tracks whether channel 0 produced a new offset in this run, so the right-side Y
            // correction below is not added again to an older stored value.
            bool camera0Found = false;
            for (int n = 0; n < 2; n++)
            {
                List<MarkShape> shapes = new List<MarkShape>();
                List<OblelorPointD> offsetList = new List<OblelorPointD>();
                offsetList.Add(new OblelorPointD(0, 0));
                // The corner model depends on Side and channel: on the left side channel 0 uses
                // corner legs (0,5)-(5,0) and channel 1 (-5,0)-(0,5); the right side uses the
                // point-mirrored legs.
                if (0 < radius)
                {
                    shapes.Add(new CircleMarkShape(radius, 0, 0, 0));
                }
                else
                {
                    if (string.Compare(Side, "LEFT", true) == 0)
                    {
                        if (n == 0)
                        {
                            shapes.Add(new CornerShape(0, 5, 5, 0, 1));
                        }
                        else
                        {
                            shapes.Add(new CornerShape(-5, 0, 0, 5, 1));
                        }
                    }
                    else
                    {
                        if (n == 0)
                        {
                            shapes.Add(new CornerShape(5, 0, 0, -5, 1));
                        }
                        else
                        {
                            shapes.Add(new CornerShape(0, -5, -5, 0, 1));
                        }
                    }
                }
                // A single zero offset means the model is searched once, at its own origin.
                MarkResults markResults = tool.SearchMarkPositions(n, shapes, offsetList);
                display[n].ClearImage();
                display[n].Image = tool.OutputImages[n];
                display[n].Fit(true);
                display[n].ClearResults();
                display[n].ScaleLimit = tool.Measure[n].ScaleLimit;
                display[n].ScoreLimit = tool.Measure[n].ScoreLimit;
                display[n].ModelSize = tool.Measure[n].ModelSize;
                display[n].CaptureTime = tool.Capture[n].RunTime;
                display[n].SearchTime = tool.Measure[n].RunTime;
                display[n].AddResult(markResults, tool.Measure[n].Records);
                // The results are shown before the empty checks below, so a failed search still
                // leaves its image and result overlay on screen.
                display[n].DisplayResults(3);
                // A miss on channel 0 keeps the old Camera[0] and goes on to channel 1; a miss on
                // channel 1 returns at once, leaving the side offsets unapplied and the camera
                // labels unchanged.
                if (markResults.Count == 0 && n == 0)
                {
                    continue;
                }
                else if (markResults.Count == 0)
                {
                    return;
                }
                // Negates the first result, for example a mark found at (1.2, -0.4) gives an
                // offset of (-1.2, 0.4).
                Camera[n] = new OblelorPointD(-markResults[0].X, -markResults[0].Y);
                if (n == 0) camera0Found = true;
            }
            // The side offsets are added after both channels are found, and only when channel 1
            // found a mark. Camera[1] is shifted by twice the rotate centre X. The side other than
            // LEFT also adds RotateCenter.Y plus 72.5 to each camera Y value found in this run.
            if (string.Compare(Side, "LEFT", true) == 0)
            {
                // Example: with RotateCenter.X = 10 and a channel 1 mark at X = 3, the offset
                // becomes -3 + 20 = 17.
                Camera[1].X += Camera.RotateCenter.X * 2;
            }
            else
            {
                if (camera0Found) Camera[0].Y += Camera.RotateCenter.Y + 72.5;
                Camera[1].Y += Camera.RotateCenter.Y + 72.5;
                Camera[1].X += Camera.RotateCenter.X * 2;
            }
            cam1Label.Text = "C1 = " + Camera[0].X.ToString("F2") + ", " + Camera[0].Y.ToString("F2");
            cam2Label.Text = "C2 = " + Camera[1].X.ToString("F2") + ", " + Camera[1].Y.ToString("F2");
        }

        /// <summary>
        /// Captures both channels, searches each for its mark and hands both results to
        /// calcurateAxisMoves, which throws if either search finds nothing.
        /// </summary>
        public void MeasureBoardCorners(double radius)
        {
            TargetRadius = radius;
            List<int> ch = new List<int>();
            ch.Add(0);
            ch.Add(1);
            tool.CaptureImages(ch);
            MarkResults[] markResults = new MarkResults[2];
            List<OblelorPointD> offsetList = new List<OblelorPointD>();
            offsetList.Add(new OblelorPointD(0, 0));
            for (int n = 0; n < 2; n++)
            {
                List<MarkShape> shapes = new List<MarkShape>();
                // Circle searches use the configured per-channel search window; corner searches
                // below reset that window to zero, and the value stays in the tool for later
                // searches until it is set again.
                if (0 < radius)
                {
                    shapes.Add(new CircleMarkShape(radius, 0, 0, 0));
                    tool.Measure[n].AlignParams.Center.X = AlignCenterX[n];
                    tool.Measure[n].AlignParams.Center.Y = AlignCenterY[n];
                    tool.Measure[n].AlignParams.Margin.X = AlignMarginX[n];
                    tool.Measure[n].AlignParams.Margin.Y = AlignMarginY[n];
                    markResults[n] = tool.SearchMarkPositions(n, shapes, offsetList);
                }
                else
                {
                    if (string.Compare(Side, "LEFT", true) == 0)
                    {
                        if (n == 0)
                        {
                            shapes.Add(new CornerShape(0, 5, 5, 0, 1));
                        }
                        else
                        {
                            shapes.Add(new CornerShape(-5, 0, 0, 5, 1));
                        }
                    }
                    else
                    {
                        if (n == 0)
                        {
                            shapes.Add(new CornerShape(5, 0, 0, -5, 1));
                        }
                        else
                        {
                            shapes.Add(new CornerShape(0, -5, -5, 0, 1));
                        }
                    }
                    tool.Measure[n].AlignParams.Center.X = 0;
                    tool.Measure[n].AlignParams.Center.Y = 0;
                    tool.Measure[n].AlignParams.Margin.X = 0;
                    tool.Measure[n].AlignParams.Margin.Y = 0;
                    markResults[n] = tool.SearchMarkPositions(n, shapes, offsetList);                        
                }
            }
            // Receives exactly two entries here, one per channel, always filled because each
            // branch assigns markResults[n].
            calcurateAxisMoves(markResults); 
        }
        /// <summary>
        /// Wraps the caller's vertex list in a fresh MultiShapes holding one polygon with polarity
        /// 0 and circles disabled, and searches the same model on both channels.
        /// </summary>
        public void MeasurePolygonMarks(List<OblelorPointD> polygon)
        {
            List<int> ch = new List<int>();
            ch.Add(0);
            ch.Add(1);
            tool.CaptureImages(ch);

            MultiShapes shape = new MultiShapes();
            shape.CircleShapeEnable = false;
            shape.PolygonShapeEnable = true;
            shape.Polygons.Add(new Oblelor.CommonControls.PolygonShape());
            shape.Polygons[0].Polarity = 0;
            for (int m = 0; m < polygon.Count; m++)
            {
                // Each vertex is copied into a new point, so later changes to the caller's list do
                // not affect this model.
                shape.Polygons[0].Vertices.Add(new OblelorPointD(polygon[m].X, polygon[m].Y));
            }

            List<MarkShape> shapes = new List<MarkShape>();
            shapes.Add(shape);

            List<OblelorPointD> offsetList = new List<OblelorPointD>();
            offsetList.Add(new OblelorPointD(0, 0));
            MarkResults[] markResults = new MarkResults[2];
            for (int n = 0; n < 2; n++)
            {
                markResults[n] = tool.SearchMarkPositions(n, shapes, offsetList);
            }
            calcurateAxisMoves(markResults);
        }
        /// <summary>
        /// Passes the caller's MultiShapes object directly as the model for both channels, without
        /// copying it.
        /// </summary>
        public void MeasurePolygonMarks(MultiShapes polygon)
        {
            List<int> ch = new List<int>();
            ch.Add(0);
            ch.Add(1);
            tool.CaptureImages(ch);
            List<MarkShape> shapes = new List<MarkShape>();
            shapes.Add(polygon);
            List<OblelorPointD> offsetList = new List<OblelorPointD>();
            offsetList.Add(new OblelorPointD(0, 0));
            // Neither polygon overload sets the align parameters, so each search uses whatever
            // window the last MeasureBoardCorners call left in the tool.
            MarkResults[] markResults = new MarkResults[2];
            for (int n = 0; n < 2; n++)
            {
                markResults[n] = tool.SearchMarkPositions(n, shapes, offsetList);
            }
            calcurateAxisMoves(markResults);
        }

        /// <summary>
        /// Refreshes both displays with the search results, then turns the two marks into axis
        /// moves. The marks are rotated about RotateCenter by the angle that levels the line
        /// between them, the midpoint of the levelled marks gives the translation, and the slope
        /// adds a correction to V1. Example on the left side with marks (0,0) and (100,1) and
        /// RotateCenter (50,0): the slope is 0.01, both rotated Y values come out near 0.5,
        /// axisMove is about (0.005, 0.5), so V1 ≈ 4.495, V2 ≈ -0.005 and H ≈ -0.5.
        /// </summary>
        private void calcurateAxisMoves(MarkResults[] results)
        {
            for (int n = 0; n < 2; n++)
            {
                display[n].ClearImage();
                display[n].Image = tool.OutputImages[n];
                display[n].Fit(true);
                display[n].ClearResults();
                display[n].ScaleLimit = tool.Measure[n].ScaleLimit;
                display[n].ScoreLimit = tool.Measure[n].ScoreLimit;
                display[n].ModelSize = tool.Measure[n].ModelSize;
                display[n].CaptureTime = tool.Capture[n].RunTime;
                display[n].SearchTime = tool.Measure[n].RunTime;
                // Shows the model shapes the measure tool recorded for this search alongside the
                // results.
                display[n].Shapes = tool.Measure[n].DispShapes;
                display[n].AddResult(results[n], tool.Measure[n].Records);
                display[n].DisplayResults(3);

                MarkSerchtNg[n] = false;
                // Each missing channel logs its own "NG" line before the exception below, so a
                // double miss logs two lines.
                if (results[n].Count == 0)
                {
                    addMessage("NG" + Environment.NewLine);
                    MarkSerchtNg[n] = true;
                }
                if (results[n].Count != 0)
                {
                    // Only the first result is used; the camera offset turns it into a position in
                    // the shared frame used by RotateCenter.
                    Marks[n] = new OblelorPointD(results[n][0].X + Camera[n].X, results[n][0].Y + Camera[n].Y);
                }
            }
            // Throwing after the loop means both displays are already updated, while Marks, the
            // axis values and the labels keep their previous values.
            if (MarkSerchtNg[0] || MarkSerchtNg[1])
            {
                throw new Exception(" Mark not Found = " + MarkSerchtNg[0] + ", " + MarkSerchtNg[1]);
            }
            // Board Correctional Angle 
            double theta = -Math.Atan((Marks[1].Y - Marks[0].Y) / (Marks[1].X - Marks[0].X));
            // Rotating both marks by theta about RotateCenter makes their Y values equal, so their
            // midpoint gives the remaining translation.
            OblelorPointD[] moveMark = new OblelorPointD[2];
            for (int n = 0; n < 2; n++)
            {
                double dx = Marks[n].X - Camera.RotateCenter.X;
                double dy = Marks[n].Y - Camera.RotateCenter.Y;
                moveMark[n] = new OblelorPointD(
                    dx * Math.Cos(theta) - dy * Math.Sin(theta) + Camera.RotateCenter.X,
                    dx * Math.Sin(theta) + dy * Math.Cos(theta) + Camera.RotateCenter.Y);
            }
            // Midpoint of the levelled marks; with rotated marks near (0.0025, 0.5) and (100.0075,
            // 0.5) it is about (50.005, 0.5).
            OblelorPointD center = new OblelorPointD(
                (moveMark[1].X + moveMark[0].X) / 2,
                (moveMark[1].Y + moveMark[0].Y) / 2);
            // X and Y are both measured from the rotate centre.
            OblelorPointD axisMove = new OblelorPointD(
                center.X - Camera.RotateCenter.X,
                center.Y - Camera.RotateCenter.Y);
            if (string.Compare(Side, "LEFT", true) == 0)
            {
                // The 450.0 factor scales the slope of the mark line into an extra move of V1
                // only; V2 takes just the translation.
                AxisV[0] = -axisMove.X + 450.0 * (Marks[1].Y - Marks[0].Y) / (Marks[1].X - Marks[0].X);
                AxisV[1] = -axisMove.X;
                AxisH = -axisMove.Y;
            }
            else
            {
                // The right side subtracts the slope term and takes H with the opposite sign to
                // the left side.
                AxisV[0] = -axisMove.X - 450.0 * (Marks[1].Y - Marks[0].Y) / (Marks[1].X - Marks[0].X);
                AxisV[1] = -axisMove.X;
                AxisH = axisMove.Y;
            }
            // Straight-line distance between the two marks, for example (0,0) and (100,1) give
            // about 100.005.
            CornerDistance = Math.Sqrt(Math.Pow(Marks[1].X - Marks[0].X, 2) + Math.Pow(Marks[1].Y - Marks[0].Y, 2));

            mark1Label.Text = "M1 = " + Marks[0].X.ToString("F2") + ", " + Marks[0].Y.ToString("F2");
            mark2Label.Text = "M2 = " + Marks[1].X.ToString("F2") + ", " + Marks[1].Y.ToString("F2");
            y1Label.Text = "V1 = " + AxisV[0].ToString("F2");
            y2Label.Text = "V2 = " + AxisV[1].ToString("F2");
            xLabel.Text = "H = " + AxisH.ToString("F2");
            addMessage("M1 = " + Marks[0].X.ToString("F2") + ", " + Marks[0].Y.ToString("F2") +
                ", M2 = " + Marks[1].X.ToString("F2") + ", " + Marks[1].Y.ToString("F2") + Environment.NewLine);
        }


        /// <summary>
        /// lowerDisplay is docked to the bottom and upperDisplay fills the rest, so setting the
        /// lower height to half splits the area evenly; both are refitted to their new size.
        /// </summary>
        private void CornerAlignView_Resize(object sender, EventArgs e)
        {
            lowerDisplay.Height = this.Height / 2;
            lowerDisplay.Fit(true);
            upperDisplay.Fit(true);
        }

        /// <summary>
        /// Drops the oldest entry when more than 50 are held before adding, so the list tops out at
        /// 51; each entry gets an HH:mm:ss prefix.
        /// </summary>
        private void addMessage(String str)
        {
            if (50 < messages.Count)
            {
                messages.RemoveAt(0);
            }
            messages.Add(DateTime.Now.ToString("HH:mm:ss") + ", " + str);
            measureMessage.Text = "";
            // Rebuilds the whole text box from the newest entry back to the oldest, so the latest
            // message is always at the top.
            for (int n = messages.Count; n > 0; n--)
            {
                measureMessage.Text += messages[n - 1];
            }
        }



        //正面パネルをLeft/Rigth参照
        public void ChangePreAlignPanelImage()
        {
            if (String.Compare(Side, "LEFT", true) == 0)
            {
                panel1.BackgroundImage = Oblelor.VisionControls.Properties.Resources.pre_align;
            }
            else
            {
                // The label shifts are added to the current positions, so calling this again on
                // the right side moves the labels further, and setting Side back to LEFT restores
                // the image but not the positions.
                panel1.BackgroundImage = Oblelor.VisionControls.Properties.Resources.pre_align_R;
                cam1Label.Left += 42;
                cam2Label.Left += 42;
                mark1Label.Left += 42;
                mark2Label.Left += 42;
                y1Label.Left += 201;
                y2Label.Left -= 107;
                xLabel.Left += 42;
            }
        }

        /// <summary>
        /// 形状モデル選択時の処理
        /// </summary>
        /// <param name="radius"></param>
        public void DisplayShapeModels(double radius)
        {
            // TargetRadius is stored before the null check so the mouse handler uses this radius
            // for later redraws.
            TargetRadius = radius;
            if (tool == null) return;
            List<int> ch = new List<int>();
            for (int n = 0; n < 2; n++)
            {
                ch.Add(n);
            }
            // Takes a fresh still per channel so the model overlay is drawn on a current image
            // instead of a live stream.
            tool.CaptureImages(ch);
            for (int n = 0; n < 2; n++)
            {
                // Free run is stopped only for channels with a captured image; a channel left
                // streaming is skipped by the draw helpers, which return while FreeRunning is set.
                if (tool.OutputImages[n] == null) continue;
                tool.Capture[n].StopFreeRun();
                display[n].Image = tool.OutputImages[n];
            }
            // Either multi-shape flag takes precedence over TargetRadius; otherwise a positive
            // radius draws a circle and zero or less draws the corner arrows.
            if (!MultiCircleEnable && !MultiPolygonEnable)
            {
                if (0 < TargetRadius)
                {
                    for (int n = 0; n < 2; n++)
                    {
                        drawCircle(n, radius);
                    }
                }
                else
                {
                    for (int n = 0; n < 2; n++)
                    {
                        drawCorner(n);
                    }
                }
            }
            else
            {
                for (int n = 0; n < 2; n++)
                {
                    drawMultiShapes(n);
                }
            }
        }

        private void drawCircle(int ch, double radius)
        {
            if (tool == null) return;
            // Nothing is drawn while the channel is streaming, keeping overlays off live frames.
            if (tool.Capture[ch].FreeRunning) return;
            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            // Physical sizes are divided by Resolution to get display coordinates, the inverse of
            // the multiplication in display_MouseDown.
            double resolution = tool.Config.Common.Resolution;
            makeReferenceLine(ch, graphics, new OblelorPointD(0, 0));
            CogCircle cogShape = new CogCircle();
            cogShape.Color = CogColorConstants.Magenta;
            cogShape.LineStyle = CogGraphicLineStyleConstants.Solid;
            cogShape.GraphicDOFEnable = CogCircleDOFConstants.None;
            cogShape.Interactive = true;
            cogShape.SelectedSpaceName = ".";
            cogShape.CenterX = dispMarkCenter[ch].X / resolution;
            cogShape.CenterY = dispMarkCenter[ch].Y / resolution;
            cogShape.Radius = radius / resolution;
            graphics.Add(cogShape);
            // The cyan search window is centred on AlignCenter rather than on the clicked centre,
            // with each side being twice the radius plus margin; radius 2 and margin X 1 give a
            // width of 6.
            if (AlignMarginX[ch] != 0 || AlignMarginY[ch] != 0)
            {
                CogRectangle cogMargin = new CogRectangle();
                double centerX = AlignCenterX[ch];
                double centerY = AlignCenterY[ch];
                double width = (radius + AlignMarginX[ch]) * 2;
                double height = (radius + AlignMarginY[ch]) * 2;
                cogMargin.SetCenterWidthHeight(
                    centerX / resolution, centerY / resolution, width / resolution, height / resolution);
                cogMargin.Color = CogColorConstants.Cyan;
                cogMargin.LineStyle = CogGraphicLineStyleConstants.Solid;
                cogMargin.SelectedSpaceName = ".";
                graphics.Add(cogMargin);
            }
            // makeReferenceLine already cleared this display's interactive graphics, so this list
            // replaces any earlier overlay.
            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }
        private void drawCorner(int ch)
        {
            if (tool == null) return;
            if (tool.Capture[ch].FreeRunning) return;
            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = tool.Config.Common.Resolution;
            makeReferenceLine(ch, graphics, new OblelorPointD(0, 0));
            double centerX = dispMarkCenter[ch].X / resolution;
            double centerY = dispMarkCenter[ch].Y / resolution;
            // These defaults equal the LEFT channel 0 case and are overwritten in every branch
            // below.
            double sx1 = 0 / resolution;
            double sy1 = 5 / resolution;
            double sx2 = 5 / resolution;
            double sy2 = 0 / resolution;
            if (String.Compare(Side, "LEFT", true) == 0)
            {
                if (ch == 0)
                {
                    sx1 = 0 / resolution;
                    sy1 = 5 / resolution;
                    sx2 = 5 / resolution;
                    sy2 = 0 / resolution;
                }
                else
                {
                    sx1 = -5 / resolution;
                    sy1 = 0 / resolution;
                    sx2 = 0 / resolution;
                    sy2 = 5 / resolution;
                }
            }
            else
            {
                if (ch == 0)
                {
                    sx1 = 5 / resolution;
                    sy1 = 0 / resolution;
                    sx2 = 0 / resolution;
                    sy2 = -5 / resolution;
                }
                else
                {
                    sx1 = 0 / resolution;
                    sy1 = -5 / resolution;
                    sx2 = -5 / resolution;
                    sy2 = 0 / resolution;
                }
            }
            // Draws two arrows meeting at the corner: one from the first leg end into the centre
            // and one from the centre out along the second leg, matching the legs of the
            // CornerShape used in the searches.
            makeArrowLine(ch, centerX + sx1, centerY + sy1, centerX, centerY, graphics);
            makeArrowLine(ch, centerX, centerY, centerX + sx2, centerY + sy2, graphics);
            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        private void drawMultiShapes(int ch)
        {
            if (tool == null) return;
            if (tool.Capture[ch].FreeRunning) return;
            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = tool.Config.Common.Resolution;
            // The crosshair is moved to the centre of the outside box, for example a box of 0 to
            // 500 on both axes puts it 250 units right of and below the clicked point.
            OblelorPointD center = new OblelorPointD(
                (multiShapeOutsideMinX + multiShapeOutsideMaxX) / 2,
                (multiShapeOutsideMinY + multiShapeOutsideMaxY) / 2);
            makeReferenceLine(ch, graphics, center);
            if (MultiCircleEnable)
            {
                for (int m = 0; m < MultiShapes.Circles.Count; m++)
                {
                    double cirXD = MultiShapes.Circles[m].Center.X;
                    double cirYD = MultiShapes.Circles[m].Center.Y;
                    double cirRD = MultiShapes.Circles[m].Radius;
                    CogCircle cogShape = new CogCircle();
                    cogShape.CenterX = (dispMarkCenter[ch].X + cirXD) / resolution;
                    cogShape.CenterY = (dispMarkCenter[ch].Y + cirYD) / resolution;
                    cogShape.Radius = cirRD / resolution;
                    // A circle is skipped when the inside box has area and the circle's bounding
                    // square overlaps it, or when that square reaches past the outside box.
                    // Example: inside box 100 to 200 on both axes and a circle at (150, 50) with
                    // radius 60 spans Y from -10 to 110, so it overlaps and is skipped; with the
                    // default outside box of 0 to 500 it would also be dropped for reaching below
                    // 0.
                    if (multiShapeInsideMaxX - multiShapeInsideMinX != 0 && multiShapeInsideMaxY - multiShapeInsideMinY != 0 &&
                        multiShapeInsideMinX < cirXD + cirRD && cirXD - cirRD < multiShapeInsideMaxX &&
                        multiShapeInsideMinY < cirYD + cirRD && cirYD - cirRD < multiShapeInsideMaxY)
                    {
                        continue;
                    }
                    else if (cirXD - cirRD < multiShapeOutsideMinX || multiShapeOutsideMaxX < cirXD + cirRD ||
                        cirYD - cirRD < multiShapeOutsideMinY || multiShapeOutsideMaxY < cirYD + cirRD)
                    {
                        continue;
                    }
                    cogShape.Color = CogColorConstants.Magenta;
                    cogShape.LineStyle = CogGraphicLineStyleConstants.Solid;
                    cogShape.SelectedSpaceName = ".";
                    graphics.Add(cogShape);
                }
            }
            if (MultiPolygonEnable)
            {
                for (int m = 0; m < MultiShapes.Polygons.Count; m++)
                {
                    List<PolygonShape> shapes = new List<PolygonShape>();
                    PolygonShape polygon = new PolygonShape();
                    for (int v = 0; v < MultiShapes.Polygons[m].Vertices.Count; v++)
                    {
                        // Vertices are copied so clipping below does not change the stored
                        // MultiShapes.
                        polygon.Vertices.Add(new OblelorPointD(MultiShapes.Polygons[m].Vertices[v]));
                    }
                    decimal wx = (decimal)(multiShapeInsideMaxX - multiShapeInsideMinX);
                    decimal wy = (decimal)(multiShapeInsideMaxY - multiShapeInsideMinY);
                    // A zero product means the inside box has no width or no height, so there is
                    // no hole and the polygon is clipped only to the outside box.
                    if (wx * wy == 0)
                    {
                        OblelorRegionD region = new OblelorRegionD(
                            multiShapeOutsideMinX, multiShapeOutsideMinY,
                            multiShapeOutsideMaxX, multiShapeOutsideMaxY);
                        polygon.Clip(region);
                        if (polygon.Vertices.Count != 0)
                        {
                            shapes.Add(polygon);
                        }
                    }
                    else
                    {
                        // With a hole, each copy of the polygon is clipped to one of four bands
                        // around the inside box: above it across the full width, below it across
                        // the full width, and left and right of it between the inside box's top
                        // and bottom.
                        PolygonShape polyToClip = new PolygonShape(polygon);
                        OblelorRegionD rect = new OblelorRegionD(
                            multiShapeOutsideMinX, multiShapeOutsideMinY, multiShapeOutsideMaxX, multiShapeInsideMinY);
                        polyToClip.Clip(rect);
                        if (polyToClip.Vertices.Count != 0)
                        {
                            shapes.Add(polyToClip);
                        }
                        polyToClip = new PolygonShape(polygon);
                        rect = new OblelorRegionD(
                            multiShapeOutsideMinX, multiShapeInsideMaxY, multiShapeOutsideMaxX, multiShapeOutsideMaxY);
                        polyToClip.Clip(rect);
                        if (polyToClip.Vertices.Count != 0)
                        {
                            shapes.Add(polyToClip);
                        }
                        polyToClip = new PolygonShape(polygon);
                        rect = new OblelorRegionD(
                            multiShapeOutsideMinX, multiShapeInsideMinY, multiShapeInsideMinX, multiShapeInsideMaxY);
                        polyToClip.Clip(rect);
                        if (polyToClip.Vertices.Count != 0)
                        {
                            shapes.Add(polyToClip);
                        }
                        polyToClip = new PolygonShape(polygon);
                        rect = new OblelorRegionD(
                            multiShapeInsideMaxX, multiShapeInsideMinY, multiShapeOutsideMaxX, multiShapeInsideMaxY);
                        polyToClip.Clip(rect);
                        if (polyToClip.Vertices.Count != 0)
                        {
                            shapes.Add(polyToClip);
                        }
                    }
                    // Every non-empty clipped piece becomes its own polygon graphic, offset by the
                    // clicked centre.
                    for (int s = 0; s < shapes.Count; s++)
                    {
                        CogPolygon cogShape = new CogPolygon();
                        for (int v = 0; v < shapes[s].Vertices.Count; v++)
                        {
                            cogShape.AddVertex(
                                (dispMarkCenter[ch].X + shapes[s].Vertices[v].X) / resolution,
                                (dispMarkCenter[ch].Y + shapes[s].Vertices[v].Y) / resolution, -1);
                        }
                        cogShape.Color = CogColorConstants.Magenta;
                        cogShape.LineStyle = CogGraphicLineStyleConstants.Solid;
                        cogShape.SelectedSpaceName = ".";
                        graphics.Add(cogShape);
                    }
                }
            }
            // Dotted rectangle for the inside box, drawn only when it has both width and height.
            double cx = dispMarkCenter[ch].X + multiShapeInsideMinX;
            double cy = dispMarkCenter[ch].Y + multiShapeInsideMinY;
            double w = multiShapeInsideMaxX - multiShapeInsideMinX;
            double h = multiShapeInsideMaxY - multiShapeInsideMinY;
            if (w != 0 && h != 0)
            {
                CogRectangle rect = new CogRectangle();
                rect.SetXYWidthHeight(cx / resolution, cy / resolution, w / resolution, h / resolution);
                rect.Color = CogColorConstants.Magenta;
                rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }

            // Dotted rectangle for the outside box, placed relative to the clicked centre like the
            // shapes.
            cx = dispMarkCenter[ch].X + multiShapeOutsideMinX;
            cy = dispMarkCenter[ch].Y + multiShapeOutsideMinY;
            w = multiShapeOutsideMaxX - multiShapeOutsideMinX;
            h = multiShapeOutsideMaxY - multiShapeOutsideMinY;
            if (w != 0 && h != 0)
            {
                CogRectangle rect = new CogRectangle();
                rect.SetXYWidthHeight(cx / resolution, cy / resolution, w / resolution, h / resolution);
                rect.Color = CogColorConstants.Magenta;
                rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }
            // The cyan search window uses the outside box size plus twice the margin on each axis,
            // centred on AlignCenter.
            if (AlignMarginX[ch] != 0 || AlignMarginY[ch] != 0)
            {
                CogRectangle cogMargin = new CogRectangle();
                double centerX = AlignCenterX[ch];
                double centerY = AlignCenterY[ch];
                double width = multiShapeOutsideMaxX - multiShapeOutsideMinX + AlignMarginX[ch] * 2;
                double height = multiShapeOutsideMaxY - multiShapeOutsideMinY + AlignMarginY[ch] * 2;
                cogMargin.SetCenterWidthHeight(
                    centerX / resolution, centerY / resolution, width / resolution, height / resolution);
                cogMargin.Color = CogColorConstants.Cyan;
                cogMargin.LineStyle = CogGraphicLineStyleConstants.Solid;
                cogMargin.SelectedSpaceName = ".";
                graphics.Add(cogMargin);
            }
            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Clears all interactive graphics on the display first, then adds an orange dotted
        /// crosshair through the clicked centre plus offset; the second point of each line only
        /// sets its direction.
        /// </summary>
        private void makeReferenceLine(int ch, CogGraphicInteractiveCollection graphics, OblelorPointD offset)
        {
            double resolution = tool.Config.Common.Resolution;
            display[ch].InteractiveGraphics.Clear();
            CogLine l = new CogLine();
            l.Color = CogColorConstants.Orange;
            l.LineStyle = CogGraphicLineStyleConstants.Dot;
            l.SelectedSpaceName = ".";
            l.SetFromStartXYEndXY(
                0, (dispMarkCenter[ch].Y + offset.Y) / resolution,
                0.1 / resolution, (dispMarkCenter[ch].Y + offset.Y) / resolution);
            graphics.Add(l);
            l = new CogLine();
            l.Color = CogColorConstants.Orange;
            l.LineStyle = CogGraphicLineStyleConstants.Dot;
            l.SelectedSpaceName = ".";
            l.SetFromStartXYEndXY(
                (dispMarkCenter[ch].X + offset.X) / resolution, 0,
                (dispMarkCenter[ch].X + offset.X) / resolution, 0.1 / resolution);
            graphics.Add(l);
        }

        private void makeArrowLine(
            int ch, double sx, double sy, double ex, double ey, CogGraphicInteractiveCollection graphics)
        {
            double resolution = tool.Config.Common.Resolution;
            // Barb tips lie 3 units back and 1 unit to each side of the arrow end before rotation.
            OblelorPointD arrow1 = new OblelorPointD(-3 / resolution, 1 / resolution);
            OblelorPointD arrow2 = new OblelorPointD(-3 / resolution, -1 / resolution);
            double dx = ex - sx;
            double dy = ey - sy;
            double theta;
            // A vertical segment gets +90 or -90 degrees explicitly; a zero-length segment falls
            // into the -90 degree case.
            if (dx == 0)
            {
                if (0 < dy)
                {
                    theta = Math.PI / 2;
                }
                else
                {
                    theta = -Math.PI / 2;
                }
            }
            else
            {
                theta = Math.Atan2(dy, dx);
            }
            CogLineSegment l = new CogLineSegment();
            l.SetStartEnd(sx, sy, ex, ey);
            l.Color = CogColorConstants.Magenta;
            l.LineStyle = CogGraphicLineStyleConstants.Solid;
            l.SelectedSpaceName = ".";
            graphics.Add(l);
            l = new CogLineSegment();
            // Each barb offset is rotated by the segment angle and added to the end point; for an
            // arrow pointing along +X the barbs end 3 units behind the tip and 1 unit to either
            // side.
            l.SetStartEnd(ex, ey,
                ex + arrow1.X * Math.Cos(theta) - arrow1.Y * Math.Sin(theta),
                ey + arrow1.X * Math.Sin(theta) + arrow1.Y * Math.Cos(theta));
            l.Color = CogColorConstants.Magenta;
            l.LineStyle = CogGraphicLineStyleConstants.Solid;
            l.SelectedSpaceName = ".";
            graphics.Add(l);
            l = new CogLineSegment();
            l.SetStartEnd(
                ex, ey,
                ex + arrow2.X * Math.Cos(theta) - arrow2.Y * Math.Sin(theta),
                ey + arrow2.X * Math.Sin(theta) + arrow2.Y * Math.Cos(theta));
            l.Color = CogColorConstants.Magenta;
            l.LineStyle = CogGraphicLineStyleConstants.Solid;
            l.SelectedSpaceName = ".";
            graphics.Add(l);
        }

        private void display_MouseDown(object sender, MouseEventArgs e)
        {
            // Any sender other than display[1] is treated as channel 0.
            int ch = 0;
            if (sender.Equals(display[0]))
            {
                ch = 0;
            }
            else if (sender.Equals(display[1]))
            {
                ch = 1;
            }
            // Acts only in Pointer mode with the left button, so both clicks and left-button drags
            // move the mark centre.
            if (display[ch].MouseMode != CogDisplayMouseModeConstants.Pointer
                || e.Button != MouseButtons.Left)
            {
                return;
            }
            double resolution = tool.Config.Common.Resolution;
            // Maps the mouse position from display pixel space into the image space; multiplying
            // by Resolution stores the result in physical units.
            CogTransform2DLinear transform = (CogTransform2DLinear)(display[ch].GetTransform(".", "*"));
            double x, y;
            transform.MapPoint(e.X, e.Y, out x, out y);
            dispMarkCenter[ch].SetXY(x * resolution, y * resolution);
            // Redraws only the clicked channel, using the same choice of model as
            // DisplayShapeModels.
            if (!MultiCircleEnable && !MultiPolygonEnable)
            {
                if (0 < TargetRadius)
                {
                    drawCircle(ch, TargetRadius);
                }
                else
                {
                    drawCorner(ch);
                }
            }
            else
            {
                drawMultiShapes(ch);
            }
        }

        private void display_MouseUp(object sender, MouseEventArgs e)
        {
            int ch = 2;
            if (sender.Equals(display[0]))
            {
                ch = 0;
            }
            else if (sender.Equals(display[1]))
            {
                ch = 1;
            }
            else
            {
                ch = 2;
            }
            if (display[ch].MouseMode != CogDisplayMouseModeConstants.Pointer
                || e.Button != MouseButtons.Left)
            {
                return;
            }
        }
        /// <summary>
        /// Saves the given channel's image through the tool under the given file name.
        /// </summary>
        public void SaveImage(int ch, string fname)
        {
            tool.SaveImage(ch, fname);
        }
    }
}
