// TEMPORARY compile skeletons: each helper replaces its class with the real one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace HybridFoamaticUserInterface
{
    public class NewFoamatic : Form { public InstallationParam washProgramParam; public NewFoamatic(int s, Point p) { throw new NotImplementedException(); } public NewFoamatic(int s, InstallationParam i, Point p) { throw new NotImplementedException(); } }
    public class In_OutputForm : Form { public IOcfgButton btnIO; public In_OutputForm(List<IOcfgButton> opt) { throw new NotImplementedException(); } }
    public class ChangeData : Form { public ChangeData(IOcfgButton b, InstallationParam i) { throw new NotImplementedException(); } }
    public class AreaProductName : Form { public string[] prodAreaString; public AreaProductName(string t, string[] n, int c) { throw new NotImplementedException(); } }
}
