/*
 * Draws sharpness-check results as graphics on top of a VisionPro display. Every shape goes into
 * StaticGraphics, so shapes from repeated calls pile up until ClearImage empties that collection
 * and drops the image. DisplayLine is the basic primitive: DisplaySharpnessResult uses it for
 * three reference lines and then adds markers, a segment and a data box, and
 * DisplayHistogramResult uses it for horizontal threshold lines. Every drawing method reads
 * base.Image for its size, so an image must be set before any of them is called.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.CalibFix;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
	// <summary>
	///    sharpness check用のデータディスプレイ。
	///    Cognex.VisionPro.Display.CogDisplay を継承し、.NET Windows Formsコントロールと
	///    同様に、ツールボックスのフォームのアクティブなドキュメントウィンドウにドラッグできます。
	///    このコントロールの新しいインスタンスをフォームに追加するには、デザイン ビューの
	///    マウス右ボタン で「ツールボックスに表示するコントロールを選択してください...」を選択します。
	///    ツールボックス ビューで、内部コントロールを選択して 「追加」 ボタンをクリックしてください。
	/// </summary>   
	public partial class MarkDisplay : iCogDisplayComponent
	{
        #region PUBLIC_VARIABLE
		#endregion
		
		#region PUBLIC_EVENTS
		#endregion
		
		#region PUBLIC_METHODS
		// デフォルトのコンストラクタ。
		public MarkDisplay()
		{
			this.SetInitials();
		}

		public void ClearImage()
		{
			// Dropping the image alone would leave earlier overlays in StaticGraphics, and they
			// would reappear over the next image.
			base.Image  =  null;  // Imageプロパティのクリア
			this.StaticGraphics.Clear();
		}
		
		// マークの表示
		public void DisplayLine(double slope, double elevation, CogColorConstants color, int size)
		{
			// The line starts at x = 0 at the given elevation, and its extent comes from the image
			// width: slope 0.01 on a 640-pixel-wide image passes 640 and 6.4. A slope of 0 gives a
			// horizontal line.
			CogGraphicLine gLine = new CogGraphicLine();
			gLine.LineStyle = CogGraphicLineStyleConstants.Solid;
			gLine.LineWidthInScreenPixels = size;
			gLine.Color = color;
			gLine.SetOriginLengthRotation(0, elevation, base.Image.Width, slope * base.Image.Width, 0);
			this.StaticGraphics.Add(gLine, "Line");
		}

		public void DisplaySharpnessResult(SharpnessCheckTool tool)
		{
			// Yellow, 2 pixels wide, is the fitted line; the cyan 1-pixel lines at the upper and
			// lower elevations share its slope.
			DisplayLine(tool.Slope, tool.Elevation, CogColorConstants.Yellow, 2);
			DisplayLine(tool.Slope, tool.UpperElevation, CogColorConstants.Cyan, 1);
			DisplayLine(tool.Slope, tool.LowerElevation, CogColorConstants.Cyan, 1);
			// Position sets the count, and Intensity is read at the same index, so Intensity must
			// hold at least as many entries as Position.
			for (int j = 0; j < tool.Position.Count; j++)
			{
				CogPointMarker mark = new CogPointMarker();
				mark.X = tool.Position[j];
				mark.Y = tool.Intensity[j];
				mark.Color = CogColorConstants.Red;
				mark.LineStyle = CogGraphicLineStyleConstants.Dot;
				mark.LineWidthInScreenPixels = 1;
				mark.Size = 10;
				StaticGraphics.Add(mark, "Mark");
			}
			// Red is the fallback, so any judgement other than Good (green) or Marginal (orange)
			// draws the max-difference segment in red.
			CogColorConstants color = CogColorConstants.Red;
			if (tool.Judgement == ResultStatus.Good)
			{
				color = CogColorConstants.Green;
			}
			else if (tool.Judgement == ResultStatus.Marginal)
			{
				color = CogColorConstants.Orange;
			}
			CogLineSegment lineMaxDif = new CogLineSegment();
			lineMaxDif.StartX = tool.PositionBeginMaxDif;
			lineMaxDif.StartY = tool.IntensityBeginMaxDif;
			lineMaxDif.EndX = tool.PositionEndMaxDif;
			lineMaxDif.EndY = tool.IntensityEndMaxDif;
			lineMaxDif.Color = color;
			lineMaxDif.LineStyle = CogGraphicLineStyleConstants.Solid;
			lineMaxDif.LineWidthInScreenPixels = 2;
			StaticGraphics.Add(lineMaxDif, "Max Difference");
			// The min and max increment points use 15-pixel magenta markers, larger than the
			// 10-pixel red samples, so they stand out when they coincide with a sample.
			CogPointMarker markMinInc = new CogPointMarker();
			markMinInc.X = tool.PositionMinInc;
			markMinInc.Y = tool.IntensityMinInc;
			markMinInc.Color = CogColorConstants.Magenta;
			markMinInc.LineStyle = CogGraphicLineStyleConstants.Dot;
			markMinInc.LineWidthInScreenPixels = 1;
			markMinInc.Size = 15;
			StaticGraphics.Add(markMinInc, "Mark Min Increment");
			CogPointMarker markMaxInc = new CogPointMarker();
			markMaxInc.X = tool.PositionMaxInc;
			markMaxInc.Y = tool.IntensityMaxInc;
			markMaxInc.Color = CogColorConstants.Magenta;
			markMaxInc.LineStyle = CogGraphicLineStyleConstants.Dot;
			markMaxInc.LineWidthInScreenPixels = 1;
			markMaxInc.Size = 15;
			StaticGraphics.Add(markMaxInc, "Mark Max Increment");

			CogRectangle rect = new CogRectangle();
			// A 180 × 30 box anchored at the image's bottom-left corner; for a 480-pixel-high
			// image it spans y 450 to 480.
			rect.SetXYWidthHeight(0, base.Image.Height - 30, 180, 30);
			rect.Color = CogColorConstants.White;
			rect.Interactive = false;
			rect.LineStyle = CogGraphicLineStyleConstants.Solid;
			rect.LineWidthInScreenPixels = 1;
			base.StaticGraphics.Add(rect, "DataBackGround");

			CogGraphicLabel label1 = new CogGraphicLabel();
			// Labels are placed at 16 and 1 pixels above the bottom edge, forming two text rows
			// inside the 30-pixel box; the score sits beside the standard deviation at x = 90.
			label1.SetXYText(0, base.Image.Height - 16, "Slope = " + tool.Slope.ToString("F5"));
			base.StaticGraphics.Add(label1, "DataLabel");
			CogGraphicLabel label2 = new CogGraphicLabel();
			label2.SetXYText(0, base.Image.Height - 1, "StdDev. = " + tool.StandardDeviation.ToString("F3"));
			base.StaticGraphics.Add(label2, "DataLabe2");
			CogGraphicLabel label3 = new CogGraphicLabel();
			label3.SetXYText(90, base.Image.Height - 1, "Score = " + tool.Score.ToString("F3"));
			base.StaticGraphics.Add(label3, "DataLabe3");
		}

        public void DisplayHistogramResult(SharpnessCheckTool.MyHistogramClass tool)
        {
            // Exactly 256 entries are read, so Threshold must have at least 256 elements. Each
            // value is shifted down by one pixel (threshold 99 draws at y = 100) as a horizontal
            // red line.
            for (int i = 0; i < 256; i++)
            {
                double thresh = tool.Threshold[i] + 1;

                DisplayLine(0.0, thresh, CogColorConstants.Red, 1);
            }
        }
		#endregion

        #region PUBLIC_PROPERTIES
        #endregion

        #region PRIVATE_VARIABLE
		#endregion
	
		#region PRIVATE_METHODS
        //初期化処理
	    private void SetInitials()
	    {
	    }
		#endregion
	}
}
