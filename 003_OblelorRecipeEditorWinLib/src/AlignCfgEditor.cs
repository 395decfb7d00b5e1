/*
 * Presents one align-config object as a five-tab WinForms editor covering lighting, correction,
 * mode, limits and LED marking. Data goes out through RefreshPanel, whose Refresh methods copy cfg
 * into up-downs, radio groups, grids and text boxes. It comes back two ways: the Get methods copy
 * control state into cfg in bulk, and the double-click handlers write one value through the shared
 * keypad dialog and then redraw their grid. Set Config before RefreshPanel, or the fresh default
 * object made in MyInitial is what is shown. Set Message and AlarmMessage before ChangeLabel,
 * which swaps captions through MsgNoToString lookups and re-lays out labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Oblelor.ControlTools;
using Oblelor.RecipeFile;
using MsgKind = Oblelor.McLibs.Message.Kind;

namespace Oblelor.RecipeEditorWinLib {
/// <summary>
/// UserControl that edits cfg in place. Callers keep their own reference to the object passed to
/// Config and see every edit without a copy-back step.
/// </summary>
public class AlignCfgEditor : System.Windows.Forms.UserControl {
  /// <summary>
  /// Channel count. It sizes every per-channel array below and bounds every channel loop, so a
  /// change here needs matching designer controls and cfg arrays.
  /// </summary>
  private const int MaxNumCam = 4;
  /// <summary>
  /// Lower bound that MyInitial applies to all 24 lighting up-downs.
  /// </summary>
  private const int MinLight =  0;
  /// <summary>
  /// Upper bound that MyInitial applies to the lighting up-downs. It replaces the 0 to 100 range
  /// set in InitializeComponent, because MyInitial runs after it.
  /// </summary>
  private const int MaxLight = 15;

  /// <summary>
  /// The object every Refresh method reads and every Get method and edit handler writes. MyInitial
  /// creates a default one so the panel can be drawn before Config is assigned.
  /// </summary>
  private OblelorAlignCfgFile         cfg             = null;
  /// <summary>
  /// Message source for alarm texts. It stays null until AlarmMessage is set, and lookups then fall
  /// back to the literal text passed with them.
  /// </summary>
  private AlarmMsg                alarmMsg        = null;
  /// <summary>
  /// Message source for captions, set through Message and used by ChangeLabel and the two Remake
  /// methods.
  /// </summary>
  private DimMsg                  dimMsg          = null;
  private OblelorErrorDialog          errDlg          = new OblelorErrorDialog();
  private OblelorInformationDialog    infoDlg         = new OblelorInformationDialog();
  /// <summary>
  /// One dialog shared by all four file kinds. openFileDialog_Click rewrites Filter, FilterIndex
  /// and Title before each use, so no setting carries over from the last kind.
  /// </summary>
  private OpenFileForm            openFileDialog  = null;
  /// <summary>
  /// Directory used as the dialog's start folder and as the prefix for opened files. While it is
  /// empty, the view and edit buttons open an empty editor instead of a file.
  /// </summary>
  private string                  recipePath      = String.Empty;
  /// <summary>
  /// Keypad shared by every numeric edit handler. Each handler sets Digits and EnableRangeCheck,
  /// and usually Range, before showing it, because the previous handler's settings otherwise
  /// remain.
  /// </summary>
  private NumKeyPadForm           keyPadForm      = null;
  /// <summary>
  /// Slot i holds the designer control for channel i+1. The arrays are filled in MyInitial, so they
  /// must not be used before it runs.
  /// </summary>
  private NumUpDown[]             algRingUpDown   = new NumUpDown[MaxNumCam];
  private NumUpDown[]             algVertUpDown   = new NumUpDown[MaxNumCam];
  private NumUpDown[]             csRingUpDown    = new NumUpDown[MaxNumCam];
  private NumUpDown[]             csVertUpDown    = new NumUpDown[MaxNumCam];
  private NumUpDown[]             algRing2UpDown   = new NumUpDown[MaxNumCam];
  private NumUpDown[]             csRing2UpDown    = new NumUpDown[MaxNumCam];
  /// <summary>
  /// The index equals the AlignType enum value. RefreshModePage checks button (int)AlignType, and
  /// GetFunctionMode casts the checked index back to AlignType.
  /// </summary>
  private RadioButton[]           algtypeRadioButton = new RadioButton[3];
  /// <summary>
  /// In the two-element groups, slot 0 means false and slot 1 means true. Refresh checks the button
  /// at OblelorBoolConversion.ToInt(flag), and the Get methods read slot 1's Checked state.
  /// </summary>
  private RadioButton[]           algmanRadioButton  = new RadioButton[2];
  private RadioButton[]           autoScRadioButton  = new RadioButton[2];
  private RadioButton[]           rvsChkRadioButton  = new RadioButton[2];
  private RadioButton[]           keepRectRadioButton= new RadioButton[3];
  private RadioButton[]           saveBmpRadioButton = new RadioButton[2];
  private RadioButton[]           p3RadioButton      = new RadioButton[2];
  /// <summary>
  /// Row captions for the correction grids, in row order: scale, rotate, offset, shrink. Row
  /// indexes drive the Get methods and the double-click handler, so the order must not change.
  /// RemakeCorrectLabel replaces these texts with localized ones.
  /// </summary>
  private string[]                correctLabel = new string[] 
    {"スケール", "回転(deg)", "オフセット(mm)", "台形収縮(mm)"};
  /// <summary>
  /// Titles indexed by the n chosen in openFileDialog_Click: 0 camera scale, 1 fixed scale, 2 UV
  /// mark, 3 dimmer. RemakeDialogTitle replaces them with localized ones.
  /// </summary>
  private string[]                dialogTitle = new string[] 
    {"カメラスケールファイル選択", "固定スケールファイル選択",
      "UVマークファイル選択", "リング調光ファイル選択"};
  /// <summary>
  /// Standard dialog filter of description and pattern pairs separated by pipes, with four pairs.
  /// FilterIndex 1 selects the first pair.
  /// </summary>
  private string                          openFilter = 
        "*.txt|*.txt|*.csv|*.csv|*.xml|*.xml|*.*|*.*";
  /// <summary>
  /// Filter used only for the dimmer file. The first pattern restricts the list to .rdf files and
  /// the second allows any file.
  /// </summary>
  private string openDimmerFilter = "*.rdf|*.rdf|*.*|*.*";
  private TextEditorForm      textEditor = new TextEditorForm();
  private OblelorEnvParamEDi      envParam = new OblelorEnvParamEDi();
  /// <summary>
  /// Passed to RingDimmerEditForm.ChangeLabel when the dimmer editor opens. Nothing else in this
  /// control reads it.
  /// </summary>
  public  bool                PercentageMode = false;

  private System.Windows.Forms.TabControl tabControl1;
  private System.Windows.Forms.TabPage tabPage1;
  private System.Windows.Forms.TabPage tabPage2;
  private System.Windows.Forms.GroupBox groupBox1;
  private Oblelor.ControlTools.NumUpDown algRingUpDown4;
  private System.Windows.Forms.Label label4;
  private Oblelor.ControlTools.NumUpDown algRingUpDown3;
  private System.Windows.Forms.Label label3;
  private Oblelor.ControlTools.NumUpDown algRingUpDown2;
  private System.Windows.Forms.Label label2;
  private Oblelor.ControlTools.NumUpDown algRingUpDown1;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.GroupBox groupBox2;
  private Oblelor.ControlTools.NumUpDown algVertUpDown4;
  private System.Windows.Forms.Label label5;
  private Oblelor.ControlTools.NumUpDown algVertUpDown3;
  private System.Windows.Forms.Label label6;
  private Oblelor.ControlTools.NumUpDown algVertUpDown2;
  private System.Windows.Forms.Label label7;
  private Oblelor.ControlTools.NumUpDown algVertUpDown1;
  private System.Windows.Forms.Label label8;
  private System.Windows.Forms.GroupBox groupBox3;
  private Oblelor.ControlTools.NumUpDown csRingUpDown4;
  private System.Windows.Forms.Label label9;
  private Oblelor.ControlTools.NumUpDown csRingUpDown3;
  private System.Windows.Forms.Label label10;
  private Oblelor.ControlTools.NumUpDown csRingUpDown2;
  private System.Windows.Forms.Label label11;
  private Oblelor.ControlTools.NumUpDown csRingUpDown1;
  private System.Windows.Forms.Label label12;
  private System.Windows.Forms.GroupBox groupBox4;
  private Oblelor.ControlTools.NumUpDown csVertUpDown4;
  private System.Windows.Forms.Label label13;
  private Oblelor.ControlTools.NumUpDown csVertUpDown3;
  private System.Windows.Forms.Label label14;
  private Oblelor.ControlTools.NumUpDown csVertUpDown2;
  private System.Windows.Forms.Label label15;
  private Oblelor.ControlTools.NumUpDown csVertUpDown1;
  private System.Windows.Forms.Label label16;
  private System.Windows.Forms.TabPage tabPage3;
  private System.Windows.Forms.GroupBox mechaCorrectGroupBox;
  private System.Windows.Forms.DataGridView mechaCorrectGridView;
  private System.Windows.Forms.TabPage tabPage4;
  private System.Windows.Forms.GroupBox groupBox5;
  private System.Windows.Forms.DataGridView alignCorrectGridView;
  private System.Windows.Forms.GroupBox camScaleGroupBox;
  private System.Windows.Forms.Panel fixScFilePanel;
  private System.Windows.Forms.Label label18;
  private System.Windows.Forms.Panel csFilePanel;
  private System.Windows.Forms.Label label17;
  private System.Windows.Forms.Button csFileViewButton;
  private System.Windows.Forms.Button fixScFileEditButton;
  private System.Windows.Forms.GroupBox groupBox6;
  private System.Windows.Forms.Panel algtypePanel;
  private System.Windows.Forms.FlowLayoutPanel algtypeLayoutPanel;
  private System.Windows.Forms.RadioButton algtypeRadioButton1;
  private System.Windows.Forms.RadioButton algtypeRadioButton2;
  private System.Windows.Forms.RadioButton algtypeRadioButton3;
  private System.Windows.Forms.Label label19;
  private System.Windows.Forms.Panel autoScPanel;
  private System.Windows.Forms.FlowLayoutPanel autoScLayoutPanel;
  private System.Windows.Forms.RadioButton autoScRadioButton1;
  private System.Windows.Forms.RadioButton autoScRadioButton2;
  private System.Windows.Forms.Label label21;
  private System.Windows.Forms.Panel algmanPanel;
  private System.Windows.Forms.FlowLayoutPanel algmanLayoutPanel;
  private System.Windows.Forms.RadioButton algmanRadioButton1;
  private System.Windows.Forms.RadioButton algmanRadioButton2;
  private System.Windows.Forms.Label label20;
  private System.Windows.Forms.GroupBox groupBox7;
  private System.Windows.Forms.Panel keepRectPanel;
  private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
  private System.Windows.Forms.RadioButton keepRectRadioButton1;
  private System.Windows.Forms.RadioButton keepRectRadioButton2;
  private System.Windows.Forms.Label label24;
  private System.Windows.Forms.Panel rvsChkPanel;
  private System.Windows.Forms.FlowLayoutPanel rvsChkLayoutPanel;
  private System.Windows.Forms.RadioButton rvsChkRadioButton1;
  private System.Windows.Forms.RadioButton rvsChkRadioButton2;
  private System.Windows.Forms.Label label22;
  private System.Windows.Forms.Panel saveBmpPanel;
  private System.Windows.Forms.FlowLayoutPanel saveBmpLayoutPanel;
  private System.Windows.Forms.RadioButton saveBmpRadioButton1;
  private System.Windows.Forms.RadioButton saveBmpRadioButton2;
  private System.Windows.Forms.Label label23;
  private System.Windows.Forms.GroupBox limitGroupBox1;
  private System.Windows.Forms.DataGridView markLimitGridView;
  private System.Windows.Forms.GroupBox pitchErrorGroupBox;
  private System.Windows.Forms.TabPage tabPage5;
  private System.Windows.Forms.GroupBox groupBox8;
  private System.Windows.Forms.Panel posLedTimePanel;
  private Oblelor.ControlTools.NumUpDown posLedTimeUpDown;
  private System.Windows.Forms.Label label33;
  private System.Windows.Forms.Panel posLedAlgOffsPanel;
  private System.Windows.Forms.TextBox ledAlgOffsYTextBox;
  private System.Windows.Forms.TextBox ledAlgOffsXTextBox;
  private System.Windows.Forms.Label label34;
  private System.Windows.Forms.Label label37;
  private System.Windows.Forms.Label label36;
  private System.Windows.Forms.TextBox fixScFileTextBox;
  private System.Windows.Forms.TextBox csFileTextBox;
  private System.Windows.Forms.Button fixScFileSelButton;
  private System.Windows.Forms.Button csFileSelButton;
  private System.Windows.Forms.Button getInfoButton;
  private System.Windows.Forms.Panel p3AlignPanel;
  private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
  private System.Windows.Forms.RadioButton p3RadioButton1;
  private System.Windows.Forms.RadioButton p3RadioButton2;
  private System.Windows.Forms.Label label38;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
  private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
  private System.Windows.Forms.Panel ledMarkPanel1;
  private System.Windows.Forms.Button uvMarkEditButton;
  private System.Windows.Forms.TextBox uvMarkFileTextBox;
  private System.Windows.Forms.Button posLedFileSelButton;
  private System.Windows.Forms.Label label31;
  private System.Windows.Forms.Panel posLedPwrPanel;
  private System.Windows.Forms.Label label35;
  private Oblelor.ControlTools.NumUpDown posLedPwrUpDown;
  private System.Windows.Forms.Label label32;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
  private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
  private System.Windows.Forms.RadioButton keepRectRadioButton3;
  private System.Windows.Forms.GroupBox groupBox10;
  private Oblelor.ControlTools.NumUpDown csRing2UpDown4;
  private System.Windows.Forms.Label label43;
  private Oblelor.ControlTools.NumUpDown csRing2UpDown3;
  private System.Windows.Forms.Label label44;
  private Oblelor.ControlTools.NumUpDown csRing2UpDown2;
  private System.Windows.Forms.Label label45;
  private Oblelor.ControlTools.NumUpDown csRing2UpDown1;
  private System.Windows.Forms.Label label46;
  private System.Windows.Forms.GroupBox groupBox9;
  private Oblelor.ControlTools.NumUpDown algRing2UpDown4;
  private System.Windows.Forms.Label label39;
  private Oblelor.ControlTools.NumUpDown algRing2UpDown3;
  private System.Windows.Forms.Label label40;
  private Oblelor.ControlTools.NumUpDown algRing2UpDown2;
  private System.Windows.Forms.Label label41;
  private Oblelor.ControlTools.NumUpDown algRing2UpDown1;
  private System.Windows.Forms.Label label42;
  private System.Windows.Forms.DataGridView peGridView;
  private System.Windows.Forms.DataGridView peGridView2;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
  private System.Windows.Forms.Panel panel2;
  private System.Windows.Forms.Button dimmerFileSelButton;
  private System.Windows.Forms.TextBox dimmerFileTextBox;
  private System.Windows.Forms.Button dimmerViewButton;
  private System.Windows.Forms.GroupBox groupBox12;
  private System.Windows.Forms.GroupBox groupBox11;
  private Oblelor.ControlTools.LightPosWinLib lightPosWin;
  private System.Windows.Forms.GroupBox groupBox13;
  private System.Windows.Forms.DataGridView scLimitGridView;
  private System.Windows.Forms.GroupBox groupBox14;
  private System.Windows.Forms.Label label25;
  private System.Windows.Forms.TextBox thickMeasTextBox;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
  private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;

  private System.ComponentModel.IContainer components;

  /// <summary>
  /// InitializeComponent must run first, because MyInitial reads the designer-created controls and
  /// their sizes.
  /// </summary>
  public AlignCfgEditor() {
    InitializeComponent();
    MyInitial();
  }

  /// <summary>
  /// Post-designer setup: builds the control arrays, overrides the designer's ranges and sizes,
  /// prepares the dialog and grids, then draws a fresh default cfg.
  /// </summary>
  private void MyInitial() {
    keyPadForm   = new NumKeyPadForm();
    cfg          = new OblelorAlignCfgFile();


    algRingUpDown[0]= algRingUpDown1;
    algRingUpDown[1]= algRingUpDown2;
    algRingUpDown[2]= algRingUpDown3;
    algRingUpDown[3]= algRingUpDown4; 

    algVertUpDown[0]= algVertUpDown1;
    algVertUpDown[1]= algVertUpDown2;
    algVertUpDown[2]= algVertUpDown3;
    algVertUpDown[3]= algVertUpDown4; 

    csRingUpDown[0]= csRingUpDown1;
    csRingUpDown[1]= csRingUpDown2;
    csRingUpDown[2]= csRingUpDown3;
    csRingUpDown[3]= csRingUpDown4; 

    csVertUpDown[0]= csVertUpDown1;
    csVertUpDown[1]= csVertUpDown2;
    csVertUpDown[2]= csVertUpDown3;
    csVertUpDown[3]= csVertUpDown4; 

    algRing2UpDown[0]= algRing2UpDown1;
    algRing2UpDown[1]= algRing2UpDown2;
    algRing2UpDown[2]= algRing2UpDown3;
    algRing2UpDown[3]= algRing2UpDown4; 

    csRing2UpDown[0]= csRing2UpDown1;
    csRing2UpDown[1]= csRing2UpDown2;
    csRing2UpDown[2]= csRing2UpDown3;
    csRing2UpDown[3]= csRing2UpDown4; 


    // The height comes from the first up-down and the width is fixed at 170. All 24 lighting
    // up-downs get the same size, which AdjustLightLabelPos relies on for even spacing.
    Size udSize = new Size(170, algRingUpDown[0].Height);
    // Each pass sets one channel across all six lighting groups. The range becomes 0 to 15 and the
    // size becomes udSize.
    for (int i = 0; i < MaxNumCam; i++) {
      algRingUpDown[i].Minimum = MinLight;
      algVertUpDown[i].Minimum = MinLight;
      csRingUpDown[i] .Minimum = MinLight;
      csVertUpDown[i] .Minimum = MinLight;
      algRing2UpDown[i].Minimum = MinLight;
      csRing2UpDown[i] .Minimum = MinLight;
      algRingUpDown[i].Maximum = MaxLight;
      algVertUpDown[i].Maximum = MaxLight;
      csRingUpDown[i] .Maximum = MaxLight;
      csVertUpDown[i] .Maximum = MaxLight;
      algRing2UpDown[i].Maximum = MaxLight;
      csRing2UpDown[i] .Maximum = MaxLight;
      algRingUpDown[i].Size = udSize;
      algVertUpDown[i].Size = udSize;
      csRingUpDown[i] .Size = udSize;
      csVertUpDown[i] .Size = udSize;
      algRing2UpDown[i].Size = udSize;
      csRing2UpDown[i] .Size = udSize;
    }

    algtypeRadioButton[0] = algtypeRadioButton1;
    algtypeRadioButton[1] = algtypeRadioButton2;
    algtypeRadioButton[2] = algtypeRadioButton3;

    algmanRadioButton[0] = algmanRadioButton1;
    algmanRadioButton[1] = algmanRadioButton2;
    autoScRadioButton[0] = autoScRadioButton1;
    autoScRadioButton[1] = autoScRadioButton2;
    rvsChkRadioButton[0] = rvsChkRadioButton1;
    rvsChkRadioButton[1] = rvsChkRadioButton2;
    keepRectRadioButton[0] = keepRectRadioButton1;
    keepRectRadioButton[1] = keepRectRadioButton2;
    keepRectRadioButton[2] = keepRectRadioButton3;
    saveBmpRadioButton[0] = saveBmpRadioButton1;
    saveBmpRadioButton[1] = saveBmpRadioButton2;
    p3RadioButton[0] = p3RadioButton1;
    p3RadioButton[1] = p3RadioButton2;
    //LED露光時間
    udSize.Width = 150;
    // Width is now 150 and height is still the lighting up-down height, so the LED power and time
    // controls match those rows in height.
    posLedPwrUpDown.Size = udSize;
    posLedTimeUpDown.Size = udSize;

    // The dialog starts with the general filter. openFileDialog_Click switches it for the dimmer
    // kind and switches it back for every other kind.
    openFileDialog = new OpenFileForm();
    openFileDialog.Filter      = openFilter;
    openFileDialog.FilterIndex = 1;

    // Row height for all six grids comes from application settings and replaces the designer's 21.
    // The template affects only rows added later, and the Refresh methods add every row.
    mechaCorrectGridView.RowTemplate.Height = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;
    alignCorrectGridView.RowTemplate.Height = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;
    markLimitGridView.RowTemplate.Height    = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;
    scLimitGridView.RowTemplate.Height      = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;
    peGridView.RowTemplate.Height           = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;
    peGridView2.RowTemplate.Height          = Oblelor.RecipeEditorWinLib.
      Properties.Settings.Default.GridViewHeight;

    // Runs once with the designer texts. ChangeLabel runs it again through AdjustLeftPos after the
    // texts change.
    AdjustLightLabelPos();

    // Clearing CurrentCell leaves the pitch-error grids with no highlighted cell.
    peGridView.CurrentCell  = null;
    peGridView2.CurrentCell = null;

    // Hides the fixed-scale edit button, the 3-point, manual and reverse-check rows. Their radio
    // groups are still refreshed and read, so cfg values for them round-trip unchanged.
    fixScFileEditButton.Visible = false;

    p3AlignPanel.Visible = false;
    algmanPanel.Visible  = false;
    rvsChkPanel.Visible  = false;
    // Fills every page from the default cfg made above.
    RefreshPanel();
  }

  /// <summary>
  /// Lines up each lighting label with its up-down. Top is the first up-down's Top plus 4, and gap
  /// is the distance between the first two up-downs. With designer tops 24 and 60, the labels land
  /// at 28, 64, 100 and 136. Horizontal placement goes through CalcControlLeftFromRight with the
  /// up-down's Left and dst 2.
  /// </summary>
  private void AdjustLightLabelPos() {
    int top = algRingUpDown1.Top + 4;
    int dst = 2;
    int gap = algRingUpDown2.Top-algRingUpDown1.Top;

    label1.Top = top;
    label2.Top = label1.Top + gap;
    label3.Top = label2.Top + gap;
    label4.Top = label3.Top + gap;

    // In this group and the later ones, the highest-numbered label sits on the channel 1 row
    // (label8, label12, label16, label42, label46), so the chains count down.
    label8.Top      = top;
    label7.Top      = label8.Top + gap;
    label6.Top      = label7.Top + gap;
    label5.Top      = label6.Top + gap;

    label12.Top     = top;
    label11.Top     = label12.Top + gap;
    label10.Top     = label11.Top + gap;
    label9.Top      = label10.Top + gap;

    label16.Top     = top;
    label15.Top     = label16.Top + gap;
    label14.Top     = label15.Top + gap;
    label13.Top     = label14.Top + gap;

    label42.Top = top;
    label41.Top = label42.Top + gap;
    label40.Top = label41.Top + gap;
    label39.Top = label40.Top + gap;

    label46.Top = top;
    label45.Top = label46.Top + gap;
    label44.Top = label45.Top + gap;
    label43.Top = label44.Top + gap;

    // Left positions depend on current label widths, which change with text. That is why this
    // method runs again after ChangeLabel.
    label1.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label1, algRingUpDown1.Left, dst);
    label2.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label2, algRingUpDown2.Left, dst);
    label3.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label3, algRingUpDown3.Left, dst);
    label4.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label4, algRingUpDown4.Left, dst);

    label8.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label8, algVertUpDown1.Left, dst);
    label7.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label7, algVertUpDown2.Left, dst);
    label6.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label6, algVertUpDown3.Left, dst);
    label5.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label5, algVertUpDown4.Left, dst);

    label12.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label12, csRingUpDown1.Left, dst);
    label11.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label11, csRingUpDown2.Left, dst);
    label10.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label10, csRingUpDown3.Left, dst);
    label9.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label9, csRingUpDown4.Left, dst);

    label16.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label16, csVertUpDown1.Left, dst);
    label15.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label15, csVertUpDown2.Left, dst);
    label14.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label14, csVertUpDown3.Left, dst);
    label13.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label13, csVertUpDown4.Left, dst);

    label42.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label42, algRing2UpDown1.Left, dst);
    label41.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label41, algRing2UpDown2.Left, dst);
    label40.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label40, algRing2UpDown3.Left, dst);
    label39.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label39, algRing2UpDown4.Left, dst);

    label46.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label46, csRing2UpDown1.Left, dst);
    label45.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label45, csRing2UpDown2.Left, dst);
    label44.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label44, csRing2UpDown3.Left, dst);
    label43.Left =
        OblelorWinUtil.CalcControlLeftFromRight(label43, csRing2UpDown4.Left, dst);
  }

  /// <summary>
  /// Assigning only swaps the reference; the controls still show the old values until RefreshPanel
  /// is called.
  /// </summary>
  [Category("Property")]
  public OblelorAlignCfgFile Config {
    get { return cfg; }
    set {
      // nullの場合はnullexception
      if (value == null) {
        // The message is looked up through alarmMsg by alarm number, with the Japanese literal as
        // fallback. Null is rejected, so cfg is never null for the Refresh methods.
        throw new Oblelor.McLibs.ArgumentNullException(MsgNoToString.ToMsg(
              alarmMsg, (int)Alarm.DIM.InvalidConfigValue, "設定値が null です。"));
      }
      cfg = value;
    }
  }

  /// <summary>
  /// Write-only. The value must pass FileUtil.IsNameOK; otherwise BadDirectoryNameException is
  /// thrown and the old path is kept.
  /// </summary>
  [Category("Property")]
  public string RecipePath {
    set {
      if (!FileUtil.IsNameOK(value)) {
        throw new BadDirectoryNameException(MsgNoToString.ToMsg(
              alarmMsg, (int)Alarm.DIM.RecipeDirNameEmpty,
              "ディレクトリ名が指定されていません。"));
      }
      recipePath = (string)value.Clone();
    }
  }

  /// <summary>
  /// Runs every page refresh in turn. Each one rebuilds its controls entirely from cfg, so edits
  /// made in controls but not yet read by a Get method are lost.
  /// </summary>
  public void RefreshPanel() {
    RefreshLight();
    RefreshMechaCorrect();
    RefreshAlignCorrect();
    RefreshModePage();
    RefreshMarkLimit();
    RefreshPitchError();
    RefreshLedPage();
    RefreshScaleLimit();
    RefreshThickMeasLimit();
  }

  /// <summary>
  /// Copies all six lighting arrays, the dimmer file name and the light position from cfg. Each cfg
  /// array needs at least MaxNumCam entries.
  /// </summary>
  public void RefreshLight() {
    for (int i = 0; i < MaxNumCam; i++) {
      algRingUpDown[i].Value = cfg.Light.AlignRingLight[i];
      algVertUpDown[i].Value = cfg.Light.AlignVertLight[i];
      csRingUpDown[i].Value  = cfg.Light.ScaleRingLight[i];
      csVertUpDown[i].Value  = cfg.Light.ScaleVertLight[i];
      algRing2UpDown[i].Value = cfg.Light.AlignRingLight2[i];
      csRing2UpDown[i].Value = cfg.Light.ScaleRingLight2[i];
    }
    dimmerFileTextBox.Text = cfg.Light.RingDimmerFile;
    lightPosWin.SetPosition(cfg.Light.LightPosition);
  }

  /// <summary>
  /// Rebuilds three rows (scale, rotate, offset) with X and Y at 8 digits. The same call also fills
  /// the camera-scale and fixed-scale file boxes, so redrawing this grid after a keypad edit also
  /// overwrites any unread typing in those boxes.
  /// </summary>
  public void RefreshMechaCorrect() {
    int digits = 8;
    DataGridView grid = mechaCorrectGridView;
    // Rows.Clear runs only when rows exist, so calling this repeatedly does not stack rows.
    if (grid.RowCount > 0) grid.Rows.Clear();
    grid.Rows.Add(
        correctLabel[0], cfg.Mecha.StaticScale.XToString(digits),
                   cfg.Mecha.StaticScale.YToString(digits));
    grid.Rows.Add(
        correctLabel[1], cfg.Mecha.StaticRotate.XToString(digits),
                   cfg.Mecha.StaticRotate.YToString(digits));
    grid.Rows.Add(
        correctLabel[2], cfg.Mecha.StaticOffset.XToString(digits),
                   cfg.Mecha.StaticOffset.YToString(digits));

    csFileTextBox.Text     = cfg.Mecha.CamScaleFile;
    fixScFileTextBox.Text  = cfg.Correct.FixScaleFile;
    // A null CurrentCell leaves no cell highlighted after the rebuild.
    grid.CurrentCell       = null;
  }

  /// <summary>
  /// Same layout as the mechanical grid plus a fourth shrink row. Only this grid has row 3, which
  /// the double-click handler relies on.
  /// </summary>
  public void RefreshAlignCorrect() {
    int digits= 8;
    DataGridView grid= alignCorrectGridView;
    if (grid.RowCount > 0) grid.Rows.Clear();
    grid.Rows.Add(
        correctLabel[0], cfg.Correct.AlignScale.XToString(digits),
                   cfg.Correct.AlignScale.YToString(digits));
    grid.Rows.Add(
        correctLabel[1], cfg.Correct.AlignRotate.XToString(digits),
                   cfg.Correct.AlignRotate.YToString(digits));
    grid.Rows.Add(
        correctLabel[2], cfg.Correct.AlignOffset.XToString(digits),
                   cfg.Correct.AlignOffset.YToString(digits));
    grid.Rows.Add(
        correctLabel[3], cfg.Correct.AlignShrink.XToString(digits),
                   cfg.Correct.AlignShrink.YToString(digits));

    grid.CurrentCell = null;
  }

  public void RefreshModePage() {
    OblelorAlignCfgMode mode = cfg.Mode;
    // AlignType must be 0, 1 or 2 when cast; any other value indexes past the three-button array
    // and throws. Checking one button in a group unchecks its siblings.
    algtypeRadioButton[(int)(mode.AlignType.Value)].Checked = true;

    // Each flag becomes 0 or 1 and checks the matching button in its two-button group.
    int n = OblelorBoolConversion.ToInt(mode.ManualAlign);
    algmanRadioButton[n].Checked = true;
    n = OblelorBoolConversion.ToInt(mode.AutoScale);
    autoScRadioButton[n].Checked = true;
    n = OblelorBoolConversion.ToInt(mode.ReverseCheck);
    rvsChkRadioButton[n].Checked = true;
    n = OblelorBoolConversion.ToInt(mode.SaveHoleImage);
    saveBmpRadioButton[n].Checked = true;
    n = OblelorBoolConversion.ToInt(mode.P3AlignEnable);
    p3RadioButton[n].Checked = true;
  }

  /// <summary>
  /// One row per channel, numbered from 1 in column 0. Only the position limit's Max is shown.
  /// GetMarkLimit and the grid handler rebuild Min as its negative, so a Max of 0.5 round-trips as
  /// the range -0.5 to 0.5.
  /// </summary>
  public void RefreshMarkLimit() {
    DataGridView grid= markLimitGridView;
    if (grid.RowCount > 0) grid.Rows.Clear();
    OblelorAlignCfgLimit lim = cfg.Limit;
    int digits = 8;
    for (int i = 0; i < MaxNumCam; i++) {
      grid.Rows.Add(
          (i+1).ToString(),
          lim.MarkScoreLimit[i].Min.ToString(),
          DataToString.DoubleToString(lim.MarkScaleLimit[i].Min, digits),
          DataToString.DoubleToString(lim.MarkScaleLimit[i].Max, digits),
          DataToString.DoubleToString(lim.MarkPositionLimit[i].Max));

      // Runs inside the loop, so the last clear happens after the final row is added.
      grid.CurrentCell = null;
    }
  }

  /// <summary>
  /// Splits the 2D PitchErrorLimit [axis, ch] across two grids. Axis values below half of dimension
  /// 0 go to peGridView and the rest go to peGridView2. With dimension 0 of length 2, axis 0 fills
  /// the first grid and axis 1 the second. With length 3, integer division gives 1, so axis 0 goes
  /// left and axes 1 and 2 go right.
  /// </summary>
  public void RefreshPitchError() {
    DataGridView grid = peGridView;
    if (grid.RowCount > 0) grid.Rows.Clear();
    OblelorAlignCfgLimit lim = cfg.Limit;
    int digits = 4;
    int i = 0;
    for (; i < lim.PitchErrorLimit.GetLength(0)/2; i++) {
      for (int j = 0; j < lim.PitchErrorLimit.GetLength(1); j++) {
        // Column 0 holds ch (j) and column 1 holds axis (i). peGridView_CellDoubleClick reads them
        // back in that order to index [axis, ch].
        grid.Rows.Add(
            j.ToString(), i.ToString(),
            DataToString.DoubleToString(lim.PitchErrorLimit[i, j].Min, digits),
            DataToString.DoubleToString(lim.PitchErrorLimit[i, j].Max, digits));
      }
    }
    OblelorWinUtil.CellDeselectAll(grid);
    grid.CurrentCell = null;

    grid = peGridView2;
    if (grid.RowCount > 0) grid.Rows.Clear();
    // i is not reset, so the second grid continues from where the first loop stopped.
    for (; i < lim.PitchErrorLimit.GetLength(0); i++) {
      for (int j = 0; j < lim.PitchErrorLimit.GetLength(1); j++) {
        grid.Rows.Add(
            j.ToString(), i.ToString(),
            DataToString.DoubleToString(lim.PitchErrorLimit[i, j].Min, digits),
            DataToString.DoubleToString(lim.PitchErrorLimit[i, j].Max, digits));
      }
    }
    OblelorWinUtil.CellDeselectAll(grid);
    grid.CurrentCell = null;
  }

  /// <summary>
  /// Fills the UV mark file name, the two offsets at 8 digits, and the LED power and on-time. The
  /// last two are int values widened to double for the up-downs.
  /// </summary>
  public void RefreshLedPage() {
    int digits = 8;
    uvMarkFileTextBox.Text  = cfg.Mecha.LedMarkFile;
    ledAlgOffsXTextBox.Text = cfg.Correct.PosAlignOffset.XToString(digits);
    ledAlgOffsYTextBox.Text = cfg.Correct.PosAlignOffset.YToString(digits);
    posLedPwrUpDown.Value   = (double)cfg.Mecha.PosLedPower;
    posLedTimeUpDown.Value  = (double)cfg.Mecha.PosLedOnTime;
  }

  /// <summary>
  /// Copies control state into cfg in the order shown. The first exception stops the rest: earlier
  /// steps have already written cfg and later ones are skipped. The message goes to errDlg and
  /// nothing is rethrown. Scale, thickness and pitch-error limits are not read here, because their
  /// handlers write cfg directly.
  /// </summary>
  public void GetPanelValue() {
    try {
      GetLight();
      GetMechaCorrect();
      GetAlignCorrect();
      GetCamScaleFile();
      GetFixScaleFile();
      GetLedPage();
      GetFunctionMode();
      GetCheckMode();
      GetMarkLimit();
      GetPitchError();
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// The cast to int drops any fractional part of the up-down values.
  /// </summary>
  public void GetLight() {
    for (int i = 0; i < MaxNumCam; i++) {
      cfg.Light.AlignRingLight[i] = (int)algRingUpDown[i].Value;
      cfg.Light.AlignVertLight[i] = (int)algVertUpDown[i].Value;
      cfg.Light.ScaleRingLight[i] = (int)csRingUpDown[i].Value;
      cfg.Light.ScaleVertLight[i] = (int)csVertUpDown[i].Value;
      cfg.Light.AlignRingLight2[i] = (int)algRing2UpDown[i].Value;
      cfg.Light.ScaleRingLight2[i] = (int)csRing2UpDown[i].Value;
    }
    // The light position and dimmer file name are saved together with the intensities. An empty
    // dimmer box is stored as "none".
    cfg.Light.LightPosition = lightPosWin.GetPosition();
    cfg.Light.RingDimmerFile =
       GetFileNameFromTextBox(dimmerFileTextBox);
  }

  /// <summary>
  /// CellToDoubleArray(grid, col) gives one value per row, so index 0, 1 and 2 follow the scale,
  /// rotate and offset rows built by RefreshMechaCorrect. Column 1 is X and column 2 is Y.
  /// </summary>
  public void GetMechaCorrect() {
    DataGridView grid = mechaCorrectGridView;
    try {
      double[] data1 = OblelorWinUtil.CellToDoubleArray(grid, 1);
      double[] data2 = OblelorWinUtil.CellToDoubleArray(grid, 2);
      cfg.Mecha.StaticScale.X  = data1[0];
      cfg.Mecha.StaticScale.Y  = data2[0];
      cfg.Mecha.StaticRotate.X = data1[1];
      cfg.Mecha.StaticRotate.Y = data2[1];
      cfg.Mecha.StaticOffset.X = data1[2];
      cfg.Mecha.StaticOffset.Y = data2[2];
    }
    catch (Exception ex) {
      throw ex;
    }
  }

  /// <summary>
  /// Normalizes a file-name box: a null box, or text that is empty after trimming, becomes "none".
  /// For example, "  cal.csv " becomes "cal.csv" and "   " becomes "none".
  /// </summary>
  private string GetFileNameFromTextBox(TextBox tbox) {
    if (tbox == null) return "none";
    string fName = tbox.Text.Trim();
    if (fName.Length <= 0) fName = "none";
    return fName;
  }

  public void GetCamScaleFile() {
    cfg.Mecha.CamScaleFile = GetFileNameFromTextBox(csFileTextBox);
  }

  public void GetFixScaleFile() {
    cfg.Correct.FixScaleFile = GetFileNameFromTextBox(fixScFileTextBox);
  }

  /// <summary>
  /// Called from GetLedPage rather than directly from GetPanelValue.
  /// </summary>
  public void GetLedMarkFile() {
    cfg.Mecha.LedMarkFile = GetFileNameFromTextBox(uvMarkFileTextBox);
  }

  /// <summary>
  /// Same column-to-array mapping as GetMechaCorrect, plus index 3 for the shrink row.
  /// </summary>
  public void GetAlignCorrect() {
    DataGridView grid = alignCorrectGridView;
    try {
      double[] data1 = OblelorWinUtil.CellToDoubleArray(grid, 1);
      double[] data2 = OblelorWinUtil.CellToDoubleArray(grid, 2);
      cfg.Correct.AlignScale.X  = data1[0];
      cfg.Correct.AlignScale.Y  = data2[0];
      cfg.Correct.AlignRotate.X = data1[1];
      cfg.Correct.AlignRotate.Y = data2[1];
      cfg.Correct.AlignOffset.X = data1[2];
      cfg.Correct.AlignOffset.Y = data2[2];
      cfg.Correct.AlignShrink.X = data1[3];
      cfg.Correct.AlignShrink.Y = data2[3];
    }
    catch (Exception ex) {
      throw ex;
    }
  }

  /// <summary>
  /// The first checked button's index is cast to AlignType. If none is checked, AlignType keeps its
  /// old value.
  /// </summary>
  public void GetFunctionMode() {
    OblelorAlignCfgMode mode = cfg.Mode;
    for (int i = 0; i < algtypeRadioButton.Length; i++) {
      if (algtypeRadioButton[i].Checked) {
        mode.AlignType.Value = (AlignType)i;
        break;
      }
    }
    // AlignEnable is only ever set to true here. Choosing None leaves whatever AlignEnable already
    // held.
    if (mode.AlignType.Value != AlignType.None)
        mode.AlignEnable = true;
    // 各ラジオボタンの状態を反映させる
    mode.ManualAlign = algmanRadioButton[1].Checked;
    mode.AutoScale   = autoScRadioButton[1].Checked;
  }

  /// <summary>
  /// Each flag is true exactly when the button in slot 1 is checked.
  /// </summary>
  public void GetCheckMode() {
    OblelorAlignCfgMode mode = cfg.Mode;
    mode.ReverseCheck   = rvsChkRadioButton[1].Checked;    
    mode.SaveHoleImage  = saveBmpRadioButton[1].Checked;    
    mode.P3AlignEnable  = p3RadioButton[1].Checked;   
  }

  /// <summary>
  /// Reads columns 1 to 4 for the first MaxNumCam rows. The grid must hold at least that many rows
  /// once it has any.
  /// </summary>
  public void GetMarkLimit() {
    DataGridView grid = markLimitGridView;
    // 行を持っていない場合は設定値なし
    if (grid.RowCount <= 0) return;
    OblelorAlignCfgLimit lim = cfg.Limit;
    // Channel以外は値を取得
    double[] data1 = OblelorWinUtil.CellToDoubleArray(grid, 1);
    double[] data2 = OblelorWinUtil.CellToDoubleArray(grid, 2);
    double[] data3 = OblelorWinUtil.CellToDoubleArray(grid, 3);
    double[] data4 = OblelorWinUtil.CellToDoubleArray(grid, 4);
    for (int i = 0; i < MaxNumCam; i++) {
      lim.MarkScoreLimit[i].Min    = data1[i];
      lim.MarkScaleLimit[i].Min    = data2[i];
      lim.MarkScaleLimit[i].Max    = data3[i];
      // The single position column becomes a symmetric range, so an entry of 2 stores Min -2 and
      // Max 2.
      lim.MarkPositionLimit[i].Min = - data4[i];
      lim.MarkPositionLimit[i].Max = data4[i];
    }
  }
  /// <summary>
  /// Pitch-error limits reach cfg only through peGridView_CellDoubleClick; this method writes
  /// nothing.
  /// </summary>
  public void GetPitchError() {
  }

  /// <summary>
  /// double.Parse follows the current culture and throws on text it cannot read. The error is shown
  /// here rather than passed to GetPanelValue, and LedMarkFile stays written.
  /// </summary>
  public void GetLedPage() {
    try {
      GetLedMarkFile();
      cfg.Correct.PosAlignOffset.X = double.Parse(ledAlgOffsXTextBox.Text);
      cfg.Correct.PosAlignOffset.Y = double.Parse(ledAlgOffsYTextBox.Text);
      cfg.Mecha.PosLedPower        = (int)posLedPwrUpDown.Value;
      cfg.Mecha.PosLedOnTime       = (int)posLedTimeUpDown.Value;
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// Offers the box's current name as the default only when it passes IsNameOK and is not the
  /// "none" marker. On OK, Path.GetFileName keeps only the name, so a file picked in any folder is
  /// stored without its directory. On cancel, the box gets back its own trimmed text.
  /// </summary>
  private void GetNameFromOpenDialog(TextBox tbox) {
    // 前の値
    string bname = tbox.Text.Trim();
    if (FileUtil.IsNameOK(bname) && !FileUtil.IsNameNone(bname))
      openFileDialog.FileName =  bname;
    else
      openFileDialog.FileName = "";
    // The dialog starts in the recipe folder, so names stored without a directory are found there
    // again.
    openFileDialog.InitialDirectory = recipePath;
    if (openFileDialog.ShowDialog() == DialogResult.OK)
        bname = Path.GetFileName(openFileDialog.FileName);
    tbox.Text = bname;
  }

  /// <summary>
  /// The button is hidden by the designer. When shown, it flushes the controls into cfg before
  /// displaying cfg.ToString(), so the text matches what is on screen.
  /// </summary>
  private void getInfoButton_Click(object sender, EventArgs e) {
    GetPanelValue();
    infoDlg.Show(cfg.ToString());
  }

  /// <summary>
  /// Dispatches on the sender's Tag, which the designer sets on both the select buttons and the
  /// file text boxes, so double-clicking a box opens the same dialog. An unknown Tag returns before
  /// the dialog is touched.
  /// </summary>
  private void openFileDialog_Click(object sender, EventArgs e) {
    string kind = OblelorWinUtil.GetControlTag(sender);
    TextBox tbox;
    int n;
    if (kind == "CamScale") {
      tbox = csFileTextBox; n = 0; 
    }
    else if (kind == "FixScale") {
      tbox = fixScFileTextBox; n = 1; 
    }
    else if (kind == "UvMark") {
      tbox = uvMarkFileTextBox; n = 2; 
    }
    else if(kind == "Dimmer"){
      tbox = dimmerFileTextBox; n = 3;
    }
    else return;
    // セレクト
    if(n==3){
      openFileDialog.Filter = openDimmerFilter;
      openFileDialog.FilterIndex = 1;
    }
    else{
      openFileDialog.Filter = openFilter;
      openFileDialog.FilterIndex = 1;
    }
    openFileDialog.Title = dialogTitle[n];
    GetNameFromOpenDialog(tbox);
  }

  /// <summary>
  /// Shared by the mechanical and alignment grids, which the Tag "Mecha" or "Correct" tells apart.
  /// Column 0 holds captions and is ignored. A header click (row -1) and any row past 3 fall
  /// through to the final return.
  /// </summary>
  private void mechaCorrectGridView_CellDoubleClick(object sender,
      DataGridViewCellEventArgs e) {
    int row = e.RowIndex;
    int col = e.ColumnIndex;
    if (col == 0) return;
    string kind = OblelorWinUtil.GetControlTag(sender);
    if (kind != "Mecha" && kind != "Correct") return;
    double val;
    OblelorXYD xy;
    if (row == 0) {
      xy = (kind == "Mecha") ? cfg.Mecha.StaticScale : cfg.Correct.AlignScale;
      // Each row sets its own keypad range: scale 0 to 5, rotate and offset a default
      // OblelorRangeD, shrink -3 to 3.
      keyPadForm.numKeyPad.Range = new OblelorRangeD(0.0, 5);
    }
    else if (row == 1) {
      xy = (kind == "Mecha") ? cfg.Mecha.StaticRotate : cfg.Correct.AlignRotate;
      keyPadForm.numKeyPad.Range = new OblelorRangeD();
    }
    else if (row == 2) {
      xy = (kind == "Mecha") ? cfg.Mecha.StaticOffset : cfg.Correct.AlignOffset;
      keyPadForm.numKeyPad.Range = new OblelorRangeD();
    }
    else if (row == 3) {
      xy = cfg.Correct.AlignShrink;
      keyPadForm.numKeyPad.Range = new OblelorRangeD(-3.0, 3.0);  // check -3 to 3
    }
    else return;
    // Column 1 edits X and column 2 edits Y. The keypad is seeded from the pair's value, not from
    // the cell text.
    val = (col == 1) ? xy.X : xy.Y;
    // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
    keyPadForm.numKeyPad.Digits = 8;
    keyPadForm.numKeyPad.EnableRangeCheck = true;
    keyPadForm.numKeyPad.SetNumber(val);
    try {
      keyPadForm.ShowDialog();
      if (keyPadForm.DialogResult == DialogResult.OK) {
        if (col == 1) xy.X = keyPadForm.numKeyPad.Value;
        else if (col == 2) xy.Y = keyPadForm.numKeyPad.Value;
      }
      // The grid is redrawn after cancel as well, so it always shows the pair's current values.
      if (kind == "Mecha") RefreshMechaCorrect();
      else RefreshAlignCorrect();
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// Edits the LED alignment offsets with range checking off. The Tag chooses X or Y, and an
  /// unknown Tag returns before the keypad opens. After OK or cancel the whole LED page is redrawn.
  /// </summary>
  private void textBox_DoubleClick(object sender, EventArgs e) {
    string kind = OblelorWinUtil.GetControlTag(sender);
    double val;
    if (kind == "ledAlgOffsX")
        val = cfg.Correct.PosAlignOffset.X;
    else if (kind == "ledAlgOffsY")
        val = cfg.Correct.PosAlignOffset.Y;
    else return;
    // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
    keyPadForm.numKeyPad.Digits = 8;
    keyPadForm.numKeyPad.EnableRangeCheck = false;
    keyPadForm.numKeyPad.SetNumber(val);
    try {
      keyPadForm.ShowDialog();
      if (keyPadForm.DialogResult == DialogResult.OK) {
        if (kind == "ledAlgOffsX")
            cfg.Correct.PosAlignOffset.X = keyPadForm.numKeyPad.Value;
        else if (kind == "ledAlgOffsY")
            cfg.Correct.PosAlignOffset.Y = keyPadForm.numKeyPad.Value;
      }
      RefreshLedPage();
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// The row index is the channel index, because RefreshMarkLimit adds rows in channel order. The
  /// keypad is seeded from the cell text, which the Refresh method stored as a string. RoundValue
  /// is what gets stored.
  /// </summary>
  private void markLimitGridView_CellDoubleClick(object sender,
      DataGridViewCellEventArgs e) {
    int row = e.RowIndex;
    int col = e.ColumnIndex;
    if (row < 0) return;
    if (col == 0) return;
    DataGridView grid = markLimitGridView;
    try {
      int digits = 8;
      // Ranges by column: score 0 to 1 with 2 digits, scale min and max 0 to 5, position 0 to 10,
      // the last three with 8 digits.
      if (col == 1) {
        digits = 2;
        keyPadForm.numKeyPad.Range = new OblelorRangeD(0.0, 1.0);
      }
      else if (col == 2 || col == 3) {
        keyPadForm.numKeyPad.Range = new OblelorRangeD(0.0, 5.0);
      }
      else if (col == 4) {
        keyPadForm.numKeyPad.Range = new OblelorRangeD(0.0, 10.0);
      }
      // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
      keyPadForm.numKeyPad.Digits = digits;
      keyPadForm.numKeyPad.EnableRangeCheck = true;
      keyPadForm.numKeyPad.SetNumber((string)(grid.Rows[row].Cells[col].Value));
      keyPadForm.ShowDialog();
      OblelorAlignCfgLimit lim = cfg.Limit;
      // OKボタン
      if (keyPadForm.DialogResult == DialogResult.OK) {
        double val = keyPadForm.numKeyPad.RoundValue;
        switch (col) {
        case 1 : lim.MarkScoreLimit[row].Min    = val; break;
        case 2 : lim.MarkScaleLimit[row].Min    = val; break;
        case 3 : lim.MarkScaleLimit[row].Max    = val; break;
        // One entry sets both bounds, so entering 3 stores the range -3 to 3.
        case 4 : lim.MarkPositionLimit[row].Min = -val;
                 lim.MarkPositionLimit[row].Max = val; break;
        default : return;
        }
      }
      // Runs after cancel as well, redrawing the grid from cfg.
      RefreshMarkLimit();
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// Opens the camera-scale file with BrowseMode on. The file must be named in the box and not be
  /// "none", and the recipe path must be set; otherwise the editor opens with nothing loaded.
  /// Errors from opening are shown in errDlg.
  /// </summary>
  private void csFileViewButton_Click(object sender, EventArgs e) {
    string fName = csFileTextBox.Text;
    try {
      // The path is the recipe folder, a separator and the stored name, which matches the bare
      // names GetNameFromOpenDialog saves.
      if (recipePath.Length > 0 && fName.Length > 0 && fName != "none") {
        string path = recipePath
            + Path.DirectorySeparatorChar + fName;
        textEditor.editWinControl.BrowseMode = true;
        textEditor.Show(path);
      }
      else {
        textEditor.Show();
      }
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// The Tag selects the fixed-scale or UV-mark box, and any other Tag returns. Unlike the
  /// camera-scale view, BrowseMode is turned off. The designer wires only uvMarkEditButton here;
  /// fixScFileEditButton goes to its own handler.
  /// </summary>
  private void scaleFileEditButton_Click(object sender, EventArgs e) {
    string kind = (string)((Button)sender).Tag;
    string fName = string.Empty;
    if (kind == "Fix") fName = fixScFileTextBox.Text;
    else if (kind == "UvMark") fName = uvMarkFileTextBox.Text;
    else return;
    try {
      if (recipePath.Length > 0 && fName.Length > 0 && fName != "none") {
        string path = recipePath
            + Path.DirectorySeparatorChar + fName;
        textEditor.editWinControl.BrowseMode = false;
        textEditor.Show(path);
      }
      else {
        textEditor.Show();
      }
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// Set-only message sources. ChangeLabel and the lookups read them, and both may still be null,
  /// in which case each lookup uses its fallback text.
  /// </summary>
  public AlarmMsg AlarmMessage {
    set { alarmMsg = value; }
  }
  public DimMsg Message {
    set { dimMsg = value; }
  }
  public OblelorEnvParamEDi EnvParam {
    set { envParam = value; }
  }

  /// <summary>
  /// Replaces each caption by a dimMsg lookup that falls back to the current text, and appends " :"
  /// to field labels through AddLastStr. The correction grids keep their old row captions until
  /// their Refresh methods run again, because RemakeCorrectLabel only updates the array.
  /// </summary>
  public void ChangeLabel() {
    string sstr = " :"; 
    tabPage1.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.LightTabPageCaption, tabPage1.Text);

    groupBox2.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.LightAlignGroupBoxCaption, groupBox2.Text);
    label5.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch4Label, label5.Text), sstr);
    label6.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch3Label, label6.Text), sstr);
    label7.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch2Label, label7.Text), sstr);
    label8.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch1Label, label8.Text), sstr);

    groupBox1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.LightAlignRingGroupBoxCaption, groupBox1.Text);
    label4.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch4Label, label4.Text), sstr);
    label3.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch3Label, label3.Text), sstr);
    label2.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch2Label, label2.Text), sstr);
    label1.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch1Label, label1.Text), sstr);

    groupBox4.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.LightScaleGroupBoxCaption, groupBox4.Text);
    label13.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch4Label, label13.Text), sstr);
    label14.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch3Label, label14.Text), sstr);
    label15.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch2Label, label15.Text), sstr);
    label16.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch1Label, label16.Text), sstr);

    groupBox3.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.LightScaleRingGroupBoxCaption, groupBox3.Text);
    label9.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch4Label, label9.Text), sstr);
    label10.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch3Label, label10.Text), sstr);
    label11.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch2Label, label11.Text), sstr);
    label12.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(
          dimMsg, (int)MsgKind.Ch1Label, label12.Text), sstr);


    tabPage2.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.CorrectTabPageCaption, tabPage2.Text);

    camScaleGroupBox.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.FileSelectGroupBoxCaption, camScaleGroupBox.Text);
    label18.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.FixScaleLabel, label18.Text), sstr);
    label17.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.CamScaleLabel, label17.Text), sstr);

    groupBox5.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.AlignCorrectGroupBoxCaption, groupBox5.Text);
    dataGridViewTextBoxColumn1.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.CorrectItem, dataGridViewTextBoxColumn1.HeaderText);
    dataGridViewTextBoxColumn2.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.XDirection, dataGridViewTextBoxColumn2.HeaderText);
    dataGridViewTextBoxColumn3.HeaderText 
        = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.YDirection, dataGridViewTextBoxColumn3.HeaderText);

    mechaCorrectGroupBox.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.MechaCorrectGroupBoxCaption, 
        mechaCorrectGroupBox.Text);
    Column1.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.CorrectItem,Column1.HeaderText);
    Column2.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.XDirection, Column2.HeaderText);
    Column3.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.YDirection, Column3.HeaderText);

    tabPage3.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.ModeTabPageCaption, tabPage3.Text);

    groupBox7.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.ExecCheckGroupBoxCaption, groupBox7.Text);
    saveBmpRadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Disable, saveBmpRadioButton1.Text);
    saveBmpRadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Enable, saveBmpRadioButton2.Text);
    label23.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.SaveImageLabel, label23.Text), sstr);
    keepRectRadioButton1.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.KeepRectangle, keepRectRadioButton1.Text);
    keepRectRadioButton2.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.DistortedRectangle, keepRectRadioButton2.Text);
    keepRectRadioButton3.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.Trapezoid, keepRectRadioButton3.Text);
    label24.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.MarkPositionShapeLabel, label24.Text), sstr);
    rvsChkRadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Disable, rvsChkRadioButton1.Text);
    rvsChkRadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Enable, rvsChkRadioButton2.Text);
    label22.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.IncorrectReverseCheckLabel, label22.Text), sstr);

    groupBox6.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.FuncSelectGroupBoxCaption, groupBox6.Text);
    p3RadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Disable, p3RadioButton1.Text);
    p3RadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Enable, p3RadioButton2.Text);
    label38.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.P3AlignLabel, label38.Text), sstr);

    autoScRadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Disable, autoScRadioButton1.Text);
    autoScRadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Enable, autoScRadioButton2.Text);
    label21.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.AutoScaleLabel,label21.Text), sstr);

    algmanRadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Disable, algmanRadioButton1.Text);
    algmanRadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Enable, algmanRadioButton2.Text);
    label20.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.ManualAlignLabel,label20.Text), sstr);

    algtypeRadioButton1.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.None, algtypeRadioButton1.Text);
    algtypeRadioButton2.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.Camera, algtypeRadioButton2.Text);
    algtypeRadioButton3.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.FrontBackMark, algtypeRadioButton3.Text);
    label19.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.AlignTypeLabel,label19.Text), sstr);

    tabPage4.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.LimitTabPageCaption, tabPage4.Text);

    pitchErrorGroupBox.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.PitchErrorGroupBoxCaption, pitchErrorGroupBox.Text);
    limitGroupBox1.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.LimitTabPageCaption, limitGroupBox1.Text);
    Column8.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.ChannelColumn, Column8.HeaderText);
    Column4.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.MarkscorelimitColumn, Column4.HeaderText);
    Column5.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.AuminLimitColumn, Column5.HeaderText);
    Column6.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.AumaxLimitColumn, Column6.HeaderText);
    Column7.HeaderText = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.PositionColumn, Column7.HeaderText);

    tabPage5.Text  = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.LedCorrectTabPageCaption, tabPage5.Text);
    groupBox8.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.UvLedCorrectGroupBoxCaption, groupBox8.Text);
    label31.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.PositionCorrectFileLabel, label31.Text), sstr);
    label32.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.OutputPowerLabel, label32.Text), sstr);
    label36.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.Second, label36.Text);
    label33.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.OutputTimeLabel, label33.Text), sstr);
    label34.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.OffsetLabel, label34.Text), sstr);

    groupBox9.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.AlignRingLightGroupBoxCaption, groupBox9.Text);
    label39.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch4Label, label39.Text), sstr);
    label40.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch3Label, label40.Text), sstr);
    label41.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch2Label, label41.Text), sstr);
    label42.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch1Label, label42.Text), sstr);

    groupBox10.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.ScaleRingLightGroupBoxCaption, groupBox10.Text);
    label43.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch4Label, label43.Text), sstr);
    label44.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch3Label, label44.Text), sstr);
    label45.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch2Label, label45.Text), sstr);
    label46.Text = StrTools.AddLastStr(MsgNoToString.ToMsg(dimMsg, 
          (int)MsgKind.Ch1Label, label46.Text), sstr);

    // The pitch-error min and max headers get the localized word plus a fixed "(mm)" suffix. The
    // scale-limit headers further down get "(X)" or "(Y)" instead.
    dataGridViewTextBoxColumn10.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MinLimit, dataGridViewTextBoxColumn10.HeaderText)
        + "(mm)";
    dataGridViewTextBoxColumn11.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MaxLimit, dataGridViewTextBoxColumn11.HeaderText)
        + "(mm)";
    dataGridViewTextBoxColumn6.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MinLimit, dataGridViewTextBoxColumn6.HeaderText)
        + "(mm)";
    dataGridViewTextBoxColumn7.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MaxLimit, dataGridViewTextBoxColumn7.HeaderText)
        + "(mm)";

    groupBox11.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.DimmerFileGroupBoxCaption, groupBox11.Text);

    groupBox14.Text = MsgNoToString.ToMsg(dimMsg, 
        (int)MsgKind.ThickMeasGroupBoxCaption, groupBox14.Text);
    dataGridViewTextBoxColumn14.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MinLimit, dataGridViewTextBoxColumn14.HeaderText)
        + "(X)";
    dataGridViewTextBoxColumn15.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MaxLimit, dataGridViewTextBoxColumn15.HeaderText)
        + "(X)";
    dataGridViewTextBoxColumn16.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MinLimit, dataGridViewTextBoxColumn16.HeaderText)
        + "(Y)";
    dataGridViewTextBoxColumn17.HeaderText 
        = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.MaxLimit, dataGridViewTextBoxColumn17.HeaderText)
        + "(Y)";

    groupBox13.Text = MsgNoToString.ToMsg(dimMsg,
        (int)MsgKind.ScaleLimitGroupBoxCaption, groupBox13.Text);
    // The keypad and the child editors receive the same message sources, so their captions follow
    // this control's language.
    keyPadForm.DimMsg = dimMsg;
    keyPadForm.AlarmMsg = alarmMsg;
    keyPadForm.ChangeLabel();
    errDlg.DialogTitle = 
        MsgNoToString.ToMsg(dimMsg, (int)MsgKind.Error, "Error");
    // 文字列の移動
    AdjustLeftPos();
    // The titles are rebuilt after layout, and the next file dialog picks up the new one through
    // dialogTitle[n].
    RemakeDialogTitle();
    RemakeCorrectLabel();
    textEditor.ChangeLabel(dimMsg, alarmMsg);
    openFileDialog.ChangeLabel(dimMsg, alarmMsg);
  }

  /// <summary>
  /// Relocates labels whose widths changed with the new text. Some calls pass a control and others
  /// a Left value to CalcControlLeftFromRight, each with dst 2.
  /// </summary>
  private void AdjustLeftPos() {
     int dst = 2;
     AdjustLightLabelPos();

     label17.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label17, csFileTextBox.Left, dst);
     label18.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label18, fixScFileTextBox.Left, dst);

     label19.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label19, algtypeLayoutPanel, dst);
     label20.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label20, algmanLayoutPanel, dst);
     label21.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label21, autoScLayoutPanel, dst);
     label38.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label38, flowLayoutPanel2, dst);
     label22.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label22, rvsChkLayoutPanel, dst);
     label24.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label24, flowLayoutPanel1, dst);
     label23.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label23, saveBmpLayoutPanel, dst);

     label31.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label31, uvMarkFileTextBox, dst);
     label32.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label32, posLedPwrUpDown.Left, dst);
     label33.Left =
         OblelorWinUtil.CalcControlLeftFromRight(label33, posLedTimeUpDown.Left, dst);
  }

  /// <summary>
  /// Only the word is looked up; the units "(deg)" and "(mm)" are appended afterwards and stay the
  /// same in every language.
  /// </summary>
  private void RemakeCorrectLabel() {
    correctLabel[0] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.Scale, "スケール");
    correctLabel[1] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.Rotate, "回転") + "(deg)";
    correctLabel[2] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.Offset, "オフセット") + "(mm)";
    correctLabel[3] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.TrapezoidShrink, "台形収縮") + "(mm)";
  }

  /// <summary>
  /// The dimmer title reuses the dimmer group-box caption key.
  /// </summary>
  private void RemakeDialogTitle() {
    dialogTitle[0] =
        MsgNoToString.ToMsg(dimMsg, (int)MsgKind.CamScaleDialog,
            "カメラスケールファイル選択");
    dialogTitle[1] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.FixScaleDialog,
            "固定スケールファイル選択");
    dialogTitle[2] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.UvmarkDialog,
            "UVマークファイル選択");
    dialogTitle[3] =
        MsgNoToString.ToMsg(dimMsg,(int)MsgKind.DimmerFileGroupBoxCaption,
            "リング調光ファイル選択");
  }

  /// <summary>
  /// Shared by both pitch-error grids, with the sender choosing which one. Columns 0 and 1 hold the
  /// ch and axis indexes and are ignored. ch, axis and the row's current min and max are parsed
  /// from the cell text, not from cfg. The keypad range is -5 to 5 with 4 digits.
  /// </summary>
  private void peGridView_CellDoubleClick(object sender,
      DataGridViewCellEventArgs e) {
    if (e.RowIndex < 0) return;
    if (e.ColumnIndex == 0 || e.ColumnIndex == 1) return;
    DataGridView grid = (DataGridView)sender;
    OblelorAlignCfgLimit lim = cfg.Limit;
    try {
      int ch   = OblelorWinUtil.CellToInt(grid, e.RowIndex, 0);
      int axis = OblelorWinUtil.CellToInt(grid, e.RowIndex, 1);
      double min = OblelorWinUtil.CellToDouble(grid, e.RowIndex, 2);
      double max = OblelorWinUtil.CellToDouble(grid, e.RowIndex, 3);
      double val = OblelorWinUtil.CellToDouble(grid, e.RowIndex, e.ColumnIndex);
      int digits = 4;
      // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
      keyPadForm.numKeyPad.Range = new OblelorRangeD(-5.0, 5.0);
      keyPadForm.numKeyPad.Digits = digits;
      keyPadForm.numKeyPad.EnableRangeCheck = true;
      keyPadForm.numKeyPad.SetNumber(DataToString.DoubleToStringWithoutZero(
            val, digits));
      keyPadForm.ShowDialog();
      // OKボタン
      if (keyPadForm.DialogResult == DialogResult.OK) {
        val = keyPadForm.numKeyPad.RoundValue;
        switch (e.ColumnIndex) {
        // Requires strict Min < Max against the row's other bound. With max 0.1, entering 0.1 as
        // min throws, errDlg shows the message, and the refresh below is skipped.
        case 2 : if (max <= val) throw new OblelorException(val.ToString(),
                    Alarm.DIM.InvalidInputValue + Environment.NewLine + "Min < Max");
                 // Indexed [axis, ch], which matches how RefreshPitchError put i in column 1 and j
                 // in column 0.
                 lim.PitchErrorLimit[axis, ch].Min = val; 
                 break;
        case 3 : if (min >= val) throw new OblelorException(val.ToString(),
                    Alarm.DIM.InvalidInputValue + Environment.NewLine + "Min < Max");
                 lim.PitchErrorLimit[axis,ch].Max = val; 
                 break;
        default : return;
        }
      }
      // Runs after cancel as well. Both grids are rebuilt, so the edited row reappears with the
      // new value.
      RefreshPitchError();
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  private void fixScFileEditButton_Click(object sender, EventArgs e) {
    openFixScFileEdit();
  }

  /// <summary>
  /// Opens a fresh modal fixed-scale editor each time, on the recipe folder with an empty file
  /// name, and drops the reference once the dialog closes.
  /// </summary>
  private void openFixScFileEdit() {
   FixScaleEditForm editForm = new FixScaleEditForm();
   editForm.ChangeLabel(dimMsg, alarmMsg);

   editForm.RecipePath = this.recipePath;
   editForm.FileName   = "";
   editForm.ShowDialog(this);

   editForm = null;
  }

  /// <summary>
  /// Opens the ring-dimmer editor modally in edit mode. It gets the recipe folder and the path
  /// folder + separator + the dimmer box's raw text; the text is not trimmed and "none" is not
  /// replaced.
  /// </summary>
  private void dimmerViewButton_Click(object sender, EventArgs e) {
    //  リング調光エディット画面に飛ぶ
    RingDimmerEditForm editForm = new RingDimmerEditForm();
    editForm.ChangeLabel(dimMsg,alarmMsg,envParam,PercentageMode);
    //  レシピパスと調光ファイル名をセット
    string fName = dimmerFileTextBox.Text;
    string rPath = recipePath;
    editForm.SetRecipeDir(rPath);
    rPath = rPath + Path.DirectorySeparatorChar + fName;
    //  編集モードをセット(true == 編集モード)
    editForm.SetEditMode(true);
    //  レシピから指定されたパスで画面を開く
    editForm.ShowDialog(this,rPath);
  }

  /// <summary>
  /// Edits the single scale-limit row. Columns 0 and 1 are X min and max, columns 2 and 3 are Y min
  /// and max. Every column uses the range 0.9 to 1.1 with 6 digits. Entering 1.05 in column 1
  /// replaces ScaleXLimit with a new range from the old Min to 1.05.
  /// </summary>
  private void scLimitGridView_CellDoubleClick(object sender,
      DataGridViewCellEventArgs e) {
    int row = e.RowIndex;
    int col = e.ColumnIndex;
    if (row < 0) return;
    DataGridView grid = scLimitGridView;
    try {
      int digits = 6;
      keyPadForm.numKeyPad.Range = new OblelorRangeD(0.9, 1.1);
      // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
      keyPadForm.numKeyPad.Digits = digits;
      keyPadForm.numKeyPad.EnableRangeCheck = true;
      keyPadForm.numKeyPad.SetNumber((string)(grid.Rows[row].Cells[col].Value));
      keyPadForm.ShowDialog();
      OblelorAlignCfgLimit lim = cfg.Limit;
      // OKボタン
      if (keyPadForm.DialogResult == DialogResult.OK) {
        double val = keyPadForm.numKeyPad.RoundValue;
        double other;
        switch (col) {
        case 0 : other = lim.ScaleXLimit.Max;
                 // A new OblelorRangeD is built from the entered value and the bound that was
                 // kept. Only the edited side changes.
                 lim.ScaleXLimit = new OblelorRangeD(val, other);
                 break;
        case 1 : other = lim.ScaleXLimit.Min;
                 lim.ScaleXLimit = new OblelorRangeD(other, val);
                 break;
        case 2 : other = lim.ScaleYLimit.Max;
                 lim.ScaleYLimit = new OblelorRangeD(val, other);
                 break;
        case 3 : other = lim.ScaleYLimit.Min;
                 lim.ScaleYLimit = new OblelorRangeD(other, val);
                 break;
        default : return;
        }
        // Unlike the other grid handlers, the redraw happens only on OK.
        RefreshScaleLimit();
      }
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// Shows one row with X min, X max, Y min and Y max at 6 digits, in the column order
  /// scLimitGridView_CellDoubleClick expects.
  /// </summary>
  public void RefreshScaleLimit() {
    DataGridView grid= scLimitGridView;
    if (grid.RowCount > 0) grid.Rows.Clear();
    OblelorAlignCfgLimit lim = cfg.Limit;
    int digits = 6;
    grid.Rows.Add(
        DataToString.DoubleToString(lim.ScaleXLimit.Min, digits),
        DataToString.DoubleToString(lim.ScaleXLimit.Max, digits),
        DataToString.DoubleToString(lim.ScaleYLimit.Min, digits),
        DataToString.DoubleToString(lim.ScaleYLimit.Max, digits));

    scLimitGridView.CurrentCell = null;
  }
  /// <summary>
  /// Default ToString formatting of the stored value. The box is read-only, so the keypad handler
  /// below is the only way to change it.
  /// </summary>
  public void RefreshThickMeasLimit() {
    thickMeasTextBox.Text = cfg.Limit.ThickMeasLimit.ToString();
  }
  /// <summary>
  /// The keypad uses 0 digits and the range 0 to 5000. The rounded value is stored and redrawn only
  /// on OK.
  /// </summary>
  private void thickMeasTextBox_DoubleClick(object sender, EventArgs e) {
    try {
      int digits = 0;
      keyPadForm.numKeyPad.Range = new OblelorRangeD(0.0, 5000);
      // KeyPadFormの設定(小数点第?位まで表示 , Rangeチェック)
      keyPadForm.numKeyPad.Digits = digits;
      keyPadForm.numKeyPad.EnableRangeCheck = true;
      keyPadForm.numKeyPad.SetNumber(cfg.Limit.ThickMeasLimit);
      keyPadForm.ShowDialog();
      // OKボタン
      if (keyPadForm.DialogResult == DialogResult.OK) {
        cfg.Limit.ThickMeasLimit = keyPadForm.numKeyPad.RoundValue;
        RefreshThickMeasLimit();
      }
    }
    catch (Exception ex) {
      errDlg.Show(ex.Message);
    }
  }

  /// <summary>
  /// components stays null in the code shown. Child controls are disposed by the base call.
  /// </summary>
  protected override void Dispose( bool disposing ) {
    if( disposing )
    {
      if (components != null)
      {
        components.Dispose();
      }
    }
    base.Dispose( disposing );
  }
  /// <summary>
  /// Designer layout. The Tag strings set here ("CamScale", "FixScale", "UvMark", "Dimmer", "Fix",
  /// "Mecha", "Correct", "ledAlgOffsX", "ledAlgOffsY") are what the handlers dispatch on, so
  /// renaming one makes its handler return without acting. The lighting ranges set here are
  /// replaced in MyInitial.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Oblelor.RecipeEditorWinLib.AlignCfgEditor));
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
    this.tabControl1 = new System.Windows.Forms.TabControl();
    this.tabPage1 = new System.Windows.Forms.TabPage();
    this.groupBox12 = new System.Windows.Forms.GroupBox();
    this.lightPosWin = new Oblelor.ControlTools.LightPosWinLib();
    this.groupBox11 = new System.Windows.Forms.GroupBox();
    this.panel2 = new System.Windows.Forms.Panel();
    this.dimmerFileSelButton = new System.Windows.Forms.Button();
    this.dimmerFileTextBox = new System.Windows.Forms.TextBox();
    this.dimmerViewButton = new System.Windows.Forms.Button();
    this.groupBox10 = new System.Windows.Forms.GroupBox();
    this.csRing2UpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label43 = new System.Windows.Forms.Label();
    this.csRing2UpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label44 = new System.Windows.Forms.Label();
    this.csRing2UpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label45 = new System.Windows.Forms.Label();
    this.csRing2UpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label46 = new System.Windows.Forms.Label();
    this.groupBox9 = new System.Windows.Forms.GroupBox();
    this.algRing2UpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label39 = new System.Windows.Forms.Label();
    this.algRing2UpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label40 = new System.Windows.Forms.Label();
    this.algRing2UpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label41 = new System.Windows.Forms.Label();
    this.algRing2UpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label42 = new System.Windows.Forms.Label();
    this.groupBox2 = new System.Windows.Forms.GroupBox();
    this.algVertUpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label5 = new System.Windows.Forms.Label();
    this.algVertUpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label6 = new System.Windows.Forms.Label();
    this.algVertUpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label7 = new System.Windows.Forms.Label();
    this.algVertUpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label8 = new System.Windows.Forms.Label();
    this.groupBox1 = new System.Windows.Forms.GroupBox();
    this.algRingUpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label4 = new System.Windows.Forms.Label();
    this.algRingUpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label3 = new System.Windows.Forms.Label();
    this.algRingUpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label2 = new System.Windows.Forms.Label();
    this.algRingUpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label1 = new System.Windows.Forms.Label();
    this.getInfoButton = new System.Windows.Forms.Button();
    this.groupBox4 = new System.Windows.Forms.GroupBox();
    this.csVertUpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label13 = new System.Windows.Forms.Label();
    this.csVertUpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label14 = new System.Windows.Forms.Label();
    this.csVertUpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label15 = new System.Windows.Forms.Label();
    this.csVertUpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label16 = new System.Windows.Forms.Label();
    this.groupBox3 = new System.Windows.Forms.GroupBox();
    this.csRingUpDown4 = new Oblelor.ControlTools.NumUpDown();
    this.label9 = new System.Windows.Forms.Label();
    this.csRingUpDown3 = new Oblelor.ControlTools.NumUpDown();
    this.label10 = new System.Windows.Forms.Label();
    this.csRingUpDown2 = new Oblelor.ControlTools.NumUpDown();
    this.label11 = new System.Windows.Forms.Label();
    this.csRingUpDown1 = new Oblelor.ControlTools.NumUpDown();
    this.label12 = new System.Windows.Forms.Label();
    this.tabPage2 = new System.Windows.Forms.TabPage();
    this.camScaleGroupBox = new System.Windows.Forms.GroupBox();
    this.fixScFilePanel = new System.Windows.Forms.Panel();
    this.fixScFileSelButton = new System.Windows.Forms.Button();
    this.fixScFileTextBox = new System.Windows.Forms.TextBox();
    this.fixScFileEditButton = new System.Windows.Forms.Button();
    this.label18 = new System.Windows.Forms.Label();
    this.csFilePanel = new System.Windows.Forms.Panel();
    this.csFileSelButton = new System.Windows.Forms.Button();
    this.csFileTextBox = new System.Windows.Forms.TextBox();
    this.csFileViewButton = new System.Windows.Forms.Button();
    this.label17 = new System.Windows.Forms.Label();
    this.groupBox5 = new System.Windows.Forms.GroupBox();
    this.alignCorrectGridView = new System.Windows.Forms.DataGridView();
    this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mechaCorrectGroupBox = new System.Windows.Forms.GroupBox();
    this.mechaCorrectGridView = new System.Windows.Forms.DataGridView();
    this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.tabPage3 = new System.Windows.Forms.TabPage();
    this.groupBox7 = new System.Windows.Forms.GroupBox();
    this.saveBmpPanel = new System.Windows.Forms.Panel();
    this.saveBmpLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    this.saveBmpRadioButton1 = new System.Windows.Forms.RadioButton();
    this.saveBmpRadioButton2 = new System.Windows.Forms.RadioButton();
    this.label23 = new System.Windows.Forms.Label();
    this.keepRectPanel = new System.Windows.Forms.Panel();
    this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
    this.keepRectRadioButton1 = new System.Windows.Forms.RadioButton();
    this.keepRectRadioButton2 = new System.Windows.Forms.RadioButton();
    this.keepRectRadioButton3 = new System.Windows.Forms.RadioButton();
    this.label24 = new System.Windows.Forms.Label();
    this.rvsChkPanel = new System.Windows.Forms.Panel();
    this.rvsChkLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    this.rvsChkRadioButton1 = new System.Windows.Forms.RadioButton();
    this.rvsChkRadioButton2 = new System.Windows.Forms.RadioButton();
    this.label22 = new System.Windows.Forms.Label();
    this.groupBox6 = new System.Windows.Forms.GroupBox();
    this.p3AlignPanel = new System.Windows.Forms.Panel();
    this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
    this.p3RadioButton1 = new System.Windows.Forms.RadioButton();
    this.p3RadioButton2 = new System.Windows.Forms.RadioButton();
    this.label38 = new System.Windows.Forms.Label();
    this.autoScPanel = new System.Windows.Forms.Panel();
    this.autoScLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    this.autoScRadioButton1 = new System.Windows.Forms.RadioButton();
    this.autoScRadioButton2 = new System.Windows.Forms.RadioButton();
    this.label21 = new System.Windows.Forms.Label();
    this.algmanPanel = new System.Windows.Forms.Panel();
    this.algmanLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    this.algmanRadioButton1 = new System.Windows.Forms.RadioButton();
    this.algmanRadioButton2 = new System.Windows.Forms.RadioButton();
    this.label20 = new System.Windows.Forms.Label();
    this.algtypePanel = new System.Windows.Forms.Panel();
    this.algtypeLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
    this.algtypeRadioButton1 = new System.Windows.Forms.RadioButton();
    this.algtypeRadioButton2 = new System.Windows.Forms.RadioButton();
    this.algtypeRadioButton3 = new System.Windows.Forms.RadioButton();
    this.label19 = new System.Windows.Forms.Label();
    this.tabPage4 = new System.Windows.Forms.TabPage();
    this.groupBox14 = new System.Windows.Forms.GroupBox();
    this.label25 = new System.Windows.Forms.Label();
    this.thickMeasTextBox = new System.Windows.Forms.TextBox();
    this.groupBox13 = new System.Windows.Forms.GroupBox();
    this.scLimitGridView = new System.Windows.Forms.DataGridView();
    this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.pitchErrorGroupBox = new System.Windows.Forms.GroupBox();
    this.peGridView2 = new System.Windows.Forms.DataGridView();
    this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.peGridView = new System.Windows.Forms.DataGridView();
    this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.limitGroupBox1 = new System.Windows.Forms.GroupBox();
    this.markLimitGridView = new System.Windows.Forms.DataGridView();
    this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.tabPage5 = new System.Windows.Forms.TabPage();
    this.groupBox8 = new System.Windows.Forms.GroupBox();
    this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
    this.ledMarkPanel1 = new System.Windows.Forms.Panel();
    this.uvMarkEditButton = new System.Windows.Forms.Button();
    this.uvMarkFileTextBox = new System.Windows.Forms.TextBox();
    this.posLedFileSelButton = new System.Windows.Forms.Button();
    this.label31 = new System.Windows.Forms.Label();
    this.posLedPwrPanel = new System.Windows.Forms.Panel();
    this.label35 = new System.Windows.Forms.Label();
    this.posLedPwrUpDown = new Oblelor.ControlTools.NumUpDown();
    this.label32 = new System.Windows.Forms.Label();
    this.posLedTimePanel = new System.Windows.Forms.Panel();
    this.label36 = new System.Windows.Forms.Label();
    this.posLedTimeUpDown = new Oblelor.ControlTools.NumUpDown();
    this.label33 = new System.Windows.Forms.Label();
    this.posLedAlgOffsPanel = new System.Windows.Forms.Panel();
    this.label37 = new System.Windows.Forms.Label();
    this.ledAlgOffsYTextBox = new System.Windows.Forms.TextBox();
    this.ledAlgOffsXTextBox = new System.Windows.Forms.TextBox();
    this.label34 = new System.Windows.Forms.Label();
    this.tabControl1.SuspendLayout();
    this.tabPage1.SuspendLayout();
    this.groupBox12.SuspendLayout();
    this.groupBox11.SuspendLayout();
    this.panel2.SuspendLayout();
    this.groupBox10.SuspendLayout();
    this.groupBox9.SuspendLayout();
    this.groupBox2.SuspendLayout();
    this.groupBox1.SuspendLayout();
    this.groupBox4.SuspendLayout();
    this.groupBox3.SuspendLayout();
    this.tabPage2.SuspendLayout();
    this.camScaleGroupBox.SuspendLayout();
    this.fixScFilePanel.SuspendLayout();
    this.csFilePanel.SuspendLayout();
    this.groupBox5.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.alignCorrectGridView)).BeginInit();
    this.mechaCorrectGroupBox.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mechaCorrectGridView)).BeginInit();
    this.tabPage3.SuspendLayout();
    this.groupBox7.SuspendLayout();
    this.saveBmpPanel.SuspendLayout();
    this.saveBmpLayoutPanel.SuspendLayout();
    this.keepRectPanel.SuspendLayout();
    this.flowLayoutPanel1.SuspendLayout();
    this.rvsChkPanel.SuspendLayout();
    this.rvsChkLayoutPanel.SuspendLayout();
    this.groupBox6.SuspendLayout();
    this.p3AlignPanel.SuspendLayout();
    this.flowLayoutPanel2.SuspendLayout();
    this.autoScPanel.SuspendLayout();
    this.autoScLayoutPanel.SuspendLayout();
    this.algmanPanel.SuspendLayout();
    this.algmanLayoutPanel.SuspendLayout();
    this.algtypePanel.SuspendLayout();
    this.algtypeLayoutPanel.SuspendLayout();
    this.tabPage4.SuspendLayout();
    this.groupBox14.SuspendLayout();
    this.groupBox13.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.scLimitGridView)).BeginInit();
    this.pitchErrorGroupBox.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.peGridView2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.peGridView)).BeginInit();
    this.limitGroupBox1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.markLimitGridView)).BeginInit();
    this.tabPage5.SuspendLayout();
    this.groupBox8.SuspendLayout();
    this.flowLayoutPanel3.SuspendLayout();
    this.ledMarkPanel1.SuspendLayout();
    this.posLedPwrPanel.SuspendLayout();
    this.posLedTimePanel.SuspendLayout();
    this.posLedAlgOffsPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // tabControl1
    // 
    this.tabControl1.Controls.Add(this.tabPage1);
    this.tabControl1.Controls.Add(this.tabPage2);
    this.tabControl1.Controls.Add(this.tabPage3);
    this.tabControl1.Controls.Add(this.tabPage4);
    this.tabControl1.Controls.Add(this.tabPage5);
    this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
    this.tabControl1.Location = new System.Drawing.Point(0, 0);
    this.tabControl1.Name = "tabControl1";
    this.tabControl1.SelectedIndex = 0;
    this.tabControl1.Size = new System.Drawing.Size(837, 810);
    this.tabControl1.TabIndex = 0;
    // 
    // tabPage1
    // 
    this.tabPage1.Controls.Add(this.groupBox12);
    this.tabPage1.Controls.Add(this.groupBox11);
    this.tabPage1.Controls.Add(this.groupBox10);
    this.tabPage1.Controls.Add(this.groupBox9);
    this.tabPage1.Controls.Add(this.groupBox2);
    this.tabPage1.Controls.Add(this.groupBox1);
    this.tabPage1.Controls.Add(this.getInfoButton);
    this.tabPage1.Controls.Add(this.groupBox4);
    this.tabPage1.Controls.Add(this.groupBox3);
    this.tabPage1.Location = new System.Drawing.Point(4, 29);
    this.tabPage1.Name = "tabPage1";
    this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
    this.tabPage1.Size = new System.Drawing.Size(829, 777);
    this.tabPage1.TabIndex = 0;
    this.tabPage1.Text = "照明";
    this.tabPage1.UseVisualStyleBackColor = true;
    // 
    // groupBox12
    // 
    this.groupBox12.Controls.Add(this.lightPosWin);
    this.groupBox12.Location = new System.Drawing.Point(390, 530);
    this.groupBox12.Name = "groupBox12";
    this.groupBox12.Size = new System.Drawing.Size(136, 120);
    this.groupBox12.TabIndex = 8;
    this.groupBox12.TabStop = false;
    this.groupBox12.Text = "Light position";
    // 
    // lightPosWin
    // 
    this.lightPosWin.Location = new System.Drawing.Point(29, 22);
    this.lightPosWin.Name = "lightPosWin";
    this.lightPosWin.Size = new System.Drawing.Size(80, 89);
    this.lightPosWin.TabIndex = 0;
    // 
    // groupBox11
    // 
    this.groupBox11.Controls.Add(this.panel2);
    this.groupBox11.Location = new System.Drawing.Point(3, 530);
    this.groupBox11.Name = "groupBox11";
    this.groupBox11.Size = new System.Drawing.Size(339, 67);
    this.groupBox11.TabIndex = 7;
    this.groupBox11.TabStop = false;
    this.groupBox11.Text = "調光ファイル選択";
    // 
    // panel2
    // 
    this.panel2.Controls.Add(this.dimmerFileSelButton);
    this.panel2.Controls.Add(this.dimmerFileTextBox);
    this.panel2.Controls.Add(this.dimmerViewButton);
    this.panel2.Location = new System.Drawing.Point(6, 25);
    this.panel2.Name = "panel2";
    this.panel2.Size = new System.Drawing.Size(278, 38);
    this.panel2.TabIndex = 1;
    // 
    // dimmerFileSelButton
    // 
    this.dimmerFileSelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dimmerFileSelButton.BackgroundImage")));
    this.dimmerFileSelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.dimmerFileSelButton.Location = new System.Drawing.Point(196, 1);
    this.dimmerFileSelButton.Name = "dimmerFileSelButton";
    this.dimmerFileSelButton.Size = new System.Drawing.Size(32, 32);
    this.dimmerFileSelButton.TabIndex = 4;
    this.dimmerFileSelButton.Tag = "Dimmer";
    this.dimmerFileSelButton.UseVisualStyleBackColor = true;
    this.dimmerFileSelButton.Click += new System.EventHandler(this.openFileDialog_Click);
    // 
    // dimmerFileTextBox
    // 
    this.dimmerFileTextBox.Location = new System.Drawing.Point(3, 3);
    this.dimmerFileTextBox.MaxLength = 64;
    this.dimmerFileTextBox.Name = "dimmerFileTextBox";
    this.dimmerFileTextBox.Size = new System.Drawing.Size(190, 26);
    this.dimmerFileTextBox.TabIndex = 3;
    this.dimmerFileTextBox.Tag = "Dimmer";
    this.dimmerFileTextBox.DoubleClick += new System.EventHandler(this.openFileDialog_Click);
    // 
    // dimmerViewButton
    // 
    this.dimmerViewButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dimmerViewButton.BackgroundImage")));
    this.dimmerViewButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.dimmerViewButton.Location = new System.Drawing.Point(240, 1);
    this.dimmerViewButton.Name = "dimmerViewButton";
    this.dimmerViewButton.Size = new System.Drawing.Size(32, 32);
    this.dimmerViewButton.TabIndex = 2;
    this.dimmerViewButton.UseVisualStyleBackColor = true;
    this.dimmerViewButton.Click += new System.EventHandler(this.dimmerViewButton_Click);
    // 
    // groupBox10
    // 
    this.groupBox10.Controls.Add(this.csRing2UpDown4);
    this.groupBox10.Controls.Add(this.label43);
    this.groupBox10.Controls.Add(this.csRing2UpDown3);
    this.groupBox10.Controls.Add(this.label44);
    this.groupBox10.Controls.Add(this.csRing2UpDown2);
    this.groupBox10.Controls.Add(this.label45);
    this.groupBox10.Controls.Add(this.csRing2UpDown1);
    this.groupBox10.Controls.Add(this.label46);
    this.groupBox10.Location = new System.Drawing.Point(390, 354);
    this.groupBox10.Name = "groupBox10";
    this.groupBox10.Size = new System.Drawing.Size(340, 170);
    this.groupBox10.TabIndex = 6;
    this.groupBox10.TabStop = false;
    this.groupBox10.Text = "カメラスケールリング照明2輝度";
    // 
    // csRing2UpDown4
    // 
    this.csRing2UpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRing2UpDown4.Digits = 0;
    this.csRing2UpDown4.Location = new System.Drawing.Point(106, 132);
    this.csRing2UpDown4.Maximum = 100D;
    this.csRing2UpDown4.Minimum = 0D;
    this.csRing2UpDown4.Name = "csRing2UpDown4";
    this.csRing2UpDown4.Size = new System.Drawing.Size(120, 30);
    this.csRing2UpDown4.Steps = 1D;
    this.csRing2UpDown4.TabIndex = 7;
    this.csRing2UpDown4.Value = 0D;
    // 
    // label43
    // 
    this.label43.AutoSize = true;
    this.label43.Location = new System.Drawing.Point(6, 133);
    this.label43.Name = "label43";
    this.label43.Size = new System.Drawing.Size(89, 19);
    this.label43.TabIndex = 6;
    this.label43.Text = "チャネル4 :";
    // 
    // csRing2UpDown3
    // 
    this.csRing2UpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRing2UpDown3.Digits = 0;
    this.csRing2UpDown3.Location = new System.Drawing.Point(106, 96);
    this.csRing2UpDown3.Maximum = 100D;
    this.csRing2UpDown3.Minimum = 0D;
    this.csRing2UpDown3.Name = "csRing2UpDown3";
    this.csRing2UpDown3.Size = new System.Drawing.Size(120, 30);
    this.csRing2UpDown3.Steps = 1D;
    this.csRing2UpDown3.TabIndex = 5;
    this.csRing2UpDown3.Value = 0D;
    // 
    // label44
    // 
    this.label44.AutoSize = true;
    this.label44.Location = new System.Drawing.Point(6, 99);
    this.label44.Name = "label44";
    this.label44.Size = new System.Drawing.Size(89, 19);
    this.label44.TabIndex = 4;
    this.label44.Text = "チャネル3 :";
    // 
    // csRing2UpDown2
    // 
    this.csRing2UpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRing2UpDown2.Digits = 0;
    this.csRing2UpDown2.Location = new System.Drawing.Point(106, 60);
    this.csRing2UpDown2.Maximum = 100D;
    this.csRing2UpDown2.Minimum = 0D;
    this.csRing2UpDown2.Name = "csRing2UpDown2";
    this.csRing2UpDown2.Size = new System.Drawing.Size(120, 30);
    this.csRing2UpDown2.Steps = 1D;
    this.csRing2UpDown2.TabIndex = 3;
    this.csRing2UpDown2.Value = 0D;
    // 
    // label45
    // 
    this.label45.AutoSize = true;
    this.label45.Location = new System.Drawing.Point(6, 62);
    this.label45.Name = "label45";
    this.label45.Size = new System.Drawing.Size(89, 19);
    this.label45.TabIndex = 2;
    this.label45.Text = "チャネル2 :";
    // 
    // csRing2UpDown1
    // 
    this.csRing2UpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRing2UpDown1.Digits = 0;
    this.csRing2UpDown1.Location = new System.Drawing.Point(106, 24);
    this.csRing2UpDown1.Maximum = 100D;
    this.csRing2UpDown1.Minimum = 0D;
    this.csRing2UpDown1.Name = "csRing2UpDown1";
    this.csRing2UpDown1.Size = new System.Drawing.Size(120, 30);
    this.csRing2UpDown1.Steps = 1D;
    this.csRing2UpDown1.TabIndex = 1;
    this.csRing2UpDown1.Value = 0D;
    // 
    // label46
    // 
    this.label46.AutoSize = true;
    this.label46.Location = new System.Drawing.Point(6, 27);
    this.label46.Name = "label46";
    this.label46.Size = new System.Drawing.Size(89, 19);
    this.label46.TabIndex = 0;
    this.label46.Text = "チャネル1 :";
    // 
    // groupBox9
    // 
    this.groupBox9.Controls.Add(this.algRing2UpDown4);
    this.groupBox9.Controls.Add(this.label39);
    this.groupBox9.Controls.Add(this.algRing2UpDown3);
    this.groupBox9.Controls.Add(this.label40);
    this.groupBox9.Controls.Add(this.algRing2UpDown2);
    this.groupBox9.Controls.Add(this.label41);
    this.groupBox9.Controls.Add(this.algRing2UpDown1);
    this.groupBox9.Controls.Add(this.label42);
    this.groupBox9.Location = new System.Drawing.Point(2, 354);
    this.groupBox9.Name = "groupBox9";
    this.groupBox9.Size = new System.Drawing.Size(340, 170);
    this.groupBox9.TabIndex = 5;
    this.groupBox9.TabStop = false;
    this.groupBox9.Text = "アライメントリング照明2輝度";
    // 
    // algRing2UpDown4
    // 
    this.algRing2UpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRing2UpDown4.Digits = 0;
    this.algRing2UpDown4.Location = new System.Drawing.Point(106, 132);
    this.algRing2UpDown4.Maximum = 100D;
    this.algRing2UpDown4.Minimum = 0D;
    this.algRing2UpDown4.Name = "algRing2UpDown4";
    this.algRing2UpDown4.Size = new System.Drawing.Size(120, 30);
    this.algRing2UpDown4.Steps = 1D;
    this.algRing2UpDown4.TabIndex = 7;
    this.algRing2UpDown4.Value = 0D;
    // 
    // label39
    // 
    this.label39.AutoSize = true;
    this.label39.Location = new System.Drawing.Point(8, 125);
    this.label39.Name = "label39";
    this.label39.Size = new System.Drawing.Size(89, 19);
    this.label39.TabIndex = 6;
    this.label39.Text = "チャネル4 :";
    // 
    // algRing2UpDown3
    // 
    this.algRing2UpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRing2UpDown3.Digits = 0;
    this.algRing2UpDown3.Location = new System.Drawing.Point(106, 96);
    this.algRing2UpDown3.Maximum = 100D;
    this.algRing2UpDown3.Minimum = 0D;
    this.algRing2UpDown3.Name = "algRing2UpDown3";
    this.algRing2UpDown3.Size = new System.Drawing.Size(120, 30);
    this.algRing2UpDown3.Steps = 1D;
    this.algRing2UpDown3.TabIndex = 5;
    this.algRing2UpDown3.Value = 0D;
    // 
    // label40
    // 
    this.label40.AutoSize = true;
    this.label40.Location = new System.Drawing.Point(8, 91);
    this.label40.Name = "label40";
    this.label40.Size = new System.Drawing.Size(89, 19);
    this.label40.TabIndex = 4;
    this.label40.Text = "チャネル3 :";
    // 
    // algRing2UpDown2
    // 
    this.algRing2UpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRing2UpDown2.Digits = 0;
    this.algRing2UpDown2.Location = new System.Drawing.Point(106, 60);
    this.algRing2UpDown2.Maximum = 100D;
    this.algRing2UpDown2.Minimum = 0D;
    this.algRing2UpDown2.Name = "algRing2UpDown2";
    this.algRing2UpDown2.Size = new System.Drawing.Size(120, 30);
    this.algRing2UpDown2.Steps = 1D;
    this.algRing2UpDown2.TabIndex = 3;
    this.algRing2UpDown2.Value = 0D;
    // 
    // label41
    // 
    this.label41.AutoSize = true;
    this.label41.Location = new System.Drawing.Point(8, 55);
    this.label41.Name = "label41";
    this.label41.Size = new System.Drawing.Size(89, 19);
    this.label41.TabIndex = 2;
    this.label41.Text = "チャネル2 :";
    // 
    // algRing2UpDown1
    // 
    this.algRing2UpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRing2UpDown1.Digits = 0;
    this.algRing2UpDown1.Location = new System.Drawing.Point(106, 24);
    this.algRing2UpDown1.Maximum = 100D;
    this.algRing2UpDown1.Minimum = 0D;
    this.algRing2UpDown1.Name = "algRing2UpDown1";
    this.algRing2UpDown1.Size = new System.Drawing.Size(120, 30);
    this.algRing2UpDown1.Steps = 1D;
    this.algRing2UpDown1.TabIndex = 1;
    this.algRing2UpDown1.Value = 0D;
    // 
    // label42
    // 
    this.label42.AutoSize = true;
    this.label42.Location = new System.Drawing.Point(8, 19);
    this.label42.Name = "label42";
    this.label42.Size = new System.Drawing.Size(89, 19);
    this.label42.TabIndex = 0;
    this.label42.Text = "チャネル1 :";
    // 
    // groupBox2
    // 
    this.groupBox2.Controls.Add(this.algVertUpDown4);
    this.groupBox2.Controls.Add(this.label5);
    this.groupBox2.Controls.Add(this.algVertUpDown3);
    this.groupBox2.Controls.Add(this.label6);
    this.groupBox2.Controls.Add(this.algVertUpDown2);
    this.groupBox2.Controls.Add(this.label7);
    this.groupBox2.Controls.Add(this.algVertUpDown1);
    this.groupBox2.Controls.Add(this.label8);
    this.groupBox2.Location = new System.Drawing.Point(390, 3);
    this.groupBox2.Name = "groupBox2";
    this.groupBox2.Size = new System.Drawing.Size(340, 170);
    this.groupBox2.TabIndex = 1;
    this.groupBox2.TabStop = false;
    this.groupBox2.Text = "アライメント落射照明輝度";
    // 
    // algVertUpDown4
    // 
    this.algVertUpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algVertUpDown4.Digits = 0;
    this.algVertUpDown4.Location = new System.Drawing.Point(106, 132);
    this.algVertUpDown4.Maximum = 100D;
    this.algVertUpDown4.Minimum = 0D;
    this.algVertUpDown4.Name = "algVertUpDown4";
    this.algVertUpDown4.Size = new System.Drawing.Size(120, 30);
    this.algVertUpDown4.Steps = 1D;
    this.algVertUpDown4.TabIndex = 7;
    this.algVertUpDown4.Value = 0D;
    // 
    // label5
    // 
    this.label5.AutoSize = true;
    this.label5.Location = new System.Drawing.Point(8, 130);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(89, 19);
    this.label5.TabIndex = 6;
    this.label5.Text = "チャネル4 :";
    // 
    // algVertUpDown3
    // 
    this.algVertUpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algVertUpDown3.Digits = 0;
    this.algVertUpDown3.Location = new System.Drawing.Point(106, 96);
    this.algVertUpDown3.Maximum = 100D;
    this.algVertUpDown3.Minimum = 0D;
    this.algVertUpDown3.Name = "algVertUpDown3";
    this.algVertUpDown3.Size = new System.Drawing.Size(120, 30);
    this.algVertUpDown3.Steps = 1D;
    this.algVertUpDown3.TabIndex = 5;
    this.algVertUpDown3.Value = 0D;
    // 
    // label6
    // 
    this.label6.AutoSize = true;
    this.label6.Location = new System.Drawing.Point(8, 101);
    this.label6.Name = "label6";
    this.label6.Size = new System.Drawing.Size(89, 19);
    this.label6.TabIndex = 4;
    this.label6.Text = "チャネル3 :";
    // 
    // algVertUpDown2
    // 
    this.algVertUpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algVertUpDown2.Digits = 0;
    this.algVertUpDown2.Location = new System.Drawing.Point(106, 60);
    this.algVertUpDown2.Maximum = 100D;
    this.algVertUpDown2.Minimum = 0D;
    this.algVertUpDown2.Name = "algVertUpDown2";
    this.algVertUpDown2.Size = new System.Drawing.Size(120, 30);
    this.algVertUpDown2.Steps = 1D;
    this.algVertUpDown2.TabIndex = 3;
    this.algVertUpDown2.Value = 0D;
    // 
    // label7
    // 
    this.label7.AutoSize = true;
    this.label7.Location = new System.Drawing.Point(8, 65);
    this.label7.Name = "label7";
    this.label7.Size = new System.Drawing.Size(89, 19);
    this.label7.TabIndex = 2;
    this.label7.Text = "チャネル2 :";
    // 
    // algVertUpDown1
    // 
    this.algVertUpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algVertUpDown1.Digits = 0;
    this.algVertUpDown1.Location = new System.Drawing.Point(106, 24);
    this.algVertUpDown1.Maximum = 100D;
    this.algVertUpDown1.Minimum = 0D;
    this.algVertUpDown1.Name = "algVertUpDown1";
    this.algVertUpDown1.Size = new System.Drawing.Size(120, 30);
    this.algVertUpDown1.Steps = 1D;
    this.algVertUpDown1.TabIndex = 1;
    this.algVertUpDown1.Value = 0D;
    // 
    // label8
    // 
    this.label8.AutoSize = true;
    this.label8.Location = new System.Drawing.Point(8, 30);
    this.label8.Name = "label8";
    this.label8.Size = new System.Drawing.Size(89, 19);
    this.label8.TabIndex = 0;
    this.label8.Text = "チャネル1 :";
    // 
    // groupBox1
    // 
    this.groupBox1.Controls.Add(this.algRingUpDown4);
    this.groupBox1.Controls.Add(this.label4);
    this.groupBox1.Controls.Add(this.algRingUpDown3);
    this.groupBox1.Controls.Add(this.label3);
    this.groupBox1.Controls.Add(this.algRingUpDown2);
    this.groupBox1.Controls.Add(this.label2);
    this.groupBox1.Controls.Add(this.algRingUpDown1);
    this.groupBox1.Controls.Add(this.label1);
    this.groupBox1.Location = new System.Drawing.Point(2, 2);
    this.groupBox1.Name = "groupBox1";
    this.groupBox1.Size = new System.Drawing.Size(340, 170);
    this.groupBox1.TabIndex = 0;
    this.groupBox1.TabStop = false;
    this.groupBox1.Text = "アライメントリング照明輝度";
    // 
    // algRingUpDown4
    // 
    this.algRingUpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRingUpDown4.Digits = 0;
    this.algRingUpDown4.Location = new System.Drawing.Point(106, 132);
    this.algRingUpDown4.Maximum = 100D;
    this.algRingUpDown4.Minimum = 0D;
    this.algRingUpDown4.Name = "algRingUpDown4";
    this.algRingUpDown4.Size = new System.Drawing.Size(120, 30);
    this.algRingUpDown4.Steps = 1D;
    this.algRingUpDown4.TabIndex = 7;
    this.algRingUpDown4.Value = 0D;
    // 
    // label4
    // 
    this.label4.AutoSize = true;
    this.label4.Location = new System.Drawing.Point(8, 126);
    this.label4.Name = "label4";
    this.label4.Size = new System.Drawing.Size(89, 19);
    this.label4.TabIndex = 6;
    this.label4.Text = "チャネル4 :";
    // 
    // algRingUpDown3
    // 
    this.algRingUpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRingUpDown3.Digits = 0;
    this.algRingUpDown3.Location = new System.Drawing.Point(106, 96);
    this.algRingUpDown3.Maximum = 100D;
    this.algRingUpDown3.Minimum = 0D;
    this.algRingUpDown3.Name = "algRingUpDown3";
    this.algRingUpDown3.Size = new System.Drawing.Size(120, 30);
    this.algRingUpDown3.Steps = 1D;
    this.algRingUpDown3.TabIndex = 5;
    this.algRingUpDown3.Value = 0D;
    // 
    // label3
    // 
    this.label3.AutoSize = true;
    this.label3.Location = new System.Drawing.Point(8, 97);
    this.label3.Name = "label3";
    this.label3.Size = new System.Drawing.Size(89, 19);
    this.label3.TabIndex = 4;
    this.label3.Text = "チャネル3 :";
    // 
    // algRingUpDown2
    // 
    this.algRingUpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRingUpDown2.Digits = 0;
    this.algRingUpDown2.Location = new System.Drawing.Point(106, 60);
    this.algRingUpDown2.Maximum = 100D;
    this.algRingUpDown2.Minimum = 0D;
    this.algRingUpDown2.Name = "algRingUpDown2";
    this.algRingUpDown2.Size = new System.Drawing.Size(120, 30);
    this.algRingUpDown2.Steps = 1D;
    this.algRingUpDown2.TabIndex = 3;
    this.algRingUpDown2.Value = 0D;
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new System.Drawing.Point(8, 61);
    this.label2.Name = "label2";
    this.label2.Size = new System.Drawing.Size(89, 19);
    this.label2.TabIndex = 2;
    this.label2.Text = "チャネル2 :";
    // 
    // algRingUpDown1
    // 
    this.algRingUpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.algRingUpDown1.Digits = 0;
    this.algRingUpDown1.Location = new System.Drawing.Point(106, 24);
    this.algRingUpDown1.Maximum = 100D;
    this.algRingUpDown1.Minimum = 0D;
    this.algRingUpDown1.Name = "algRingUpDown1";
    this.algRingUpDown1.Size = new System.Drawing.Size(120, 30);
    this.algRingUpDown1.Steps = 1D;
    this.algRingUpDown1.TabIndex = 1;
    this.algRingUpDown1.Value = 0D;
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new System.Drawing.Point(8, 25);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(89, 19);
    this.label1.TabIndex = 0;
    this.label1.Text = "チャネル1 :";
    // 
    // getInfoButton
    // 
    this.getInfoButton.Location = new System.Drawing.Point(9, 631);
    this.getInfoButton.Name = "getInfoButton";
    this.getInfoButton.Size = new System.Drawing.Size(128, 33);
    this.getInfoButton.TabIndex = 4;
    this.getInfoButton.Text = "設定値確認";
    this.getInfoButton.UseVisualStyleBackColor = true;
    this.getInfoButton.Visible = false;
    this.getInfoButton.Click += new System.EventHandler(this.getInfoButton_Click);
    // 
    // groupBox4
    // 
    this.groupBox4.Controls.Add(this.csVertUpDown4);
    this.groupBox4.Controls.Add(this.label13);
    this.groupBox4.Controls.Add(this.csVertUpDown3);
    this.groupBox4.Controls.Add(this.label14);
    this.groupBox4.Controls.Add(this.csVertUpDown2);
    this.groupBox4.Controls.Add(this.label15);
    this.groupBox4.Controls.Add(this.csVertUpDown1);
    this.groupBox4.Controls.Add(this.label16);
    this.groupBox4.Location = new System.Drawing.Point(390, 178);
    this.groupBox4.Name = "groupBox4";
    this.groupBox4.Size = new System.Drawing.Size(340, 170);
    this.groupBox4.TabIndex = 3;
    this.groupBox4.TabStop = false;
    this.groupBox4.Text = "カメラスケール落射照明輝度";
    // 
    // csVertUpDown4
    // 
    this.csVertUpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csVertUpDown4.Digits = 0;
    this.csVertUpDown4.Location = new System.Drawing.Point(106, 132);
    this.csVertUpDown4.Maximum = 100D;
    this.csVertUpDown4.Minimum = 0D;
    this.csVertUpDown4.Name = "csVertUpDown4";
    this.csVertUpDown4.Size = new System.Drawing.Size(120, 30);
    this.csVertUpDown4.Steps = 1D;
    this.csVertUpDown4.TabIndex = 7;
    this.csVertUpDown4.Value = 0D;
    // 
    // label13
    // 
    this.label13.AutoSize = true;
    this.label13.Location = new System.Drawing.Point(8, 125);
    this.label13.Name = "label13";
    this.label13.Size = new System.Drawing.Size(89, 19);
    this.label13.TabIndex = 6;
    this.label13.Text = "チャネル4 :";
    // 
    // csVertUpDown3
    // 
    this.csVertUpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csVertUpDown3.Digits = 0;
    this.csVertUpDown3.Location = new System.Drawing.Point(106, 96);
    this.csVertUpDown3.Maximum = 100D;
    this.csVertUpDown3.Minimum = 0D;
    this.csVertUpDown3.Name = "csVertUpDown3";
    this.csVertUpDown3.Size = new System.Drawing.Size(120, 30);
    this.csVertUpDown3.Steps = 1D;
    this.csVertUpDown3.TabIndex = 5;
    this.csVertUpDown3.Value = 0D;
    // 
    // label14
    // 
    this.label14.AutoSize = true;
    this.label14.Location = new System.Drawing.Point(8, 95);
    this.label14.Name = "label14";
    this.label14.Size = new System.Drawing.Size(89, 19);
    this.label14.TabIndex = 4;
    this.label14.Text = "チャネル3 :";
    // 
    // csVertUpDown2
    // 
    this.csVertUpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csVertUpDown2.Digits = 0;
    this.csVertUpDown2.Location = new System.Drawing.Point(106, 60);
    this.csVertUpDown2.Maximum = 100D;
    this.csVertUpDown2.Minimum = 0D;
    this.csVertUpDown2.Name = "csVertUpDown2";
    this.csVertUpDown2.Size = new System.Drawing.Size(120, 30);
    this.csVertUpDown2.Steps = 1D;
    this.csVertUpDown2.TabIndex = 3;
    this.csVertUpDown2.Value = 0D;
    // 
    // label15
    // 
    this.label15.AutoSize = true;
    this.label15.Location = new System.Drawing.Point(8, 59);
    this.label15.Name = "label15";
    this.label15.Size = new System.Drawing.Size(89, 19);
    this.label15.TabIndex = 2;
    this.label15.Text = "チャネル2 :";
    // 
    // csVertUpDown1
    // 
    this.csVertUpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csVertUpDown1.Digits = 0;
    this.csVertUpDown1.Location = new System.Drawing.Point(106, 24);
    this.csVertUpDown1.Maximum = 100D;
    this.csVertUpDown1.Minimum = 0D;
    this.csVertUpDown1.Name = "csVertUpDown1";
    this.csVertUpDown1.Size = new System.Drawing.Size(120, 30);
    this.csVertUpDown1.Steps = 1D;
    this.csVertUpDown1.TabIndex = 1;
    this.csVertUpDown1.Value = 0D;
    // 
    // label16
    // 
    this.label16.AutoSize = true;
    this.label16.Location = new System.Drawing.Point(8, 25);
    this.label16.Name = "label16";
    this.label16.Size = new System.Drawing.Size(89, 19);
    this.label16.TabIndex = 0;
    this.label16.Text = "チャネル1 :";
    // 
    // groupBox3
    // 
    this.groupBox3.Controls.Add(this.csRingUpDown4);
    this.groupBox3.Controls.Add(this.label9);
    this.groupBox3.Controls.Add(this.csRingUpDown3);
    this.groupBox3.Controls.Add(this.label10);
    this.groupBox3.Controls.Add(this.csRingUpDown2);
    this.groupBox3.Controls.Add(this.label11);
    this.groupBox3.Controls.Add(this.csRingUpDown1);
    this.groupBox3.Controls.Add(this.label12);
    this.groupBox3.Location = new System.Drawing.Point(2, 178);
    this.groupBox3.Name = "groupBox3";
    this.groupBox3.Size = new System.Drawing.Size(340, 170);
    this.groupBox3.TabIndex = 2;
    this.groupBox3.TabStop = false;
    this.groupBox3.Text = "カメラスケールリング照明輝度";
    // 
    // csRingUpDown4
    // 
    this.csRingUpDown4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRingUpDown4.Digits = 0;
    this.csRingUpDown4.Location = new System.Drawing.Point(106, 132);
    this.csRingUpDown4.Maximum = 100D;
    this.csRingUpDown4.Minimum = 0D;
    this.csRingUpDown4.Name = "csRingUpDown4";
    this.csRingUpDown4.Size = new System.Drawing.Size(120, 30);
    this.csRingUpDown4.Steps = 1D;
    this.csRingUpDown4.TabIndex = 7;
    this.csRingUpDown4.Value = 0D;
    // 
    // label9
    // 
    this.label9.AutoSize = true;
    this.label9.Location = new System.Drawing.Point(6, 126);
    this.label9.Name = "label9";
    this.label9.Size = new System.Drawing.Size(89, 19);
    this.label9.TabIndex = 6;
    this.label9.Text = "チャネル4 :";
    // 
    // csRingUpDown3
    // 
    this.csRingUpDown3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRingUpDown3.Digits = 0;
    this.csRingUpDown3.Location = new System.Drawing.Point(106, 96);
    this.csRingUpDown3.Maximum = 100D;
    this.csRingUpDown3.Minimum = 0D;
    this.csRingUpDown3.Name = "csRingUpDown3";
    this.csRingUpDown3.Size = new System.Drawing.Size(120, 30);
    this.csRingUpDown3.Steps = 1D;
    this.csRingUpDown3.TabIndex = 5;
    this.csRingUpDown3.Value = 0D;
    // 
    // label10
    // 
    this.label10.AutoSize = true;
    this.label10.Location = new System.Drawing.Point(6, 94);
    this.label10.Name = "label10";
    this.label10.Size = new System.Drawing.Size(89, 19);
    this.label10.TabIndex = 4;
    this.label10.Text = "チャネル3 :";
    // 
    // csRingUpDown2
    // 
    this.csRingUpDown2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRingUpDown2.Digits = 0;
    this.csRingUpDown2.Location = new System.Drawing.Point(106, 60);
    this.csRingUpDown2.Maximum = 100D;
    this.csRingUpDown2.Minimum = 0D;
    this.csRingUpDown2.Name = "csRingUpDown2";
    this.csRingUpDown2.Size = new System.Drawing.Size(120, 30);
    this.csRingUpDown2.Steps = 1D;
    this.csRingUpDown2.TabIndex = 3;
    this.csRingUpDown2.Value = 0D;
    // 
    // label11
    // 
    this.label11.AutoSize = true;
    this.label11.Location = new System.Drawing.Point(6, 58);
    this.label11.Name = "label11";
    this.label11.Size = new System.Drawing.Size(89, 19);
    this.label11.TabIndex = 2;
    this.label11.Text = "チャネル2 :";
    // 
    // csRingUpDown1
    // 
    this.csRingUpDown1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.csRingUpDown1.Digits = 0;
    this.csRingUpDown1.Location = new System.Drawing.Point(106, 24);
    this.csRingUpDown1.Maximum = 100D;
    this.csRingUpDown1.Minimum = 0D;
    this.csRingUpDown1.Name = "csRingUpDown1";
    this.csRingUpDown1.Size = new System.Drawing.Size(120, 30);
    this.csRingUpDown1.Steps = 1D;
    this.csRingUpDown1.TabIndex = 1;
    this.csRingUpDown1.Value = 0D;
    // 
    // label12
    // 
    this.label12.AutoSize = true;
    this.label12.Location = new System.Drawing.Point(6, 25);
    this.label12.Name = "label12";
    this.label12.Size = new System.Drawing.Size(89, 19);
    this.label12.TabIndex = 0;
    this.label12.Text = "チャネル1 :";
    // 
    // tabPage2
    // 
    this.tabPage2.Controls.Add(this.camScaleGroupBox);
    this.tabPage2.Controls.Add(this.groupBox5);
    this.tabPage2.Controls.Add(this.mechaCorrectGroupBox);
    this.tabPage2.Location = new System.Drawing.Point(4, 29);
    this.tabPage2.Name = "tabPage2";
    this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
    this.tabPage2.Size = new System.Drawing.Size(829, 777);
    this.tabPage2.TabIndex = 1;
    this.tabPage2.Text = "補正";
    this.tabPage2.UseVisualStyleBackColor = true;
    // 
    // camScaleGroupBox
    // 
    this.camScaleGroupBox.Controls.Add(this.fixScFilePanel);
    this.camScaleGroupBox.Controls.Add(this.csFilePanel);
    this.camScaleGroupBox.Location = new System.Drawing.Point(3, 440);
    this.camScaleGroupBox.Name = "camScaleGroupBox";
    this.camScaleGroupBox.Size = new System.Drawing.Size(424, 108);
    this.camScaleGroupBox.TabIndex = 2;
    this.camScaleGroupBox.TabStop = false;
    this.camScaleGroupBox.Text = "ファイル選択";
    // 
    // fixScFilePanel
    // 
    this.fixScFilePanel.Controls.Add(this.fixScFileSelButton);
    this.fixScFilePanel.Controls.Add(this.fixScFileTextBox);
    this.fixScFilePanel.Controls.Add(this.fixScFileEditButton);
    this.fixScFilePanel.Controls.Add(this.label18);
    this.fixScFilePanel.Location = new System.Drawing.Point(6, 66);
    this.fixScFilePanel.Name = "fixScFilePanel";
    this.fixScFilePanel.Size = new System.Drawing.Size(405, 34);
    this.fixScFilePanel.TabIndex = 2;
    // 
    // fixScFileSelButton
    // 
    this.fixScFileSelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fixScFileSelButton.BackgroundImage")));
    this.fixScFileSelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.fixScFileSelButton.Location = new System.Drawing.Point(320, 3);
    this.fixScFileSelButton.Name = "fixScFileSelButton";
    this.fixScFileSelButton.Size = new System.Drawing.Size(32, 32);
    this.fixScFileSelButton.TabIndex = 5;
    this.fixScFileSelButton.Tag = "FixScale";
    this.fixScFileSelButton.UseVisualStyleBackColor = true;
    this.fixScFileSelButton.Click += new System.EventHandler(this.openFileDialog_Click);
    // 
    // fixScFileTextBox
    // 
    this.fixScFileTextBox.Location = new System.Drawing.Point(127, 5);
    this.fixScFileTextBox.MaxLength = 64;
    this.fixScFileTextBox.Name = "fixScFileTextBox";
    this.fixScFileTextBox.Size = new System.Drawing.Size(190, 26);
    this.fixScFileTextBox.TabIndex = 4;
    this.fixScFileTextBox.Tag = "FixScale";
    this.fixScFileTextBox.DoubleClick += new System.EventHandler(this.openFileDialog_Click);
    // 
    // fixScFileEditButton
    // 
    this.fixScFileEditButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fixScFileEditButton.BackgroundImage")));
    this.fixScFileEditButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.fixScFileEditButton.Location = new System.Drawing.Point(364, 3);
    this.fixScFileEditButton.Name = "fixScFileEditButton";
    this.fixScFileEditButton.Size = new System.Drawing.Size(32, 32);
    this.fixScFileEditButton.TabIndex = 3;
    this.fixScFileEditButton.Tag = "Fix";
    this.fixScFileEditButton.UseVisualStyleBackColor = true;
    this.fixScFileEditButton.Click += new System.EventHandler(this.fixScFileEditButton_Click);
    // 
    // label18
    // 
    this.label18.AutoSize = true;
    this.label18.Location = new System.Drawing.Point(3, 8);
    this.label18.Name = "label18";
    this.label18.Size = new System.Drawing.Size(119, 19);
    this.label18.TabIndex = 1;
    this.label18.Text = "固定スケール :";
    // 
    // csFilePanel
    // 
    this.csFilePanel.Controls.Add(this.csFileSelButton);
    this.csFilePanel.Controls.Add(this.csFileTextBox);
    this.csFilePanel.Controls.Add(this.csFileViewButton);
    this.csFilePanel.Controls.Add(this.label17);
    this.csFilePanel.Location = new System.Drawing.Point(6, 25);
    this.csFilePanel.Name = "csFilePanel";
    this.csFilePanel.Size = new System.Drawing.Size(405, 38);
    this.csFilePanel.TabIndex = 1;
    // 
    // csFileSelButton
    // 
    this.csFileSelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("csFileSelButton.BackgroundImage")));
    this.csFileSelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.csFileSelButton.Location = new System.Drawing.Point(320, 3);
    this.csFileSelButton.Name = "csFileSelButton";
    this.csFileSelButton.Size = new System.Drawing.Size(32, 32);
    this.csFileSelButton.TabIndex = 4;
    this.csFileSelButton.Tag = "CamScale";
    this.csFileSelButton.UseVisualStyleBackColor = true;
    this.csFileSelButton.Click += new System.EventHandler(this.openFileDialog_Click);
    // 
    // csFileTextBox
    // 
    this.csFileTextBox.Location = new System.Drawing.Point(127, 5);
    this.csFileTextBox.MaxLength = 64;
    this.csFileTextBox.Name = "csFileTextBox";
    this.csFileTextBox.Size = new System.Drawing.Size(190, 26);
    this.csFileTextBox.TabIndex = 3;
    this.csFileTextBox.Tag = "CamScale";
    this.csFileTextBox.DoubleClick += new System.EventHandler(this.openFileDialog_Click);
    // 
    // csFileViewButton
    // 
    this.csFileViewButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("csFileViewButton.BackgroundImage")));
    this.csFileViewButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.csFileViewButton.Location = new System.Drawing.Point(364, 3);
    this.csFileViewButton.Name = "csFileViewButton";
    this.csFileViewButton.Size = new System.Drawing.Size(32, 32);
    this.csFileViewButton.TabIndex = 2;
    this.csFileViewButton.UseVisualStyleBackColor = true;
    this.csFileViewButton.Click += new System.EventHandler(this.csFileViewButton_Click);
    // 
    // label17
    // 
    this.label17.AutoSize = true;
    this.label17.Location = new System.Drawing.Point(3, 8);
    this.label17.Name = "label17";
    this.label17.Size = new System.Drawing.Size(121, 19);
    this.label17.TabIndex = 1;
    this.label17.Text = "カメラスケール :";
    // 
    // groupBox5
    // 
    this.groupBox5.Controls.Add(this.alignCorrectGridView);
    this.groupBox5.Location = new System.Drawing.Point(3, 208);
    this.groupBox5.Name = "groupBox5";
    this.groupBox5.Size = new System.Drawing.Size(494, 226);
    this.groupBox5.TabIndex = 1;
    this.groupBox5.TabStop = false;
    this.groupBox5.Text = "アライメント調整用";
    // 
    // alignCorrectGridView
    // 
    this.alignCorrectGridView.AllowUserToAddRows = false;
    this.alignCorrectGridView.AllowUserToDeleteRows = false;
    this.alignCorrectGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.alignCorrectGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
    this.alignCorrectGridView.Dock = System.Windows.Forms.DockStyle.Fill;
    this.alignCorrectGridView.Location = new System.Drawing.Point(3, 22);
    this.alignCorrectGridView.Name = "alignCorrectGridView";
    this.alignCorrectGridView.RowHeadersVisible = false;
    this.alignCorrectGridView.RowTemplate.Height = 21;
    this.alignCorrectGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.alignCorrectGridView.Size = new System.Drawing.Size(488, 201);
    this.alignCorrectGridView.TabIndex = 0;
    this.alignCorrectGridView.Tag = "Correct";
    this.alignCorrectGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mechaCorrectGridView_CellDoubleClick);
    // 
    // dataGridViewTextBoxColumn1
    // 
    this.dataGridViewTextBoxColumn1.HeaderText = "項目";
    this.dataGridViewTextBoxColumn1.MaxInputLength = 128;
    this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
    this.dataGridViewTextBoxColumn1.ReadOnly = true;
    this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn1.Width = 180;
    // 
    // dataGridViewTextBoxColumn2
    // 
    this.dataGridViewTextBoxColumn2.HeaderText = "X(テーブル)";
    this.dataGridViewTextBoxColumn2.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
    this.dataGridViewTextBoxColumn2.ReadOnly = true;
    this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn2.Width = 150;
    // 
    // dataGridViewTextBoxColumn3
    // 
    this.dataGridViewTextBoxColumn3.HeaderText = "Y(搬送方向)";
    this.dataGridViewTextBoxColumn3.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
    this.dataGridViewTextBoxColumn3.ReadOnly = true;
    this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn3.Width = 150;
    // 
    // mechaCorrectGroupBox
    // 
    this.mechaCorrectGroupBox.Controls.Add(this.mechaCorrectGridView);
    this.mechaCorrectGroupBox.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
    this.mechaCorrectGroupBox.Location = new System.Drawing.Point(2, 2);
    this.mechaCorrectGroupBox.Name = "mechaCorrectGroupBox";
    this.mechaCorrectGroupBox.Size = new System.Drawing.Size(495, 190);
    this.mechaCorrectGroupBox.TabIndex = 0;
    this.mechaCorrectGroupBox.TabStop = false;
    this.mechaCorrectGroupBox.Text = "描画機調整用";
    // 
    // mechaCorrectGridView
    // 
    this.mechaCorrectGridView.AllowUserToAddRows = false;
    this.mechaCorrectGridView.AllowUserToDeleteRows = false;
    this.mechaCorrectGridView.AllowUserToResizeRows = false;
    this.mechaCorrectGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.mechaCorrectGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
    this.mechaCorrectGridView.Dock = System.Windows.Forms.DockStyle.Fill;
    this.mechaCorrectGridView.Location = new System.Drawing.Point(3, 22);
    this.mechaCorrectGridView.Name = "mechaCorrectGridView";
    this.mechaCorrectGridView.RowHeadersVisible = false;
    this.mechaCorrectGridView.RowTemplate.Height = 21;
    this.mechaCorrectGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.mechaCorrectGridView.Size = new System.Drawing.Size(489, 165);
    this.mechaCorrectGridView.TabIndex = 0;
    this.mechaCorrectGridView.Tag = "Mecha";
    this.mechaCorrectGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mechaCorrectGridView_CellDoubleClick);
    // 
    // Column1
    // 
    this.Column1.HeaderText = "項目";
    this.Column1.MaxInputLength = 128;
    this.Column1.Name = "Column1";
    this.Column1.ReadOnly = true;
    this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column1.Width = 180;
    // 
    // Column2
    // 
    this.Column2.HeaderText = "X(テーブル)";
    this.Column2.MaxInputLength = 16;
    this.Column2.Name = "Column2";
    this.Column2.ReadOnly = true;
    this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column2.Width = 150;
    // 
    // Column3
    // 
    this.Column3.HeaderText = "Y(搬送方向)";
    this.Column3.MaxInputLength = 16;
    this.Column3.Name = "Column3";
    this.Column3.ReadOnly = true;
    this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column3.Width = 150;
    // 
    // tabPage3
    // 
    this.tabPage3.Controls.Add(this.groupBox7);
    this.tabPage3.Controls.Add(this.groupBox6);
    this.tabPage3.Location = new System.Drawing.Point(4, 29);
    this.tabPage3.Name = "tabPage3";
    this.tabPage3.Size = new System.Drawing.Size(829, 777);
    this.tabPage3.TabIndex = 2;
    this.tabPage3.Text = "モード";
    this.tabPage3.UseVisualStyleBackColor = true;
    // 
    // groupBox7
    // 
    this.groupBox7.Controls.Add(this.saveBmpPanel);
    this.groupBox7.Controls.Add(this.keepRectPanel);
    this.groupBox7.Controls.Add(this.rvsChkPanel);
    this.groupBox7.Location = new System.Drawing.Point(2, 215);
    this.groupBox7.Name = "groupBox7";
    this.groupBox7.Size = new System.Drawing.Size(620, 162);
    this.groupBox7.TabIndex = 1;
    this.groupBox7.TabStop = false;
    this.groupBox7.Text = "動作確認";
    // 
    // saveBmpPanel
    // 
    this.saveBmpPanel.Controls.Add(this.saveBmpLayoutPanel);
    this.saveBmpPanel.Controls.Add(this.label23);
    this.saveBmpPanel.Location = new System.Drawing.Point(3, 115);
    this.saveBmpPanel.Name = "saveBmpPanel";
    this.saveBmpPanel.Size = new System.Drawing.Size(551, 40);
    this.saveBmpPanel.TabIndex = 8;
    // 
    // saveBmpLayoutPanel
    // 
    this.saveBmpLayoutPanel.Controls.Add(this.saveBmpRadioButton1);
    this.saveBmpLayoutPanel.Controls.Add(this.saveBmpRadioButton2);
    this.saveBmpLayoutPanel.Location = new System.Drawing.Point(170, 1);
    this.saveBmpLayoutPanel.Name = "saveBmpLayoutPanel";
    this.saveBmpLayoutPanel.Size = new System.Drawing.Size(309, 36);
    this.saveBmpLayoutPanel.TabIndex = 2;
    // 
    // saveBmpRadioButton1
    // 
    this.saveBmpRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.saveBmpRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.saveBmpRadioButton1.Name = "saveBmpRadioButton1";
    this.saveBmpRadioButton1.Size = new System.Drawing.Size(100, 33);
    this.saveBmpRadioButton1.TabIndex = 1;
    this.saveBmpRadioButton1.TabStop = true;
    this.saveBmpRadioButton1.Text = "無効";
    this.saveBmpRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.saveBmpRadioButton1.UseVisualStyleBackColor = true;
    // 
    // saveBmpRadioButton2
    // 
    this.saveBmpRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.saveBmpRadioButton2.Location = new System.Drawing.Point(109, 3);
    this.saveBmpRadioButton2.Name = "saveBmpRadioButton2";
    this.saveBmpRadioButton2.Size = new System.Drawing.Size(100, 33);
    this.saveBmpRadioButton2.TabIndex = 2;
    this.saveBmpRadioButton2.TabStop = true;
    this.saveBmpRadioButton2.Text = "有効";
    this.saveBmpRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.saveBmpRadioButton2.UseVisualStyleBackColor = true;
    // 
    // label23
    // 
    this.label23.AutoSize = true;
    this.label23.Location = new System.Drawing.Point(6, 10);
    this.label23.Name = "label23";
    this.label23.Size = new System.Drawing.Size(95, 19);
    this.label23.TabIndex = 0;
    this.label23.Text = "画像保存 :";
    // 
    // keepRectPanel
    // 
    this.keepRectPanel.Controls.Add(this.flowLayoutPanel1);
    this.keepRectPanel.Controls.Add(this.label24);
    this.keepRectPanel.Location = new System.Drawing.Point(3, 69);
    this.keepRectPanel.Name = "keepRectPanel";
    this.keepRectPanel.Size = new System.Drawing.Size(551, 40);
    this.keepRectPanel.TabIndex = 7;
    // 
    // flowLayoutPanel1
    // 
    this.flowLayoutPanel1.Controls.Add(this.keepRectRadioButton1);
    this.flowLayoutPanel1.Controls.Add(this.keepRectRadioButton2);
    this.flowLayoutPanel1.Controls.Add(this.keepRectRadioButton3);
    this.flowLayoutPanel1.Location = new System.Drawing.Point(170, 1);
    this.flowLayoutPanel1.Name = "flowLayoutPanel1";
    this.flowLayoutPanel1.Size = new System.Drawing.Size(359, 36);
    this.flowLayoutPanel1.TabIndex = 2;
    // 
    // keepRectRadioButton1
    // 
    this.keepRectRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.keepRectRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.keepRectRadioButton1.Name = "keepRectRadioButton1";
    this.keepRectRadioButton1.Size = new System.Drawing.Size(114, 33);
    this.keepRectRadioButton1.TabIndex = 1;
    this.keepRectRadioButton1.TabStop = true;
    this.keepRectRadioButton1.Text = "平行四辺形";
    this.keepRectRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.keepRectRadioButton1.UseVisualStyleBackColor = true;
    // 
    // keepRectRadioButton2
    // 
    this.keepRectRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.keepRectRadioButton2.Location = new System.Drawing.Point(123, 3);
    this.keepRectRadioButton2.Name = "keepRectRadioButton2";
    this.keepRectRadioButton2.Size = new System.Drawing.Size(100, 33);
    this.keepRectRadioButton2.TabIndex = 2;
    this.keepRectRadioButton2.TabStop = true;
    this.keepRectRadioButton2.Text = "長方形";
    this.keepRectRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.keepRectRadioButton2.UseVisualStyleBackColor = true;
    // 
    // keepRectRadioButton3
    // 
    this.keepRectRadioButton3.Appearance = System.Windows.Forms.Appearance.Button;
    this.keepRectRadioButton3.Location = new System.Drawing.Point(229, 3);
    this.keepRectRadioButton3.Name = "keepRectRadioButton3";
    this.keepRectRadioButton3.Size = new System.Drawing.Size(100, 33);
    this.keepRectRadioButton3.TabIndex = 3;
    this.keepRectRadioButton3.TabStop = true;
    this.keepRectRadioButton3.Text = "台形";
    this.keepRectRadioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.keepRectRadioButton3.UseVisualStyleBackColor = true;
    // 
    // label24
    // 
    this.label24.AutoSize = true;
    this.label24.Location = new System.Drawing.Point(6, 10);
    this.label24.Name = "label24";
    this.label24.Size = new System.Drawing.Size(138, 19);
    this.label24.TabIndex = 0;
    this.label24.Text = "マーク位置形状 :";
    // 
    // rvsChkPanel
    // 
    this.rvsChkPanel.Controls.Add(this.rvsChkLayoutPanel);
    this.rvsChkPanel.Controls.Add(this.label22);
    this.rvsChkPanel.Location = new System.Drawing.Point(3, 22);
    this.rvsChkPanel.Name = "rvsChkPanel";
    this.rvsChkPanel.Size = new System.Drawing.Size(551, 40);
    this.rvsChkPanel.TabIndex = 6;
    // 
    // rvsChkLayoutPanel
    // 
    this.rvsChkLayoutPanel.Controls.Add(this.rvsChkRadioButton1);
    this.rvsChkLayoutPanel.Controls.Add(this.rvsChkRadioButton2);
    this.rvsChkLayoutPanel.Location = new System.Drawing.Point(170, 1);
    this.rvsChkLayoutPanel.Name = "rvsChkLayoutPanel";
    this.rvsChkLayoutPanel.Size = new System.Drawing.Size(309, 36);
    this.rvsChkLayoutPanel.TabIndex = 2;
    // 
    // rvsChkRadioButton1
    // 
    this.rvsChkRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.rvsChkRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.rvsChkRadioButton1.Name = "rvsChkRadioButton1";
    this.rvsChkRadioButton1.Size = new System.Drawing.Size(100, 30);
    this.rvsChkRadioButton1.TabIndex = 1;
    this.rvsChkRadioButton1.TabStop = true;
    this.rvsChkRadioButton1.Text = "無効";
    this.rvsChkRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.rvsChkRadioButton1.UseVisualStyleBackColor = true;
    // 
    // rvsChkRadioButton2
    // 
    this.rvsChkRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.rvsChkRadioButton2.Location = new System.Drawing.Point(109, 3);
    this.rvsChkRadioButton2.Name = "rvsChkRadioButton2";
    this.rvsChkRadioButton2.Size = new System.Drawing.Size(100, 30);
    this.rvsChkRadioButton2.TabIndex = 2;
    this.rvsChkRadioButton2.TabStop = true;
    this.rvsChkRadioButton2.Text = "有効";
    this.rvsChkRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.rvsChkRadioButton2.UseVisualStyleBackColor = true;
    // 
    // label22
    // 
    this.label22.AutoSize = true;
    this.label22.Location = new System.Drawing.Point(3, 10);
    this.label22.Name = "label22";
    this.label22.Size = new System.Drawing.Size(166, 19);
    this.label22.TabIndex = 0;
    this.label22.Text = "裏面置きミスチェック :";
    // 
    // groupBox6
    // 
    this.groupBox6.Controls.Add(this.p3AlignPanel);
    this.groupBox6.Controls.Add(this.autoScPanel);
    this.groupBox6.Controls.Add(this.algmanPanel);
    this.groupBox6.Controls.Add(this.algtypePanel);
    this.groupBox6.Location = new System.Drawing.Point(2, 2);
    this.groupBox6.Name = "groupBox6";
    this.groupBox6.Size = new System.Drawing.Size(620, 203);
    this.groupBox6.TabIndex = 0;
    this.groupBox6.TabStop = false;
    this.groupBox6.Text = "機能選択";
    // 
    // p3AlignPanel
    // 
    this.p3AlignPanel.Controls.Add(this.flowLayoutPanel2);
    this.p3AlignPanel.Controls.Add(this.label38);
    this.p3AlignPanel.Location = new System.Drawing.Point(3, 111);
    this.p3AlignPanel.Name = "p3AlignPanel";
    this.p3AlignPanel.Size = new System.Drawing.Size(498, 40);
    this.p3AlignPanel.TabIndex = 3;
    // 
    // flowLayoutPanel2
    // 
    this.flowLayoutPanel2.Controls.Add(this.p3RadioButton1);
    this.flowLayoutPanel2.Controls.Add(this.p3RadioButton2);
    this.flowLayoutPanel2.Location = new System.Drawing.Point(170, 1);
    this.flowLayoutPanel2.Name = "flowLayoutPanel2";
    this.flowLayoutPanel2.Size = new System.Drawing.Size(221, 36);
    this.flowLayoutPanel2.TabIndex = 2;
    // 
    // p3RadioButton1
    // 
    this.p3RadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.p3RadioButton1.Location = new System.Drawing.Point(3, 3);
    this.p3RadioButton1.Name = "p3RadioButton1";
    this.p3RadioButton1.Size = new System.Drawing.Size(100, 32);
    this.p3RadioButton1.TabIndex = 1;
    this.p3RadioButton1.TabStop = true;
    this.p3RadioButton1.Text = "無効";
    this.p3RadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.p3RadioButton1.UseVisualStyleBackColor = true;
    // 
    // p3RadioButton2
    // 
    this.p3RadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.p3RadioButton2.Location = new System.Drawing.Point(109, 3);
    this.p3RadioButton2.Name = "p3RadioButton2";
    this.p3RadioButton2.Size = new System.Drawing.Size(100, 32);
    this.p3RadioButton2.TabIndex = 2;
    this.p3RadioButton2.TabStop = true;
    this.p3RadioButton2.Text = "有効";
    this.p3RadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.p3RadioButton2.UseVisualStyleBackColor = true;
    // 
    // label38
    // 
    this.label38.AutoSize = true;
    this.label38.Location = new System.Drawing.Point(6, 10);
    this.label38.Name = "label38";
    this.label38.Size = new System.Drawing.Size(129, 19);
    this.label38.TabIndex = 0;
    this.label38.Text = "3点アライメント :";
    // 
    // autoScPanel
    // 
    this.autoScPanel.Controls.Add(this.autoScLayoutPanel);
    this.autoScPanel.Controls.Add(this.label21);
    this.autoScPanel.Location = new System.Drawing.Point(3, 65);
    this.autoScPanel.Name = "autoScPanel";
    this.autoScPanel.Size = new System.Drawing.Size(500, 40);
    this.autoScPanel.TabIndex = 2;
    // 
    // autoScLayoutPanel
    // 
    this.autoScLayoutPanel.Controls.Add(this.autoScRadioButton1);
    this.autoScLayoutPanel.Controls.Add(this.autoScRadioButton2);
    this.autoScLayoutPanel.Location = new System.Drawing.Point(170, 1);
    this.autoScLayoutPanel.Name = "autoScLayoutPanel";
    this.autoScLayoutPanel.Size = new System.Drawing.Size(221, 36);
    this.autoScLayoutPanel.TabIndex = 2;
    // 
    // autoScRadioButton1
    // 
    this.autoScRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.autoScRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.autoScRadioButton1.Name = "autoScRadioButton1";
    this.autoScRadioButton1.Size = new System.Drawing.Size(100, 32);
    this.autoScRadioButton1.TabIndex = 1;
    this.autoScRadioButton1.TabStop = true;
    this.autoScRadioButton1.Text = "無効";
    this.autoScRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.autoScRadioButton1.UseVisualStyleBackColor = true;
    // 
    // autoScRadioButton2
    // 
    this.autoScRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.autoScRadioButton2.Location = new System.Drawing.Point(109, 3);
    this.autoScRadioButton2.Name = "autoScRadioButton2";
    this.autoScRadioButton2.Size = new System.Drawing.Size(100, 32);
    this.autoScRadioButton2.TabIndex = 2;
    this.autoScRadioButton2.TabStop = true;
    this.autoScRadioButton2.Text = "有効";
    this.autoScRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.autoScRadioButton2.UseVisualStyleBackColor = true;
    // 
    // label21
    // 
    this.label21.AutoSize = true;
    this.label21.Location = new System.Drawing.Point(6, 10);
    this.label21.Name = "label21";
    this.label21.Size = new System.Drawing.Size(119, 19);
    this.label21.TabIndex = 0;
    this.label21.Text = "自動スケール :";
    // 
    // algmanPanel
    // 
    this.algmanPanel.Controls.Add(this.algmanLayoutPanel);
    this.algmanPanel.Controls.Add(this.label20);
    this.algmanPanel.Location = new System.Drawing.Point(3, 156);
    this.algmanPanel.Name = "algmanPanel";
    this.algmanPanel.Size = new System.Drawing.Size(498, 40);
    this.algmanPanel.TabIndex = 1;
    this.algmanPanel.Visible = false;
    // 
    // algmanLayoutPanel
    // 
    this.algmanLayoutPanel.Controls.Add(this.algmanRadioButton1);
    this.algmanLayoutPanel.Controls.Add(this.algmanRadioButton2);
    this.algmanLayoutPanel.Location = new System.Drawing.Point(170, 1);
    this.algmanLayoutPanel.Name = "algmanLayoutPanel";
    this.algmanLayoutPanel.Size = new System.Drawing.Size(221, 36);
    this.algmanLayoutPanel.TabIndex = 2;
    // 
    // algmanRadioButton1
    // 
    this.algmanRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.algmanRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.algmanRadioButton1.Name = "algmanRadioButton1";
    this.algmanRadioButton1.Size = new System.Drawing.Size(100, 32);
    this.algmanRadioButton1.TabIndex = 1;
    this.algmanRadioButton1.TabStop = true;
    this.algmanRadioButton1.Text = "無効";
    this.algmanRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.algmanRadioButton1.UseVisualStyleBackColor = true;
    // 
    // algmanRadioButton2
    // 
    this.algmanRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.algmanRadioButton2.Location = new System.Drawing.Point(109, 3);
    this.algmanRadioButton2.Name = "algmanRadioButton2";
    this.algmanRadioButton2.Size = new System.Drawing.Size(100, 32);
    this.algmanRadioButton2.TabIndex = 2;
    this.algmanRadioButton2.TabStop = true;
    this.algmanRadioButton2.Text = "有効";
    this.algmanRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.algmanRadioButton2.UseVisualStyleBackColor = true;
    // 
    // label20
    // 
    this.label20.AutoSize = true;
    this.label20.Location = new System.Drawing.Point(6, 10);
    this.label20.Name = "label20";
    this.label20.Size = new System.Drawing.Size(138, 19);
    this.label20.TabIndex = 0;
    this.label20.Text = "手動アライメント :";
    // 
    // algtypePanel
    // 
    this.algtypePanel.Controls.Add(this.algtypeLayoutPanel);
    this.algtypePanel.Controls.Add(this.label19);
    this.algtypePanel.Location = new System.Drawing.Point(3, 20);
    this.algtypePanel.Name = "algtypePanel";
    this.algtypePanel.Size = new System.Drawing.Size(592, 40);
    this.algtypePanel.TabIndex = 0;
    // 
    // algtypeLayoutPanel
    // 
    this.algtypeLayoutPanel.Controls.Add(this.algtypeRadioButton1);
    this.algtypeLayoutPanel.Controls.Add(this.algtypeRadioButton2);
    this.algtypeLayoutPanel.Controls.Add(this.algtypeRadioButton3);
    this.algtypeLayoutPanel.Location = new System.Drawing.Point(170, 1);
    this.algtypeLayoutPanel.Name = "algtypeLayoutPanel";
    this.algtypeLayoutPanel.Size = new System.Drawing.Size(367, 36);
    this.algtypeLayoutPanel.TabIndex = 2;
    // 
    // algtypeRadioButton1
    // 
    this.algtypeRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
    this.algtypeRadioButton1.Location = new System.Drawing.Point(3, 3);
    this.algtypeRadioButton1.Name = "algtypeRadioButton1";
    this.algtypeRadioButton1.Size = new System.Drawing.Size(100, 32);
    this.algtypeRadioButton1.TabIndex = 1;
    this.algtypeRadioButton1.TabStop = true;
    this.algtypeRadioButton1.Text = "なし";
    this.algtypeRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.algtypeRadioButton1.UseVisualStyleBackColor = true;
    // 
    // algtypeRadioButton2
    // 
    this.algtypeRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
    this.algtypeRadioButton2.Location = new System.Drawing.Point(109, 3);
    this.algtypeRadioButton2.Name = "algtypeRadioButton2";
    this.algtypeRadioButton2.Size = new System.Drawing.Size(100, 32);
    this.algtypeRadioButton2.TabIndex = 2;
    this.algtypeRadioButton2.TabStop = true;
    this.algtypeRadioButton2.Text = "カメラ";
    this.algtypeRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.algtypeRadioButton2.UseVisualStyleBackColor = true;
    // 
    // algtypeRadioButton3
    // 
    this.algtypeRadioButton3.Appearance = System.Windows.Forms.Appearance.Button;
    this.algtypeRadioButton3.Location = new System.Drawing.Point(215, 3);
    this.algtypeRadioButton3.Name = "algtypeRadioButton3";
    this.algtypeRadioButton3.Size = new System.Drawing.Size(100, 32);
    this.algtypeRadioButton3.TabIndex = 3;
    this.algtypeRadioButton3.TabStop = true;
    this.algtypeRadioButton3.Text = "表裏マーク";
    this.algtypeRadioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.algtypeRadioButton3.UseVisualStyleBackColor = true;
    // 
    // label19
    // 
    this.label19.AutoSize = true;
    this.label19.Location = new System.Drawing.Point(6, 10);
    this.label19.Name = "label19";
    this.label19.Size = new System.Drawing.Size(141, 19);
    this.label19.TabIndex = 0;
    this.label19.Text = "アライメントタイプ :";
    // 
    // tabPage4
    // 
    this.tabPage4.Controls.Add(this.groupBox14);
    this.tabPage4.Controls.Add(this.groupBox13);
    this.tabPage4.Controls.Add(this.pitchErrorGroupBox);
    this.tabPage4.Controls.Add(this.limitGroupBox1);
    this.tabPage4.Location = new System.Drawing.Point(4, 29);
    this.tabPage4.Name = "tabPage4";
    this.tabPage4.Size = new System.Drawing.Size(829, 777);
    this.tabPage4.TabIndex = 3;
    this.tabPage4.Text = "制限値";
    this.tabPage4.UseVisualStyleBackColor = true;
    // 
    // groupBox14
    // 
    this.groupBox14.Controls.Add(this.label25);
    this.groupBox14.Controls.Add(this.thickMeasTextBox);
    this.groupBox14.Location = new System.Drawing.Point(637, 660);
    this.groupBox14.Name = "groupBox14";
    this.groupBox14.Size = new System.Drawing.Size(180, 104);
    this.groupBox14.TabIndex = 3;
    this.groupBox14.TabStop = false;
    this.groupBox14.Text = "基板厚計測許容";
    // 
    // label25
    // 
    this.label25.AutoSize = true;
    this.label25.Location = new System.Drawing.Point(109, 27);
    this.label25.Name = "label25";
    this.label25.Size = new System.Drawing.Size(33, 19);
    this.label25.TabIndex = 6;
    this.label25.Text = "um";
    // 
    // thickMeasTextBox
    // 
    this.thickMeasTextBox.BackColor = System.Drawing.SystemColors.Window;
    this.thickMeasTextBox.Location = new System.Drawing.Point(6, 24);
    this.thickMeasTextBox.MaxLength = 5;
    this.thickMeasTextBox.Name = "thickMeasTextBox";
    this.thickMeasTextBox.ReadOnly = true;
    this.thickMeasTextBox.Size = new System.Drawing.Size(97, 26);
    this.thickMeasTextBox.TabIndex = 5;
    this.thickMeasTextBox.Tag = "ThickMeas";
    this.thickMeasTextBox.DoubleClick += new System.EventHandler(this.thickMeasTextBox_DoubleClick);
    // 
    // groupBox13
    // 
    this.groupBox13.Controls.Add(this.scLimitGridView);
    this.groupBox13.Location = new System.Drawing.Point(5, 660);
    this.groupBox13.Name = "groupBox13";
    this.groupBox13.Size = new System.Drawing.Size(626, 104);
    this.groupBox13.TabIndex = 2;
    this.groupBox13.TabStop = false;
    this.groupBox13.Text = "スケールリミット";
    // 
    // scLimitGridView
    // 
    this.scLimitGridView.AllowUserToAddRows = false;
    this.scLimitGridView.AllowUserToDeleteRows = false;
    this.scLimitGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.scLimitGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17});
    this.scLimitGridView.Location = new System.Drawing.Point(6, 23);
    this.scLimitGridView.Name = "scLimitGridView";
    this.scLimitGridView.RowHeadersVisible = false;
    this.scLimitGridView.RowTemplate.Height = 21;
    this.scLimitGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
    this.scLimitGridView.Size = new System.Drawing.Size(609, 76);
    this.scLimitGridView.TabIndex = 1;
    this.scLimitGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.scLimitGridView_CellDoubleClick);
    // 
    // dataGridViewTextBoxColumn14
    // 
    this.dataGridViewTextBoxColumn14.HeaderText = "最小(X)";
    this.dataGridViewTextBoxColumn14.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
    this.dataGridViewTextBoxColumn14.ReadOnly = true;
    this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn14.Width = 150;
    // 
    // dataGridViewTextBoxColumn15
    // 
    this.dataGridViewTextBoxColumn15.HeaderText = "最大(X)";
    this.dataGridViewTextBoxColumn15.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
    this.dataGridViewTextBoxColumn15.ReadOnly = true;
    this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn15.Width = 150;
    // 
    // dataGridViewTextBoxColumn16
    // 
    this.dataGridViewTextBoxColumn16.HeaderText = "最小(Y)";
    this.dataGridViewTextBoxColumn16.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
    this.dataGridViewTextBoxColumn16.ReadOnly = true;
    this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn16.Width = 150;
    // 
    // dataGridViewTextBoxColumn17
    // 
    this.dataGridViewTextBoxColumn17.HeaderText = "最大(Y)";
    this.dataGridViewTextBoxColumn17.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
    this.dataGridViewTextBoxColumn17.ReadOnly = true;
    this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn17.Width = 150;
    // 
    // pitchErrorGroupBox
    // 
    this.pitchErrorGroupBox.Controls.Add(this.peGridView2);
    this.pitchErrorGroupBox.Controls.Add(this.peGridView);
    this.pitchErrorGroupBox.Location = new System.Drawing.Point(5, 249);
    this.pitchErrorGroupBox.Name = "pitchErrorGroupBox";
    this.pitchErrorGroupBox.Size = new System.Drawing.Size(801, 406);
    this.pitchErrorGroupBox.TabIndex = 1;
    this.pitchErrorGroupBox.TabStop = false;
    this.pitchErrorGroupBox.Text = "ピッチエラー許容値";
    // 
    // peGridView2
    // 
    this.peGridView2.AllowUserToAddRows = false;
    this.peGridView2.AllowUserToDeleteRows = false;
    this.peGridView2.AllowUserToResizeRows = false;
    this.peGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.peGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
    this.peGridView2.Location = new System.Drawing.Point(398, 25);
    this.peGridView2.Name = "peGridView2";
    this.peGridView2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.peGridView_CellDoubleClick);
    this.peGridView2.RowHeadersVisible = false;
    this.peGridView2.RowTemplate.Height = 21;
    this.peGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.peGridView2.Size = new System.Drawing.Size(385, 375);
    this.peGridView2.TabIndex = 2;
    // 
    // dataGridViewTextBoxColumn8
    // 
    dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle1;
    this.dataGridViewTextBoxColumn8.HeaderText = "Cols(X)";
    this.dataGridViewTextBoxColumn8.MaxInputLength = 8;
    this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
    this.dataGridViewTextBoxColumn8.ReadOnly = true;
    this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn8.Width = 80;
    // 
    // dataGridViewTextBoxColumn9
    // 
    this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
    dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle2;
    this.dataGridViewTextBoxColumn9.HeaderText = "Rows(Y)";
    this.dataGridViewTextBoxColumn9.MaxInputLength = 1;
    this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
    this.dataGridViewTextBoxColumn9.ReadOnly = true;
    this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn9.Width = 80;
    // 
    // dataGridViewTextBoxColumn10
    // 
    this.dataGridViewTextBoxColumn10.HeaderText = "最小(mm)";
    this.dataGridViewTextBoxColumn10.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
    this.dataGridViewTextBoxColumn10.ReadOnly = true;
    this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // 
    // dataGridViewTextBoxColumn11
    // 
    this.dataGridViewTextBoxColumn11.HeaderText = "最大(mm)";
    this.dataGridViewTextBoxColumn11.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
    this.dataGridViewTextBoxColumn11.ReadOnly = true;
    this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // 
    // peGridView
    // 
    this.peGridView.AllowUserToAddRows = false;
    this.peGridView.AllowUserToDeleteRows = false;
    this.peGridView.AllowUserToResizeRows = false;
    this.peGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.peGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7});
    this.peGridView.Location = new System.Drawing.Point(6, 25);
    this.peGridView.Name = "peGridView";
    this.peGridView.RowHeadersVisible = false;
    this.peGridView.RowTemplate.Height = 21;
    this.peGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.peGridView.Size = new System.Drawing.Size(385, 375);
    this.peGridView.TabIndex = 1;
    this.peGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.peGridView_CellDoubleClick);
    // 
    // dataGridViewTextBoxColumn5
    // 
    this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
    dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle3;
    this.dataGridViewTextBoxColumn5.HeaderText = "Cols(X)";
    this.dataGridViewTextBoxColumn5.MaxInputLength = 1;
    this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
    this.dataGridViewTextBoxColumn5.ReadOnly = true;
    this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn5.Width = 80;
    // 
    // dataGridViewTextBoxColumn4
    // 
    this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
    dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle4;
    this.dataGridViewTextBoxColumn4.HeaderText = "Rows(Y)";
    this.dataGridViewTextBoxColumn4.MaxInputLength = 1;
    this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
    this.dataGridViewTextBoxColumn4.ReadOnly = true;
    this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.dataGridViewTextBoxColumn4.Width = 80;
    // 
    // dataGridViewTextBoxColumn6
    // 
    this.dataGridViewTextBoxColumn6.HeaderText = "最小(mm)";
    this.dataGridViewTextBoxColumn6.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
    this.dataGridViewTextBoxColumn6.ReadOnly = true;
    this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // 
    // dataGridViewTextBoxColumn7
    // 
    this.dataGridViewTextBoxColumn7.HeaderText = "最大(mm)";
    this.dataGridViewTextBoxColumn7.MaxInputLength = 16;
    this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
    this.dataGridViewTextBoxColumn7.ReadOnly = true;
    this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // 
    // limitGroupBox1
    // 
    this.limitGroupBox1.Controls.Add(this.markLimitGridView);
    this.limitGroupBox1.Location = new System.Drawing.Point(2, 2);
    this.limitGroupBox1.Name = "limitGroupBox1";
    this.limitGroupBox1.Size = new System.Drawing.Size(722, 240);
    this.limitGroupBox1.TabIndex = 0;
    this.limitGroupBox1.TabStop = false;
    this.limitGroupBox1.Text = "制限値";
    // 
    // markLimitGridView
    // 
    this.markLimitGridView.AllowUserToAddRows = false;
    this.markLimitGridView.AllowUserToDeleteRows = false;
    this.markLimitGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.markLimitGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column8,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
    this.markLimitGridView.Location = new System.Drawing.Point(6, 26);
    this.markLimitGridView.Name = "markLimitGridView";
    this.markLimitGridView.RowHeadersVisible = false;
    this.markLimitGridView.RowTemplate.Height = 21;
    this.markLimitGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.markLimitGridView.Size = new System.Drawing.Size(710, 208);
    this.markLimitGridView.TabIndex = 0;
    this.markLimitGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.markLimitGridView_CellDoubleClick);
    // 
    // Column8
    // 
    this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
    dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    this.Column8.DefaultCellStyle = dataGridViewCellStyle5;
    this.Column8.HeaderText = "チャネル";
    this.Column8.MaxInputLength = 1;
    this.Column8.Name = "Column8";
    this.Column8.ReadOnly = true;
    this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column8.Width = 80;
    // 
    // Column4
    // 
    this.Column4.HeaderText = "マークスコア";
    this.Column4.MaxInputLength = 8;
    this.Column4.Name = "Column4";
    this.Column4.ReadOnly = true;
    this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // 
    // Column5
    // 
    this.Column5.HeaderText = "スケールリミット最小";
    this.Column5.MaxInputLength = 16;
    this.Column5.Name = "Column5";
    this.Column5.ReadOnly = true;
    this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column5.Width = 180;
    // 
    // Column6
    // 
    this.Column6.HeaderText = "スケールリミット最大";
    this.Column6.MaxInputLength = 16;
    this.Column6.Name = "Column6";
    this.Column6.ReadOnly = true;
    this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column6.Width = 180;
    // 
    // Column7
    // 
    this.Column7.HeaderText = "ポジション";
    this.Column7.MaxInputLength = 16;
    this.Column7.Name = "Column7";
    this.Column7.ReadOnly = true;
    this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    this.Column7.Width = 150;
    // 
    // tabPage5
    // 
    this.tabPage5.Controls.Add(this.groupBox8);
    this.tabPage5.Location = new System.Drawing.Point(4, 29);
    this.tabPage5.Name = "tabPage5";
    this.tabPage5.Size = new System.Drawing.Size(829, 777);
    this.tabPage5.TabIndex = 4;
    this.tabPage5.Text = "表裏合わせ";
    this.tabPage5.UseVisualStyleBackColor = true;
    // 
    // groupBox8
    // 
    this.groupBox8.Controls.Add(this.flowLayoutPanel3);
    this.groupBox8.Location = new System.Drawing.Point(2, 2);
    this.groupBox8.Name = "groupBox8";
    this.groupBox8.Size = new System.Drawing.Size(524, 158);
    this.groupBox8.TabIndex = 0;
    this.groupBox8.TabStop = false;
    this.groupBox8.Text = "表裏あわせマーキング補正";
    // 
    // flowLayoutPanel3
    // 
    this.flowLayoutPanel3.Controls.Add(this.ledMarkPanel1);
    this.flowLayoutPanel3.Controls.Add(this.posLedPwrPanel);
    this.flowLayoutPanel3.Controls.Add(this.posLedTimePanel);
    this.flowLayoutPanel3.Controls.Add(this.posLedAlgOffsPanel);
    this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 25);
    this.flowLayoutPanel3.Name = "flowLayoutPanel3";
    this.flowLayoutPanel3.Size = new System.Drawing.Size(485, 177);
    this.flowLayoutPanel3.TabIndex = 7;
    // 
    // ledMarkPanel1
    // 
    this.ledMarkPanel1.Controls.Add(this.uvMarkEditButton);
    this.ledMarkPanel1.Controls.Add(this.uvMarkFileTextBox);
    this.ledMarkPanel1.Controls.Add(this.posLedFileSelButton);
    this.ledMarkPanel1.Controls.Add(this.label31);
    this.ledMarkPanel1.Location = new System.Drawing.Point(3, 3);
    this.ledMarkPanel1.Name = "ledMarkPanel1";
    this.ledMarkPanel1.Size = new System.Drawing.Size(444, 36);
    this.ledMarkPanel1.TabIndex = 4;
    // 
    // uvMarkEditButton
    // 
    this.uvMarkEditButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uvMarkEditButton.BackgroundImage")));
    this.uvMarkEditButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.uvMarkEditButton.Location = new System.Drawing.Point(399, 2);
    this.uvMarkEditButton.Name = "uvMarkEditButton";
    this.uvMarkEditButton.Size = new System.Drawing.Size(40, 32);
    this.uvMarkEditButton.TabIndex = 5;
    this.uvMarkEditButton.Tag = "UvMark";
    this.uvMarkEditButton.UseVisualStyleBackColor = true;
    this.uvMarkEditButton.Click += new System.EventHandler(this.scaleFileEditButton_Click);
    // 
    // uvMarkFileTextBox
    // 
    this.uvMarkFileTextBox.Location = new System.Drawing.Point(158, 4);
    this.uvMarkFileTextBox.MaxLength = 64;
    this.uvMarkFileTextBox.Name = "uvMarkFileTextBox";
    this.uvMarkFileTextBox.Size = new System.Drawing.Size(188, 26);
    this.uvMarkFileTextBox.TabIndex = 4;
    this.uvMarkFileTextBox.Tag = "UvMark";
    // 
    // posLedFileSelButton
    // 
    this.posLedFileSelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("posLedFileSelButton.BackgroundImage")));
    this.posLedFileSelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
    this.posLedFileSelButton.Location = new System.Drawing.Point(352, 2);
    this.posLedFileSelButton.Name = "posLedFileSelButton";
    this.posLedFileSelButton.Size = new System.Drawing.Size(40, 32);
    this.posLedFileSelButton.TabIndex = 3;
    this.posLedFileSelButton.Tag = "UvMark";
    this.posLedFileSelButton.UseVisualStyleBackColor = true;
    this.posLedFileSelButton.Click += new System.EventHandler(this.openFileDialog_Click);
    // 
    // label31
    // 
    this.label31.AutoSize = true;
    this.label31.Location = new System.Drawing.Point(3, 8);
    this.label31.Name = "label31";
    this.label31.Size = new System.Drawing.Size(149, 19);
    this.label31.TabIndex = 1;
    this.label31.Text = "位置補正ファイル :";
    // 
    // posLedPwrPanel
    // 
    this.posLedPwrPanel.Controls.Add(this.label35);
    this.posLedPwrPanel.Controls.Add(this.posLedPwrUpDown);
    this.posLedPwrPanel.Controls.Add(this.label32);
    this.posLedPwrPanel.Location = new System.Drawing.Point(3, 45);
    this.posLedPwrPanel.Name = "posLedPwrPanel";
    this.posLedPwrPanel.Size = new System.Drawing.Size(444, 37);
    this.posLedPwrPanel.TabIndex = 5;
    // 
    // label35
    // 
    this.label35.AutoSize = true;
    this.label35.Location = new System.Drawing.Point(314, 9);
    this.label35.Name = "label35";
    this.label35.Size = new System.Drawing.Size(37, 19);
    this.label35.TabIndex = 2;
    this.label35.Text = "mW";
    // 
    // posLedPwrUpDown
    // 
    this.posLedPwrUpDown.Digits = 0;
    this.posLedPwrUpDown.Location = new System.Drawing.Point(158, 3);
    this.posLedPwrUpDown.Maximum = 100D;
    this.posLedPwrUpDown.Minimum = 0D;
    this.posLedPwrUpDown.Name = "posLedPwrUpDown";
    this.posLedPwrUpDown.Size = new System.Drawing.Size(939, 30);
    this.posLedPwrUpDown.Steps = 1D;
    this.posLedPwrUpDown.TabIndex = 1;
    this.posLedPwrUpDown.Value = 0D;
    // 
    // label32
    // 
    this.label32.AutoSize = true;
    this.label32.Location = new System.Drawing.Point(3, 9);
    this.label32.Name = "label32";
    this.label32.Size = new System.Drawing.Size(103, 19);
    this.label32.TabIndex = 0;
    this.label32.Text = "出力パワー :";
    // 
    // posLedTimePanel
    // 
    this.posLedTimePanel.Controls.Add(this.label36);
    this.posLedTimePanel.Controls.Add(this.posLedTimeUpDown);
    this.posLedTimePanel.Controls.Add(this.label33);
    this.posLedTimePanel.Location = new System.Drawing.Point(3, 88);
    this.posLedTimePanel.Name = "posLedTimePanel";
    this.posLedTimePanel.Size = new System.Drawing.Size(444, 39);
    this.posLedTimePanel.TabIndex = 5;
    // 
    // label36
    // 
    this.label36.AutoSize = true;
    this.label36.Location = new System.Drawing.Point(314, 9);
    this.label36.Name = "label36";
    this.label36.Size = new System.Drawing.Size(28, 19);
    this.label36.TabIndex = 2;
    this.label36.Text = "秒";
    // 
    // posLedTimeUpDown
    // 
    this.posLedTimeUpDown.Digits = 0;
    this.posLedTimeUpDown.Location = new System.Drawing.Point(158, 3);
    this.posLedTimeUpDown.Maximum = 100D;
    this.posLedTimeUpDown.Minimum = 0D;
    this.posLedTimeUpDown.Name = "posLedTimeUpDown";
    this.posLedTimeUpDown.Size = new System.Drawing.Size(939, 30);
    this.posLedTimeUpDown.Steps = 1D;
    this.posLedTimeUpDown.TabIndex = 1;
    this.posLedTimeUpDown.Value = 0D;
    // 
    // label33
    // 
    this.label33.AutoSize = true;
    this.label33.Location = new System.Drawing.Point(3, 8);
    this.label33.Name = "label33";
    this.label33.Size = new System.Drawing.Size(95, 19);
    this.label33.TabIndex = 0;
    this.label33.Text = "出力時間 :";
    // 
    // posLedAlgOffsPanel
    // 
    this.posLedAlgOffsPanel.Controls.Add(this.label37);
    this.posLedAlgOffsPanel.Controls.Add(this.ledAlgOffsYTextBox);
    this.posLedAlgOffsPanel.Controls.Add(this.ledAlgOffsXTextBox);
    this.posLedAlgOffsPanel.Controls.Add(this.label34);
    this.posLedAlgOffsPanel.Location = new System.Drawing.Point(3, 133);
    this.posLedAlgOffsPanel.Name = "posLedAlgOffsPanel";
    this.posLedAlgOffsPanel.Size = new System.Drawing.Size(444, 35);
    this.posLedAlgOffsPanel.TabIndex = 6;
    this.posLedAlgOffsPanel.Visible = false;
    // 
    // label37
    // 
    this.label37.AutoSize = true;
    this.label37.Location = new System.Drawing.Point(380, 8);
    this.label37.Name = "label37";
    this.label37.Size = new System.Drawing.Size(37, 19);
    this.label37.TabIndex = 3;
    this.label37.Text = "mm";
    // 
    // ledAlgOffsYTextBox
    // 
    this.ledAlgOffsYTextBox.Location = new System.Drawing.Point(272, 4);
    this.ledAlgOffsYTextBox.Name = "ledAlgOffsYTextBox";
    this.ledAlgOffsYTextBox.Size = new System.Drawing.Size(100, 26);
    this.ledAlgOffsYTextBox.TabIndex = 2;
    this.ledAlgOffsYTextBox.Tag = "ledAlgOffsY";
    this.ledAlgOffsYTextBox.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
    // 
    // ledAlgOffsXTextBox
    // 
    this.ledAlgOffsXTextBox.Location = new System.Drawing.Point(156, 4);
    this.ledAlgOffsXTextBox.Name = "ledAlgOffsXTextBox";
    this.ledAlgOffsXTextBox.Size = new System.Drawing.Size(100, 26);
    this.ledAlgOffsXTextBox.TabIndex = 1;
    this.ledAlgOffsXTextBox.Tag = "ledAlgOffsX";
    this.ledAlgOffsXTextBox.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
    // 
    // label34
    // 
    this.label34.AutoSize = true;
    this.label34.Location = new System.Drawing.Point(3, 8);
    this.label34.Name = "label34";
    this.label34.Size = new System.Drawing.Size(125, 19);
    this.label34.TabIndex = 0;
    this.label34.Text = "オフセット(X,Y) :";
    // 
    // AlignCfgEditor
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.AutoScroll = true;
    this.Controls.Add(this.tabControl1);
    this.Name = "AlignCfgEditor";
    this.Size = new System.Drawing.Size(837, 810);
    this.tabControl1.ResumeLayout(false);
    this.tabPage1.ResumeLayout(false);
    this.groupBox12.ResumeLayout(false);
    this.groupBox11.ResumeLayout(false);
    this.panel2.ResumeLayout(false);
    this.panel2.PerformLayout();
    this.groupBox10.ResumeLayout(false);
    this.groupBox10.PerformLayout();
    this.groupBox9.ResumeLayout(false);
    this.groupBox9.PerformLayout();
    this.groupBox2.ResumeLayout(false);
    this.groupBox2.PerformLayout();
    this.groupBox1.ResumeLayout(false);
    this.groupBox1.PerformLayout();
    this.groupBox4.ResumeLayout(false);
    this.groupBox4.PerformLayout();
    this.groupBox3.ResumeLayout(false);
    this.groupBox3.PerformLayout();
    this.tabPage2.ResumeLayout(false);
    this.camScaleGroupBox.ResumeLayout(false);
    this.fixScFilePanel.ResumeLayout(false);
    this.fixScFilePanel.PerformLayout();
    this.csFilePanel.ResumeLayout(false);
    this.csFilePanel.PerformLayout();
    this.groupBox5.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.alignCorrectGridView)).EndInit();
    this.mechaCorrectGroupBox.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mechaCorrectGridView)).EndInit();
    this.tabPage3.ResumeLayout(false);
    this.groupBox7.ResumeLayout(false);
    this.saveBmpPanel.ResumeLayout(false);
    this.saveBmpPanel.PerformLayout();
    this.saveBmpLayoutPanel.ResumeLayout(false);
    this.keepRectPanel.ResumeLayout(false);
    this.keepRectPanel.PerformLayout();
    this.flowLayoutPanel1.ResumeLayout(false);
    this.rvsChkPanel.ResumeLayout(false);
    this.rvsChkPanel.PerformLayout();
    this.rvsChkLayoutPanel.ResumeLayout(false);
    this.groupBox6.ResumeLayout(false);
    this.p3AlignPanel.ResumeLayout(false);
    this.p3AlignPanel.PerformLayout();
    this.flowLayoutPanel2.ResumeLayout(false);
    this.autoScPanel.ResumeLayout(false);
    this.autoScPanel.PerformLayout();
    this.autoScLayoutPanel.ResumeLayout(false);
    this.algmanPanel.ResumeLayout(false);
    this.algmanPanel.PerformLayout();
    this.algmanLayoutPanel.ResumeLayout(false);
    this.algtypePanel.ResumeLayout(false);
    this.algtypePanel.PerformLayout();
    this.algtypeLayoutPanel.ResumeLayout(false);
    this.tabPage4.ResumeLayout(false);
    this.groupBox14.ResumeLayout(false);
    this.groupBox14.PerformLayout();
    this.groupBox13.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.scLimitGridView)).EndInit();
    this.pitchErrorGroupBox.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.peGridView2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.peGridView)).EndInit();
    this.limitGroupBox1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.markLimitGridView)).EndInit();
    this.tabPage5.ResumeLayout(false);
    this.groupBox8.ResumeLayout(false);
    this.flowLayoutPanel3.ResumeLayout(false);
    this.ledMarkPanel1.ResumeLayout(false);
    this.ledMarkPanel1.PerformLayout();
    this.posLedPwrPanel.ResumeLayout(false);
    this.posLedPwrPanel.PerformLayout();
    this.posLedTimePanel.ResumeLayout(false);
    this.posLedTimePanel.PerformLayout();
    this.posLedAlgOffsPanel.ResumeLayout(false);
    this.posLedAlgOffsPanel.PerformLayout();
    this.ResumeLayout(false);
  }
 }
}
