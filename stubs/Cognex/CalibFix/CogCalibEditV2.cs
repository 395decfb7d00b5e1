// Stand-in for Cognex VisionPro (Cognex.VisionPro.CalibFix): the calibration tools' edit controls, plain stand-ins.
namespace Cognex.VisionPro.CalibFix
{
    public class CogCalibNPointToNPointEditV2 : Caliper.CogToolEditControlV2<CogCalibNPointToNPointTool> { }

    public class CogCalibCheckerboardEditV2 : Caliper.CogToolEditControlV2<CogCalibCheckerboardTool> { }
}
