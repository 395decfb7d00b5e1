/*
 * Decodes a 2D symbol from a greyscale image. The image is subsampled and passed through the
 * shared Cog2DSymbolTool, and the run is timed. The method then returns the decoded text, or sets
 * ErrorStatus and throws.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.TwoDSymbol;

namespace Oblelor.VisionControls
{
    public class BarcodeReader
    {
        public string Run(CogImage8Grey image)
        {
            //測定開始
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            CogIPOneImageSubSampler sampler = new CogIPOneImageSubSampler();
            // Keeping one pixel in five in each direction shrinks the image before decoding, e.g.
            // 1000x800 becomes about 200x160.
            sampler.SampleX = 5;
            sampler.SampleY = 5;
            SymbolTool.InputImage = (CogImage8Grey)sampler.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBox, null);

            //2D Symbol Tool実行
            SymbolTool.RunParams.TrainAndDecodeEnabled = true;
            SymbolTool.Run();

            //測定終了
            sw.Stop();
            // Milliseconds are converted to seconds, e.g. 250 ms gives 0.25. This is set before
            // the result check, so RunTime is updated even when the method throws.
            RunTime = sw.ElapsedMilliseconds / 1000.0;

            if ((SymbolTool.RunStatus.Result != CogToolResultConstants.Accept) || (SymbolTool.Result.Decoded == false))
            {
                ErrorStatus = true;
                throw new Exception("2D Symbol not found");
            }
            else
            {
                ErrorStatus = false;
                return SymbolTool.Result.DecodedString;
            }
        }

        public Cog2DSymbolTool SymbolTool = new Cog2DSymbolTool();

        public double RunTime = 0.0;

        public bool ErrorStatus = false;
    }
}
