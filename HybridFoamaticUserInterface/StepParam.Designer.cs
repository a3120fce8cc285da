namespace HybridFoamaticUserInterface
{
    partial class StepParam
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepParam));
            this.grbAreas = new System.Windows.Forms.GroupBox();
            this.lblAreaA = new System.Windows.Forms.Label();
            this.cboAreaA = new System.Windows.Forms.ComboBox();
            this.cboAreaB = new System.Windows.Forms.ComboBox();
            this.cboAreaC = new System.Windows.Forms.ComboBox();
            this.lblAreaE = new System.Windows.Forms.Label();
            this.cboAreaD = new System.Windows.Forms.ComboBox();
            this.lblAreaD = new System.Windows.Forms.Label();
            this.cboAreaE = new System.Windows.Forms.ComboBox();
            this.lblAreaC = new System.Windows.Forms.Label();
            this.lblAreaB = new System.Windows.Forms.Label();
            this.grbProduct = new System.Windows.Forms.GroupBox();
            this.lblProd2 = new System.Windows.Forms.Label();
            this.lblProd1 = new System.Windows.Forms.Label();
            this.cboProduct2 = new System.Windows.Forms.ComboBox();
            this.cboProduct1 = new System.Windows.Forms.ComboBox();
            this.grbPressure = new System.Windows.Forms.GroupBox();
            this.cboPressure = new System.Windows.Forms.ComboBox();
            this.lblPressUnit = new System.Windows.Forms.Label();
            this.grbTime = new System.Windows.Forms.GroupBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblSec = new System.Windows.Forms.Label();
            this.txtTimeMin = new System.Windows.Forms.NumericUpDown();
            this.txtTimeSec = new System.Windows.Forms.NumericUpDown();
            this.grbAreas.SuspendLayout();
            this.grbProduct.SuspendLayout();
            this.grbPressure.SuspendLayout();
            this.grbTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeSec)).BeginInit();
            this.SuspendLayout();
            // 
            // grbAreas
            // 
            this.grbAreas.BackColor = System.Drawing.Color.Transparent;
            this.grbAreas.Controls.Add(this.lblAreaA);
            this.grbAreas.Controls.Add(this.cboAreaA);
            this.grbAreas.Controls.Add(this.cboAreaB);
            this.grbAreas.Controls.Add(this.cboAreaC);
            this.grbAreas.Controls.Add(this.lblAreaE);
            this.grbAreas.Controls.Add(this.cboAreaD);
            this.grbAreas.Controls.Add(this.lblAreaD);
            this.grbAreas.Controls.Add(this.cboAreaE);
            this.grbAreas.Controls.Add(this.lblAreaC);
            this.grbAreas.Controls.Add(this.lblAreaB);
            this.grbAreas.Enabled = false;
            this.grbAreas.ForeColor = System.Drawing.Color.White;
            this.grbAreas.Location = new System.Drawing.Point(133, 71);
            this.grbAreas.Name = "grbAreas";
            this.grbAreas.Size = new System.Drawing.Size(115, 248);
            this.grbAreas.TabIndex = 52;
            this.grbAreas.TabStop = false;
            this.grbAreas.Text = "Areas";
            // 
            // lblAreaA
            // 
            this.lblAreaA.AutoSize = true;
            this.lblAreaA.Location = new System.Drawing.Point(12, 28);
            this.lblAreaA.Name = "lblAreaA";
            this.lblAreaA.Size = new System.Drawing.Size(39, 13);
            this.lblAreaA.TabIndex = 34;
            this.lblAreaA.Text = "Area A";
            // 
            // cboAreaA
            // 
            this.cboAreaA.BackColor = System.Drawing.Color.White;
            this.cboAreaA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAreaA.FormattingEnabled = true;
            this.cboAreaA.Location = new System.Drawing.Point(6, 44);
            this.cboAreaA.Name = "cboAreaA";
            this.cboAreaA.Size = new System.Drawing.Size(103, 21);
            this.cboAreaA.TabIndex = 29;
            // 
            // cboAreaB
            // 
            this.cboAreaB.BackColor = System.Drawing.Color.White;
            this.cboAreaB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAreaB.FormattingEnabled = true;
            this.cboAreaB.Location = new System.Drawing.Point(6, 84);
            this.cboAreaB.Name = "cboAreaB";
            this.cboAreaB.Size = new System.Drawing.Size(103, 21);
            this.cboAreaB.TabIndex = 30;
            // 
            // cboAreaC
            // 
            this.cboAreaC.BackColor = System.Drawing.Color.White;
            this.cboAreaC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAreaC.FormattingEnabled = true;
            this.cboAreaC.Location = new System.Drawing.Point(6, 124);
            this.cboAreaC.Name = "cboAreaC";
            this.cboAreaC.Size = new System.Drawing.Size(103, 21);
            this.cboAreaC.TabIndex = 31;
            // 
            // lblAreaE
            // 
            this.lblAreaE.AutoSize = true;
            this.lblAreaE.Location = new System.Drawing.Point(12, 188);
            this.lblAreaE.Name = "lblAreaE";
            this.lblAreaE.Size = new System.Drawing.Size(39, 13);
            this.lblAreaE.TabIndex = 38;
            this.lblAreaE.Text = "Area E";
            // 
            // cboAreaD
            // 
            this.cboAreaD.BackColor = System.Drawing.Color.White;
            this.cboAreaD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAreaD.FormattingEnabled = true;
            this.cboAreaD.Location = new System.Drawing.Point(6, 164);
            this.cboAreaD.Name = "cboAreaD";
            this.cboAreaD.Size = new System.Drawing.Size(103, 21);
            this.cboAreaD.TabIndex = 32;
            // 
            // lblAreaD
            // 
            this.lblAreaD.AutoSize = true;
            this.lblAreaD.Location = new System.Drawing.Point(12, 148);
            this.lblAreaD.Name = "lblAreaD";
            this.lblAreaD.Size = new System.Drawing.Size(40, 13);
            this.lblAreaD.TabIndex = 37;
            this.lblAreaD.Text = "Area D";
            // 
            // cboAreaE
            // 
            this.cboAreaE.BackColor = System.Drawing.Color.White;
            this.cboAreaE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAreaE.FormattingEnabled = true;
            this.cboAreaE.Location = new System.Drawing.Point(6, 204);
            this.cboAreaE.Name = "cboAreaE";
            this.cboAreaE.Size = new System.Drawing.Size(103, 21);
            this.cboAreaE.TabIndex = 33;
            // 
            // lblAreaC
            // 
            this.lblAreaC.AutoSize = true;
            this.lblAreaC.Location = new System.Drawing.Point(12, 108);
            this.lblAreaC.Name = "lblAreaC";
            this.lblAreaC.Size = new System.Drawing.Size(39, 13);
            this.lblAreaC.TabIndex = 36;
            this.lblAreaC.Text = "Area C";
            // 
            // lblAreaB
            // 
            this.lblAreaB.AutoSize = true;
            this.lblAreaB.Location = new System.Drawing.Point(12, 68);
            this.lblAreaB.Name = "lblAreaB";
            this.lblAreaB.Size = new System.Drawing.Size(39, 13);
            this.lblAreaB.TabIndex = 35;
            this.lblAreaB.Text = "Area B";
            // 
            // grbProduct
            // 
            this.grbProduct.Controls.Add(this.lblProd2);
            this.grbProduct.Controls.Add(this.lblProd1);
            this.grbProduct.Controls.Add(this.cboProduct2);
            this.grbProduct.Controls.Add(this.cboProduct1);
            this.grbProduct.Enabled = false;
            this.grbProduct.ForeColor = System.Drawing.Color.White;
            this.grbProduct.Location = new System.Drawing.Point(12, 211);
            this.grbProduct.Name = "grbProduct";
            this.grbProduct.Size = new System.Drawing.Size(115, 108);
            this.grbProduct.TabIndex = 51;
            this.grbProduct.TabStop = false;
            this.grbProduct.Text = "Product";
            // 
            // lblProd2
            // 
            this.lblProd2.AutoSize = true;
            this.lblProd2.Location = new System.Drawing.Point(8, 58);
            this.lblProd2.Name = "lblProd2";
            this.lblProd2.Size = new System.Drawing.Size(53, 13);
            this.lblProd2.TabIndex = 29;
            this.lblProd2.Text = "Product 2";
            this.lblProd2.Visible = false;
            // 
            // lblProd1
            // 
            this.lblProd1.AutoSize = true;
            this.lblProd1.Location = new System.Drawing.Point(7, 18);
            this.lblProd1.Name = "lblProd1";
            this.lblProd1.Size = new System.Drawing.Size(53, 13);
            this.lblProd1.TabIndex = 28;
            this.lblProd1.Text = "Product 1";
            this.lblProd1.Visible = false;
            // 
            // cboProduct2
            // 
            this.cboProduct2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboProduct2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboProduct2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboProduct2.FormattingEnabled = true;
            this.cboProduct2.Location = new System.Drawing.Point(6, 74);
            this.cboProduct2.Name = "cboProduct2";
            this.cboProduct2.Size = new System.Drawing.Size(103, 21);
            this.cboProduct2.TabIndex = 27;
            this.cboProduct2.Visible = false;
            // 
            // cboProduct1
            // 
            this.cboProduct1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboProduct1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboProduct1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboProduct1.FormattingEnabled = true;
            this.cboProduct1.Location = new System.Drawing.Point(6, 34);
            this.cboProduct1.Name = "cboProduct1";
            this.cboProduct1.Size = new System.Drawing.Size(103, 21);
            this.cboProduct1.TabIndex = 26;
            // 
            // grbPressure
            // 
            this.grbPressure.Controls.Add(this.cboPressure);
            this.grbPressure.Controls.Add(this.lblPressUnit);
            this.grbPressure.Enabled = false;
            this.grbPressure.ForeColor = System.Drawing.Color.White;
            this.grbPressure.Location = new System.Drawing.Point(12, 146);
            this.grbPressure.Name = "grbPressure";
            this.grbPressure.Size = new System.Drawing.Size(115, 58);
            this.grbPressure.TabIndex = 50;
            this.grbPressure.TabStop = false;
            this.grbPressure.Text = "Pressure";
            // 
            // cboPressure
            // 
            this.cboPressure.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboPressure.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPressure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboPressure.FormattingEnabled = true;
            this.cboPressure.Location = new System.Drawing.Point(6, 24);
            this.cboPressure.Name = "cboPressure";
            this.cboPressure.Size = new System.Drawing.Size(72, 21);
            this.cboPressure.TabIndex = 26;
            // 
            // lblPressUnit
            // 
            this.lblPressUnit.AutoSize = true;
            this.lblPressUnit.Location = new System.Drawing.Point(86, 27);
            this.lblPressUnit.Name = "lblPressUnit";
            this.lblPressUnit.Size = new System.Drawing.Size(23, 13);
            this.lblPressUnit.TabIndex = 40;
            this.lblPressUnit.Text = "Bar";
            // 
            // grbTime
            // 
            this.grbTime.Controls.Add(this.lblMin);
            this.grbTime.Controls.Add(this.lblSec);
            this.grbTime.Controls.Add(this.txtTimeMin);
            this.grbTime.Controls.Add(this.txtTimeSec);
            this.grbTime.Enabled = false;
            this.grbTime.ForeColor = System.Drawing.Color.White;
            this.grbTime.Location = new System.Drawing.Point(12, 71);
            this.grbTime.Name = "grbTime";
            this.grbTime.Size = new System.Drawing.Size(115, 69);
            this.grbTime.TabIndex = 49;
            this.grbTime.TabStop = false;
            this.grbTime.Text = "Time";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(8, 16);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(27, 13);
            this.lblMin.TabIndex = 43;
            this.lblMin.Text = "Min.";
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(69, 16);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(27, 13);
            this.lblSec.TabIndex = 39;
            this.lblSec.Text = "sec.";
            // 
            // txtTimeMin
            // 
            this.txtTimeMin.BackColor = System.Drawing.Color.White;
            this.txtTimeMin.Location = new System.Drawing.Point(11, 32);
            this.txtTimeMin.Maximum = new decimal(new int[] {
            166,
            0,
            0,
            0});
            this.txtTimeMin.Name = "txtTimeMin";
            this.txtTimeMin.Size = new System.Drawing.Size(49, 20);
            this.txtTimeMin.TabIndex = 42;
            this.txtTimeMin.ValueChanged += new System.EventHandler(this.txtTimeMin_ValueChanged);
            // 
            // txtTimeSec
            // 
            this.txtTimeSec.BackColor = System.Drawing.Color.White;
            this.txtTimeSec.Location = new System.Drawing.Point(72, 32);
            this.txtTimeSec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.txtTimeSec.Name = "txtTimeSec";
            this.txtTimeSec.Size = new System.Drawing.Size(37, 20);
            this.txtTimeSec.TabIndex = 41;
            // 
            // StepParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 360);
            this.Controls.Add(this.grbAreas);
            this.Controls.Add(this.grbProduct);
            this.Controls.Add(this.grbPressure);
            this.Controls.Add(this.grbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StepParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grbAreas.ResumeLayout(false);
            this.grbAreas.PerformLayout();
            this.grbProduct.ResumeLayout(false);
            this.grbProduct.PerformLayout();
            this.grbPressure.ResumeLayout(false);
            this.grbPressure.PerformLayout();
            this.grbTime.ResumeLayout(false);
            this.grbTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeSec)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
