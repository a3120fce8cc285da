namespace HybridFoamaticUserInterface
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label ProgramNameLabelold;
        private System.Windows.Forms.Button btnInitialSetup;
        private System.Windows.Forms.Button btnEditExisting;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnOption;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.Label lblMinimize;
        private System.Windows.Forms.ListBox listBoxMessage;
        private System.Windows.Forms.TextBox textBoxItemRead;
        private FlatStyleButton btnNewFoamatic;
        private FlatStyleButton btnEditFoamatic;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ProgramNameLabelold = new System.Windows.Forms.Label();
            this.btnInitialSetup = new System.Windows.Forms.Button();
            this.btnEditExisting = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnOption = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.listBoxMessage = new System.Windows.Forms.ListBox();
            this.textBoxItemRead = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProgramNameLabelold
            // 
            this.ProgramNameLabelold.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgramNameLabelold.ForeColor = System.Drawing.Color.White;
            this.ProgramNameLabelold.Location = new System.Drawing.Point(12, 61);
            this.ProgramNameLabelold.Name = "ProgramNameLabelold";
            this.ProgramNameLabelold.Size = new System.Drawing.Size(279, 28);
            this.ProgramNameLabelold.TabIndex = 11;
            this.ProgramNameLabelold.Text = "HYBRID FOAMATIC TOOL";
            this.ProgramNameLabelold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgramNameLabelold.Visible = false;
            // 
            // btnInitialSetup
            // 
            this.btnInitialSetup.BackColor = System.Drawing.Color.MidnightBlue;
            this.btnInitialSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInitialSetup.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInitialSetup.ForeColor = System.Drawing.Color.White;
            this.btnInitialSetup.Location = new System.Drawing.Point(79, 92);
            this.btnInitialSetup.Name = "btnInitialSetup";
            this.btnInitialSetup.Size = new System.Drawing.Size(289, 46);
            this.btnInitialSetup.TabIndex = 12;
            this.btnInitialSetup.TabStop = false;
            this.btnInitialSetup.Text = "Setup new foamatic";
            this.btnInitialSetup.UseVisualStyleBackColor = false;
            this.btnInitialSetup.Visible = false;
            this.btnInitialSetup.Click += new System.EventHandler(this.btnInitialSetup_Click);
            // 
            // btnEditExisting
            // 
            this.btnEditExisting.BackColor = System.Drawing.Color.MidnightBlue;
            this.btnEditExisting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(135)))), ((int)(((byte)(220)))));
            this.btnEditExisting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditExisting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditExisting.ForeColor = System.Drawing.Color.White;
            this.btnEditExisting.Location = new System.Drawing.Point(79, 144);
            this.btnEditExisting.Name = "btnEditExisting";
            this.btnEditExisting.Size = new System.Drawing.Size(289, 46);
            this.btnEditExisting.TabIndex = 13;
            this.btnEditExisting.TabStop = false;
            this.btnEditExisting.Text = "Change foamatic settings";
            this.btnEditExisting.UseCompatibleTextRendering = true;
            this.btnEditExisting.UseVisualStyleBackColor = false;
            this.btnEditExisting.Visible = false;
            this.btnEditExisting.Click += new System.EventHandler(this.btnEditExisting_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(42, 219);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "IO";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(42, 248);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "WP";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnOption
            // 
            this.btnOption.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.Option;
            this.btnOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOption.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOption.Location = new System.Drawing.Point(396, 257);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(30, 30);
            this.btnOption.TabIndex = 16;
            this.btnOption.UseVisualStyleBackColor = true;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD_Transperant_Hvid;
            this.pictureBox1.Location = new System.Drawing.Point(112, 248);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(222, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // ExitLabel
            // 
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(411, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 18;
            this.ExitLabel.Text = "×";
            this.ExitLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ExitLabel_MouseClick);
            // 
            // lblMinimize
            // 
            this.lblMinimize.AutoSize = true;
            this.lblMinimize.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMinimize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimize.ForeColor = System.Drawing.Color.White;
            this.lblMinimize.Location = new System.Drawing.Point(396, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 19;
            this.lblMinimize.Text = "_";
            this.lblMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMinimize_MouseClick);
            // 
            // listBoxMessage
            // 
            this.listBoxMessage.FormattingEnabled = true;
            this.listBoxMessage.Location = new System.Drawing.Point(133, 196);
            this.listBoxMessage.Name = "listBoxMessage";
            this.listBoxMessage.Size = new System.Drawing.Size(257, 95);
            this.listBoxMessage.TabIndex = 20;
            this.listBoxMessage.Visible = false;
            // 
            // textBoxItemRead
            // 
            this.textBoxItemRead.Location = new System.Drawing.Point(212, 12);
            this.textBoxItemRead.Name = "textBoxItemRead";
            this.textBoxItemRead.Size = new System.Drawing.Size(100, 21);
            this.textBoxItemRead.TabIndex = 21;
            this.textBoxItemRead.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.MidnightBlue;
            this.ClientSize = new System.Drawing.Size(445, 299);
            this.Controls.Add(this.textBoxItemRead);
            this.Controls.Add(this.listBoxMessage);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnEditExisting);
            this.Controls.Add(this.btnInitialSetup);
            this.Controls.Add(this.ProgramNameLabelold);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
