// TEMPORARY compile skeletons: each helper replaces its class with the real one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace HybridFoamaticUserInterface
{
}
