/*
 * Draws the outline of the mark set up in this editor onto the channel's VisionPro display, and
 * moves camera settings between the measure object and the camera controls. Each draw method first
 * checks the channel, then calls makeReferenceLine, which clears the display and adds the X/Y
 * reference lines. It then gathers the mark shapes and an optional cyan align rectangle into one
 * collection and adds them all to the display at the end. Lengths entered in the controls and
 * dispMarkCenter share one unit and are divided by measure.Config.Common.Resolution to get display
 * coordinates. copyCamParamsToDisplay and copyDisplayToCamParams copy the same seven values in
 * opposite directions for the channel chosen by the camSelectCh radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.CommonControls;
using Cognex.VisionPro.Display;
using Oblelor.McLibs;
using Cognex.VisionPro;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEdit : UserControl
    {
        #region 표시함수

        /// <summary>
        /// Matrix 타입 마크를 화면에 표시한다.
        /// </summary>
        void drawMatrixCircles(int ch)
        {
            // Returns without touching the display when there is no measure object, the channel is
            // not in effectiveChannels, or that channel's capture is free-running.
            // makeReferenceLine reads measure with no null check of its own, so it relies on this
            // guard having run first.
            if (measure == null) return;
            if (!effectiveChannels[ch]) return;
            if (measure.Capture[ch].FreeRunning) return;

            // All shapes go into this collection first and are added to the display in one AddList
            // call at the end of the method.
            CogGraphicInteractiveCollection addList = new CogGraphicInteractiveCollection();

            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            // Must be called before any shape is added: it clears display[ch].InteractiveGraphics,
            // which removes the previous mark outline, and then puts the two axis lines into
            // addList. A zero offset places the axes through the mark center itself.
            makeReferenceLine(ch, addList, new OblelorPointD(0, 0));

            // 설정 GUI 에서 입력한 "Matrix타입 마크 표시" 에 관한 수치값들
            int    countX = (int)matrixMarkPitchNumX.Value;      // 원(○) X방향 갯수
            int    countY = (int)matrixMarkPitchNumY.Value;      // 원(○) Y방향 갯수
            // Pitches and radius come from the controls in the same unit as dispMarkCenter, so
            // dividing by ratio gives display units. With a ratio of 2, a pitch of 100 becomes 50.
            double pitchX = (double)matrixMarkPitchX.Value / ratio;     // 원(○) 중심간 X방향 간격 [픽셀 단위]
            double pitchY = (double)matrixMarkPitchY.Value / ratio;     // 원(○) 중심간 Y방향 간격 [픽셀 단위]
            double radius = (double)matrixMarkRadius.Value / ratio;     // 원(○) 반지름 [픽셀 단위]

            // 원(○) 갯수는 홀수개/통상 3개
            // 그림의 중앙을 (0,0) 원점으로 가정했을때..
            // 왼쪽 끝원의 x좌표는 음수(pitchX * 원(○) 갯수 / 2)로 계산된다.
            double baseX = -pitchX * (countX - 1) / 2;
            // Centers the grid on the mark center. With countX = 3 and pitchX = 50, baseX = -50,
            // so the circle offsets are -50, 0 and 50. With countX = 1, baseX = 0 and the single
            // circle sits on the center.
            double baseY = -pitchY * (countY - 1) / 2;

            // 하나씩 원(○) 추가
            for (int gy = 0; gy < countY; gy++)
            {
                for (int gx = 0; gx < countX; gx++)
                {
                    // 원(○) 하나 생성...
                    // 자홍색(Magenta) 원 그림..
                    CogCircle circle = new CogCircle();
                    circle.Color = CogColorConstants.Magenta;                   
                    circle.LineStyle = CogGraphicLineStyleConstants.Solid;    // 실선
                    circle.SelectedSpaceName = ".";
                    // Grid offset plus the mark center, both in display units; gx and gy step one
                    // pitch per column and per row.
                    circle.CenterX = baseX + gx * pitchX + (dispMarkCenter[ch].X / ratio);
                    circle.CenterY = baseY + gy * pitchY + (dispMarkCenter[ch].Y / ratio);
                    circle.Radius = radius;
                    addList.Add(circle);
                }
            }

			// Align Area/Margin 표시
			if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                // The rectangle spans the outer edges of the outermost circles plus the margin on
                // each side. For a pitch of 100, 3 circles, radius 20 and margin 10, the width is
                // 100 * 2 + (20 + 10) * 2 = 260 before division by ratio. Only one nonzero margin
                // is needed to draw it.
                CogRectangle rect = new CogRectangle();

                double alignX = (double)alignCenterX.Value;   // [px]
                double alignY = (double)alignCenterY.Value;   // [px]
                double width  = (double)((matrixMarkPitchX.Value * (matrixMarkPitchNumX.Value - 1)) + ((matrixMarkRadius.Value + alignMarginX.Value) * 2));  // [um]
                double height = (double)((matrixMarkPitchY.Value * (matrixMarkPitchNumY.Value - 1)) + ((matrixMarkRadius.Value + alignMarginY.Value) * 2));  // [um]

                // The align center is divided by ratio like the other lengths and is not offset by
                // dispMarkCenter, unlike the mark shapes.
                rect.SetCenterWidthHeight(alignX / ratio, alignY / ratio, width / ratio, height / ratio);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                addList.Add(rect);
            }

            // The display was cleared in makeReferenceLine, so after this call the display holds
            // only this mark's graphics. The trailing false is the last argument passed to
            // AddList.
            display[ch].InteractiveGraphics.AddList(addList, null, false);
        }

        /// <summary>
        /// 십자(+), 육각(#) 타입(CrossMark) 마크를 화면에 표시한다.
        /// </summary>
        void drawCrossMark(int ch)
        {
            // Same three guards as the other draw methods; nothing is cleared or drawn when any of
            // them returns.
            if (measure == null) return;
            if (!effectiveChannels[ch]) return;
            if (measure.Capture[ch].FreeRunning) return;

            CogGraphicInteractiveCollection addList = new CogGraphicInteractiveCollection();

            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            // Clears the display and adds axes through the mark center before the cross outline is
            // built.
            makeReferenceLine(ch, addList, new OblelorPointD(0, 0));

            // 십자(+) 타입(Type1), 육각(#) 타입(Type2)에 대한 도형을 만든다. 자홍색(Magenta) 그림..
            CogPolygon shape = new CogPolygon();

            // 불필요한 도형 제거
            if (Math.Round(crossMarkSizeX.Value, 3) == Math.Round(crossMarkWidth.Value, 3) &&
				Math.Round(crossMarkSizeY.Value, 3) == Math.Round(crossMarkHeight.Value, 3))
            {
                // When both arm lengths equal the arm thickness, compared to 3 decimals, the
                // cross has no protruding arms in either direction. The outline collapses to a plain
                // width x height rectangle with four vertices.
                shape.AddVertex(
                (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                -1);

                shape.AddVertex(
                (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                -1);

                shape.AddVertex(
                (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                -1);

                shape.AddVertex(
                (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                -1);
            }
            else
            {
                // Builds a closed 12-vertex plus outline. crossMarkSizeX/SizeY are the full spans
                // across the arms and crossMarkWidth/Height the arm thicknesses. The walk starts
                // at the top end of the vertical arm and goes around clockwise in screen
                // coordinates, alternating between arm tips and inner corners. These two vertices
                // are the top end of the vertical arm, width wide at y = center - sizeY/2.
                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkSizeY.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkSizeY.Value / 2) / ratio,      // y
                    -1);

                // Inner corner where the vertical arm meets the upper edge of the horizontal arm,
                // at x = +width/2 and y = -height/2.
                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                // Right tip of the horizontal arm, at x = +sizeX/2; the next vertex drops by the
                // thickness to y = +height/2.
                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkSizeX.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkSizeX.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                // Bottom end of the vertical arm, at y = +sizeY/2. Vertices 177 and 182 then give
                // the left arm tip, and 187 closes back to the inner corner beside the start.
                shape.AddVertex(
                    (dispMarkCenter[ch].X + (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkSizeY.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkSizeY.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkSizeX.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y + (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkSizeX.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);

                shape.AddVertex(
                    (dispMarkCenter[ch].X - (double)crossMarkWidth.Value / 2) / ratio,       // x
                    (dispMarkCenter[ch].Y - (double)crossMarkHeight.Value / 2) / ratio,      // y
                    -1);
            }

            shape.Color = CogColorConstants.Magenta;
            shape.LineStyle = CogGraphicLineStyleConstants.Solid;
            shape.SelectedSpaceName = ".";

            // The single polygon is added whichever branch built it, rectangle or full cross.
            addList.Add(shape);

            // Align Area/Margin 표시
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();

                double alignX = (double)alignCenterX.Value;   // [px]
                double alignY = (double)alignCenterY.Value;   // [px]
                // Uses only the overall cross spans plus the margin on both sides. A span of 200
                // and a margin of 10 give a width of 220 before division by ratio.
                double width = (double)(crossMarkSizeX.Value + (alignMarginX.Value * 2));   // [um]
                double height = (double)(crossMarkSizeY.Value + (alignMarginY.Value * 2));   // [um]

                rect.SetCenterWidthHeight(alignX / ratio, alignY / ratio, width / ratio, height / ratio);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                addList.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(addList, null, false);
        }

        /// <summary>
        /// 코너 타입(Corner) 마크를 화면에 표시한다.
        /// </summary>
        void drawCorner(int ch)
        {
            if (measure == null) return;
            if (!effectiveChannels[ch]) return;
            if (measure.Capture[ch].FreeRunning) return;

            CogGraphicInteractiveCollection addList = new CogGraphicInteractiveCollection();

            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            makeReferenceLine(ch, addList, new OblelorPointD(0, 0));

            // Mark center in display units; the start and end values are offsets relative to it,
            // not absolute positions.
            double midX   = (dispMarkCenter[ch].X / ratio);
            double midY   = (dispMarkCenter[ch].Y / ratio);
            double startX = (double)cornerStartX.Value / ratio;
            double startY = (double)cornerStartY.Value / ratio;
            double endX   = (double)cornerEndX.Value / ratio;
            double endY   = (double)cornerEndY.Value / ratio;

            // Corner 그리기
            makeArrowLine(ch, midX + startX, midY + startY, midX, midY, addList);
            // Draws the corner as two arrows that meet at the mark center: the first runs from the
            // start offset into the center, the second from the center out to the end offset. Each
            // arrowhead is drawn at the far end of its segment.
            makeArrowLine(ch, midX, midY, midX + endX, midY + endY, addList);

            // Align Area/Margin 표시
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();

                double alignX = (double)alignCenterX.Value;   // [px]
                double alignY = (double)alignCenterY.Value;   // [px]
                // The margin is added before doubling, so it counts twice on each axis. For a
                // start X of -50, an end X of 50 and a margin of 10, the width is (100 + 10) * 2 =
                // 220 before division by ratio.
                double width  = (double)(Math.Abs(cornerEndX.Value - cornerStartX.Value) + alignMarginX.Value) * 2;   // [um]
                double height = (double)(Math.Abs(cornerEndY.Value - cornerStartY.Value) + alignMarginY.Value) * 2;   // [um]

                rect.SetCenterWidthHeight(alignX / ratio, alignY / ratio, width / ratio, height / ratio);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                addList.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(addList, null, false);
        }

        /// <summary>
        /// 엣지 타입(Edge) 마크를 화면에 표시한다.
        /// </summary>
        void drawEdge(int ch)
        {
            if (measure == null) return;
            if (!effectiveChannels[ch]) return;
            if (measure.Capture[ch].FreeRunning) return;

            CogGraphicInteractiveCollection addList = new CogGraphicInteractiveCollection();

            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            makeReferenceLine(ch, addList, new OblelorPointD(0, 0));

            // Unlike drawCorner, the edge is one arrow from the start offset to the end offset,
            // both relative to the mark center; the center itself does not have to lie on the
            // line.
            double midX   = (dispMarkCenter[ch].X / ratio);
            double midY   = (dispMarkCenter[ch].Y / ratio);
            double startX = (double)edgeStartX.Value / ratio;
            double startY = (double)edgeStartY.Value / ratio;
            double endX   = (double)edgeEndX.Value / ratio;
            double endY   = (double)edgeEndY.Value / ratio;

            // Edge 그리기
            makeArrowLine(ch, midX + startX, midY + startY, midX + endX, midY + endY, addList);

            // Align Area/Margin 표시
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();

                double alignX = (double)alignCenterX.Value;
                double alignY = (double)alignCenterY.Value;
                // The span between the start and end offsets plus the margin on each side. A start
                // of -40, an end of 60 and a margin of 5 give 100 + 10 = 110 before division by
                // ratio.
                double width  = (double)(Math.Abs(edgeEndX.Value - edgeStartX.Value) + (alignMarginX.Value * 2));
                double height = (double)(Math.Abs(edgeEndY.Value - edgeStartY.Value) + (alignMarginY.Value * 2));

                rect.SetCenterWidthHeight(alignX / ratio, alignY / ratio, width / ratio, height / ratio);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                addList.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(addList, null, false);
        }

        /// <summary>
        ///  3각 마크를 화면에 표시한다.
        /// </summary>
        void drawMultiShapes(int ch)
        {
            if (measure == null) return;
            if (!effectiveChannels[ch]) return;
            if (measure.Capture[ch].FreeRunning) return;

            CogGraphicInteractiveCollection addList = new CogGraphicInteractiveCollection();

            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            // The reference axes pass through the center of the outside region, not the mark
            // center. For outside X limits of -100 and 300, offset.X = 100.
            OblelorPointD offset = new OblelorPointD((double)(multiShapeOutsideMinX.Value + multiShapeOutsideMaxX.Value) / 2, (double)(multiShapeOutsideMinY.Value + multiShapeOutsideMaxY.Value) / 2);
            makeReferenceLine(ch, addList, offset);

            // 원을 그린다..
            if (multiCircleEnable.Checked)
            {
                for (int i = 0; i < multiShapes.Circles.Count; i++)
                {
                    double x = multiShapes.Circles[i].Center.X;
                    double y = multiShapes.Circles[i].Center.Y;
                    // multiCircleRadiusOffset grows or shrinks every circle by the same amount,
                    // and the enlarged radius is the one used in both cut tests below.
                    double r = multiShapes.Circles[i].Radius + (double)multiCircleRadiusOffset.Value;

                    CogCircle circle = new CogCircle();
                    circle.CenterX = (dispMarkCenter[ch].X + x) / ratio;
                    circle.CenterY = (dispMarkCenter[ch].Y + y) / ratio;
                    // The circle is built before the tests but is only added if it passes both. It
                    // is skipped when the inside region has nonzero width and height and the
                    // circle's bounding box overlaps that region (strict comparisons, so merely
                    // touching the edge is allowed). It is also skipped when its bounding box
                    // reaches past any side of the outside region. Circle centers here are
                    // relative to the mark center.
                    circle.Radius = r / ratio;

                    // Cut Inside Region
                    if (multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value != 0
                        && multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value != 0
                        && (double)multiShapeInsideMinX.Value < x + r
                        && x - r < (double)multiShapeInsideMaxX.Value
                        && (double)multiShapeInsideMinY.Value < y + r
                        && y - r < (double)multiShapeInsideMaxY.Value)
                    {
                        continue;
                    }

                    // Cut Outside Region
                    if (x - r < (double)multiShapeOutsideMinX.Value
                        || (double)multiShapeOutsideMaxX.Value < x + r
                        || y - r < (double)multiShapeOutsideMinY.Value
                        || (double)multiShapeOutsideMaxY.Value < y + r)
                    {
                        continue;
                    }

                    circle.Color = CogColorConstants.Magenta;
                    circle.LineStyle = CogGraphicLineStyleConstants.Solid;
                    circle.SelectedSpaceName = ".";
                    addList.Add(circle);
                }
            }

            // 다각형을 그린다..
            if (multiPolygonEnable.Checked)
            {
                for (int i = 0; i < multiShapes.Polygons.Count; i++)
                {
                    // 빈 다각형 리스트
                    List<PolygonShape> list = new List<PolygonShape>();

                    // 원본 다각형
                    PolygonShape origin = new PolygonShape();
                    for (int j = 0; j < multiShapes.Polygons[i].Vertices.Count; j++)
                    {
                        // Each vertex is copied into a new OblelorPointD, and later Clip calls
                        // work on these copies or on copies of origin.
                        origin.Vertices.Add(new OblelorPointD(multiShapes.Polygons[i].Vertices[j]));
                    }

                    // A zero width or zero height makes the product zero, and the polygon is then
                    // clipped only against the outside region.
                    decimal width = multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value;
                    decimal height = multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value;

                    // Cut Inside Region
                    if (width * height == 0)
                    {
                        // Region limits are passed as outside minX, minY, maxX, maxY. A polygon
                        // that Clip leaves with no vertices is dropped.
                        OblelorRegionD region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeOutsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeOutsideMaxY.Value);
                        origin.Clip(region);
                        if (origin.Vertices.Count > 0)
                            list.Add(origin);
                    }
                    else
                    {
                        PolygonShape temp = null;
                        OblelorRegionD region = null;

                        temp = new PolygonShape(origin);
                        // When the inside region has area, the frame between the outside and
                        // inside rectangles is split into four bands. Each band gets its own copy
                        // of origin to clip, so one polygon can produce up to four pieces. This
                        // first band is the full outside width, from the outside top down to the
                        // inside top.
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeOutsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeInsideMinY.Value);
                        temp.Clip(region);
                        if (temp.Vertices.Count > 0)
                            list.Add(temp);

                        temp = new PolygonShape(origin);
                        // Bottom band: the full outside width, from the inside bottom down to the
                        // outside bottom.
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeInsideMaxY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeOutsideMaxY.Value);
                        temp.Clip(region);
                        if (temp.Vertices.Count > 0)
                            list.Add(temp);

                        temp = new PolygonShape(origin);
                        // Left band: from the outside left to the inside left, limited to the
                        // inside region's Y range so it does not overlap the top or bottom band.
                        region = new OblelorRegionD((double)multiShapeOutsideMinX.Value, (double)multiShapeInsideMinY.Value, (double)multiShapeInsideMinX.Value, (double)multiShapeInsideMaxY.Value);
                        temp.Clip(region);
                        if (temp.Vertices.Count > 0)
                            list.Add(temp);

                        temp = new PolygonShape(origin);
                        // Right band: from the inside right to the outside right, over the same Y
                        // range as the left band.
                        region = new OblelorRegionD((double)multiShapeInsideMaxX.Value, (double)multiShapeInsideMinY.Value, (double)multiShapeOutsideMaxX.Value, (double)multiShapeInsideMaxY.Value);
                        temp.Clip(region);
                        if (temp.Vertices.Count > 0)
                            list.Add(temp);
                    }

                    // Each clipped piece becomes its own CogPolygon, so a polygon that crosses the
                    // inside hole is shown as separate pieces around it.
                    for (int j = 0; j < list.Count; j++)
                    {
                        CogPolygon cog = new CogPolygon();
                        for (int k = 0; k < list[j].Vertices.Count; k++)
                        {
                            double x = list[j].Vertices[k].X;
                            double y = list[j].Vertices[k].Y;
                            // Piece vertices are offsets from the mark center and are shifted and
                            // scaled the same way as the circles.
                            cog.AddVertex((dispMarkCenter[ch].X + x) / ratio, (dispMarkCenter[ch].Y + y) / ratio, -1);
                        }
                        cog.Color = CogColorConstants.Magenta;
                        cog.LineStyle = CogGraphicLineStyleConstants.Solid;
                        cog.SelectedSpaceName = ".";
                        addList.Add(cog);
                    }
                }
            }

            // Inside Area
            {
                // Dotted outline of the inside cut region, anchored at its minimum corner relative
                // to the mark center. It is omitted when the region has zero width or height,
                // which is the same condition under which no inside cut is applied.
                double x = dispMarkCenter[ch].X + (double)multiShapeInsideMinX.Value;
                double y = dispMarkCenter[ch].Y + (double)multiShapeInsideMinY.Value;
                double w = (double)(multiShapeInsideMaxX.Value - multiShapeInsideMinX.Value);
                double h = (double)(multiShapeInsideMaxY.Value - multiShapeInsideMinY.Value);
                if (w != 0 && h != 0)
                {
                    CogRectangle rect = new CogRectangle();
                    rect.SetXYWidthHeight(x / ratio, y / ratio, w / ratio, h / ratio);
                    rect.Color = CogColorConstants.Magenta;
                    rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                    rect.SelectedSpaceName = ".";
                    addList.Add(rect);
                }
            }

            // Outside Area
            {
                // Dotted outline of the outside region, drawn the same way and omitted on zero
                // width or height.
                double x = dispMarkCenter[ch].X + (double)multiShapeOutsideMinX.Value;
                double y = dispMarkCenter[ch].Y + (double)multiShapeOutsideMinY.Value;
                double w = (double)(multiShapeOutsideMaxX.Value - multiShapeOutsideMinX.Value);
                double h = (double)(multiShapeOutsideMaxY.Value - multiShapeOutsideMinY.Value);
                if (w != 0 && h != 0)
                {
                    CogRectangle rect = new CogRectangle();
                    rect.SetXYWidthHeight(x / ratio, y / ratio, w / ratio, h / ratio);
                    rect.Color = CogColorConstants.Magenta;
                    rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                    rect.SelectedSpaceName = ".";
                    addList.Add(rect);
                }
            }

            // Align Area/Margin 표시
            if (alignMarginX.Value != 0 || alignMarginY.Value != 0)
            {
                CogRectangle rect = new CogRectangle();

                double alignX = (double)alignCenterX.Value;
                double alignY = (double)alignCenterY.Value;
                // The outside region's span plus the margin on both sides. Outside X limits of
                // -100 and 300 with a margin of 20 give 400 + 40 = 440 before division by ratio.
                double width  = (double)(multiShapeOutsideMaxX.Value - multiShapeOutsideMinX.Value + (alignMarginX.Value * 2));
                double height = (double)(multiShapeOutsideMaxY.Value - multiShapeOutsideMinY.Value + (alignMarginY.Value * 2));

                rect.SetCenterWidthHeight(alignX / ratio, alignY / ratio, width / ratio, height / ratio);
                rect.Color = CogColorConstants.Cyan;
                rect.LineStyle = CogGraphicLineStyleConstants.Solid;
                rect.SelectedSpaceName = ".";
                addList.Add(rect);
            }

            display[ch].InteractiveGraphics.AddList(addList, null, false);
        }

        /// <summary>
        /// X/Y 좌표축을 그린다..
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="graphics"></param>
        void makeReferenceLine(int ch, CogGraphicInteractiveCollection graphics, OblelorPointD offset)
        {
            // 픽셀[px] --> [um] 좌표계 변환 비율
            double ratio = measure.Config.Common.Resolution;

            // Clears every interactive graphic on the channel's display, so any graphics added
            // directly to it before this call are lost. The callers draw into a separate
            // collection that is not affected.
            display[ch].InteractiveGraphics.Clear();

            // 화면에 X, Y 좌표축을 그린다..
            CogLine lineX = new CogLine();
            lineX.Color = CogColorConstants.Orange;
            lineX.LineStyle = CogGraphicLineStyleConstants.Dot;
            lineX.SelectedSpaceName = ".";
            // Both points share the same Y, so the line is horizontal at the reference height. The
            // second point at 0.1 / ratio only sets the direction.
            lineX.SetFromStartXYEndXY(0, (dispMarkCenter[ch].Y + offset.Y) / ratio, 0.1 / ratio, (dispMarkCenter[ch].Y + offset.Y) / ratio);
            graphics.Add(lineX);

            CogLine lineY = new CogLine();
            lineY.Color = CogColorConstants.Orange;
            lineY.LineStyle = CogGraphicLineStyleConstants.Dot;
            lineY.SelectedSpaceName = ".";
            // Vertical axis through the reference X; its two points differ only in Y.
            lineY.SetFromStartXYEndXY((dispMarkCenter[ch].X + offset.X) / ratio, 0, (dispMarkCenter[ch].X + offset.X) / ratio, 0.1 / ratio);
            graphics.Add(lineY);
        }

        /// <summary>
        /// 화살표(←─────────→) 타입의 도형을 그림
        /// </summary>
        /// <param name="ch">채널 인덱스 (0부터 시작)</param>
        /// <param name="sx">시작좌표 X</param>
        /// <param name="sy">시작좌표 Y</param>
        /// <param name="ex">종료좌표 X</param>
        /// <param name="ey">종료좌표 Y</param>
        /// <param name="graphics"></param>
        void makeArrowLine(int ch, double sx, double sy, double ex, double ey, CogGraphicInteractiveCollection graphics)
        {
            // Arrowhead barb ends in a frame where the arrow points along +X: 300 back and 150 to
            // each side of the tip. These numbers are not divided by ratio, so the head has the
            // same size in display units at any resolution.
            OblelorPointD pt1 = new OblelorPointD(-300, 150);
            OblelorPointD pt2 = new OblelorPointD(-300, -150);

            double dx = ex - sx;
            double dy = ey - sy;
            double angle;
            // A vertical segment gets ±90 degrees by the sign of dy. When the start and end points
            // coincide, dy is 0 and the angle is -90 degrees.
            if (dx == 0)
            {
                if (0 < dy)
                    // 90 degree
                    angle = Math.PI / 2.0;
                else
                    // -90 degree
                    angle = -Math.PI / 2.0;
            }
            else
            {
                angle = Math.Atan2(dy, dx);
            }

            {
                CogLineSegment line = new CogLineSegment();
                line.SetStartEnd(sx, sy, ex, ey);
                line.Color = CogColorConstants.Magenta;
                line.LineStyle = CogGraphicLineStyleConstants.Solid;
                line.SelectedSpaceName = ".";
                graphics.Add(line);
            }
            {
                CogLineSegment line = new CogLineSegment();
                // Rotates pt1 by the arrow angle and adds it to the end point. At angle 0 the barb
                // ends at (ex - 300, ey + 150). At 90 degrees it ends at (ex - 150, ey - 300), and
                // pt2 in the next block gives (ex + 150, ey - 300).
                line.SetStartEnd(ex, ey, ex + pt1.X * Math.Cos(angle) - pt1.Y * Math.Sin(angle), ey + pt1.X * Math.Sin(angle) + pt1.Y * Math.Cos(angle));
                line.Color = CogColorConstants.Magenta;
                line.LineStyle = CogGraphicLineStyleConstants.Solid;
                line.SelectedSpaceName = ".";
                graphics.Add(line);
            }
            {
                CogLineSegment line = new CogLineSegment();
                line.SetStartEnd(ex, ey, ex + pt2.X * Math.Cos(angle) - pt2.Y * Math.Sin(angle), ey + pt2.X * Math.Sin(angle) + pt2.Y * Math.Cos(angle));
                line.Color = CogColorConstants.Magenta;
                line.LineStyle = CogGraphicLineStyleConstants.Solid;
                line.SelectedSpaceName = ".";
                graphics.Add(line);
            }
        }
        #endregion 표시함수

        #region 카메라 설정관련

        /// <summary>
        /// 카메라 파라미터 설정값을 가져와 화면에 표시
        /// </summary>
        void copyCamParamsToDisplay()
        {
            if (measure == null) return;

            int ch;
            // The four radio buttons map to channel indexes 0 to 3, checked in order, so the first
            // checked one wins. When none is checked, nothing is copied.
            if (camSelectCh1.Checked)
                ch = 0;
            else if (camSelectCh2.Checked)
                ch = 1;
            else if (camSelectCh3.Checked)
                ch = 2;
            else if (camSelectCh4.Checked)
                ch = 3;
            else
                return;

            // Turns the camera parameter change events off while the controls are filled from
            // settings, so filling them does not count as a user edit. The matching
            // enableCamParamChangeEvent(true) below must stay paired with this call.
            enableCamParamChangeEvent(false);
            {
                // Exposure, brightness and contrast come from the live capture object. The input
                // copy region comes from the acquisition config for the same channel. Each value
                // is converted from double to decimal for the control.
                exposure.Value     = (decimal)measure.Capture[ch].ExposureTime;
                brightness.Value   = (decimal)measure.Capture[ch].Brightness;
                contrast.Value     = (decimal)measure.Capture[ch].Contrast;
                inputOriginX.Value = (decimal)measure.Config.Acquisition[ch].InputCopyRegion.X;
                inputOriginY.Value = (decimal)measure.Config.Acquisition[ch].InputCopyRegion.Y;
                inputWidth.Value   = (decimal)measure.Config.Acquisition[ch].InputCopyRegion.Width;
                inputHeight.Value  = (decimal)measure.Config.Acquisition[ch].InputCopyRegion.Height;
            }
            enableCamParamChangeEvent(true);
        }

        /// <summary>
        /// 화면에 표시된 내용을 설정값으로 저장
        /// </summary>
        void copyDisplayToCamParams()
        {
            if (measure == null) return;

            int ch;
            if (camSelectCh1.Checked)
                ch = 0;
            else if (camSelectCh2.Checked)
                ch = 1;
            else if (camSelectCh3.Checked)
                ch = 2;
            else if (camSelectCh4.Checked)
                ch = 3;
            else
                return;

            {
                // Writes the controls back to the same seven settings that copyCamParamsToDisplay
                // reads. No event toggling is done here because controls are only read.
                measure.Capture[ch].ExposureTime = (double)exposure.Value;
                measure.Capture[ch].Brightness   = (double)brightness.Value;
                measure.Capture[ch].Contrast     = (double)contrast.Value;

                // InputCopyRegion is changed field by field in place, so the region object held in
                // the acquisition config is the one that gets the new values.
                measure.Config.Acquisition[ch].InputCopyRegion.X = (double)inputOriginX.Value;
                measure.Config.Acquisition[ch].InputCopyRegion.Y = (double)inputOriginY.Value;
                measure.Config.Acquisition[ch].InputCopyRegion.Width = (double)inputWidth.Value;
                measure.Config.Acquisition[ch].InputCopyRegion.Height = (double)inputHeight.Value;
            }
        }
        #endregion
    }
}
