// TEMPORARY compile skeletons: each helper replaces its class with the real one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace HybridFoamaticUserInterface
{
    public class In_OutputForm : Form { public IOcfgButton btnIO; public In_OutputForm(List<IOcfgButton> opt) { throw new NotImplementedException(); } }
    public class ChangeData : Form { public ChangeData(IOcfgButton b, InstallationParam i) { throw new NotImplementedException(); } }
    public class AreaProductName : Form { public string[] prodAreaString; public AreaProductName(string t, string[] n, int c) { throw new NotImplementedException(); } }
    class WashActivity
    {
        public Point FrmWashActlocCenter;
        public WashActivity(InstallationParam i, Point p) { throw new NotImplementedException(); }
        public WashActivity(InstallationParam i, int id, Point p) { throw new NotImplementedException(); }
        public WashActivityItem AddActivity() { throw new NotImplementedException(); }
        public FlatStyleButton AddButton(int x, int y, int size, int count) { throw new NotImplementedException(); }
        public WScfgLabel AddLabel(int x, int y) { throw new NotImplementedException(); }
        public void EditWashActivity(WashActivityItem a) { throw new NotImplementedException(); }
        public void CopyWashActivity(ushort id) { throw new NotImplementedException(); }
        public void removeWashActivity() { throw new NotImplementedException(); }
    }
}
