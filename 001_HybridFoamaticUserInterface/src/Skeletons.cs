// TEMPORARY compile skeletons: each helper replaces its class with the real one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace HybridFoamaticUserInterface
{
    public class NewFoamatic : Form { public InstallationParam washProgramParam; public NewFoamatic(int s, Point p) { throw new NotImplementedException(); } public NewFoamatic(int s, InstallationParam i, Point p) { throw new NotImplementedException(); } }
    public class Options : Form { public Options(Point p) { throw new NotImplementedException(); } }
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
