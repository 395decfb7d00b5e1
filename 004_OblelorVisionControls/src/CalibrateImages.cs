/*
 * Runs a chain of configured grey-level filters over a captured image, places it in an image of
 * the acquisition size, and then resamples it through an N-point calibration. The calibration
 * turns pixel coordinates into scaled coordinates centred on the image. CalibrateImage does all of
 * this on each call. The constructor only fixes the pixel size and the lookup table, and the
 * caller must fill in the three parameter objects beforehand. The calibration tool is created on
 * first use, kept across calls and reconfigured each time, so Terminate must be called when the
 * instance is no longer needed.
 */
using System;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.CalibFix;

namespace Oblelor.VisionControls
{
    /// <summary>画像の歪校正実行クラス</summary>
    public class CalibrateImages
    {
        /// <summary>歪校正に必要なパラメータは校正点のキャリブレーション係数</summary>
        public CogCalibNPointToNPointTool CalibTool = null;

        /// <summary>画像処理パラメータリサイズ用のフィルタ</summary>
        public bool FilterEnable = true;

        /// <summary>画像処理パラメータ</summary>
        public MeasureConfig.CommonParams CommonParams = new MeasureConfig.CommonParams();

        /// <summary>歪校正パラメータ</summary>
        public MeasureConfig.CalibrationParams CalibParams = new MeasureConfig.CalibrationParams();

        /// <summary>予め画像ピクセルを調整する画像(ファームの仕様にあわせて)用のパラメータ</summary>
        public MeasureConfig.AcquisitionParams AcqParams = new MeasureConfig.AcquisitionParams();

        /// <summary>1ピクセルの大きさ</summary>
        private double pixel_Size;

        /// <summary>PixelMap用のデーブル</summary>
        private byte[] pixelMap = new byte[256];

        /// <summary>画像バッファ</summary>
        private CogCopyRegionTool imageBuffer = new CogCopyRegionTool();

        /// <summary>ピクセルを調整する画像とピクセルサイズより初期化します。</summary>
        public CalibrateImages(double pixleSize)
        {
            // 校正 :ピクセルサイズ設定
            this.pixel_Size = pixleSize;

            // PixelMap用のデーブルを初期化
            for (int i = 0; i < pixelMap.Length; i++)
            {
                // Identity table: grey level i maps to i, so the PixelMap filter leaves values
                // unchanged unless the table is changed.
                this.pixelMap[i] = (byte)i;
            }
        }

        /// <summary>終了処理</summary>
        public void Terminate()
        {
            // The guard lets Terminate be called before the first CalibrateImage, when no tool
            // exists yet.
            if (this.CalibTool != null)
            {
                this.CalibTool.Dispose();
            }
        }

        /// <summary>画像処理の実行します。</summary>
        public ICogImage CalibrateImage(ICogImage input, int ch)
        {
            // The size is taken before filtering and is used below for the calibration point
            // pairs.
            double normalWidthSize = input.Width;
            double normalHeightSize = input.Height;
            // Calibrated extent = pixel count × pixel_Size × 1000; for example, 2000 pixels with
            // pixel_Size 0.005 give 10000.
            double calibWidthSize = normalWidthSize * pixel_Size * 1000;
            double calibHeightSize = normalHeightSize * pixel_Size * 1000;

            #region フィルタ設定
            // Filters are applied in list order, each taking the previous result as its input.
            // FilterType and FilterValue are read with the same index, so FilterValue needs at
            // least as many entries as FilterType.
            for (int i = 0; i < CommonParams.FilterType.Count; i++)
            {
                // フィルタの係数が0の場合は初期状態と判断しフィルタ処理を行わない
                if (CommonParams.FilterValue[i] == 0)
                {
                    // A value of 0 means no filter for that slot, whatever its type.
                    continue;
                }

                // フィルタ設定を作成
                switch (CommonParams.FilterType[i])
                {
                    // Erode(縮小)フィルタ
                    case MeasureConfig.CommonParams.GrayFilter.Eroding:
                        if (this.FilterEnable == false)
                            break;
                        // Grey erosion: each output pixel is the minimum under the mask. A value n
                        // gives a (2n+1)×(2n+1) kernel, so 2 gives 5×5.
                        CogIPOneImageGreyMorphologyNxM mrfErode = new CogIPOneImageGreyMorphologyNxM()
                        {
                            Operation = CogIPOneImageMorphologyOperationConstants.Min,
                            KernelHeight = CommonParams.FilterValue[i] * 2 + 1,
                            KernelWidth = CommonParams.FilterValue[i] * 2 + 1,
                        };
                        double erodeRadius = Convert.ToDouble(CommonParams.FilterValue[i]);
                        for (int py = 0; py < mrfErode.KernelHeight; py++)
                        {
                            for (int px = 0; px < mrfErode.KernelWidth; px++)
                            {// 半径の距離にあるところを円形に選択
                                // Distance from the kernel centre (n, n). With n = 2, corner (0,0)
                                // is √8 ≈ 2.83 > 2.5 and is left out, while (0,1) is √5 ≈ 2.24 and
                                // is kept, so the mask approximates a disc.
                                double dist = Math.Sqrt(Math.Pow(erodeRadius - px, 2) + Math.Pow(erodeRadius - py, 2));
                                if (dist <= erodeRadius + 0.5)
                                    mrfErode.SetMaskValue(px, py, true);
                                else
                                    mrfErode.SetMaskValue(px, py, false);
                            }
                        }
                        // The filtered image replaces input, so later filters and the calibration
                        // work on it.
                        input = mrfErode.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // Delate(拡張)フィルタ
                    case MeasureConfig.CommonParams.GrayFilter.Dilating:
                        if (this.FilterEnable == false)
                            break;
                        // Same disc-shaped mask as the erode case, but it takes the maximum, so
                        // bright areas grow.
                        CogIPOneImageGreyMorphologyNxM mrfDilate = new CogIPOneImageGreyMorphologyNxM()
                        {
                            Operation = CogIPOneImageMorphologyOperationConstants.Max,
                            KernelHeight = CommonParams.FilterValue[i] * 2 + 1,
                            KernelWidth = CommonParams.FilterValue[i] * 2 + 1,
                        };
                        double dilateRadius = Convert.ToDouble(CommonParams.FilterValue[i]);
                        for (int py = 0; py < mrfDilate.KernelHeight; py++)
                        {
                            for (int px = 0; px < mrfDilate.KernelWidth; px++)
                            {// 半径の距離にあるところを円形に選択
                                double dist = Math.Sqrt(Math.Pow(dilateRadius - px, 2) + Math.Pow(dilateRadius - py, 2));
                                if (dist <= dilateRadius + 0.5)
                                    mrfDilate.SetMaskValue(px, py, true);
                                else
                                    mrfDilate.SetMaskValue(px, py, false);
                            }
                        }
                        input = mrfDilate.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // Gaussフィルタ
                    case MeasureConfig.CommonParams.GrayFilter.GaussSampler:
                        // The filter value is the smoothness in both directions; this case runs
                        // even when FilterEnable is false.
                        CogIPOneImageGaussSampler fltGauss = new CogIPOneImageGaussSampler()
                        {
                            SmoothnessX = CommonParams.FilterValue[i],
                            SmoothnessY = CommonParams.FilterValue[i],
                        };
                        input = fltGauss.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // Equalize(平行化)フィルタ
                    case MeasureConfig.CommonParams.GrayFilter.Equalizing:
                        if (this.FilterEnable == false)
                            break;
                        CogIPOneImageEqualize fltEqualize = new CogIPOneImageEqualize();
                        input = fltEqualize.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // AddConstant(線形調整)フィルタ
                    case MeasureConfig.CommonParams.GrayFilter.AddConstant:
                        if (this.FilterEnable == false)
                            break;
                        // Adds the filter value to every pixel, and results are clipped to the
                        // pixel range instead of wrapping.
                        CogIPOneImageAddSubtractConstant fltAddConst = new CogIPOneImageAddSubtractConstant()
                        {
                            ConstantValue = CommonParams.FilterValue[i],
                            OverflowMode = CogIPOneImageAddSubtractConstantOverflowModeConstants.Saturate
                        };
                        input = fltAddConst.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // メディアンフィルタ
                    case MeasureConfig.CommonParams.GrayFilter.MedianFilter:
                        // Fixed 3×3 median; the filter value only decides, through the zero check,
                        // whether it runs.
                        CogIPOneImageMedian3x3 fltMedian3x3 = new CogIPOneImageMedian3x3();
                        input = fltMedian3x3.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;

                    // 暗部調整
                    case MeasureConfig.CommonParams.GrayFilter.PixelMap:
                        if (this.FilterEnable == false)
                            break;
                        CogIPOneImagePixelMap fltPixelMap = new CogIPOneImagePixelMap();
                        // Uses the table filled in the constructor.
                        fltPixelMap.SetMap(pixelMap);
                        input = fltPixelMap.Execute(input, CogRegionModeConstants.PixelAlignedBoundingBox, null);
                        break;
                }
            }
            #endregion

            // The destination is a new blank image of the acquisition size on every call.
            this.imageBuffer.InputImage = input;
            // 取込み画像サイズの画像の中央に位置するように配置する
            this.imageBuffer.DestinationImage = new CogImage8Grey(
                this.AcqParams.ImageSize.Width,
                this.AcqParams.ImageSize.Height);
            // Half the size difference between destination and input, e.g. (2048 − 2000) / 2 = 24.
            int alignmentXDirChange
                = (this.imageBuffer.DestinationImage.Width - this.imageBuffer.InputImage.Width) / 2;
            int alignmentYDirChange
                = (this.imageBuffer.DestinationImage.Height - this.imageBuffer.InputImage.Height) / 2;
            this.imageBuffer.RunParams.DestinationImageAlignmentX
                = ((this.AcqParams.ImageSize.Width - input.Width) / 2) - alignmentXDirChange;
            this.imageBuffer.RunParams.DestinationImageAlignmentY
                = ((this.AcqParams.ImageSize.Height - input.Height) / 2) - alignmentYDirChange;
            this.imageBuffer.RunParams.ImageAlignmentEnabled = true;
            this.imageBuffer.Run();

            // 校正ツールのインスタンス生成
            if (this.CalibTool == null)
            {
                this.CalibTool = new CogCalibNPointToNPointTool();
            }

            // 校正点の数
            this.CalibTool.Calibration.NumPoints = 3;

            // 校正前の校正点設定
            // 撮影画像のX軸方向、Y軸方向の端点
            for (int i = 1; i < this.CalibParams.UncalibratedPointX.Count; i++)
            {
                // Point 1 is the right end of the top edge and point 2 the bottom end of the left
                // edge, in pixels. They are set only if UncalibratedPointX has at least 2 or 3
                // entries respectively.
                if (i == 1)
                {
                    this.CalibTool.Calibration.SetUncalibratedPoint(i, normalWidthSize, 0);
                }
                if (i == 2)
                {
                    this.CalibTool.Calibration.SetUncalibratedPoint(i, 0, normalHeightSize);
                }
            }

            // 校正後
            // X軸方向、Y軸方向の距離
            for (int i = 1; i < this.CalibParams.RawCalibratedPointX.Count; i++)
            {
                if (i == 1)
                {
                    // Pairs with uncalibrated point 1, so the X scale is calibWidthSize /
                    // normalWidthSize = pixel_Size × 1000 per pixel.
                    this.CalibTool.Calibration.SetRawCalibratedPoint(i, calibWidthSize, 0);
                }
                if (i == 2)
                {
                    this.CalibTool.Calibration.SetRawCalibratedPoint(i, 0, calibHeightSize);
                }
            }

            // ラインスキャンカメラ用の校正座標設定
            // 校正座標上の原点 x, y :
            this.CalibTool.Calibration.CalibratedOriginX = calibWidthSize / 2;
            // The calibrated origin sits at the image centre. The −π/2 axis rotation and swapped
            // handedness set how calibrated axes lie relative to the pixel axes.
            this.CalibTool.Calibration.CalibratedOriginY = calibHeightSize / 2;
            this.CalibTool.Calibration.CalibratedXAxisRotation = -(Math.PI / 2.0);
            this.CalibTool.Calibration.SwapCalibratedHandedness = true;

            // キャリブレーションツールを実行し保存しているキャリブレーション係数は校正に使用する
            this.CalibTool.InputImage = input;
            // The filtered input serves both as the image the calibration is computed from and as
            // the image to be transformed.
            this.CalibTool.CalibrationImage = input;
            // Calibrate computes the transform from the point pairs, and Run must follow it to
            // apply that transform to InputImage.
            this.CalibTool.Calibration.Calibrate();
            this.CalibTool.Run();
            return this.CalibTool.OutputImage;
        }
    }
}
