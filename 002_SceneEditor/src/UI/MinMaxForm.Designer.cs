namespace SceneEditor.UI
{
    partial class MinMaxForm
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
            this.lblMin = new System.Windows.Forms.Label();
            this.tbMin = new System.Windows.Forms.NumericUpDown();
            this.lblMax = new System.Windows.Forms.Label();
            this.tbMax = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tbMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMax)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(12, 14);
            this.lblMin.Name = "lblMin";
            this.lblMin.TabIndex = 0;
            this.lblMin.Text = "Min:";
            // 
            // tbMin
            // 
            this.tbMin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.tbMin.Location = new System.Drawing.Point(57, 12);
            this.tbMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.tbMin.Name = "tbMin";
            this.tbMin.Size = new System.Drawing.Size(150, 20);
            this.tbMin.TabIndex = 1;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(12, 42);
            this.lblMax.Name = "lblMax";
            this.lblMax.TabIndex = 2;
            this.lblMax.Text = "Max:";
            // 
            // tbMax
            // 
            this.tbMax.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.tbMax.Location = new System.Drawing.Point(57, 40);
            this.tbMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.tbMax.Name = "tbMax";
            this.tbMax.Size = new System.Drawing.Size(150, 20);
            this.tbMax.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(51, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(132, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // MinMaxForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(219, 109);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.tbMin);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.tbMax);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MinMaxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Random Scale";
            ((System.ComponentModel.ISupportInitialize)(this.tbMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMin;
        public System.Windows.Forms.NumericUpDown tbMin;
        private System.Windows.Forms.Label lblMax;
        public System.Windows.Forms.NumericUpDown tbMax;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
