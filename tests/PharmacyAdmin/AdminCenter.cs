using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using GalsaNex.Tests.Main;
using GalsaNexPharmacyAdmin;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Pharmacy Admin Center run from its start (Program.Main, the domain's entry assembly as in the program, which
    /// its screens read), in a domain configured by 038's App.config over the first data: the pharmacy administrator
    /// signs in through the sign-in dialog, then the main window (AdminForm) shows a screen, which is used; ending the
    /// main window ends the program.
    /// </summary>
    internal static class AdminCenter
    {
        internal static string Run<TRunner>(Func<TRunner, string> run)
        {
            return ProgramStartTests.InProgram(run, text => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalsaNexPharmacyAdmin.exe.config")));
        }

        /// <summary>In the domain: the program's start; the main window shows its screen (show), whose content area is used (use).</summary>
        internal static string Screen(Action<AdminForm> show, Func<AdminForm, Control, string> use, string user = "pharmacyadmin", string password = "Admin#2024")
        {
            IPrincipal outside = Thread.CurrentPrincipal;
            string result = null, error = null;
            Exception failure = null;
            // An error the program shows fails the test (its dialog would wait for a user).
            Action<ExceptionDialog> shown = null;
            shown = dialog =>
            {
                error += string.Join(" ", MenuAndGroupScreensTests.Runner.All(dialog).OfType<Label>().Select(l => l.Text)) + "\n";
                dialog.Close();
                WhenShown(shown);
            };
            WhenShown(shown);
            WhenShown<AccessLoginDialog>(login =>
            {
                Find<TextBox>(login, "txtUsername").Text = user;
                var next = Find<Button>(login, "btnNext");
                next.PerformClick();
                // The password once its screen shows; Sign in is pressed again while the dialog stays (now and then a
                // run's press came to nothing under Mono, and the test waited without end).
                DateTime pressed = DateTime.MinValue;
                EventHandler signIn = null;
                signIn = (sender, e) =>
                {
                    if (!login.Visible)
                        Application.Idle -= signIn;
                    else if (next.Text == "Sign in" && DateTime.Now - pressed > TimeSpan.FromSeconds(5))
                    {
                        pressed = DateTime.Now;
                        Find<TextBox>(login, "txtPassword").Text = password;
                        next.PerformClick();
                    }
                };
                Application.Idle += signIn;
            });
            // The home screen shows once the sign-in is done.
            When(() => AdminForm.CurrentInstance?.Controls["pnlContent"].Controls.OfType<PharmacyAdminCenter>().Any() == true, () =>
            {
                AdminForm form = AdminForm.CurrentInstance;
                try
                {
                    show(form);
                    result = use(form, form.Controls["pnlContent"]);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                // Closing asks for no modal window to be active, which Mono, with no window manager, may still take
                // a closed dialog for.
                form.Dispose();
            });
            try
            {
                using (new System.Windows.Forms.Timer { Interval = 100, Enabled = true })
                {
                    AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalsaNexPharmacyAdmin.exe"));
                }
            }
            finally
            {
                // The sign-in would follow the test's thread back out of the test's domain.
                Thread.CurrentPrincipal = outside;
            }
            if (failure != null || error != null) throw new InvalidOperationException(error, failure);
            return result;
        }

        /// <summary>The control of the screen (or window) by its name.</summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return MenuAndGroupScreensTests.Runner.All(parent).OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>Presses the screen's button of the text.</summary>
        internal static void Press(Control parent, string text)
        {
            MenuAndGroupScreensTests.Runner.All(parent).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>Acts on the next window of the type once it shows (a modal dialog's own loop runs it).</summary>
        internal static void WhenShown<T>(Action<T> act) where T : Form
        {
            When(() => Application.OpenForms.OfType<T>().Any(f => f.Visible), () => act(Application.OpenForms.OfType<T>().First(f => f.Visible)));
        }

        /// <summary>Acts once the program, waiting for its user, finds the condition met.</summary>
        internal static void When(Func<bool> ready, Action act)
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                if (ready())
                {
                    Application.Idle -= idle;
                    act();
                }
            };
            Application.Idle += idle;
        }
    }
}
