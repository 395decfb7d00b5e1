/*
 * Hosts a PlotConfigEditor in a dialog that loads, edits and saves one plot config file through
 * the base form's Open, Save, Save As and New events. SetInfo reads a file into the shared cfg
 * object and hands it to the editor, which refreshes its controls from it. Saving runs the path in
 * reverse: RecipeBackup is called on the target, then GetPanelValue pulls the control values into
 * the editor's config, then Save writes it. FileName holds the current target, and a single space
 * in it marks a new, unnamed file. ShowDialog stores the row and column indices and loads the file
 * before showing the form, then saves application settings after it closes.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Oblelor.McLibs;
using Oblelor.McLibs.Values;
using Oblelor.RecipeEditorWinLib.Properties;
using Oblelor.RecipeFile;
using Oblelor.ControlTools;

namespace Oblelor.RecipeEditorWinLib
{
	public class PlotCfgEditorForm : EditorBaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private PlotConfigEditor cfgEditor;

		OblelorPlotCfgFile cfg = null;
		string filter = "*.cfg|*.cfg|*.*|*.*"; 
		string defExt = "*.cfg";


		public PlotCfgEditorForm()
		{
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			Text = "描画補正レシピ編集";
			cfg = new OblelorPlotCfgFile();

			OnOpenClick += new EventHandler(PlotCfgEditorForm_OnOpenClick);
			OnSaveClick += new EventHandler(PlotCfgEditorForm_OnSaveClick);
			OnSaveAsClick += new EventHandler(PlotCfgEditorForm_OnSaveAsClick);
			OnNewClick += new EventHandler(PlotCfgEditorForm_OnNewClick);
		}

		public DialogResult ShowDialog(string fname, int row, int col)
		{
			rowIndex = row;
			colIndex = col;
			// SetInfo runs before the form is shown, so a failed read shows an error and opens the
			// dialog on an empty config instead of aborting it.
			SetInfo(fname);
			DialogResult ret = base.ShowDialog();
			Settings.Default.Save();
			return ret;
		}

		private void NewFile()
		{
			cfg = new OblelorPlotCfgFile();
			cfgEditor.Config = cfg;
			cfgEditor.RefreshPanel();
			// The single-space name trims to empty, so the Save handler rejects it and the user
			// must go through Save As.
			FileName = " ";
		}
		private void PlotCfgEditorForm_OnNewClick(object sender, EventArgs e)
		{
			NewFile();
		}

		private void PlotCfgEditorForm_OnSaveAsClick(object sender, EventArgs e)
		{
			CreateOpenFileDialog();
			saveFileDialog.InitialDirectory = rcpPath;
			saveFileDialog.FileName = "";
			saveFileDialog.Title = MsgNoToString.ToMsg(dimMsg,33320,"ファイル保存");
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.SaveMode = true;
			saveFileDialog.Filter = filter;
			saveFileDialog.DefaultExt = defExt;

			if(saveFileDialog.ShowDialog()  == DialogResult.OK)
			{
				cfg = cfgEditor.Config;
				string savFileName = saveFileDialog.FileName;
					
				//Backupファイル作成
				try
				{
					// Backup, panel read and write run in this order inside one try, so a failure
					// at any step is shown as an error and FileName keeps its previous value.
					RecipeBackup(savFileName);
					cfgEditor.GetPanelValue();
					cfg = cfgEditor.Config;
					cfg.Save(savFileName);
					//データを次回用に控えておく
					FileName = savFileName;
					ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") +
						Environment.NewLine + FileName);
				}
				catch(Exception exc)
				{
					DisposeOpenFileDialog();
					ShowError(exc.Message);
				}
			}
			DisposeOpenFileDialog();
		}

		private void PlotCfgEditorForm_OnSaveClick(object sender, EventArgs e)
		{
			// A new file's name of " " trims to an empty string and fails the first test.
			if(this.FileName.Trim().Length <=0 || this.FileName.Trim() == " ")
			{
				ShowError(MsgNoToString.ToMsg(alarmMsg,32068,"ファイル名を指定ください。"));
			}
			else
			{
				string str = MsgNoToString.ToMsg(dimMsg, 33253, "ファイルを保存しますか ?") + Environment.NewLine 
					+ FileName;
				// Nothing is written unless the confirmation returns OK; the same backup, panel
				// read and save order then follows.
				if(ShowQuest(str) == DialogResult.OK)
				{
					// Backup File 作成
					try
					{
						RecipeBackup(FileName);
						//PanelからConfigを取得
						cfgEditor.GetPanelValue();
						cfg = cfgEditor.Config;
						//ファイル保存
						cfg.Save(FileName);

						ShowInfo(MsgNoToString.ToMsg(dimMsg, 33419, "ファイルを保存しました。") +
							Environment.NewLine + FileName);
					}
					catch(Exception exc)
					{
						ShowError(exc.Message);
					}
				}
			}
		}

		private void PlotCfgEditorForm_OnOpenClick(object sender, EventArgs e)
		{
			CreateOpenFileDialog();
			openFileDialog.InitialDirectory = rcpPath;
			openFileDialog.FileName = "";
			openFileDialog.Title = MsgNoToString.ToMsg(dimMsg,33321,"ファイル選択");
			openFileDialog.OverwritePrompt = false;
			openFileDialog.SaveMode = false;
			openFileDialog.Filter = filter;
			openFileDialog.DefaultExt = defExt;

			// On Cancel, the current config and file name stay as they were.
			if(openFileDialog.ShowDialog()  == DialogResult.OK)
				SetInfo(openFileDialog.FileName);
			
			DisposeOpenFileDialog();
		}

		public void SetInfo(string fname)
		{
			// rcpPath is set before the read and the editor's RecipePath setter can throw, so on
			// any failure the directory stays changed while NewFile replaces the config with
			// defaults.
			try
			{
				//path
				rcpPath = Path.GetDirectoryName(fname);

				//Cfgファイルを読み込みセット
				cfg.Read(fname); //Ini Fileから設定値を取得
				FileName = fname;
				cfgEditor.RecipePath = rcpPath;
				cfgEditor.Config = cfg;
				cfgEditor.RefreshPanel();
			}
			catch(Exception exc)
			{
				ShowError(exc.Message);
				NewFile();
			}
		}
		public override void ChangeLabel()
		{
			base.ChangeLabel();

			// The current title is passed as the third argument, so it is kept when message 33319
			// yields it.
			this.Text = MsgNoToString.ToMsg(dimMsg,33319,this.Text);
			cfgEditor.AlarmMessage = alarmMsg;
			cfgEditor.Message = dimMsg;
			cfgEditor.ChangeLabel();
		}


		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Oblelor.RecipeFile.OblelorPlotCfgFile oblelorPlotCfgFile1 = new Oblelor.RecipeFile.OblelorPlotCfgFile();
			this.cfgEditor = new Oblelor.RecipeEditorWinLib.PlotConfigEditor();
			this.SuspendLayout();
			// 
			// cfgEditor
			// 
			this.cfgEditor.Config = oblelorPlotCfgFile1;
			this.cfgEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cfgEditor.Location = new System.Drawing.Point(0, 74);
			this.cfgEditor.Margin = new System.Windows.Forms.Padding(5);
			this.cfgEditor.Name = "cfgEditor";
			this.cfgEditor.Size = new System.Drawing.Size(643, 442);
			this.cfgEditor.TabIndex = 3;
			// 
			// PlotCfgEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.ClientSize = new System.Drawing.Size(643, 516);
			this.Controls.Add(this.cfgEditor);
			this.Location = new System.Drawing.Point(10, 10);
			this.Margin = new System.Windows.Forms.Padding(8);
			this.Name = "PlotCfgEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.SetChildIndex(this.cfgEditor, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
