// Stand-in for Cognex VisionPro (Cognex.VisionPro.Blob): the blob tool's edit control, a plain stand-in.
namespace Cognex.VisionPro.Blob
{
    public class CogBlobEditV2 : Caliper.CogToolEditControlV2<CogBlobTool> { }
}
