namespace HybridFoamaticUserInterface
{
    partial class WashProgramcfg
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WashProgramcfg));
            this.ProgramNameLabel = new System.Windows.Forms.Label();
            this.ProgramItemListview = new System.Windows.Forms.ListView();
            this.txtProgramName = new System.Windows.Forms.TextBox();
            this.AddWashStepButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.IOConfigButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProgramTime = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.lblMinimize = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProgramNameLabel
            // 
            this.ProgramNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgramNameLabel.Location = new System.Drawing.Point(0, 70);
            this.ProgramNameLabel.Name = "ProgramNameLabel";
            this.ProgramNameLabel.Size = new System.Drawing.Size(628, 25);
            this.ProgramNameLabel.TabIndex = 15;
            this.ProgramNameLabel.Text = "Hybrid Foamatic Service Tool";
            this.ProgramNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgramNameLabel.Visible = false;
            // 
            // ProgramItemListview
            // 
            this.ProgramItemListview.AllowDrop = true;
            this.ProgramItemListview.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ProgramItemListview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ProgramItemListview.FullRowSelect = true;
            this.ProgramItemListview.Location = new System.Drawing.Point(12, 130);
            this.ProgramItemListview.MultiSelect = false;
            this.ProgramItemListview.Name = "ProgramItemListview";
            this.ProgramItemListview.Size = new System.Drawing.Size(794, 340);
            this.ProgramItemListview.TabIndex = 16;
            this.ProgramItemListview.UseCompatibleStateImageBehavior = false;
            this.ProgramItemListview.View = System.Windows.Forms.View.Details;
            this.ProgramItemListview.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListView_DragDrop);
            this.ProgramItemListview.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListView_DragEnter);
            this.ProgramItemListview.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstView_KeyDown);
            this.ProgramItemListview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseMove);
            this.ProgramItemListview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseUp);
            // 
            // txtProgramName
            // 
            this.txtProgramName.BackColor = System.Drawing.Color.LightSeaGreen;
            this.txtProgramName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProgramName.Location = new System.Drawing.Point(196, 98);
            this.txtProgramName.MaxLength = 17;
            this.txtProgramName.Name = "txtProgramName";
            this.txtProgramName.Size = new System.Drawing.Size(210, 26);
            this.txtProgramName.TabIndex = 18;
            this.txtProgramName.Text = "Program 1";
            this.txtProgramName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtProgramName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProgramName_KeyPress);
            // 
            // AddWashStepButton
            // 
            this.AddWashStepButton.Location = new System.Drawing.Point(602, 93);
            this.AddWashStepButton.Name = "AddWashStepButton";
            this.AddWashStepButton.Size = new System.Drawing.Size(83, 38);
            this.AddWashStepButton.TabIndex = 21;
            this.AddWashStepButton.Text = "Add wash step";
            this.AddWashStepButton.UseVisualStyleBackColor = true;
            this.AddWashStepButton.Visible = false;
            this.AddWashStepButton.Click += new System.EventHandler(this.AddWashStepButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 10;
            // 
            // IOConfigButton
            // 
            this.IOConfigButton.Location = new System.Drawing.Point(691, 93);
            this.IOConfigButton.Name = "IOConfigButton";
            this.IOConfigButton.Size = new System.Drawing.Size(83, 38);
            this.IOConfigButton.TabIndex = 23;
            this.IOConfigButton.Text = "IO setup";
            this.IOConfigButton.UseVisualStyleBackColor = true;
            this.IOConfigButton.Visible = false;
            this.IOConfigButton.Click += new System.EventHandler(this.IOConfigButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(628, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // contextMenu
            // 
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(118, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItem1.Text = "Edit";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.EditStep_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItem2.Text = "Remove";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // lblProgramTime
            // 
            this.lblProgramTime.AutoSize = true;
            this.lblProgramTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblProgramTime.Location = new System.Drawing.Point(12, 490);
            this.lblProgramTime.Name = "lblProgramTime";
            this.lblProgramTime.Size = new System.Drawing.Size(102, 13);
            this.lblProgramTime.TabIndex = 24;
            this.lblProgramTime.Text = "Washprogram Time:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTime.Location = new System.Drawing.Point(120, 490);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(35, 13);
            this.lblTime.TabIndex = 25;
            this.lblTime.Text = "label2";
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(946, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 26;
            this.ExitLabel.Text = "×";
            // 
            // lblMinimize
            // 
            this.lblMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinimize.AutoSize = true;
            this.lblMinimize.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMinimize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimize.ForeColor = System.Drawing.Color.White;
            this.lblMinimize.Location = new System.Drawing.Point(931, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 82;
            this.lblMinimize.Text = "_";
            // 
            // WashProgramcfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 520);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblProgramTime);
            this.Controls.Add(this.IOConfigButton);
            this.Controls.Add(this.AddWashStepButton);
            this.Controls.Add(this.txtProgramName);
            this.Controls.Add(this.ProgramItemListview);
            this.Controls.Add(this.ProgramNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WashProgramcfg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ProgramNameLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListView ProgramItemListview;
        internal System.Windows.Forms.TextBox txtProgramName;
        private System.Windows.Forms.Button AddWashStepButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button IOConfigButton;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Label lblProgramTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.Label lblMinimize;
    }
}
