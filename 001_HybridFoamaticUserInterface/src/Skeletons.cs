// TEMPORARY compile skeletons: each helper replaces its class with the real one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace HybridFoamaticUserInterface
{
    public class NewFoamatic : Form { public InstallationParam washProgramParam; public NewFoamatic(int s, Point p) { throw new NotImplementedException(); } public NewFoamatic(int s, InstallationParam i, Point p) { throw new NotImplementedException(); } }
}
