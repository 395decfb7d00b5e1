/*
 * Runs the mark search again for one channel of the edit control and shows the outcome on that
 * channel's display. The search result goes to markResults and the trained grain limit comes back
 * through the ref array. Limits, timing, shapes and records are then read from the channel's first
 * measure slot, index 0, so they must be read after the search has run.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Oblelor.McLibs;
using Oblelor.CommonControls;
using Oblelor.VisionControls;
using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageProcessing;

namespace Oblelor.VisionControls
{
    public partial class MarkShapeEditLS: UserControl
    {
        private void alignChange(int ch, List<MarkShape> shapes, List<OblelorPointD> pos, ref double[] grains)
        {
            // A disabled channel gets a null result, and its display is left as it was.
            if (effectiveChannels[ch] == false)
            {
                markResults[ch] = null;
                return;
            }

            display[ch].ClearResults();

            markResults[ch] = measure.SearchMarkPositions(ch, display[ch].Image, shapes, pos, 0);
            grains = measure.GetLastTrainedGrainLimit(ch);

            display[ch].ScaleLimit = measure.Measure[ch, 0].ScaleLimit;
            display[ch].ScoreLimit = measure.Measure[ch, 0].ScoreLimit;

            // Capture time is zeroed because this run searches the image already on the display
            // and captures nothing new.
            display[ch].CaptureTime = 0.0;
            display[ch].SearchTime = measure.Measure[ch, 0].RunTime;

            display[ch].Shapes = measure.Measure[ch, 0].DispShapes;
            display[ch].AddResult(measure.Measure[ch, 0].Results, measure.Measure[ch, 0].Records);
            display[ch].DisplayResults(Display.Linescan);

            for (int i = 0; i < measure.Measure[ch, 0].Results.Count; i++)
            {
                Debug.WriteLine(measure.Measure[ch, 0].Results[i].Position.X);
            }
        }
    }
}
