/*
 * Draws measurement overlays on a per-camera display and copies camera and common parameters
 * between the measure configuration and the form's controls. drawMultiShapes is the main drawing
 * path: makeReferenceLine clears the display's interactive graphics, then circles, clipped
 * polygons and rectangles are collected into one CogGraphicInteractiveCollection and added in a
 * single call. Shape positions are offsets from dispMarkCenter[ch] in physical units, and they are
 * divided by Config.Common.Resolution to get display coordinates. The copy-to-display methods turn
 * off the change events while they fill controls and turn them back on at the end. The order of
 * panels inside filterPanel holds the order of the gray filters in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Oblelor.McLibs;
using Cognex.VisionPro.PMAlign;
using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
	//==================================================================================================
	/// <summary>マークエッジ [概 要]</summary>
	/// <remarks>マークエッジクラスを動作させる</remarks>
	//==================================================================================================
	public partial class PreAlignMarkEdit : UserControl
	{
		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]基準線の作成</summary>
		/// <param name="ch">< カメラ番号</param>
		/// <param name="graphics">< 基準線を加えるCogGraphicInteractiveCollectionオブジェクト</param>
		/// <param name="offset"><基準点</param>
		//--------------------------------------------------------------------------------------------------
		void makeReferenceLine(int ch, CogGraphicInteractiveCollection graphics, OblelorPointD offset){
			// Dividing physical values by this gives display coordinates: with resolution 0.01, a
			// value of 0.5 becomes 50.
			double resolution = measure.Config.Common.Resolution;
			// Clearing here means this method must run before anything else is added to the
			// display for this redraw. drawMultiShapes calls it first and adds its own collection
			// only at the end, so the new reference lines survive.
			display[ch].InteractiveGraphics.Clear();

			CogLine line = new CogLine();
			line.Color = CogColorConstants.Orange;
			line.LineStyle = CogGraphicLineStyleConstants.Dot;
			line.SelectedSpaceName = ".";
			// Draws a short horizontal tick, not a full-width line: it runs from x = 0 to
			// 0.1/resolution at the height of the mark center plus the offset. With center Y 2.0,
			// offset Y 0.5 and resolution 0.01, it spans x 0..10 at y = 250.
			line.SetFromStartXYEndXY(0, (dispMarkCenter[ch].Y + offset.Y) / resolution, 0.1 / resolution, (dispMarkCenter[ch].Y + offset.Y) / resolution);
			graphics.Add(line);


			line = new CogLine();
			line.Color = CogColorConstants.Orange;
			line.LineStyle = CogGraphicLineStyleConstants.Dot;
			line.SelectedSpaceName = ".";
			// Draws the vertical counterpart: a tick from y = 0 to 0.1/resolution at the mark
			// center X plus the offset, so it marks the column along the top edge.
			line.SetFromStartXYEndXY((dispMarkCenter[ch].X + offset.X) / resolution, 0, (dispMarkCenter[ch].X + offset.X) / resolution, 0.1 / resolution);
			graphics.Add(line);
		}
		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]矢印の作成</summary>
		/// <param name="ch">< カメラ番号</param>
		/// <param name="sx">< 矢印始点x座標</param>
		/// <param name="sy">< 矢印始点y座標</param>
		/// <param name="ex">< 矢印終点x座標</param>
		/// <param name="ey">< 矢印終点y座標</param>
		/// <param name="graphics">< 矢印を加えるCogGraphicInteractiveCollectionオブジェクト</param>
		//--------------------------------------------------------------------------------------------------
		void makeArrowLine(int ch, double sx, double sy, double ex, double ey, CogGraphicInteractiveCollection graphics){
			double resolution = measure.Config.Common.Resolution;
			// Barb offsets are given in a frame where the arrow points along +x: one unit back and
			// half a unit to each side, scaled by resolution. The endpoints sx..ey are used
			// without any division, so callers must pass display coordinates.
			OblelorPointD d1 = new OblelorPointD(-1 / resolution, 0.5 / resolution);
			OblelorPointD d2 = new OblelorPointD(-1 / resolution, -0.5 / resolution);

			double dx = ex - sx;
			double dy = ey - sy;
			double r;
			// A vertical arrow gets ±π/2 directly. If dx and dy are both zero, the else branch
			// gives r = -π/2, so the barbs are still drawn for a zero-length arrow.
			if (dx == 0) {
				if (0 < dy) {
					r = Math.PI * 0.5;
				} else {
					r = -Math.PI * 0.5;
				}
			} else {
				r = Math.Atan2(dy, dx);
			}

			CogLineSegment line = new CogLineSegment();
			line.SetStartEnd(sx, sy, ex, ey);
			line.Color = CogColorConstants.Magenta;
			line.LineStyle = CogGraphicLineStyleConstants.Solid;
			line.SelectedSpaceName = ".";
			graphics.Add(line);

			line = new CogLineSegment();
			// Rotates d1 by r with the standard 2D rotation and adds it to the end point. For
			// example, with r = 0 and resolution 0.01, d1 = (-100, 50), so this barb ends at (ex -
			// 100, ey + 50).
			line.SetStartEnd(ex, ey, ex + d1.X * Math.Cos(r) - d1.Y * Math.Sin(r), ey + d1.X * Math.Sin(r) + d1.Y * Math.Cos(r));
			line.Color = CogColorConstants.Magenta;
			line.LineStyle = CogGraphicLineStyleConstants.Solid;
			line.SelectedSpaceName = ".";
			graphics.Add(line);

			line = new CogLineSegment();
			line.SetStartEnd(ex, ey, ex + d2.X * Math.Cos(r) - d2.Y * Math.Sin(r), ey + d2.X * Math.Sin(r) + d2.Y * Math.Cos(r));
			line.Color = CogColorConstants.Magenta;
			line.LineStyle = CogGraphicLineStyleConstants.Solid;
			line.SelectedSpaceName = ".";
			graphics.Add(line);

		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]枠の作成</summary>
		/// <param name="ch">< カメラ番号</param>
		//--------------------------------------------------------------------------------------------------
		void drawMultiShapes(int ch){
			// Nothing is drawn when there is no measure object, when the camera is absent, or when
			// the camera is free running.
			if (measure == null) return;
			if (measure.Capture[ch] == null || measure.Capture[ch].FreeRunning == true) return;
			CogGraphicInteractiveCollection graphics = new CogGraphicInteractiveCollection();
			double dispResolution = measure.Config.Common.Resolution;

			// The offset is the center of the outside rectangle, so the reference ticks mark that
			// center. With outside X -2..4 and Y -1..1, the offset is (1, 0).
			OblelorPointD offset = new OblelorPointD((double)(multiShapeOutsideMinX[ch].Value + multiShapeOutsideMaxX[ch].Value) / 2, (double)(multiShapeOutsideMinY[ch].Value + multiShapeOutsideMaxY[ch].Value ) / 2);
			makeReferenceLine(ch, graphics, offset);

			//円、ポリゴンの描画
			int i;
			double posX, posY, radius;
			// Each circle is tested against the rectangles using its bounding box in mark-relative
			// physical units, before converting to display units.
			if (multiCircleEnable[ch].Checked == true) {
				for (i = 0; i < multiShapes.Circles.Count; i++) {
					posX = multiShapes.Circles[i].Center.X;
					posY = multiShapes.Circles[i].Center.Y;
					radius = multiShapes.Circles[i].Radius;
					CogCircle disp = new CogCircle();
					disp.CenterX = (dispMarkCenter[ch].X + posX) / dispResolution;
					disp.CenterY = (dispMarkCenter[ch].Y + posY) / dispResolution;
					disp.Radius = radius / dispResolution;
					// The circle is skipped when the inside rectangle has nonzero width and height
					// and the circle's bounding box overlaps it. The comparisons are strict, so
					// touching counts as no overlap. With inside X -1..1, a circle at X 1.5 with
					// radius 0.4 has a left edge of 1.1, which is not below 1, so it is kept.
					if ((multiShapeInsideMaxX[ch].Value - multiShapeInsideMinX[ch].Value != 0 && multiShapeInsideMaxY[ch].Value - multiShapeInsideMinY[ch].Value != 0) && (posX + radius > (double)multiShapeInsideMinX[ch].Value && posX - radius < (double)multiShapeInsideMaxX[ch].Value && posY + radius > (double)multiShapeInsideMinY[ch].Value && posY - radius < (double)multiShapeInsideMaxY[ch].Value))
						continue;
					// The circle is also skipped unless its bounding box lies fully inside the
					// outside rectangle. Touching the outside edges is allowed.
					if (posX - radius < (double)multiShapeOutsideMinX[ch].Value || posX + radius > (double)multiShapeOutsideMaxX[ch].Value || posY - radius < (double)multiShapeOutsideMinY[ch].Value || posY + radius > (double)multiShapeOutsideMaxY[ch].Value)
						continue;
					disp.Color = CogColorConstants.Magenta;
					disp.LineStyle = CogGraphicLineStyleConstants.Solid;
					disp.SelectedSpaceName = ".";
					graphics.Add(disp);
				}
			}
			if (multiPolygonEnable[ch].Checked == true) {
				for (i = 0; i < multiShapes.Polygons.Count; i++) {
					// Holds the clipped pieces of the current polygon; the clip can yield up to
					// four pieces.
					List<PolygonShape> cliped = new List<PolygonShape>();

					// Clipping is done on a separate PolygonShape built from the vertices, not on
					// the multiShapes entry itself.
					PolygonShape ps = new PolygonShape();
					for (int j = 0; j < multiShapes.Polygons[i].Vertices.Count; j++) {
						ps.Vertices.Add(new OblelorPointD(multiShapes.Polygons[i].Vertices[j]));
					}

					decimal width = multiShapeInsideMaxX[ch].Value - multiShapeInsideMinX[ch].Value;
					decimal heigth = multiShapeInsideMaxY[ch].Value - multiShapeInsideMinY[ch].Value;
					OblelorRegionD clipRegion;

					// When the inside rectangle has zero width or height, there is no hole, so the
					// polygon is clipped once to the whole outside rectangle.
					if (width*heigth == 0) { 
						//内側の幅か高さが0の時、外側の範囲でクリップする。
						clipRegion = new OblelorRegionD((double)multiShapeOutsideMinX[ch].Value, (double)multiShapeOutsideMinY[ch].Value, (double)multiShapeOutsideMaxX[ch].Value, (double)multiShapeOutsideMaxY[ch].Value);

						ps.Clip(clipRegion);
						// After Clip, an empty vertex list means the polygon lay outside the
						// region, so nothing is kept.
						if (ps.Vertices.Count != 0) {
							cliped.Add(ps);
						}
					}
					else {
						//上クリップ
						PolygonShape polyshape1 = new PolygonShape(ps);
						clipRegion = new OblelorRegionD((double)multiShapeOutsideMinX[ch].Value, (double)multiShapeOutsideMinY[ch].Value, (double)multiShapeOutsideMaxX[ch].Value, (double)multiShapeInsideMinY[ch].Value);
						polyshape1.Clip(clipRegion);
						if (polyshape1.Vertices.Count != 0) {
							cliped.Add(polyshape1);
						}

						//下クリップ
						PolygonShape polyshape2 = new PolygonShape(ps);
						clipRegion = new OblelorRegionD((double)multiShapeOutsideMinX[ch].Value, (double)multiShapeInsideMaxY[ch].Value, (double)multiShapeOutsideMaxX[ch].Value, (double)multiShapeOutsideMaxY[ch].Value);
						polyshape2.Clip(clipRegion);
						if (polyshape2.Vertices.Count != 0) {
							cliped.Add(polyshape2);
						}

						//左クリップ
						PolygonShape polyshape3 = new PolygonShape(ps);
						clipRegion = new OblelorRegionD((double)multiShapeOutsideMinX[ch].Value, (double)multiShapeInsideMinY[ch].Value, (double)multiShapeInsideMinX[ch].Value, (double)multiShapeInsideMaxY[ch].Value);
						polyshape3.Clip(clipRegion);
						if (polyshape3.Vertices.Count != 0) {
							cliped.Add(polyshape3);
						}

						//右クリップ
						PolygonShape polyshape4 = new PolygonShape(ps);
						clipRegion = new OblelorRegionD((double)multiShapeInsideMaxX[ch].Value, (double)multiShapeInsideMinY[ch].Value, (double)multiShapeOutsideMaxX[ch].Value, (double)multiShapeInsideMaxY[ch].Value);
						polyshape4.Clip(clipRegion);
						if (polyshape4.Vertices.Count != 0) {
							cliped.Add(polyshape4);
						}
					}

					//クリップしたポリゴンを表示する
					for (int j = 0; j < cliped.Count; j++) {
						CogPolygon cpg = new CogPolygon();
						for (int k = 0; k < cliped[j].Vertices.Count; k++) {
							// Clipped vertices are still offsets from the mark center, so the
							// center is added before dividing by resolution.
							cpg.AddVertex((dispMarkCenter[ch].X + cliped[j].Vertices[k].X) / dispResolution, (dispMarkCenter[ch].Y + cliped[j].Vertices[k].Y) / dispResolution, -1);
						}

						cpg.Color = CogColorConstants.Magenta;
						cpg.LineStyle = CogGraphicLineStyleConstants.Solid;
						cpg.SelectedSpaceName = ".";
						graphics.Add(cpg);
					}
				}
			}

			//内側長方形の描画
			double posX1 = dispMarkCenter[ch].X + (double)multiShapeInsideMinX[ch].Value;
			double posY1 = dispMarkCenter[ch].Y + (double)multiShapeInsideMinY[ch].Value;
			double width1 = (double)(multiShapeInsideMaxX[ch].Value - multiShapeInsideMinX[ch].Value);
			double height1 = (double)(multiShapeInsideMaxY[ch].Value - multiShapeInsideMinY[ch].Value);
			if (width1 != 0 && height1 != 0) {
				CogRectangle disp1 = new CogRectangle();
				disp1.SetXYWidthHeight(posX1 / dispResolution, posY1 / dispResolution, width1 / dispResolution, height1 / dispResolution);
				disp1.Color = CogColorConstants.Magenta;
				disp1.LineStyle = CogGraphicLineStyleConstants.Dot;
				disp1.SelectedSpaceName = ".";
				graphics.Add(disp1);
			}
			//外側長方形の描画
			posX1 = dispMarkCenter[ch].X + (double)multiShapeOutsideMinX[ch].Value;
			posY1 = dispMarkCenter[ch].Y + (double)multiShapeOutsideMinY[ch].Value;
			width1 = (double)(multiShapeOutsideMaxX[ch].Value - multiShapeOutsideMinX[ch].Value);
			height1 = (double)(multiShapeOutsideMaxY[ch].Value - multiShapeOutsideMinY[ch].Value);
			if (width1 != 0 && height1 != 0) {
				CogRectangle disp2 = new CogRectangle();
				disp2.SetXYWidthHeight(posX1 / dispResolution, posY1 / dispResolution, width1 / dispResolution, height1 / dispResolution);
				disp2.Color = CogColorConstants.Magenta;
				disp2.LineStyle = CogGraphicLineStyleConstants.Dot;
				disp2.SelectedSpaceName = ".";
				graphics.Add(disp2);
			}
			// The cyan alignment rectangle is drawn when either margin is nonzero. It is centered
			// on alignCenterX/Y as given, without adding the mark center, and its size is the
			// outside size plus the margin on each side. For example, an outside width of 10 with
			// margin X 1 gives a width of 12.
			if (alignMarginX.Value != 0 || alignMarginY.Value != 0) {
				CogRectangle disp = new CogRectangle();
				double centerX = (double)alignCenterX.Value;
				double centerY = (double)alignCenterY.Value;
				double width = (double)(multiShapeOutsideMaxX[ch].Value - multiShapeOutsideMinX[ch].Value + alignMarginX.Value*2);
				double height = (double)(multiShapeOutsideMaxY[ch].Value - multiShapeOutsideMinY[ch].Value + alignMarginY.Value * 2);
				disp.SetCenterWidthHeight(centerX / dispResolution, centerY / dispResolution, width / dispResolution, height / dispResolution);
				disp.Color = CogColorConstants.Cyan;
				disp.LineStyle = CogGraphicLineStyleConstants.Solid;
				disp.SelectedSpaceName = ".";
				graphics.Add(disp);
			}
			// All graphics built above are added in one call, after the clear done in
			// makeReferenceLine.
			display[ch].InteractiveGraphics.AddList(graphics, null, false);
		}

		//==================================================================================================
		// カメラパラメータ表示
		//==================================================================================================
		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]カメラパラメータを画面にセットする</summary>
		//--------------------------------------------------------------------------------------------------
		void copyCamParamsToDisplay() {
			if (measure == null) return;
			// Change events are off while the controls are filled, so setting their values does
			// not run handlers that would write back into the capture objects.
			enableCamParamChangeEvent(false);
			// Exactly two cameras, indexes 0 and 1, are copied.
			for (int i = 0; i < 2; i++) {
				this.exposure[i].Value = (decimal)measure.Capture[i].ExposureTime;
				this.brightness[i].Value = (decimal)measure.Capture[i].Brightness;
				this.contrast[i].Value = (decimal)measure.Capture[i].Contrast;
			}
			enableCamParamChangeEvent(true);
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]カメラパラメータを設定する</summary>
		//--------------------------------------------------------------------------------------------------
		void copyDisplayToCamParams() {
			// This method writes only to the capture objects, so no events need to be suppressed.
			if (measure == null) return;
			for (int i = 0; i < 2; i++) {
				measure.Capture[i].ExposureTime = (double)this.exposure[i].Value;
				measure.Capture[i].Brightness = (double)this.brightness[i].Value;
				measure.Capture[i].Contrast = (double)this.contrast[i].Value;
			}
		}

		//==================================================================================================
		// 共通パラメータ表示
		//==================================================================================================

		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]共通パラメータを画面にセットする</summary>
		//--------------------------------------------------------------------------------------------------
		void copyCommonParamsToDisplay() {
			if (measure == null) return;
			enableCommonParamsChangeEvent(false);
			// Maps the trained algorithm to a combo index from 0 to 4. Any algorithm not listed
			// becomes 4, which copyDisplayToCommonParams maps back to PatMaxHighSensitivity.
			if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatQuick) {
				trainAlgorithm.SelectedIndex = 0;
			}
			else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMax) {
				trainAlgorithm.SelectedIndex = 1;
			}
			else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatFlex) {
				trainAlgorithm.SelectedIndex = 2;
			}
			else if (measure.Config.Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick) {
				trainAlgorithm.SelectedIndex = 3;
			}
			else {
				trainAlgorithm.SelectedIndex = 4;
			}
			trainElasticity.Value = (decimal)measure.Config.Train.Elasticity;
			if (measure.Config.Train.GrainLimitAutoSelect == true)
				trainGrainLimitAutoSelect.Checked = true;
			else
				trainGrainLimitAutoSelect.Checked = false;
			if (measure.Config.Train.TrainWithImage == true)
				trainWithImage.Checked = true;
			else
				trainWithImage.Checked = false;
			trainGrainLimitCoarse.Value = (decimal)measure.Config.Train.GrainLimitCoarse;
			trainGrainLimitFine.Value = (decimal)measure.Config.Train.GrainLimitFine;

			// All filter controls are reset to their minimum or unchecked state first, so filters
			// missing from the configuration show defaults.
			erodeBar.Value = erodeBar.Minimum;
			erodeText.Text = erodeBar.Minimum.ToString();
			dilateBar.Value = dilateBar.Minimum;
			dilateText.Text = dilateBar.Minimum.ToString();
			gaussSampleBar.Value = gaussSampleBar.Minimum;
			gaussSampleText.Text = gaussSampleBar.Minimum.ToString();
			addConstantBar.Value = addConstantBar.Minimum;
			addConstantText.Text = addConstantBar.Minimum.ToString();
			equalizeEnable.Checked = false;
			medianFilterEnable.Checked = false;
			pixelMapEnable.Checked = false;
			// Panel order in filterPanel is the filter order. The panel is emptied here and
			// refilled in configuration order.
			filterPanel.Controls.Clear();
			bool erodeFlg = false;
			bool dilateFlg = false;
			bool gaussFlg = false;
			bool equalizeFlg = false;
			bool addConstantFlg = false;
			bool medianFilterFlg = false;
			bool pixelMapFlg = false;
			// FilterType and FilterValue are parallel lists read with the same index, so
			// FilterValue needs at least as many entries as FilterType.
			for (int i = 0; i < measure.Config.Common.FilterType.Count; i++) {
				int val = measure.Config.Common.FilterValue[i];
				switch (measure.Config.Common.FilterType[i]) {
				case MeasureConfig.CommonParams.GrayFilter.Eroding:
					// Clamps the stored value into the bar's Minimum..Maximum range before
					// assigning it. With a range of 0..10, a stored 15 shows as 10.
					if (val < erodeBar.Minimum) {
						val = erodeBar.Minimum;
					}
					else if (erodeBar.Maximum < val) {
						val = erodeBar.Maximum;
					}
					erodeBar.Value = val;
					erodeText.Text = val.ToString();
					filterPanel.Controls.Add(erodePanel);
					erodeFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.Dilating:
					if (val < dilateBar.Minimum) {
						val = dilateBar.Minimum;
					}
					else if (dilateBar.Maximum < val) {
						val = dilateBar.Maximum;
					}
					dilateBar.Value = val;
					dilateText.Text = val.ToString();
					filterPanel.Controls.Add(dilatePanel);
					dilateFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.GaussSampler:
					if (val < gaussSampleBar.Minimum) {
						val = gaussSampleBar.Minimum;
					}
					else if (gaussSampleBar.Maximum < val) {
						val = gaussSampleBar.Maximum;
					}
					gaussSampleBar.Value = val;
					gaussSampleText.Text = val.ToString();
					filterPanel.Controls.Add(gaussPanel);
					gaussFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.Equalizing:
					// For on/off filters, any nonzero stored value means enabled. The checkbox was
					// already cleared above, so zero leaves it off.
					if (val != 0) {
						equalizeEnable.Checked = true;
					}
					filterPanel.Controls.Add(equalizePanel);
					equalizeFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.AddConstant:
					if (val < addConstantBar.Minimum) {
						val = addConstantBar.Minimum;
					}
					else if (addConstantBar.Maximum < val) {
						val = addConstantBar.Maximum;
					}
					addConstantBar.Value = val;
					addConstantText.Text = val.ToString();
					filterPanel.Controls.Add(addConstantPanel);
					addConstantFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.MedianFilter:
					if (val != 0) {
						medianFilterEnable.Checked = true;
					}
					filterPanel.Controls.Add(medianFilterPanel);
					medianFilterFlg = true;
					break;
				case MeasureConfig.CommonParams.GrayFilter.PixelMap:
					if (val != 0) {
						pixelMapEnable.Checked = true;
					}
					filterPanel.Controls.Add(pixelMapPanel);
					pixelMapFlg = true;
					break;
				}
			}
			// Panels for filters not present in the configuration are appended after the
			// configured ones. This way every panel is shown, in the order equalling the
			// configuration first and then the fixed order below.
			if (erodeFlg == false) {
				filterPanel.Controls.Add(erodePanel);
			}
			if (dilateFlg == false) {
				filterPanel.Controls.Add(dilatePanel);
			}
			if (gaussFlg == false) {
				filterPanel.Controls.Add(gaussPanel);
			}
			if (equalizeFlg == false) {
				filterPanel.Controls.Add(equalizePanel);
			}
			if (addConstantFlg == false) {
				filterPanel.Controls.Add(addConstantPanel);
			}
			if (medianFilterFlg == false) {
				filterPanel.Controls.Add(medianFilterPanel);
			}
			if (pixelMapFlg == false) {
				filterPanel.Controls.Add(pixelMapPanel);
			}

			sortWithScore.Checked = measure.Config.Common.SortWithScore;
			pixelMapLow.Value  = measure.Config.Common.PixelMapLow;
			pixelMapHigh.Value = measure.Config.Common.PixelMapHigh;
			pixelMapSlope.Value = measure.Config.Common.PixelMapSlope;
			pixelMapShift.Value = measure.Config.Common.PixelMapShift;
			// The pixel map is redrawn from the newly set values while events are still
			// suppressed.
			drawPixelMap();
			enableCommonParamsChangeEvent(true);
		}

		//--------------------------------------------------------------------------------------------------
		/// <summary>[機 能]共通パラメータを設定する</summary>
		//--------------------------------------------------------------------------------------------------
		void copyDisplayToCommonParams() {
			// Unlike the other copy methods, there is no null check on measure here, so measure
			// must be set before this is called.
			switch (trainAlgorithm.SelectedIndex) {
			case 0:
				measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatQuick;
				break;
			case 1:
				measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMax;
				break;
			case 2:
				measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatFlex;
				break;
			case 3:
				measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
				break;
			default:
				measure.Config.Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity;
				break;
			}
			measure.Config.Train.Elasticity = (double)this.trainElasticity.Value;

			if (trainWithImage.Checked == true)
				measure.Config.Train.TrainWithImage = true;
			else
				measure.Config.Train.TrainWithImage = false;
			if (trainGrainLimitAutoSelect.Checked == true)
				measure.Config.Train.GrainLimitAutoSelect = true;
			else
				measure.Config.Train.GrainLimitAutoSelect = false;
			measure.Config.Train.GrainLimitCoarse = (double)this.trainGrainLimitCoarse.Value;
			measure.Config.Train.GrainLimitFine = (double)this.trainGrainLimitFine.Value;
			// Both filter lists are rebuilt from the current panel order, one entry per recognized
			// panel; any other control in filterPanel is ignored. Panels ordered dilate, erode,
			// and so on give FilterType [Dilating, Eroding, ...] with matching values.
			measure.Config.Common.FilterType.Clear();
			measure.Config.Common.FilterValue.Clear();
			for (int i = 0; i < filterPanel.Controls.Count; i++) {
				if (filterPanel.Controls[i].Equals(erodePanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Eroding);
					measure.Config.Common.FilterValue.Add(erodeBar.Value);
				}
				else if (filterPanel.Controls[i].Equals(dilatePanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Dilating);
					measure.Config.Common.FilterValue.Add(dilateBar.Value);
				}
				else if (filterPanel.Controls[i].Equals(gaussPanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.GaussSampler);
					measure.Config.Common.FilterValue.Add(gaussSampleBar.Value);
				}
				else if (filterPanel.Controls[i].Equals(equalizePanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.Equalizing);
					// On/off filters are stored as 1 or 0, which matches the nonzero test used
					// when loading.
					measure.Config.Common.FilterValue.Add(equalizeEnable.Checked == true ? 1 : 0);
				}
				else if (filterPanel.Controls[i].Equals(addConstantPanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.AddConstant);
					measure.Config.Common.FilterValue.Add(addConstantBar.Value);
				}
				else if (filterPanel.Controls[i].Equals(medianFilterPanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.MedianFilter);
					measure.Config.Common.FilterValue.Add(medianFilterEnable.Checked == true ? 1 : 0);
				}
				else if (filterPanel.Controls[i].Equals(pixelMapPanel)) {
					measure.Config.Common.FilterType.Add(MeasureConfig.CommonParams.GrayFilter.PixelMap);
					measure.Config.Common.FilterValue.Add(pixelMapEnable.Checked == true ? 1 : 0);
				}
			}
			measure.Config.Common.SortWithScore = sortWithScore.Checked;
			measure.Config.Common.PixelMapLow = pixelMapLow.Value;
			measure.Config.Common.PixelMapHigh = pixelMapHigh.Value;
			measure.Config.Common.PixelMapSlope = pixelMapSlope.Value;
			measure.Config.Common.PixelMapShift = pixelMapShift.Value;
		}
	}
}
