/*
 * Builds the main window with language setting 0, shows it so its controls exist, and checks the
 * English texts of its two styled buttons and the visible options button. It then switches the
 * resources to language 1 to read the Danish setup text, and switches back.
 */
using System.Linq;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowShowsItsButtonsInTheChosenLanguage()
        {
            HybridFoamaticUserInterface.Properties.Settings.Default.ActiveLanguage = 0;
            using (Form1 form = new Form1())
            {
                form.Show();
                string[] texts = form.Controls.OfType<FlatStyleButton>().Select(b => b.Text).ToArray();
                Assert.Equal(new[] { "Setup", "Change settings" }, texts);
                Assert.Contains(form.Controls.OfType<Button>(), b => b.Name == "btnOption" && b.Visible);
            }
            Lang.changeLanguage(1);
            Assert.Equal("Opsætning", Lang.rm.GetString("MainSetupText"));
            Lang.changeLanguage(0);
        }
    }
}
