/*
 * Main menu window of the tool. The constructor works out the screen DPI scale and stores it in
 * the shared Declarations, sizes the borderless form, and hooks mouse dragging and label hover
 * effects from Navigation. It then builds two FlatStyleButton menu entries in the active language
 * and picks the logo from settings. Each menu click hides this form and shows a modal dialog at
 * this form's centre. When the dialog closes, this form is re-centred over it, shown again, and
 * the dialog is disposed. Two hidden test buttons read a Logix controller tag and open a wash
 * program file.
 */
using AB = AutomatedSolutions.Win.Comm.AB;
using ASComm = AutomatedSolutions.Win.Comm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Communication objects for a Logix controller. button1_Click reads through myItem, and
        /// comboBoxDeviceModel_SelectedIndexChanged sets myDevice.Model.
        /// </summary>
        AB.Logix.Net.Channel myChannel;
        AB.Logix.Device myDevice;
        AB.Logix.Group myGroup;
        AB.Logix.Item myItem;
        /// <summary>
        /// A new Stopwatch is made on each read, so the logged time covers only that single Read
        /// call.
        /// </summary>
        Stopwatch sw;

        /// <summary>
        /// Holds the parameters from the last completed new setup. It is overwritten only when the
        /// NewFoamatic dialog returns OK.
        /// </summary>
        InstallationParam washProgramParam;
        
        public Form1()
        {
            InitializeComponent();
            // A Graphics on IntPtr.Zero measures the desktop, so DpiX is the screen DPI.
            using (Graphics graph = Graphics.FromHwnd(IntPtr.Zero))
            {

                Declarations.dpiScale = graph.DpiX / Declarations.standardDPI;

                // Example if standardDPI is 96: a 144 DPI screen gives a scale of 1.5.
                // Convert.ToInt32 rounds halves to even, so 667.5 becomes 668 and 448.5 becomes
                // 448, giving a 668 x 448 form.
                Declarations.StandardFormSize = new System.Drawing.Size(Convert.ToInt32(445 * Declarations.dpiScale), Convert.ToInt32(299 * Declarations.dpiScale));
            }
            
            this.Text = "";
            this.Size = Declarations.StandardFormSize;
            // The form has no border or title bar, so these handlers are what let the user drag
            // it.
            this.MouseDown += Navigation.frm_MouseDown;
            this.MouseMove += Navigation.frm_MouseMove;
            this.MouseUp += Navigation.frm_MouseUp;
            this.ExitLabel.MouseEnter += new System.EventHandler(Navigation.lblMouseEnter);
            this.ExitLabel.MouseLeave += new System.EventHandler(Navigation.lblMouseLeave);
            this.lblMinimize.MouseEnter += new System.EventHandler(Navigation.lblMouseEnter);
            this.lblMinimize.MouseLeave += new System.EventHandler(Navigation.lblMouseLeave);
            button1.Visible = false; //Visible to make IO screen
            button2.Visible = false; //Visible to make Wash program
            ProgramNameLabel programNameLabel = new ProgramNameLabel();
            this.Controls.Add(programNameLabel);
            this.BackColor = WeltarixColors.WeltarixBlue;
            btnInitialSetup.BackColor = BackColor;
            btnEditExisting.BackColor = BackColor;
            btnOption.BackColor = BackColor;
            // The language must be set before the buttons below are built, because their texts are
            // read from Lang.rm.
            Lang.changeLanguage(Properties.Settings.Default.ActiveLanguage);

            // The designer buttons stay hidden. These FlatStyleButtons take their place and reuse
            // the same click handlers.
            btnNewFoamatic = new FlatStyleButton(Lang.rm.GetString("MainSetupText"));
            btnNewFoamatic.Click += btnInitialSetup_Click;
            this.Controls.Add(btnNewFoamatic);

            btnEditFoamatic = new FlatStyleButton(Lang.rm.GetString("MainChangeSettings"));
            btnEditFoamatic.Position2();
            btnEditFoamatic.Click += btnEditExisting_Click;
            this.Controls.Add(btnEditFoamatic);

            btnOption.FlatAppearance.MouseDownBackColor = WeltarixColors.ButtonHighlight;

            // The choice is stored in Declarations.LogoImage so btnOption_Click can reapply it
            // after Options changes it.
            if (Properties.Settings.Default.WeltarixLogo) //Change logo
            {
                Declarations.LogoImage = Properties.Resources.Weltarix_FOOD_Transperant_Hvid;
            }
            else
            {
                Declarations.LogoImage = Properties.Resources.Bratero_logo_negativ_Transperant;
            }
            pictureBox1.Image = Declarations.LogoImage;
            
        }

        private void btnInitialSetup_Click(object sender, EventArgs e)
        {
            NewFoamatic newFoamatic = new NewFoamatic((int)Declarations.MachineState.SelectNewMachine,Navigation.FormCenterLocation(this));
            this.Hide();
            switch (newFoamatic.ShowDialog())
            {
                //Setup is completed
                case DialogResult.OK:
                    washProgramParam = newFoamatic.washProgramParam;
                    // IOsetup edits this copy, so washProgramParam only takes the IO changes if
                    // IOsetup returns OK.
                    InstallationParam washProgramParam2 = new InstallationParam(washProgramParam);
                    IOsetup iosetup = new IOsetup(washProgramParam2, Navigation.FormCenterLocation(newFoamatic));
                    // In this flow IOsetup shows Next instead of Confirm, and wash program editing
                    // is hidden.
                    iosetup.btnConfirm.Visible = false;
                    iosetup.btnNext.Visible = true;
                    iosetup.btnEditWashProgram.Visible = false;
                    switch (iosetup.ShowDialog())
                    {
                        //User clicked Okay, and is returned to main screen
                        case DialogResult.OK:
                            washProgramParam = washProgramParam2;
                            break;
                        //If user clicked cancel, just close the window
                        case DialogResult.Cancel:
                            //Do nothings
                            break;
                    }

                    // Re-centres this form over the last dialog shown, which is iosetup on this
                    // path.
                    this.Location = Navigation.CenterForm(this, iosetup);
                    this.Show();
                    iosetup.Dispose();
                    break;
                //If user clicked cancel, just close the window
                case DialogResult.Cancel:
                    this.Location = Navigation.CenterForm(this, newFoamatic);
                    this.Show();
                    break;
            }
            // Forms shown with ShowDialog are not disposed when they close, so both dialogs are
            // disposed here by hand.
            newFoamatic.Dispose();
        }

        private void btnEditExisting_Click(object sender, EventArgs e)
        {
            // A fresh InstallationParam local to this handler, so the washProgramParam field is
            // neither passed nor changed.
            InstallationParam washProgramParam = new InstallationParam();
            NewFoamatic newFoamatic = new NewFoamatic((int)Declarations.MachineState.EditExistingSetup,washProgramParam, Navigation.FormCenterLocation(this));
            this.Hide();
            // The dialog result is ignored; the menu comes back in every case.
            newFoamatic.ShowDialog();
            this.Location = Navigation.CenterForm(this, newFoamatic);
            this.Show();
            newFoamatic.Dispose();
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            Options newOptionsForm = new Options(Navigation.FormCenterLocation(this));
            this.Hide();
            // Settings are saved only on OK. The picture is then refreshed from
            // Declarations.LogoImage, and the button texts from the language chosen.
            if (newOptionsForm.ShowDialog() == DialogResult.OK)
            {
                // Settings are written only on OK; a cancelled dialog leaves the saved settings as
                // they were.
                Properties.Settings.Default.Save();
                //Activate or deactivate Weltarix logo
                pictureBox1.Image = Declarations.LogoImage;
                refreshtext();
            }
            this.Location = Navigation.CenterForm(this, newOptionsForm);
            this.Show();
            newOptionsForm.Dispose();
        }

        /// <summary>
        /// Reloads the menu texts from Lang.rm after the language may have changed in Options.
        /// </summary>
        private void refreshtext()
        {
            btnNewFoamatic.Text = Lang.rm.GetString("MainSetupText");
            btnEditFoamatic.Text = Lang.rm.GetString("MainChangeSettings");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                
                this.Cursor = Cursors.WaitCursor;

                sw = new Stopwatch();
                sw.Start();
                //Item is same as tag
                myItem.Read();
                sw.Stop();

                // Newest messages go on top through Insert(0). The format "hh" gives a 12-hour
                // clock.
                listBoxMessage.Items.Insert(0, System.DateTime.Now.ToString("hh:mm:ss:fff") + " Successful read transaction, " + "Item.Quality is " + myItem.Quality.ToString() + " (" + sw.ElapsedMilliseconds.ToString() + " mSec)");

                StringBuilder data = new StringBuilder();

                // The first value decides the layout. If it is not an array, each of the Elements
                // values is appended directly. Otherwise each element is a list whose entries are
                // all appended in order.
                if (!((object[])myItem.Values)[0].GetType().IsArray)
                {
                    for (int i = 0; i < myItem.Elements; i++)
                    {
                        data.Append(((object[])myItem.Values)[i].ToString()+",");
                    }
                }
                else
                {
                    for (int i = 0; i < myItem.Elements; i++)
                    {
                        System.Collections.IList iData = ((object[])myItem.Values)[i] as System.Collections.IList;

                        for (int j = 0; j < iData.Count; j++)
                        {
                            data.Append(iData[j].ToString()+",");
                        }
                    }
                }
                // Drops the trailing comma. If no value was appended, Length is 0 and Remove
                // throws, which the catch below logs as a read error.
                data.Remove(data.Length - 1, 1);
                textBoxItemRead.Text = data.ToString();
            }            
            catch (Exception ex)
            {
                // Any failure in the read or in formatting the values lands here as one line in
                // listBoxMessage.
                listBoxMessage.Items.Insert(0, System.DateTime.Now.ToString("hh:mm:ss:fff") + " Read error: " + ex.Message);
            }

            finally
            {
                // Runs whether or not the read failed, so the wait cursor never stays on.
                this.Cursor = Cursors.Default;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            InstallationParam washProgramParam = new InstallationParam(false);
            xmlWashProgram myXmlWashProgram = new xmlWashProgram();
            // Loads a wash program from a fixed file path and opens it in WashProgramSetup. An OK
            // result currently triggers nothing.
            WashProgramSetup washProgramSetup = new WashProgramSetup(myXmlWashProgram.LoadProgram(@"C:\Users\jdoe\Desktop\testprogram.wp2"), Navigation.FormCenterLocation(this));
            DialogResult result = washProgramSetup.ShowDialog();
            if (result == DialogResult.OK)
            {

            }
            this.Location = Navigation.CenterForm(this, washProgramSetup);
            this.Show();
        }

        private void ExitLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // With no title bar, this label acts as the close box.
            this.Close();
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            // Stands in for the missing title-bar minimize box.
            this.WindowState = FormWindowState.Minimized;
        }
        private void comboBoxDeviceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the model to enum value 1 whatever index was selected.
            myDevice.Model = (AB.Logix.Model)1;
        }
    }
}
