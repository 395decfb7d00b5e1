namespace Oblelor.VisionControls
{
    /// <summary>
    /// 手動プリアライメント機構のビジョンのマーク編集コントロール
    /// </summary>
    public partial class PreAlignMarkEdit : System.Windows.Forms.UserControl
    {
        #region イベント処理

        private void editButton_Click(object sender, System.EventArgs e)
        {
            int no;
            if (sender.Equals(this.bottomEditbutton))
                no = 0;
            else
                no = 1;

            // マークエディタのシェイプ選択を設定
            if (this.Side == "LEFT")
            {
                if(no == 0)
                    this.markEdit.SelectedShape = MarkDisplayForm.ShapeType.CornerCaliperBottomLeft;
                else
                    this.markEdit.SelectedShape = MarkDisplayForm.ShapeType.CornerCaliperTopLeft;
            }
            else
            {
                if (no == 0)
                    this.markEdit.SelectedShape = MarkDisplayForm.ShapeType.CornerCaliperBottomRight;
                else
                    this.markEdit.SelectedShape = MarkDisplayForm.ShapeType.CornerCaliperTopRight;
            }

            // マークエディタに画像を設定
            if (this.display[no].Image != null)
                this.markEdit.Image = this.display[no].Image;
            
            // マークエディタにマーク設定値、認識結果、取込み時間、認識時間を設定、表示
            this.markEdit.Text = "Mark Editor(No = " + no + ")";
            this.markEdit.RowNo = no;
            this.markEdit.ColumnNo = 0;
            this.markEdit.SetResults(this.display[no].Shapes, this.display[no].Results);
            this.markEdit.CaptureTime = this.display[no].CaptureTime;
            this.markEdit.SearchTime = this.display[no].SearchTime;
            if (this.markEdit.Visible == false)
                this.markEdit.Show();
            else
                this.markEdit.BringToFront();      
        }

        private void MarkEdit_Closing(object sender, System.EventArgs e)
        {
            if (this.markEdit.Updated == false)
                return;

            int no = this.markEdit.RowNo;
            this.display[no].ClearResults();
            this.display[no].Results = this.markEdit.AllResults;
            this.display[no].Shapes = this.markEdit.AllShapes;
            this.display[no].DisplayResultsWithFit();
        }

        public void ChangeDsiplayParam(bool service)
        {
            if(service)
            {
                for(int i = 0; i < 2; i++)
                {
                    this.edgeSelect[i].Visible = true;
                    this.edgeGroup[i].Visible = true;
                    this.multiShapeSelect[i].Visible = true;
                    this.multiShapeGroup[i].Visible = true;
                }
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    this.edgeSelect[i].Visible = false;
                    this.edgeGroup[i].Visible = false;
                    this.multiShapeSelect[i].Visible = false;
                    this.multiShapeGroup[i].Visible = false;
                }
            }
        }

        /// 使用されているリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
