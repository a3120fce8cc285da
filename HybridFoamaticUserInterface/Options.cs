/*
 * Builds a borderless, DPI-scaled dialog that lays out one row per stored setting, each row a
 * label in a fixed-width left column and a control in a right column. The constructor fills every
 * control from Properties.Settings.Default and moves a running y position down one row height at a
 * time. The form's own width sets the right column's position and width, and the rows' total
 * height sets the form's height. Changing the firmware shows or hides the satellite pressure row.
 * OK checks the IP address, writes every control back to the settings, then reloads the language
 * and logo, while Cancel or the × label close without storing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Options screen for the stored settings. The controls start from Properties.Settings; the
    /// settings, the language and the logo change only when OK is clicked. Saving is left to the
    /// caller.
    /// </summary>
    public class Options : Form
    {
        /// <summary>
        /// Spacings are design-size pixels times dpiScale, so at a scale of 1.5 a gap of 6 becomes
        /// 9 and a row of 28 becomes 42.
        /// </summary>
        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int rowHeight = Convert.ToInt32(Declarations.dpiScale * 28.0f);
        // Wide enough for the longest option text in English and Danish.
        private int labelWidth = Convert.ToInt32(Declarations.dpiScale * 250.0f);

        /// <summary>
        /// One shared font for the labels, text boxes and combo boxes, so all rows look the same.
        /// </summary>
        private Font optionFont = new Font(Declarations.StandardFont.FontFamily, 9f, FontStyle.Regular);

        private ComboBox cboLanguage;
        private CheckBox chkLogo;
        private TextBox txtIPAddress;
        private CheckBox chkShowIP;
        private TextBox txtFileLocation;
        private FlatStyleButton btnBrowse;
        private ComboBox cboFirmware;
        private Label lblMaxSatPress;
        private ComboBox cboMaxSatPress;
        private FlatStyleButton btnConfirm;
        private FlatStyleButton btnCancel;
        private Label ExitLabel;

        public Options(Point ParentCenterLocation)
        {
            Properties.Settings settings = Properties.Settings.Default;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "";
            BackColor = WeltarixColors.WeltarixBlue;
            // Width must be set before any control is placed, since ControlX and ControlWidth are
            // computed from it.
            Width = Declarations.StandardFormSize.Width;

            // The form has no border, so mouse events on the form itself are handed to the shared
            // Navigation handlers.
            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);

            ExitLabel = new Label
            {
                Name = "ExitLabel",
                AutoSize = true,
                BackColor = Color.Transparent,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Tahoma", 12F, FontStyle.Bold),
                ForeColor = Color.White,
                Text = "×"
            };
            // Puts the × 27 scaled pixels in from the right edge, so it follows the form width.
            ExitLabel.Location = new Point(Width - Convert.ToInt32(Declarations.dpiScale * 27.0f), Convert.ToInt32(Declarations.dpiScale * 9.0f));
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            ExitLabel.MouseClick += new MouseEventHandler(ExitLabel_MouseClick);
            Controls.Add(ExitLabel);

            ProgramNameLabel ProgramsLabel = new ProgramNameLabel();
            ProgramsLabel.Location = new Point(Width / 2 - ProgramsLabel.Width / 2, defYdist * 3);
            Controls.Add(ProgramsLabel);

            // y is the top of the next row and grows by rowHeight after each one.
            int y = ProgramsLabel.Location.Y + ProgramsLabel.Height + defYdist * 2;

            // Language: the index is the one Lang.changeLanguage takes (0 English, 1 Danish).
            AddLabel(Lang.rm.GetString("OptionLanguage"), y);
            cboLanguage = AddComboBox("cboLanguage", y);
            cboLanguage.Items.Add(Lang.rm.GetString("LangEnglish"));
            cboLanguage.Items.Add(Lang.rm.GetString("LangDanish"));
            // WinForms throws if this is set to anything but -1 or a valid item index, so a stored
            // value other than -1, 0 or 1 fails here.
            cboLanguage.SelectedIndex = settings.ActiveLanguage;
            y += rowHeight;

            AddLabel(Lang.rm.GetString("OptionLogo"), y);
            chkLogo = AddCheckBox("chkLogo", y);
            chkLogo.Checked = settings.WeltarixLogo;
            y += rowHeight;

            AddLabel(Lang.rm.GetString("OptionIPadr"), y);
            txtIPAddress = new TextBox { Name = "txtIPAddress", Font = optionFont, Text = settings.LastUsedIPAddress };
            txtIPAddress.Location = new Point(ControlX, y);
            txtIPAddress.Width = ControlWidth;
            Controls.Add(txtIPAddress);
            y += rowHeight;

            AddLabel(Lang.rm.GetString("OptionShowIPInCom"), y);
            chkShowIP = AddCheckBox("chkShowIP", y);
            chkShowIP.Checked = settings.ShowIPaddress;
            y += rowHeight;

            AddLabel(Lang.rm.GetString("OptionFileLoc"), y);
            btnBrowse = new FlatStyleButton(Lang.rm.GetString("Browse"));
            btnBrowse.DeclineButton();
            btnBrowse.Name = "btnBrowse";
            // The Browse button sits at the right end of the control column, and the text box
            // fills what is left minus one gap.
            btnBrowse.Location = new Point(ControlX + ControlWidth - btnBrowse.Width, y);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            Controls.Add(btnBrowse);
            txtFileLocation = new TextBox { Name = "txtFileLocation", Font = optionFont, Text = settings.DefaultFileLocation };
            txtFileLocation.Location = new Point(ControlX, y);
            txtFileLocation.Width = ControlWidth - btnBrowse.Width - defXdist;
            Controls.Add(txtFileLocation);
            y += rowHeight;

            // Firmware: index 0 is 10xxx, 1 is 11xxx (PlcFirmwareIdx > 0 means firmware 11).
            AddLabel(Lang.rm.GetString("PLCFirmware"), y);
            cboFirmware = AddComboBox("cboFirmware", y);
            cboFirmware.Items.Add("10xxx");
            cboFirmware.Items.Add("11xxx");
            cboFirmware.SelectedIndex = settings.PlcFirmwareIdx;
            // The handler is attached after the initial selection is set, so it does not run
            // before the pressure label and combo exist.
            cboFirmware.SelectedIndexChanged += new EventHandler(cboFirmware_SelectedIndexChanged);
            y += rowHeight;

            // Maximum satellite pressure, only used with firmware 11xxx (see Declarations.MaxPress).
            lblMaxSatPress = AddLabel(Lang.rm.GetString("MaxSatPress"), y);
            cboMaxSatPress = AddComboBox("cboMaxSatPress", y);
            // One item per whole number from MAXPRESS to MAXPRESS_V11_SAT, both ends included.
            for (int press = Declarations.MAXPRESS; press <= Declarations.MAXPRESS_V11_SAT; press++)
            {
                cboMaxSatPress.Items.Add(press.ToString());
            }
            // The setting holds the item text, not a number. If that text is not in the list,
            // IndexOf gives -1 and Math.Max turns it into 0, the first pressure.
            cboMaxSatPress.SelectedIndex = Math.Max(0, cboMaxSatPress.Items.IndexOf(settings.MaxSatPresIdx));
            y += rowHeight;
            // Called by hand once both pressure controls exist, so their visibility matches the
            // firmware loaded from settings.
            cboFirmware_SelectedIndexChanged(cboFirmware, EventArgs.Empty);

            AddLabel(Lang.rm.GetString("OptionVersion"), y);
            Label lblVersion = AddLabel(Assembly.GetExecutingAssembly().GetName().Version.ToString(), y);
            // The version text is moved into the control column so it reads as the value for the
            // label beside it.
            lblVersion.Location = new Point(ControlX, lblVersion.Location.Y);
            y += rowHeight + defYdist;

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Location = new Point(defXdist * 2, y);
            btnConfirm.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnConfirm);

            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new Point(ControlX + ControlWidth - btnCancel.Width, y);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnCancel);

            // Height is the last row's top plus the button height plus two gaps of space
            // underneath.
            Height = y + btnConfirm.Height + defYdist * 2;

            // Centres the form on the point passed in by the caller.
            Location = new Point(ParentCenterLocation.X - Width / 2, ParentCenterLocation.Y - Height / 2);
        }

        /// <summary>
        /// Left edge of the control column. At scale 1 this is 12 + 250 = 262.
        /// </summary>
        private int ControlX { get { return defXdist * 2 + labelWidth; } }

        /// <summary>
        /// Leaves three gaps on the right. At scale 1, a form 600 wide gives 600 - 262 - 18 = 320.
        /// </summary>
        private int ControlWidth { get { return Width - ControlX - defXdist * 3; } }

        private Label AddLabel(string text, int y)
        {
            // Shifted 3 scaled pixels down so the label text lines up with the control beside it,
            // and one gap shorter than the row.
            Label lbl = new Label
            {
                AutoSize = false,
                BackColor = Color.Transparent,
                ForeColor = Color.White,
                Font = optionFont,
                Text = text,
                Location = new Point(defXdist * 2, y + Convert.ToInt32(Declarations.dpiScale * 3.0f)),
                Size = new Size(labelWidth, rowHeight - defYdist)
            };
            Controls.Add(lbl);
            return lbl;
        }

        private ComboBox AddComboBox(string name, int y)
        {
            // DropDownList lets the user pick only listed items, so SelectedIndex always matches a
            // known choice.
            ComboBox cbo = new ComboBox
            {
                Name = name,
                BackColor = WeltarixColors.WeltarixBlue,
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                Font = optionFont,
                Location = new Point(ControlX, y),
                Width = ControlWidth
            };
            Controls.Add(cbo);
            return cbo;
        }

        private CheckBox AddCheckBox(string name, int y)
        {
            CheckBox chk = new CheckBox
            {
                Name = name,
                BackColor = Color.Transparent,
                Location = new Point(ControlX, y),
                AutoSize = true
            };
            Controls.Add(chk);
            return chk;
        }

        private void cboFirmware_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (10xxx) hides the pressure row and any higher index shows it. The combo
            // keeps its selection while hidden.
            lblMaxSatPress.Visible = cboFirmware.SelectedIndex > 0;
            cboMaxSatPress.Visible = cboFirmware.SelectedIndex > 0;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
            {
                // The dialog opens at the folder currently typed in. If the user cancels it, the
                // text box is left unchanged.
                folderBrowser.SelectedPath = txtFileLocation.Text;
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    txtFileLocation.Text = folderBrowser.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Stores every choice. An IP address that does not parse is refused, and the screen stays
        /// open with nothing stored.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            System.Net.IPAddress address;
            // The text is trimmed so spaces around an otherwise valid address do not make parsing
            // fail.
            if (!System.Net.IPAddress.TryParse(txtIPAddress.Text.Trim(), out address))
            {
                MessageBox.Show(Lang.rm.GetString("InvalidIPAddress"), Lang.rm.GetString("OptionIPadr"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returns before any setting is written, so a bad address leaves every setting as
                // it was.
                return;
            }

            Properties.Settings settings = Properties.Settings.Default;
            settings.ActiveLanguage = cboLanguage.SelectedIndex;
            settings.WeltarixLogo = chkLogo.Checked;
            // The trimmed text is stored, the same text that passed parsing.
            settings.LastUsedIPAddress = txtIPAddress.Text.Trim();
            settings.ShowIPaddress = chkShowIP.Checked;
            // The folder text is stored as typed; it is not checked.
            settings.DefaultFileLocation = txtFileLocation.Text;
            settings.PlcFirmwareIdx = cboFirmware.SelectedIndex;
            // Stored even when firmware 10xxx hides this combo. It holds the item text made from
            // press.ToString().
            settings.MaxSatPresIdx = (string)cboMaxSatPress.SelectedItem;

            // Runs after the new index is stored, so the language change uses the chosen value.
            Lang.changeLanguage(settings.ActiveLanguage);
            // The logo is picked the same way as at startup.
            if (settings.WeltarixLogo)
            {
                Declarations.LogoImage = Properties.Resources.Weltarix_FOOD_Transperant_Hvid;
            }
            else
            {
                Declarations.LogoImage = Properties.Resources.Bratero_logo_negativ_Transperant;
            }

            // On a form shown with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            DialogResult = DialogResult.OK;
        }

        private void ExitLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // Closes the same way as the Cancel button, so nothing is stored.
            DialogResult = DialogResult.Cancel;
        }
    }
}
