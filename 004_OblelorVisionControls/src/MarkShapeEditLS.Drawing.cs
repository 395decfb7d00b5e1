/*
 * Draws editable previews of alignment-mark shapes on each channel's Cognex display, and copies
 * one camera's image settings into the edit controls. Each draw method first checks that measure
 * exists, the channel is effective and its capture is not free running. It then calls
 * makeReferenceLine, which clears the display and adds an orange crosshair. Next it adds the
 * shape, converted from micrometres to pixels by dividing by Resolution and placed relative to
 * dispMarkCenter[ch], plus an optional cyan alignment rectangle. Only at the end does it hand the
 * whole collection to display[ch]. copyCamParamsToDisplay turns change events off while it writes
 * the control values.
 */
using Oblelor.McLibs;
using Oblelor.CommonControls;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Oblelor.VisionControls 
{
    /// <summary>
    /// MarkShapeEditLSクラス
    /// </summary>
    public partial class MarkShapeEditLS : UserControl
    {
        #region 描画関係メソッド
        /// <summary>
        /// Draws one circle of radius circleRadius centred on the channel's mark centre. The three
        /// early returns come before makeReferenceLine, so a free-running or ineffective channel
        /// keeps whatever its display already shows instead of being cleared.
        /// </summary>
        private void drawCircle(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            // Graphics are gathered here and attached in one AddList call at the end, so the
            // display never shows a half-built overlay.
            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            // A zero offset puts the crosshair exactly on dispMarkCenter[ch]; this call also
            // clears the display's old interactive graphics, so it must come before anything is
            // attached.
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            CogCircle circle = new CogCircle();
            circle.Color = CogColorConstants.Magenta;
            circle.LineStyle = CogGraphicLineStyleConstants.Solid;
            // Interactive with no degrees of freedom enabled: the circle can be selected but not
            // moved or resized with the mouse.
            circle.GraphicDOFEnable = CogCircleDOFConstants.None;
            circle.Interactive = true;
            circle.SelectedSpaceName = ".";
            // Dividing micrometres by um/pixel gives pixels; for example 300 um at 2 um/pixel
            // becomes 150 pixels.
            circle.CenterX = dispMarkCenter[ch].X / resolution;
            circle.CenterY = dispMarkCenter[ch].Y / resolution;
            circle.Radius = (double)circleRadius.Value / resolution;
            graphics.Add(circle);

            // The alignment rectangle is drawn only when at least one margin is nonzero; both
            // margins at zero means no alignment area.
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The margin is added to the radius and then doubled, so it applies on each side;
                // radius 100 and marginX 20 give a width of 240 um, or 120 pixels at 2 um/pixel.
                double width = (double)(circleRadius.Value + alignMarginX.Value) * 2;
                double height = (double)(circleRadius.Value + alignMarginY.Value) * 2;
                // The rectangle centre comes straight from alignCenterX/Y, without adding
                // dispMarkCenter[ch] as the shapes do.
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws markNum equal circles spaced evenly on a ring of radius
        /// circularMarkCollectionsRadius around the mark centre, plus a dotted guide to the first
        /// circle.
        /// </summary>
        private void drawRingCircles(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            int markNum = (int)circularMarkNum.Value;
            double circleRadius = (double)circularMarkRadius.Value / resolution;
            double collectionsRadius = (double)circularMarkCollectionsRadius.Value / resolution;
            // The start angle is entered in degrees and converted to radians for Math.Cos and
            // Math.Sin.
            double startDegreeRad = (double)circularMarkStartDegree.Value * Math.PI / 180.0;
            if (markNum == 1)                                           // マーク個数が1のときは凝視点を単一の円の中心にする
            {
                collectionsRadius = 0;
            }
            // With markNum 0 the loop never runs, so the division by markNum inside it is never
            // reached and no circle is drawn.
            for (int i = 0; i < markNum; i++)
            {
                // Angles step evenly from the start angle; markNum 4 and a start of 45 degrees
                // give 45, 135, 225 and 315 degrees.
                double theta = 2 * Math.PI * i / markNum + startDegreeRad;
                CogCircle circle = new CogCircle();
                circle.Color = CogColorConstants.Magenta;
                circle.LineStyle = CogGraphicLineStyleConstants.Solid;
                circle.SelectedSpaceName = ".";
                circle.CenterX = collectionsRadius * Math.Cos(theta) + dispMarkCenter[ch].X / resolution;
                circle.CenterY = collectionsRadius * Math.Sin(theta) + dispMarkCenter[ch].Y / resolution;
                circle.Radius = circleRadius;
                graphics.Add(circle);

                // 起点図形に凝視点に向かう補助線を追加する
                if (i == 0)
                {
                    // The dotted segment runs from the ring centre to circle 0 and so shows where
                    // the sequence starts; with one mark the ring radius is 0 and the segment has
                    // zero length.
                    CogLineSegment line = new CogLineSegment();
                    line.Color = CogColorConstants.Magenta;
                    line.LineStyle = CogGraphicLineStyleConstants.Dot;
                    line.SelectedSpaceName = ".";
                    line.SetStartEnd(dispMarkCenter[ch].X / resolution, dispMarkCenter[ch].Y / resolution, circle.CenterX, circle.CenterY);
                    graphics.Add(line);
                }
            }

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                // アライメント領域の指定（クロスマーク）は図形の境界+マージンの幅の矩形とする
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The extent is the ring radius plus one circle radius plus the margin, doubled;
                // ring 200, radius 30 and margin 10 give 480 um. This reads the control values,
                // not the collectionsRadius local that may have been set to 0.
                double width = (double)(circularMarkCollectionsRadius.Value + circularMarkRadius.Value + alignMarginX.Value) * 2;
                double height = (double)(circularMarkCollectionsRadius.Value + circularMarkRadius.Value + alignMarginY.Value) * 2;
                alignArea.SetCenterWidthHeight((centerX/ resolution), (centerY/ resolution), (width/ resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws a markNumX by markNumY grid of equal circles, centred as a block on the mark
        /// centre.
        /// </summary>
        private void drawMatrixCircles(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            int markNumX = (int)matrixMarkPitchNumX.Value;
            int markNumY = (int)matrixMarkPitchNumY.Value;
            double pitchX = (double)matrixMarkPitchX.Value / resolution;
            double pitchY = (double)matrixMarkPitchY.Value / resolution;
            double circleRadius = (double)matrixMarkRadius.Value / resolution;
            // The first column sits half the grid span to the left, which centres the grid; 3
            // columns at a 50-pixel pitch give offsets of -50, 0 and 50.
            double startX = -pitchX * (markNumX - 1) / 2.0;
            double startY = -pitchY * (markNumY - 1) / 2.0;
            // Rows are the outer loop and columns the inner one, so circles are added row by row.
            for (int j = 0; j < markNumY; j++)
            {
                for (int i = 0; i < markNumX; i++)
                {
                    CogCircle circle = new CogCircle();
                    circle.Color = CogColorConstants.Magenta;
                    circle.LineStyle = CogGraphicLineStyleConstants.Solid;
                    circle.SelectedSpaceName = ".";
                    circle.CenterX = startX + i * pitchX + dispMarkCenter[ch].X / resolution;
                    circle.CenterY = startY + j * pitchY + dispMarkCenter[ch].Y / resolution;
                    circle.Radius = circleRadius;
                    graphics.Add(circle);
                }
            }

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The width is the span between the outer circle centres plus one radius and one
                // margin on each side; pitch 100, 3 columns, radius 10 and margin 5 give 200 + 30
                // = 230 um.
                double width = (double)(matrixMarkPitchX.Value * (matrixMarkPitchNumX.Value - 1) + (matrixMarkRadius.Value + alignMarginX.Value) * 2);
                double height = (double)(matrixMarkPitchY.Value * (matrixMarkPitchNumY.Value - 1) + (matrixMarkRadius.Value + alignMarginY.Value) * 2);
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws a cross outline as one polygon. crossMarkSizeX and crossMarkSizeY are the overall
        /// extents, crossMarkWidth is the thickness of the vertical bar and crossMarkHeight is the
        /// thickness of the horizontal bar.
        /// </summary>
        private void drawCrossMark(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            CogPolygon cross = new CogPolygon();
            // The values are compared after rounding to 3 decimals. When the overall size equals
            // the bar width in both axes, a plain width by height rectangle is drawn instead of
            // the 12-vertex cross outline.
            if (Math.Round(crossMarkSizeX.Value, 3) == Math.Round(crossMarkWidth.Value, 3) && Math.Round(crossMarkSizeY.Value, 3) == Math.Round(crossMarkHeight.Value, 3))
            {
                // The four corners of the centred width-by-height box, in order; the last
                // AddVertex argument of -1 appends each vertex after the previous one.
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
            }
            else
            {
                // The twelve vertices walk the outline in turn: the top end of the vertical bar,
                // down to the right arm, out and around the right arm, the bottom end, then the
                // left arm back to the start.
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkSizeY.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkSizeY.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkSizeX.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkSizeX.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkSizeY.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkSizeY.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkSizeX.Value / 2.0) / resolution, (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkSizeX.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
                cross.AddVertex((dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2.0) / resolution, (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2.0) / resolution, -1);
            }
            cross.Color = CogColorConstants.Magenta;
            cross.LineStyle = CogGraphicLineStyleConstants.Solid;
            cross.SelectedSpaceName = ".";
            graphics.Add(cross);

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The margin is doubled here rather than added to a radius first, so it again
                // applies once on each side of the overall cross size.
                double width = (double)(crossMarkSizeX.Value + alignMarginX.Value * 2);
                double height = (double)(crossMarkSizeY.Value + alignMarginY.Value * 2);
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws a corner as two arrows that meet at the mark centre. cornerStart and cornerEnd are
        /// offsets from that centre.
        /// </summary>
        private void drawCorner(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            // コーナーエッジの指定は基準位置から矢印付きの線として表示する
            double posX = dispMarkCenter[ch].X / resolution;
            double posY = dispMarkCenter[ch].Y / resolution;
            double startX = (double)cornerStartX.Value / resolution;
            double startY = (double)cornerStartY.Value / resolution;
            double endX = (double)cornerEndX.Value / resolution;
            double endY = (double)cornerEndY.Value / resolution;

            // The first arrow runs from the start offset into the centre and the second from the
            // centre out to the end offset, so the arrowheads show the direction along the corner.
            makeArrowLine(ch, posX + startX, posY + startY, posX, posY, graphics);
            makeArrowLine(ch, posX, posY, posX + endX, posY + endY, graphics);

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // Uses the absolute start-to-end span plus the margin, doubled; start X -100, end
                // X 0 and margin 10 give (100 + 10) × 2 = 220 um.
                double width = (double)(Math.Abs(cornerEndX.Value - cornerStartX.Value) + alignMarginX.Value) * 2;
                double height = (double)(Math.Abs(cornerEndY.Value - cornerStartY.Value) + alignMarginY.Value) * 2;
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws a single edge as one arrow from edgeStart to edgeEnd, both given as offsets from
        /// the mark centre.
        /// </summary>
        private void drawEdge(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]
            makeReferenceLine(ch, graphics, new OblelorPointD(0.0, 0.0));

            // コーナーエッジの指定は基準位置から矢印付きの線として表示する
            double posX = dispMarkCenter[ch].X / resolution;
            double posY = dispMarkCenter[ch].Y / resolution;
            double startX = (double)edgeStartX.Value / resolution;
            double startY = (double)edgeStartY.Value / resolution;
            double endX = (double)edgeEndX.Value / resolution;
            double endY = (double)edgeEndY.Value / resolution;

            makeArrowLine(ch, posX + startX, posY + startY, posX + endX, posY + endY, graphics);

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // Unlike drawCorner, the span is not doubled here; only the margin is added on
                // each side, so a span of 100 and a margin of 10 give 120 um.
                double width = (double)(Math.Abs(edgeEndX.Value - edgeStartX.Value) + alignMarginX.Value * 2);
                double height = (double)(Math.Abs(edgeEndY.Value - edgeStartY.Value) + alignMarginY.Value * 2);
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Draws a filtered set of circles and polygons from multiShapes. Shapes are kept only if
        /// they lie in the band between an outer frame and an optional inner frame, and both frames
        /// are shown as dotted rectangles.
        /// </summary>
        private void drawMultiShapes(int ch)
        {
            if (measure == null)
            {
                return;
            }
            if (!effectiveChannels[ch])
            {
                return;
            }
            if (measure.Capture[ch].FreeRunning)
            {
                return;
            }

            CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]

            // 基準線を描画する
            OblelorPointD offset = new OblelorPointD((double)(multiShapeOutsideMinX.Value + multiShapeOutsideMaxX.Value) / 2, (double)(multiShapeOutsideMinY.Value + multiShapeOutsideMaxY.Value) / 2);
            makeReferenceLine(ch, graphics, offset);

            // 円グループ図形を設定
            if (multiCircleEnable.Checked)
            {
                for (int i = 0; i < multiShapes.Circles.Count; i++)
                {
                    double centerX = multiShapes.Circles[i].Center.X;
                    double centerY = multiShapes.Circles[i].Center.Y;
                    // multiCircleRadiusOffset grows or shrinks every circle before both frame
                    // tests, so it can change which circles pass.
                    double radius = multiShapes.Circles[i].Radius + (double)multiCircleRadiusOffset.Value;
                    CogCircle circle = new CogCircle();
                    // The circle object is built before the tests; a circle that fails a test is
                    // simply dropped without being added.
                    circle.CenterX = (dispMarkCenter[ch].X + centerX) / resolution;
                    circle.CenterY = (dispMarkCenter[ch].Y + centerY) / resolution;
                    circle.Radius = radius / resolution;

                    // 内枠の中に入っている円は無視する
                    if (multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value != 0 &&
                        multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value != 0 &&
                        (double)multiShapeInsideMinX.Value < centerX + radius &&
                        centerX - radius < (double)multiShapeInsideMaxX.Value &&
                        (double)multiShapeInsideMinY.Value < centerY + radius &&
                        centerY - radius < (double)multiShapeInsideMaxY.Value) 
                    {
                        continue;
                    }

                    // 外枠をはみ出す円は無視する
                    if (centerX - radius < (double)multiShapeOutsideMinX.Value ||
                        (double)multiShapeOutsideMaxX.Value < centerX + radius ||
                        centerY - radius < (double)multiShapeOutsideMinY.Value ||
                        (double)multiShapeOutsideMaxY.Value < centerY + radius)
                    {
                        continue;
                    }

                    circle.Color = CogColorConstants.Magenta;
                    circle.LineStyle = CogGraphicLineStyleConstants.Solid;
                    circle.SelectedSpaceName = ".";
                    graphics.Add(circle);
                }
            }

            // 多角形群図形を設定
            if (multiPolygonEnable.Checked)
            {
                for (int i = 0; i < multiShapes.Polygons.Count; i++)
                {
                    // 多角形の条件をチェックして条件を満たす多角形を登録する
                    List<PolygonShape> target = new List<PolygonShape>();
                    PolygonShape polygon = new PolygonShape();
                    // The vertices are copied into a new PolygonShape, so the later Clip calls
                    // change only the copy and not the entries of multiShapes.
                    for (int j = 0; j < multiShapes.Polygons[i].Vertices.Count; j++)
                    {
                        polygon.Vertices.Add(new OblelorPointD(multiShapes.Polygons[i].Vertices[j]));
                    }
                    decimal insideWidth = multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value; // 内枠の幅
                    decimal insideHeight = multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value; // 内枠の高さ
                    // A zero product means either the inner width or the inner height is zero.
                    if (insideWidth * insideHeight == 0)                            // 内枠幅か内枠高さが0
                    {                                                               // 内枠はないものとみなす
                        OblelorRegionD region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeOutsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeOutsideMaxY.Value);
                        // Clip changes the polygon in place, which is why the vertex count is
                        // checked afterwards; a polygon wholly outside the region ends up with no
                        // vertices and is skipped.
                        polygon.Clip(region);
                        if (polygon.Vertices.Count != 0)
                        {
                            target.Add(polygon);
                        }
                    }
                    else                                                            // 内枠があるときは4分割して登録する
                    {
                        PolygonShape quaterShape;
                        OblelorRegionD region;

                        // 下のエリア
                        quaterShape = new PolygonShape(polygon);
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeOutsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeInsideMinY.Value);
                        quaterShape.Clip(region);
                        if (quaterShape.Vertices.Count != 0)
                        {
                            target.Add(quaterShape);
                        }

                        // 上のエリア
                        quaterShape = new PolygonShape(polygon);
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeInsideMaxY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeOutsideMaxY.Value);
                        quaterShape.Clip(region);
                        if (quaterShape.Vertices.Count != 0)
                        {
                            target.Add(quaterShape);
                        }

                        // 左のエリア
                        quaterShape = new PolygonShape(polygon);
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeInsideMinY.Value, (double)multiShapeInsideMinX.Value, (double)multiShapeInsideMaxY.Value);
                        quaterShape.Clip(region);
                        if (quaterShape.Vertices.Count != 0)
                        {
                            target.Add(quaterShape);
                        }

                        // 右のエリア
                        quaterShape = new PolygonShape(polygon);
                        region = new OblelorRegionD((double)multiShapeInsideMaxX.Value, (double)multiShapeInsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeInsideMaxY.Value);
                        quaterShape.Clip(region);
                        if (quaterShape.Vertices.Count != 0)
                        {
                            target.Add(quaterShape);
                        }
                    }
                    // Each clipped piece is placed relative to the mark centre and converted to
                    // pixels vertex by vertex.
                    for (int j = 0; j < target.Count; j++)
                    {
                        CogPolygon shape = new CogPolygon();
                        for (int k = 0; k < target[j].Vertices.Count; k++)
                        {
                            shape.AddVertex((dispMarkCenter[ch].X + target[j].Vertices[k].X) / resolution, (dispMarkCenter[ch].Y + target[j].Vertices[k].Y) / resolution, -1);
                        }
                        shape.Color = CogColorConstants.Magenta;
                        shape.LineStyle = CogGraphicLineStyleConstants.Solid;
                        shape.SelectedSpaceName = ".";
                        graphics.Add(shape);
                    }
                }
            }

            // 内枠のエリア表示
            double posX = dispMarkCenter[ch].X + (double)multiShapeInsideMinX.Value;
            double posY = dispMarkCenter[ch].Y + (double)multiShapeInsideMinY.Value;
            double width = (double)(multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value);
            double height = (double)(multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value);
            // An inner frame with zero width or height is not drawn, which matches how the filters
            // above treat it as absent.
            if (width != 0 && height != 0)
            {
                CogRectangle rect = new CogRectangle();
                rect.SetXYWidthHeight(posX / resolution, posY / resolution, width / resolution, height / resolution);
                rect.Color = CogColorConstants.Magenta;
                rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }

            // 外枠のエリア表示
            posX = dispMarkCenter[ch].X + (double)multiShapeOutsideMinX.Value;
            posY = dispMarkCenter[ch].Y + (double)multiShapeOutsideMinY.Value;
            width = (double)(multiShapeOutsideMaxX.Value - multiShapeOutsideMinX.Value);
            height = (double)(multiShapeOutsideMaxY.Value - multiShapeOutsideMinY.Value);
            if (width != 0 && height != 0)
            {
                CogRectangle rect = new CogRectangle();
                rect.SetXYWidthHeight(posX / resolution, posY / resolution, width / resolution, height / resolution);
                rect.Color = CogColorConstants.Magenta;
                rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                rect.SelectedSpaceName = ".";
                graphics.Add(rect);
            }

            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                // アライメント領域の指定（クロスマーク）は図形の外側の矩形+マージンの幅の矩形とする
                CogRectangle alignArea = new CogRectangle();
                double centerX = (double)alignCenterX.Value;
                double centerY = (double)alignCenterY.Value;
                // The alignment area is the outer frame plus the margin on each side, whatever
                // shapes passed the filters.
                width = (double)(multiShapeOutsideMaxX.Value - multiShapeOutsideMinX.Value + alignMarginX.Value * 2);
                height = (double)(multiShapeOutsideMaxY.Value - multiShapeOutsideMinY.Value + alignMarginY.Value * 2);
                alignArea.SetCenterWidthHeight((centerX / resolution), (centerY / resolution), (width / resolution), (height / resolution));

                alignArea.Color = CogColorConstants.Cyan;
                alignArea.LineStyle = CogGraphicLineStyleConstants.Solid;
                alignArea.SelectedSpaceName = ".";
                graphics.Add(alignArea);
            }

            display[ch].InteractiveGraphics.AddList(graphics, null, false);
        }

        /// <summary>
        /// Adds a dotted orange crosshair at dispMarkCenter[ch] plus offset, after clearing
        /// everything already on the channel's interactive layer. Every draw method calls it before
        /// attaching its own collection. It reads measure without checking for null and relies on
        /// its callers having done so.
        /// </summary>
        private void makeReferenceLine(int ch, CogGraphicInteractiveCollection graphics, OblelorPointD offset)
        {
            double resolution = measure.Config.Common.Resolution;   // [um/pixel]

            // 原点描画用にデフォルトで描画されている図形表示をクリアする（この画面はカメラキャリブ専用と割り切っているので）
            display[ch].InteractiveGraphics.Clear();

            CogLine horzLine = new CogLine();
            horzLine.Color = CogColorConstants.Orange;
            horzLine.LineStyle = CogGraphicLineStyleConstants.Dot;
            horzLine.SelectedSpaceName = ".";
            // A CogLine is infinite, so the two points only set its position and direction; the
            // second point, 0.1 um along X, just makes the line horizontal.
            horzLine.SetFromStartXYEndXY(0, (dispMarkCenter[ch].Y + offset.Y) / resolution, 0.1 / resolution, (dispMarkCenter[ch].Y + offset.Y) / resolution);
            graphics.Add(horzLine);

            CogLine VertLine = new CogLine();
            VertLine.Color = CogColorConstants.Orange;
            VertLine.LineStyle = CogGraphicLineStyleConstants.Dot;
            VertLine.SelectedSpaceName = ".";
            // Likewise, the two points at the same X, a 0.1 um step apart in Y, make this line
            // vertical and infinite.
            VertLine.SetFromStartXYEndXY((dispMarkCenter[ch].X + offset.X) / resolution, 0, (dispMarkCenter[ch].X + offset.X) / resolution, 0.1 / resolution);
            graphics.Add(VertLine);
        }

        /// <summary>
        /// Adds a segment from (sx, sy) to (ex, ey) with a two-stroke arrowhead at the end point.
        /// The inputs are already in pixels.
        /// </summary>
        private void makeArrowLine(int ch, double sx, double sy, double ex, double ey, CogGraphicInteractiveCollection graphics)
        {
            // The arrowhead stroke ends are given for an arrow pointing along +X: 300 units back
            // from the tip and 150 units to either side, in the same pixel units as the line.
            OblelorPointD arrow1 = new OblelorPointD(-300.0, 150.0);
            OblelorPointD arrow2 = new OblelorPointD(-300.0, -150.0);
            double dxx = ex - sx;
            double dyy = ey - sy;
            double theta;

            // For a vertical line the angle is set directly; a zero-length line falls into the
            // else branch here and gets -π/2.
            if (dxx == 0)                                               // 垂直線の時
            {
                if (0 < dyy)                                            // 上方向の時
                {
                    theta = Math.PI / 2;
                }
                else                                                    // 下方向の時
                {
                   theta = -Math.PI / 2;
                }
            }
            else
            {
                theta = Math.Atan2(dyy, dxx);
            }

            CogLineSegment line;
            line = new CogLineSegment();
            line.SetStartEnd(sx, sy, ex, ey);
            line.Color = CogColorConstants.Magenta;
            line.LineStyle = CogGraphicLineStyleConstants.Solid;
            line.SelectedSpaceName = ".";
            graphics.Add(line);

            line = new CogLineSegment();
            // Rotates each stroke end by theta and adds it to the tip. With theta 0 the ends are
            // (ex - 300, ey + 150) and (ex - 300, ey - 150).
            line.SetStartEnd(ex, ey, ex + arrow1.X * Math.Cos(theta) - arrow1.Y * Math.Sin(theta), ey + arrow1.X * Math.Sin(theta) + arrow1.Y * Math.Cos(theta));
            line.Color = CogColorConstants.Magenta;
            line.LineStyle = CogGraphicLineStyleConstants.Solid;
            line.SelectedSpaceName = ".";
            graphics.Add(line);

            line = new CogLineSegment();
            line.SetStartEnd(ex, ey, ex + arrow2.X * Math.Cos(theta) - arrow2.Y * Math.Sin(theta), ey + arrow2.X * Math.Sin(theta) + arrow2.Y * Math.Cos(theta));
            line.Color = CogColorConstants.Magenta;
            line.LineStyle = CogGraphicLineStyleConstants.Solid;
            line.SelectedSpaceName = ".";
            graphics.Add(line);
        }
        #endregion

        #region カメラパラメータ関係メソッド
        /// <summary>
        /// Shows the exposure, brightness and contrast of one camera in the edit controls. The
        /// checkboxes are tested in order from Ch1 to Ch6 and the first checked one sets the
        /// channel index, 0 to 5. If none is checked, nothing changes.
        /// </summary>
        private void copyCamParamsToDisplay()
        {
            if (measure == null)
            {
                return;
            }

            int numCh = 0;                                              // 読み込みを行うチャンネルを決定（チェックボックスひとつしか選択できない仕様）
            if (camSelectCh1.Checked)
            {
                numCh = 0;
            }
            else if (camSelectCh2.Checked)
            {
                numCh = 1;
            }
            else if (camSelectCh3.Checked)
            {
                numCh = 2;
            }
            else if (camSelectCh4.Checked)
            {
                numCh = 3;
            }
            else if (camSelectCh5.Checked)
            {
                numCh = 4;
            }
            else if (camSelectCh6.Checked)
            {
                numCh = 5;
            }
            else
            {
                return;
            }

            enableCamParamChangeEvent(false);                           // 設定ファイル読み込み時にON/OFFを変更すると、設定ファイル更新がなされるので一時的にOFFにする

            // 指定したチャンネルのカメラパラメータ
            exposure.Value = (decimal)measure.Capture[numCh].ExposureTime;
            brightness.Value = (decimal)measure.Capture[numCh].Brightness;
            contrast.Value = (decimal)measure.Capture[numCh].Contrast;

            enableCamParamChangeEvent(true);
        }
        #endregion
    }
}
