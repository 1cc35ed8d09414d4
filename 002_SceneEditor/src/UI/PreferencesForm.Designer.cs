namespace SceneEditor.UI
{
    partial class PreferencesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbShowGrid = new System.Windows.Forms.CheckBox();
            this.lblLineCount = new System.Windows.Forms.Label();
            this.tbLineCount = new System.Windows.Forms.NumericUpDown();
            this.lblSpacing = new System.Windows.Forms.Label();
            this.tbSpacing = new System.Windows.Forms.NumericUpDown();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnColor = new ColorButton();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.tbSpeed = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tbLineCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // cbShowGrid
            // 
            this.cbShowGrid.AutoSize = true;
            this.cbShowGrid.Location = new System.Drawing.Point(12, 12);
            this.cbShowGrid.Name = "cbShowGrid";
            this.cbShowGrid.TabIndex = 0;
            this.cbShowGrid.Text = "Show Grid";
            // 
            // lblLineCount
            // 
            this.lblLineCount.AutoSize = true;
            this.lblLineCount.Location = new System.Drawing.Point(12, 42);
            this.lblLineCount.Name = "lblLineCount";
            this.lblLineCount.TabIndex = 1;
            this.lblLineCount.Text = "Grid Lines:";
            // 
            // tbLineCount
            // 
            this.tbLineCount.Location = new System.Drawing.Point(110, 40);
            this.tbLineCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.tbLineCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbLineCount.Name = "tbLineCount";
            this.tbLineCount.Size = new System.Drawing.Size(100, 20);
            this.tbLineCount.TabIndex = 2;
            this.tbLineCount.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblSpacing
            // 
            this.lblSpacing.AutoSize = true;
            this.lblSpacing.Location = new System.Drawing.Point(12, 70);
            this.lblSpacing.Name = "lblSpacing";
            this.lblSpacing.TabIndex = 3;
            this.lblSpacing.Text = "Grid Spacing:";
            // 
            // tbSpacing
            // 
            this.tbSpacing.Location = new System.Drawing.Point(110, 68);
            this.tbSpacing.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.tbSpacing.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbSpacing.Name = "tbSpacing";
            this.tbSpacing.Size = new System.Drawing.Size(100, 20);
            this.tbSpacing.TabIndex = 4;
            this.tbSpacing.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 98);
            this.lblColor.Name = "lblColor";
            this.lblColor.TabIndex = 5;
            this.lblColor.Text = "Grid Colour:";
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(110, 94);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(100, 23);
            this.btnColor.TabIndex = 6;
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(12, 128);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.TabIndex = 7;
            this.lblSpeed.Text = "Camera Speed:";
            // 
            // tbSpeed
            // 
            this.tbSpeed.DecimalPlaces = 2;
            this.tbSpeed.Location = new System.Drawing.Point(110, 126);
            this.tbSpeed.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.tbSpeed.Name = "tbSpeed";
            this.tbSpeed.Size = new System.Drawing.Size(100, 20);
            this.tbSpeed.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(54, 162);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(135, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(222, 197);
            this.Controls.Add(this.cbShowGrid);
            this.Controls.Add(this.lblLineCount);
            this.Controls.Add(this.tbLineCount);
            this.Controls.Add(this.lblSpacing);
            this.Controls.Add(this.tbSpacing);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.tbSpeed);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.tbLineCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox cbShowGrid;
        private System.Windows.Forms.Label lblLineCount;
        public System.Windows.Forms.NumericUpDown tbLineCount;
        private System.Windows.Forms.Label lblSpacing;
        public System.Windows.Forms.NumericUpDown tbSpacing;
        private System.Windows.Forms.Label lblColor;
        public ColorButton btnColor;
        private System.Windows.Forms.Label lblSpeed;
        public System.Windows.Forms.NumericUpDown tbSpeed;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
