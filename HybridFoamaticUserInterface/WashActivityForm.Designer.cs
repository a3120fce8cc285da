namespace HybridFoamaticUserInterface
{
    partial class WashActivityForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WashActivityForm));
            this.ActivityList = new System.Windows.Forms.ListView();
            this.lblName = new System.Windows.Forms.Label();
            this.WaNameTextBox = new System.Windows.Forms.TextBox();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.OK_Button = new System.Windows.Forms.Button();
            this.MixProdCheckbox = new System.Windows.Forms.CheckBox();
            this.PressureControlCheckbox = new System.Windows.Forms.CheckBox();
            this.ProgramNameLabel = new System.Windows.Forms.Label();
            this.lblActivity = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ActivityList
            // 
            this.ActivityList.AllowDrop = true;
            this.ActivityList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivityList.FullRowSelect = true;
            this.ActivityList.Location = new System.Drawing.Point(9, 162);
            this.ActivityList.MultiSelect = false;
            this.ActivityList.Name = "ActivityList";
            this.ActivityList.Size = new System.Drawing.Size(312, 224);
            this.ActivityList.TabIndex = 11;
            this.ActivityList.UseCompatibleStateImageBehavior = false;
            this.ActivityList.View = System.Windows.Forms.View.Details;
            this.ActivityList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ActivityList_DragDrop);
            this.ActivityList.DragEnter += new System.Windows.Forms.DragEventHandler(this.ActivityList_DragEnter);
            this.ActivityList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActivityList_KeyDown);
            this.ActivityList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActivityList_MouseMove);
            this.ActivityList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ActivityList_MouseUp);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(110, 120);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(89, 13);
            this.lblName.TabIndex = 58;
            this.lblName.Text = "Wash Step Name";
            // 
            // WaNameTextBox
            // 
            this.WaNameTextBox.AllowDrop = true;
            this.WaNameTextBox.Location = new System.Drawing.Point(86, 136);
            this.WaNameTextBox.MaxLength = 15;
            this.WaNameTextBox.Name = "WaNameTextBox";
            this.WaNameTextBox.Size = new System.Drawing.Size(185, 20);
            this.WaNameTextBox.TabIndex = 57;
            this.WaNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WaNameTextBox_KeyPress);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Location = new System.Drawing.Point(234, 392);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(67, 23);
            this.Cancel_Button.TabIndex = 63;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Visible = false;
            // 
            // OK_Button
            // 
            this.OK_Button.Location = new System.Drawing.Point(161, 392);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(67, 23);
            this.OK_Button.TabIndex = 62;
            this.OK_Button.Text = "OK";
            this.OK_Button.Visible = false;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // MixProdCheckbox
            // 
            this.MixProdCheckbox.AutoSize = true;
            this.MixProdCheckbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MixProdCheckbox.ForeColor = System.Drawing.Color.White;
            this.MixProdCheckbox.Location = new System.Drawing.Point(307, 185);
            this.MixProdCheckbox.Name = "MixProdCheckbox";
            this.MixProdCheckbox.Size = new System.Drawing.Size(90, 18);
            this.MixProdCheckbox.TabIndex = 65;
            this.MixProdCheckbox.Text = "Mix product";
            this.MixProdCheckbox.UseVisualStyleBackColor = true;
            // 
            // PressureControlCheckbox
            // 
            this.PressureControlCheckbox.AutoSize = true;
            this.PressureControlCheckbox.Checked = true;
            this.PressureControlCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PressureControlCheckbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureControlCheckbox.ForeColor = System.Drawing.Color.White;
            this.PressureControlCheckbox.Location = new System.Drawing.Point(307, 162);
            this.PressureControlCheckbox.Name = "PressureControlCheckbox";
            this.PressureControlCheckbox.Size = new System.Drawing.Size(114, 18);
            this.PressureControlCheckbox.TabIndex = 64;
            this.PressureControlCheckbox.Text = "Pressure control";
            this.PressureControlCheckbox.UseVisualStyleBackColor = true;
            // 
            // ProgramNameLabel
            // 
            this.ProgramNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgramNameLabel.ForeColor = System.Drawing.Color.White;
            this.ProgramNameLabel.Location = new System.Drawing.Point(-1, 70);
            this.ProgramNameLabel.Name = "ProgramNameLabel";
            this.ProgramNameLabel.Size = new System.Drawing.Size(417, 25);
            this.ProgramNameLabel.TabIndex = 67;
            this.ProgramNameLabel.Text = "Hybrid Foamatic Service Tool";
            this.ProgramNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgramNameLabel.Visible = false;
            // 
            // lblActivity
            // 
            this.lblActivity.AutoSize = true;
            this.lblActivity.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActivity.ForeColor = System.Drawing.Color.White;
            this.lblActivity.Location = new System.Drawing.Point(306, 216);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(89, 18);
            this.lblActivity.TabIndex = 68;
            this.lblActivity.Text = "Wash Action";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 10;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.editToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 48);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(406, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 77;
            this.ExitLabel.Text = "×";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD;
            this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(417, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 66;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lblMinimize
            // 
            this.lblMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinimize.AutoSize = true;
            this.lblMinimize.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMinimize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimize.ForeColor = System.Drawing.Color.White;
            this.lblMinimize.Location = new System.Drawing.Point(391, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 83;
            this.lblMinimize.Text = "_";
            // 
            // WashActivityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 406);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblActivity);
            this.Controls.Add(this.ProgramNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.MixProdCheckbox);
            this.Controls.Add(this.PressureControlCheckbox);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.WaNameTextBox);
            this.Controls.Add(this.ActivityList);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WashActivityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal System.Windows.Forms.ListView ActivityList;
        internal System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.TextBox WaNameTextBox;
        internal System.Windows.Forms.Button Cancel_Button;
        internal System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.CheckBox MixProdCheckbox;
        private System.Windows.Forms.CheckBox PressureControlCheckbox;
        private System.Windows.Forms.Label ProgramNameLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.Label lblMinimize;
    }
}
