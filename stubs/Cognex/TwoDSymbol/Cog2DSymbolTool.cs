// Stands in for Cognex VisionPro (Cognex.VisionPro.TwoDSymbol): Cog2DSymbolTool hands the decoding of the grey image
// to ZXing.Net (Data Matrix, QR Code, PDF417, Aztec); when ZXing.Net cannot be loaded it decodes nothing.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro.TwoDSymbol
{
    [Serializable]
    public class Cog2DSymbolRunParams
    {
        public bool TrainAndDecodeEnabled { get; set; }
    }

    [Serializable]
    public class Cog2DSymbolResult
    {
        internal Cog2DSymbolResult(string decodedString)
        {
            Decoded = decodedString != null;
            DecodedString = decodedString ?? "";
        }

        public bool Decoded { get; }
        public string DecodedString { get; }
    }

    [Serializable]
    public class Cog2DSymbolTool : CogToolBase
    {
        public ICogImage InputImage { get; set; }
        public Cog2DSymbolRunParams RunParams { get; set; } = new Cog2DSymbolRunParams();
        /// <summary>Set by every run; Decoded is false when no symbol was read.</summary>
        public Cog2DSymbolResult Result { get; private set; }

        protected override void InternalRun()
        {
            Result = new Cog2DSymbolResult(null);
            CogImage8Grey img = CogPixels.Grey(InputImage);
            string text;
            try
            {
                text = decode(img.Data, img.Width, img.Height);
            }
            catch (System.IO.FileNotFoundException)
            {
                text = null;    // ZXing.Net is not there: nothing is decoded
            }
            catch (TypeLoadException)
            {
                text = null;
            }
            Result = new Cog2DSymbolResult(text);
        }

        // kept apart so that a missing ZXing assembly shows up as an exception of this call
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string decode(byte[] grey, int width, int height)
        {
            var reader = new ZXing.BarcodeReaderGeneric();
            reader.Options.PossibleFormats = new List<ZXing.BarcodeFormat>
            {
                ZXing.BarcodeFormat.DATA_MATRIX, ZXing.BarcodeFormat.QR_CODE, ZXing.BarcodeFormat.PDF_417, ZXing.BarcodeFormat.AZTEC,
            };
            reader.Options.TryHarder = true;
            reader.Options.TryInverted = true;
            var source = new ZXing.RGBLuminanceSource(grey, width, height, ZXing.RGBLuminanceSource.BitmapFormat.Gray8);
            ZXing.Result r = reader.Decode(source);
            return r == null ? null : r.Text;
        }
    }
}

namespace Cognex.VisionPro.TwoDSymbol
{
    /// <summary>The 2D symbol tool's edit control, a plain stand-in (see CogToolEditControlV2).</summary>
    public class Cog2DSymbolEditV2 : Caliper.CogToolEditControlV2<Cog2DSymbolTool> { }
}
