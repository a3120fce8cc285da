using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// The activity twin of WashProgram: adds, edits, copies and deletes the wash activities of an
    /// installation through WashActivityForm, and builds the button and label that stand for one.
    /// </summary>
    class WashActivity
    {
        /// <summary>
        /// Label width scales with the screen DPI; 180 is the width at a factor of 1.
        /// </summary>
        private ushort washActivityLabelWidth = Convert.ToUInt16(180 * Declarations.dpiScale);
        private ushort actButtonMaxColoumn = 2;
        private InstallationParam washInstallation;
        private WashActivityItem washActivity;
        private FlatStyleButton WashActButton;
        private WScfgLabel actLabel;
        private ToolTip toolTip1;
        private int actIndex;

        /// <summary>
        /// Gets or sets the last Form Location of screen for WashActivityForm. It starts at the
        /// parent's centre, so a caller that re-centres on it stays in place when no dialog opened.
        /// </summary>
        public Point FrmWashActlocCenter { get; set; }

        private Point frmCenter;
        public WashActivity(InstallationParam washInstallation, Point ParentCenterLocation)
        {
            this.washInstallation = washInstallation;
            this.frmCenter = ParentCenterLocation;
            FrmWashActlocCenter = ParentCenterLocation;
        }

        /// <summary>
        /// Opens an existing activity by ID. If no activity has that ID, FindIndex gives -1 and the
        /// indexer throws.
        /// </summary>
        public WashActivity(InstallationParam wi, int activityID, Point ParentCenterLocation)
            : this(wi, ParentCenterLocation)
        {
            actIndex = this.washInstallation.WashActivities.FindIndex(x => x.ActivityID == activityID);
            washActivity = wi.WashActivities[actIndex];
        }

        /// <summary>
        /// Returns the new activity on OK, under the lowest free ID; the caller adds it to the
        /// installation. Returns null after a cancel or at the activity limit.
        /// </summary>
        public WashActivityItem AddActivity()
        {
            if (this.washInstallation.WashActivities.Count < Declarations.MAXACTIVITIES)
            {
                WashActivityForm wsActivity = new WashActivityForm(frmCenter);
                if (wsActivity.ShowDialog() == DialogResult.OK)
                {
                    this.washActivity = wsActivity.ActItem;
                    this.washActivity.ActivityID = FindActId();
                    FrmWashActlocCenter = Navigation.FormCenterLocation(wsActivity);
                    return this.washActivity;
                }
                MessageBox.Show(Lang.rm.GetString("NoWashStepsCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FrmWashActlocCenter = Navigation.FormCenterLocation(wsActivity);
            }
            else
            {
                MessageBox.Show(Lang.rm.GetString("MaxNoOfWashstepsCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }

        public FlatStyleButton AddButton(int buttonXLoc, int buttonYLoc, int buttonSize, int washActCount)
        {
            StringBuilder tip = new StringBuilder();

            WashActButton = new FlatStyleButton("");
            // The ActivityID is kept in Tag so a click handler can find the activity without the
            // list position.
            WashActButton.Tag = this.washActivity.ActivityID;
            // Buttons are laid out two per row, each cell as wide as the button plus its label.
            WashActButton.Location = new Point(buttonXLoc + (buttonSize + washActivityLabelWidth) * (washActCount % actButtonMaxColoumn), buttonYLoc + (washActCount / actButtonMaxColoumn) * (buttonSize + (int)(5f * Declarations.dpiScale)));
            WashActButton.BackgroundImage = Properties.Resources.step;
            WashActButton.BackgroundImageLayout = ImageLayout.Zoom;
            WashActButton.Size = new Size(buttonSize, buttonSize);

            toolTip1 = new System.Windows.Forms.ToolTip();

            // The tip lists the actions as the activity dialog shows them: number, action, value.
            tip.Append(this.washActivity.Name);
            for (int i = 0; i < this.washActivity.Actions.Count; i++)
            {
                tip.Append("\r");
                tip.Append(string.Join(" ", this.washActivity.Actions[i].ToListViewItem(i + 1).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            }
            toolTip1.SetToolTip(WashActButton, tip.ToString());
            return WashActButton;
        }

        public WScfgLabel AddLabel(int buttonXLoc, int buttonYLoc)
        {
            actLabel = new WScfgLabel();
            actLabel.Text = washActivity.Name;
            actLabel.AutoSize = false;
            // Needs AddButton to have run first; the label takes its height and position from
            // WashActButton.
            actLabel.Size = new Size(washActivityLabelWidth, WashActButton.Height);
            actLabel.Font = new System.Drawing.Font(Declarations.StandardFont.FontFamily, Declarations.StandardFont.Size, FontStyle.Regular);
            actLabel.ForeColor = System.Drawing.Color.White;
            actLabel.Location = new Point((WashActButton.Location.X + WashActButton.Size.Width), WashActButton.Location.Y + WashActButton.Size.Height / 2 - Convert.ToInt32(5f * Declarations.dpiScale));

            return actLabel;
        }

        /// <summary>
        /// The dialog works on a copy, so a cancel leaves the activity as it was; on OK the copy
        /// replaces the entry with the same ID.
        /// </summary>
        public void EditWashActivity(WashActivityItem wa)
        {
            WashActivityForm wsActivity = new WashActivityForm(new WashActivityItem(wa), frmCenter);
            if (wsActivity.ShowDialog() == DialogResult.OK)
            {
                int index = this.washInstallation.WashActivities.FindIndex(x => x.ActivityID == wa.ActivityID);
                this.washInstallation.WashActivities[index] = wsActivity.ActItem;
            }
            FrmWashActlocCenter = Navigation.FormCenterLocation(wsActivity);
        }

        /// <summary>
        /// Adds a copy under the next free ID, its name cut to 12 characters before "_" and the
        /// localized copy word are appended. Throws if idx is not an activity ID or if every ID is
        /// in use.
        /// </summary>
        public void CopyWashActivity(ushort idx)
        {
            int index = this.washInstallation.WashActivities.FindIndex(x => x.ActivityID == idx);
            this.washActivity = new WashActivityItem(this.washInstallation.WashActivities[index]);
            this.washActivity.ActivityID = FindActId();
            if (washActivity.Name.Count() > 12)
            {
                this.washActivity.Name = this.washActivity.Name.Remove(12);
            }
            this.washActivity.Name += "_" + Lang.rm.GetString("Copy");
            this.washInstallation.WashActivities.Add(this.washActivity);
        }

        /// <summary>
        /// Only valid on an instance built with an activity ID, because actIndex is set only by
        /// that constructor.
        /// </summary>
        public void removeWashActivity()
        {
            if (MessageBox.Show(Lang.rm.GetString("AreYouSure"), Lang.rm.GetString("DeleteWashstep") + " " + this.washInstallation.WashActivities[actIndex].Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                this.washInstallation.WashActivities.RemoveAt(actIndex);
            }
        }

        /// <summary>
        /// Returns the lowest activity ID from 1 to MAXACTIVITIES not yet used. When all are taken
        /// the list is empty and IDArray[0] throws, so callers must keep the count below the limit.
        /// </summary>
        private ushort FindActId()
        {
            List<ushort> IDArray = new List<ushort>();
            for (ushort i = 1; i <= Declarations.MAXACTIVITIES; i++)
            {
                IDArray.Add(i);
            }

            for (int i = 0; i < this.washInstallation.WashActivities.Count; i++)
            {
                IDArray.Remove(this.washInstallation.WashActivities[i].ActivityID);
            }

            return IDArray[0];
        }
    }
}
