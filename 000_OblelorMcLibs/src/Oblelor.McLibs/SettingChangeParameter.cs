/*
 * Carries values from a job or report to the machine settings as plain public fields. Most of them
 * are arrays indexed by head, and the lighting arrays are also indexed by lamp. Helper factories
 * build each per-head array when the object is constructed. SetParamFromReport records whether a
 * report supplied the values.
 */
using Oblelor.McLibs.Values;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ジョブ（レポート）から装置設定へ渡す変更パラメータ。
    /// 配列の第1添字はヘッド（0:TOP, 1:BOT）、照明の第2添字はランプ番号。
    /// </summary>
    public class SettingChangeParameter
    {
        /// <summary>
        /// These sizes set every per-head and per-lamp array below. AlignType and ScaleType are
        /// built with two literal elements, so they match only while NumOfHeads stays 2.
        /// </summary>
        public const int NumOfHeads = 2;
        public const int NumOfLamps = 8;
        public const int NumOfMarkLimits = 4;

        /// <summary>アライメント方式（ヘッド別）</summary>
        public class AlignTypeParam
        {
            public AlignType Value = Values.AlignType.NONE;
        }

        /// <summary>スケール方式（ヘッド別）</summary>
        public class ScaleTypeParam
        {
            public ScaleType Value = Values.ScaleType.None;
        }

        // 照明
        public int[][] CamRing = newLights();
        /// <summary>
        /// Each lighting field is its own 2 by 8 array of zeros; CamRing[1][7] is the last lamp of
        /// the BOT head.
        /// </summary>
        public int[][] CamRing2 = newLights();
        public int[][] CamVert = newLights();
        public int[][] CamCoaxial = newLights();
        public int[][] ScaleCamRingYellow = newLights();
        public int[][] ScaleCamRingGreen = newLights();
        public int[][] ScaleCamRingIr = newLights();
        public int[][] ScaleCamCoaxial = newLights();
        public int[][] PreCamLightPower = newLights();
        public int[][] TransmittedLight = newLights();
        public bool AlgLightTransEnableChecked = false;
        /// <summary>
        /// The elements start at the type's default value and are not filled here.
        /// </summary>
        public LightPosition[] LightPosition = new LightPosition[NumOfHeads];
        /// <summary>
        /// Both elements start as null until they are assigned.
        /// </summary>
        public string[] RingDimmerFile = new string[NumOfHeads];
        public string[] MeasIniFile = new string[NumOfHeads];

        // リミット
        public OblelorRangeD[,] MarkScoreLimit = new OblelorRangeD[NumOfHeads, NumOfMarkLimits];
        /// <summary>
        /// Each limit field is a grid of four entries per head. No element is constructed here.
        /// </summary>
        public OblelorRangeD[,] MarkScaleLimit = new OblelorRangeD[NumOfHeads, NumOfMarkLimits];
        public OblelorRangeD[] ScaleXLimit = new OblelorRangeD[NumOfHeads];
        public OblelorRangeD[] ScaleYLimit = new OblelorRangeD[NumOfHeads];

        // 計測・アライメント
        public bool ThickMeasEnabled = false;
        public double ThickMeasLimit = 0.0;
        /// <summary>
        /// Starts at X = Y = 0.
        /// </summary>
        public OblelorXYD SameCapture = new OblelorXYD();
        public PlotMode PlotMode = PlotMode.None;
        public bool UvMarkingActive = false;
        public AlignTypeParam[] AlignType = new AlignTypeParam[] { new AlignTypeParam(), new AlignTypeParam() };
        public ScaleTypeParam[] ScaleType = new ScaleTypeParam[] { new ScaleTypeParam(), new ScaleTypeParam() };
        /// <summary>
        /// Each per-head pair starts at X = Y = 0, including AlignScale, whose start value is
        /// therefore 0 and not 1.
        /// </summary>
        public OblelorXYD[] AlignScale = newXY();
        public OblelorXYD[] AlignOffset = newXY();
        public OblelorXYD[] AlignRotate = newXY();
        public OblelorXYD[] BoardOffset = newXY();
        public ClampOperationMode ClampOperation = ClampOperationMode.None;
        public OblelorXYD ClampArea = new OblelorXYD();
        public double AutoFocusOffset = 0.0;
        public bool Numbering = false;
        public string SeqNo = string.Empty;
        public string SeqNoBottom = string.Empty;
        /// <summary>0:PE 判定, 1:JE 判定</summary>
        public int PeJeMode = 0;
        public double JeLimit = 0.0;
        public int ScaleMeasMode = 0;
        public string NumberOfScaleMeasCount = string.Empty;
        public string LotNo = string.Empty;

        /// <summary>レポートから値が渡された</summary>
        public bool SetParamFromReport = false;

        /// <summary>
        /// Builds a jagged array so that each head has its own lamp row. Every field gets a new
        /// set, so no two fields share rows.
        /// </summary>
        private static int[][] newLights()
        {
            int[][] lights = new int[NumOfHeads][];
            for (int i = 0; i < NumOfHeads; i++)
            {
                lights[i] = new int[NumOfLamps];
            }
            return lights;
        }

        private static OblelorXYD[] newXY()
        {
            // Fills every slot with its own OblelorXYD, so the per-head pairs can be set without
            // null checks.
            OblelorXYD[] xy = new OblelorXYD[NumOfHeads];
            for (int i = 0; i < NumOfHeads; i++)
            {
                xy[i] = new OblelorXYD();
            }
            return xy;
        }
    }
}
