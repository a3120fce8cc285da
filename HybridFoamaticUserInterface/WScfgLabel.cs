/*
 * Label subtype with a ushort field; the setup form disposes these whenever it rebuilds.
 */
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    class WScfgLabel: Label
    {
        public ushort lblFunction;
    }
}
