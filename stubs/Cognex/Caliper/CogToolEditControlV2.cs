// Stand-in for Cognex VisionPro: the common part of the tool edit controls (CogFindLineEditV2, CogBlobEditV2, ...),
// a plain stand-in that shows the subject tool's properties in a property grid.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Caliper
{
    public class CogToolEditControlV2<TSubject> : UserControl, ISupportInitialize where TSubject : class
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private TSubject subject;

        public CogToolEditControlV2()
        {
            Controls.Add(grid);
        }

        /// <summary>The tool being edited; null shows nothing.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TSubject Subject
        {
            get { return subject; }
            set { subject = value; grid.SelectedObject = value; }
        }

        /// <summary>Kept for the callers; the stand-in never runs the tool on its own.</summary>
        public bool SuspendElectricRuns { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CogFindLineEditV2 : CogToolEditControlV2<CogFindLineTool> { }

    public class CogFindCircleEditV2 : CogToolEditControlV2<CogFindCircleTool> { }
}
