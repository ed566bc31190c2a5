namespace Ixlazo.BizLogic.Design
{
    partial class BizLogicInfoSelectionForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControl = new System.Windows.Forms.TableLayoutPanel();
            this.btnClear = new System.Windows.Forms.Button();
            this.splitType = new System.Windows.Forms.SplitContainer();
            this.pnlType = new System.Windows.Forms.TableLayoutPanel();
            this.txtType = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.treeTypes = new Ixlazo.Design.Controls.TypeSelectionTreeView();
            this.splitConfigAndMethod = new System.Windows.Forms.SplitContainer();
            this.pnlConfigName = new System.Windows.Forms.TableLayoutPanel();
            this.txtConfigName = new System.Windows.Forms.TextBox();
            this.lblConfigName = new System.Windows.Forms.Label();
            this.lstConfigNames = new System.Windows.Forms.ListBox();
            this.pnlMethod = new System.Windows.Forms.TableLayoutPanel();
            this.txtMethod = new System.Windows.Forms.TextBox();
            this.lblMethod = new System.Windows.Forms.Label();
            this.lstMethods = new System.Windows.Forms.ListBox();
            this.pnlExecutorName = new System.Windows.Forms.TableLayoutPanel();
            this.lblExecutorName = new System.Windows.Forms.Label();
            this.cmbExecutorName = new System.Windows.Forms.ComboBox();
            this.pnlMain.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.splitType.Panel1.SuspendLayout();
            this.splitType.Panel2.SuspendLayout();
            this.splitType.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.splitConfigAndMethod.Panel1.SuspendLayout();
            this.splitConfigAndMethod.Panel2.SuspendLayout();
            this.splitConfigAndMethod.SuspendLayout();
            this.pnlConfigName.SuspendLayout();
            this.pnlMethod.SuspendLayout();
            this.pnlExecutorName.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(549, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(469, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.ColumnCount = 1;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.pnlControl, 0, 2);
            this.pnlMain.Controls.Add(this.splitType, 0, 1);
            this.pnlMain.Controls.Add(this.pnlExecutorName, 0, 0);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 3;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.pnlMain.Size = new System.Drawing.Size(632, 453);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlControl
            // 
            this.pnlControl.ColumnCount = 4;
            this.pnlControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pnlControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pnlControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pnlControl.Controls.Add(this.btnCancel, 3, 0);
            this.pnlControl.Controls.Add(this.btnOK, 2, 0);
            this.pnlControl.Controls.Add(this.btnClear, 0, 0);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Location = new System.Drawing.Point(3, 416);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.RowCount = 1;
            this.pnlControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlControl.Size = new System.Drawing.Size(626, 34);
            this.pnlControl.TabIndex = 3;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(3, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // splitType
            // 
            this.splitType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitType.Location = new System.Drawing.Point(3, 33);
            this.splitType.Name = "splitType";
            // 
            // splitType.Panel1
            // 
            this.splitType.Panel1.Controls.Add(this.pnlType);
            // 
            // splitType.Panel2
            // 
            this.splitType.Panel2.Controls.Add(this.splitConfigAndMethod);
            this.splitType.Size = new System.Drawing.Size(626, 377);
            this.splitType.SplitterDistance = 179;
            this.splitType.TabIndex = 4;
            // 
            // pnlType
            // 
            this.pnlType.ColumnCount = 1;
            this.pnlType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlType.Controls.Add(this.txtType, 0, 1);
            this.pnlType.Controls.Add(this.lblType, 0, 0);
            this.pnlType.Controls.Add(this.treeTypes, 0, 2);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlType.Location = new System.Drawing.Point(0, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.RowCount = 3;
            this.pnlType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlType.Size = new System.Drawing.Size(179, 377);
            this.pnlType.TabIndex = 1;
            // 
            // txtType
            // 
            this.txtType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtType.Location = new System.Drawing.Point(3, 23);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(173, 19);
            this.txtType.TabIndex = 0;
            this.txtType.TextChanged += new System.EventHandler(this.txtType_TextChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(3, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(101, 12);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "ビジネスロジッククラス";
            // 
            // treeTypes
            // 
            this.treeTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTypes.HideSelection = false;
            this.treeTypes.Location = new System.Drawing.Point(3, 53);
            this.treeTypes.Name = "treeTypes";
            this.treeTypes.Size = new System.Drawing.Size(173, 321);
            this.treeTypes.TabIndex = 2;
            this.treeTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTypes_AfterSelect);
            // 
            // splitConfigAndMethod
            // 
            this.splitConfigAndMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitConfigAndMethod.Location = new System.Drawing.Point(0, 0);
            this.splitConfigAndMethod.Name = "splitConfigAndMethod";
            // 
            // splitConfigAndMethod.Panel1
            // 
            this.splitConfigAndMethod.Panel1.Controls.Add(this.pnlConfigName);
            // 
            // splitConfigAndMethod.Panel2
            // 
            this.splitConfigAndMethod.Panel2.Controls.Add(this.pnlMethod);
            this.splitConfigAndMethod.Size = new System.Drawing.Size(443, 377);
            this.splitConfigAndMethod.SplitterDistance = 219;
            this.splitConfigAndMethod.TabIndex = 0;
            // 
            // pnlConfigName
            // 
            this.pnlConfigName.ColumnCount = 1;
            this.pnlConfigName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlConfigName.Controls.Add(this.txtConfigName, 0, 1);
            this.pnlConfigName.Controls.Add(this.lblConfigName, 0, 0);
            this.pnlConfigName.Controls.Add(this.lstConfigNames, 0, 2);
            this.pnlConfigName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfigName.Location = new System.Drawing.Point(0, 0);
            this.pnlConfigName.Name = "pnlConfigName";
            this.pnlConfigName.RowCount = 3;
            this.pnlConfigName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlConfigName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlConfigName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlConfigName.Size = new System.Drawing.Size(219, 377);
            this.pnlConfigName.TabIndex = 0;
            // 
            // txtConfigName
            // 
            this.txtConfigName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConfigName.Location = new System.Drawing.Point(3, 23);
            this.txtConfigName.Name = "txtConfigName";
            this.txtConfigName.Size = new System.Drawing.Size(213, 19);
            this.txtConfigName.TabIndex = 0;
            this.txtConfigName.TextChanged += new System.EventHandler(this.txtConfigName_TextChanged);
            // 
            // lblConfigName
            // 
            this.lblConfigName.AutoSize = true;
            this.lblConfigName.Location = new System.Drawing.Point(3, 0);
            this.lblConfigName.Name = "lblConfigName";
            this.lblConfigName.Size = new System.Drawing.Size(41, 12);
            this.lblConfigName.TabIndex = 1;
            this.lblConfigName.Text = "定義名";
            // 
            // lstConfigNames
            // 
            this.lstConfigNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstConfigNames.FormattingEnabled = true;
            this.lstConfigNames.ItemHeight = 12;
            this.lstConfigNames.Location = new System.Drawing.Point(3, 53);
            this.lstConfigNames.Name = "lstConfigNames";
            this.lstConfigNames.Size = new System.Drawing.Size(213, 316);
            this.lstConfigNames.TabIndex = 2;
            this.lstConfigNames.SelectedIndexChanged += new System.EventHandler(this.lstConfigNames_SelectedIndexChanged);
            // 
            // pnlMethod
            // 
            this.pnlMethod.ColumnCount = 1;
            this.pnlMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMethod.Controls.Add(this.txtMethod, 0, 1);
            this.pnlMethod.Controls.Add(this.lblMethod, 0, 0);
            this.pnlMethod.Controls.Add(this.lstMethods, 0, 2);
            this.pnlMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMethod.Location = new System.Drawing.Point(0, 0);
            this.pnlMethod.Name = "pnlMethod";
            this.pnlMethod.RowCount = 3;
            this.pnlMethod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlMethod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMethod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMethod.Size = new System.Drawing.Size(220, 377);
            this.pnlMethod.TabIndex = 1;
            // 
            // txtMethod
            // 
            this.txtMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMethod.Location = new System.Drawing.Point(3, 23);
            this.txtMethod.Name = "txtMethod";
            this.txtMethod.Size = new System.Drawing.Size(214, 19);
            this.txtMethod.TabIndex = 0;
            this.txtMethod.TextChanged += new System.EventHandler(this.txtMethod_TextChanged);
            // 
            // lblMethod
            // 
            this.lblMethod.AutoSize = true;
            this.lblMethod.Location = new System.Drawing.Point(3, 0);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(50, 12);
            this.lblMethod.TabIndex = 1;
            this.lblMethod.Text = "メソッド名";
            // 
            // lstMethods
            // 
            this.lstMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMethods.FormattingEnabled = true;
            this.lstMethods.ItemHeight = 12;
            this.lstMethods.Location = new System.Drawing.Point(3, 53);
            this.lstMethods.Name = "lstMethods";
            this.lstMethods.Size = new System.Drawing.Size(214, 316);
            this.lstMethods.TabIndex = 2;
            this.lstMethods.SelectedIndexChanged += new System.EventHandler(this.lstMethods_SelectedIndexChanged);
            // 
            // pnlExecutorName
            // 
            this.pnlExecutorName.ColumnCount = 2;
            this.pnlExecutorName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlExecutorName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlExecutorName.Controls.Add(this.lblExecutorName, 0, 0);
            this.pnlExecutorName.Controls.Add(this.cmbExecutorName, 1, 0);
            this.pnlExecutorName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExecutorName.Location = new System.Drawing.Point(3, 3);
            this.pnlExecutorName.Name = "pnlExecutorName";
            this.pnlExecutorName.RowCount = 1;
            this.pnlExecutorName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlExecutorName.Size = new System.Drawing.Size(626, 24);
            this.pnlExecutorName.TabIndex = 5;
            // 
            // lblExecutorName
            // 
            this.lblExecutorName.AutoSize = true;
            this.lblExecutorName.Location = new System.Drawing.Point(3, 0);
            this.lblExecutorName.Name = "lblExecutorName";
            this.lblExecutorName.Size = new System.Drawing.Size(100, 12);
            this.lblExecutorName.TabIndex = 0;
            this.lblExecutorName.Text = "ビジネスロジック種別";
            // 
            // cmbExecutorName
            // 
            this.cmbExecutorName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbExecutorName.FormattingEnabled = true;
            this.cmbExecutorName.Location = new System.Drawing.Point(123, 3);
            this.cmbExecutorName.Name = "cmbExecutorName";
            this.cmbExecutorName.Size = new System.Drawing.Size(500, 20);
            this.cmbExecutorName.TabIndex = 1;
            this.cmbExecutorName.SelectedIndexChanged += new System.EventHandler(this.cmbExecutorName_SelectedIndexChanged);
            // 
            // BizLogicInfoSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BizLogicInfoSelectionForm";
            this.Text = "ビジネスロジック情報設定画面";
            this.Load += new System.EventHandler(this.BizLogicInfoSelectionForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.splitType.Panel1.ResumeLayout(false);
            this.splitType.Panel2.ResumeLayout(false);
            this.splitType.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.splitConfigAndMethod.Panel1.ResumeLayout(false);
            this.splitConfigAndMethod.Panel2.ResumeLayout(false);
            this.splitConfigAndMethod.ResumeLayout(false);
            this.pnlConfigName.ResumeLayout(false);
            this.pnlConfigName.PerformLayout();
            this.pnlMethod.ResumeLayout(false);
            this.pnlMethod.PerformLayout();
            this.pnlExecutorName.ResumeLayout(false);
            this.pnlExecutorName.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel pnlConfigName;
        private System.Windows.Forms.TextBox txtConfigName;
        private System.Windows.Forms.Label lblConfigName;
        private System.Windows.Forms.ListBox lstConfigNames;
        private System.Windows.Forms.TableLayoutPanel pnlType;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TableLayoutPanel pnlMethod;
        private System.Windows.Forms.TextBox txtMethod;
        private System.Windows.Forms.Label lblMethod;
        private System.Windows.Forms.ListBox lstMethods;
        private Ixlazo.Design.Controls.TypeSelectionTreeView treeTypes;
        private System.Windows.Forms.TableLayoutPanel pnlControl;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.SplitContainer splitType;
        private System.Windows.Forms.SplitContainer splitConfigAndMethod;
        private System.Windows.Forms.TableLayoutPanel pnlExecutorName;
        private System.Windows.Forms.Label lblExecutorName;
        private System.Windows.Forms.ComboBox cmbExecutorName;
    }
}
