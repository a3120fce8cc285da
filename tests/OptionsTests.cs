/*
 * Tests the Options dialog. Each test opens it modally at a fixed point, fills or clicks its
 * controls by name from inside Dialogs.Answer, and then checks the settings, the language
 * resources and the logo. The constructor snapshots every setting by name, and Dispose writes them
 * all back and saves. Changes made by one test, including ones OK saved, therefore do not reach
 * the next. The cases are OK, Cancel, a refused IP address, and a Danish choice that must relabel
 * the main window and survive a reload of the saved settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using Xunit;
using Settings = HybridFoamaticUserInterface.Properties.Settings;

namespace Tests
{
    /// <summary>Each test puts the settings, the language and the logo back as they were, and saves.</summary>
    public class OptionsTests : IDisposable
    {
        private static Settings S => Settings.Default;
        private readonly Dictionary<string, object> saved;
        private readonly Image logo = Declarations.LogoImage;

        public OptionsTests()
        {
            Lang.changeLanguage(0);
            // Every defined setting is read by name, so a property added to Settings is covered
            // without changing this code.
            saved = S.Properties.Cast<SettingsProperty>().ToDictionary(p => p.Name, p => S[p.Name]);
        }

        public void Dispose()
        {
            // Values are written back through the indexer and then saved, so values the dialog
            // saved to storage are overwritten too.
            foreach (KeyValuePair<string, object> setting in saved) S[setting.Key] = setting.Value;
            S.Save();
            Declarations.LogoImage = logo;
            Lang.changeLanguage(0);
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // The search includes child controls. [0] throws when no control has that name, which
            // fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static DialogResult ShowOptions(Action<Options> answer)
        {
            using (Options options = new Options(new Point(400, 300)))
            using (Dialogs.Answer(answer))
                return options.ShowDialog();
        }

        private static void ChangeEverything(Options f)
        {
            // Every choice differs from the starting values OkStoresWhatWasChosen sets, so each
            // assertion sees a real change.
            Get<ComboBox>(f, "cboLanguage").SelectedIndex = 1;
            Get<CheckBox>(f, "chkLogo").Checked = false;
            Get<TextBox>(f, "txtIPAddress").Text = "127.0.0.1";
            Get<CheckBox>(f, "chkShowIP").Checked = true;
            Get<TextBox>(f, "txtFileLocation").Text = "/tmp";
            // Firmware index 1 is chosen before the pressure because the pressure box is only
            // visible with it, as OkStoresWhatWasChosen checks.
            Get<ComboBox>(f, "cboFirmware").SelectedIndex = 1;
            Get<ComboBox>(f, "cboMaxSatPress").SelectedItem = Declarations.MAXPRESS_V11_SAT.ToString();
        }

        [Fact]
        public void OkStoresWhatWasChosen()
        {
            S.ActiveLanguage = 0; S.WeltarixLogo = true; S.PlcFirmwareIdx = 0;
            // offeredWith10 starts true, so reading false proves the box was hidden before the
            // firmware change.
            bool offeredWith10 = true, offeredWith11 = false;
            DialogResult result = ShowOptions(f =>
            {
                offeredWith10 = Get<ComboBox>(f, "cboMaxSatPress").Visible;
                ChangeEverything(f);
                offeredWith11 = Get<ComboBox>(f, "cboMaxSatPress").Visible;
                Get<Button>(f, "btnConfirm").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.False(offeredWith10);
            Assert.True(offeredWith11);
            Assert.Equal(1, S.ActiveLanguage);
            Assert.False(S.WeltarixLogo);
            Assert.Equal("127.0.0.1", S.LastUsedIPAddress);
            Assert.True(S.ShowIPaddress);
            Assert.Equal("/tmp", S.DefaultFileLocation);
            Assert.Equal(1, S.PlcFirmwareIdx);
            // The pressure choice is stored as text, here "25".
            Assert.Equal("25", S.MaxSatPresIdx);
            Assert.EndsWith("Danish", Lang.rm.BaseName);
            // Turning the logo off replaces Declarations.LogoImage with another image.
            Assert.NotSame(logo, Declarations.LogoImage);
        }

        [Fact]
        public void CancelStoresNothing()
        {
            System.Resources.ResourceManager language = Lang.rm;
            DialogResult result = ShowOptions(f =>
            {
                ChangeEverything(f);
                Get<Button>(f, "btnCancel").PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, result);
            // Every setting in the snapshot is unchanged, and the language and logo objects are
            // the same instances as before.
            Assert.All(saved, setting => Assert.Equal(setting.Value, S[setting.Key]));
            Assert.Same(language, Lang.rm);
            Assert.Same(logo, Declarations.LogoImage);
        }

        [Fact]
        public void AnInvalidIPAddressIsRefused()
        {
            bool refused = false, stayedOpen = false;
            DialogResult result = ShowOptions(f =>
            {
                // An octet of 300 exceeds 255, so the address is invalid.
                Get<TextBox>(f, "txtIPAddress").Text = "300.1.2.3";
                using (Dialogs.CloseMessageBox(text => refused = true))
                    Get<Button>(f, "btnConfirm").PerformClick();
                // DialogResult is still None, so the dialog did not close on the refused OK.
                stayedOpen = f.DialogResult == DialogResult.None;
                Get<Button>(f, "btnCancel").PerformClick();
            });

            Assert.True(refused);
            Assert.True(stayedOpen);
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(saved["LastUsedIPAddress"], S.LastUsedIPAddress);
        }

        [Fact]
        public void DanishChosenAndOkGivesTheMainWindowDanishTexts()
        {
            S.ActiveLanguage = 0; S.LastUsedIPAddress = "127.0.0.1";
            string[] texts;
            using (Form1 form = new Form1())
            {
                form.Show();
                using (Dialogs.Answer<Options>(f =>
                {
                    Get<ComboBox>(f, "cboLanguage").SelectedIndex = 1;
                    Get<Button>(f, "btnConfirm").PerformClick();
                }))
                    form.Controls.OfType<Button>().Single(b => b.Name == "btnOption").PerformClick();
                texts = form.Controls.OfType<FlatStyleButton>().Select(b => b.Text).ToArray();
            }
            Lang.changeLanguage(1);
            // The expected texts are the language-1 strings for the two main buttons, read once
            // Lang is switched to 1.
            Assert.Equal(new[] { Lang.rm.GetString("MainSetupText"), Lang.rm.GetString("MainChangeSettings") }, texts);

            // A restart reads the saved setting and starts in Danish.
            Lang.changeLanguage(0);
            // Reload discards the values in memory and rereads the stored ones, so a new Form1
            // starting in Danish proves that OK saved the choice.
            S.Reload();
            using (new Form1())
                Assert.EndsWith("Danish", Lang.rm.BaseName);
        }
    }
}
