using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the next modal dialog of type T that the code under test opens: when it shows, the
    /// answer runs on it (set its fields, click its buttons). Used with a `using` block around the
    /// call that opens the dialog.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };

        public static Dialogs Answer<T>(Action<T> answer) where T : Form
        {
            return Answer(answer, f => true);
        }

        private static Dialogs Answer<T>(Action<T> answer, Func<T, bool> which) where T : Form
        {
            Dialogs dialogs = new Dialogs();
            dialogs.timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal && which(f));
                if (form == null) return;
                dialogs.timer.Stop();
                answer(form);
            };
            dialogs.timer.Start();
            return dialogs;
        }

        /// <summary>Closes the next message box (a modal form that is no form of the program), keeping its text.</summary>
        public static Dialogs CloseMessageBox(Action<string> text = null)
        {
            // Mono paints a message box's text itself and keeps it in msgbox_text, not in a control.
            return Answer<Form>(f => { text?.Invoke(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)
                .Prepend((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f)))); f.Close(); },
                f => f.GetType().Namespace != typeof(Form1).Namespace);
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>Sets up the language as the program's start does.</summary>
        public static void English()
        {
            Lang.changeLanguage(0);
        }
    }
}
