using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// A screen shown as a program shows it, inside a test of ObjectsDatabase.Run (under the test run's X server):
    /// its control docked in a window. The errors it shows are kept in Errors: those of its error dialogs, which
    /// are closed as they come (they are modal), and those its events throw, which the programs show there too.
    /// </summary>
    public sealed class ScreenHost : IDisposable
    {
        public readonly Form Window;
        public readonly List<string> Errors = new List<string>();
        private readonly System.Windows.Forms.Timer errorWatch = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly ThreadExceptionEventHandler thrown;

        public ScreenHost(Control control) : this(new Form { Size = new Size(1100, 730) }, control)
        {
        }

        /// <summary>Shows the window, with the control docked in it when one is given.</summary>
        public ScreenHost(Form window, Control control = null)
        {
            Window = window;
            errorWatch.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.OfType<ExceptionDialog>().ToList())
                {
                    Errors.Add(Field<Label>(dialog, "lblMessage").Text);
                    dialog.Close();
                }
            };
            errorWatch.Start();
            thrown = (s, e) => Errors.Add(e.Exception.Message);
            Application.ThreadException += thrown;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Window.Controls.Add(control);
            }
            Window.Show();
            Pump(300);
        }

        /// <summary>Loads the first data (009 Database/FirstData.sql) and signs its user in as the login dialog does.</summary>
        public static void SignIn(string user, string password)
        {
            ObjectsDatabase.Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "FirstData.sql")));
            Assert.True(UserPrincipal.Login(user, password, null, null, 20, true));
        }

        /// <summary>Presses Return in the dialog, as the keyboard does (its accept button, if it names one).</summary>
        public static void PressReturn(Form dialog)
        {
            typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { Keys.Enter });
        }

        /// <summary>Presses and releases the left mouse button at the given point of the control, as a click of the mouse does.</summary>
        public static void Press(Control control, int x, int y)
        {
            foreach (string press in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(press, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>Runs the windows' events for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>
        /// Answers the next window of the given kind once it shows (a modal dialog the screen opens), as the user would.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            var watch = new System.Windows.Forms.Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                T window = Application.OpenForms.OfType<T>().FirstOrDefault(w => w.Visible);
                if (window == null) return;
                watch.Dispose();
                answer(window);
            };
            watch.Start();
        }

        /// <summary>A control's field (the designer's controls are private).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>The control as drawn: the brightness of each pixel inside its 4-pixel edge.</summary>
        public static List<float> Shades(Control control)
        {
            using (var face = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(face, new Rectangle(Point.Empty, control.Size));
                return Enumerable.Range(4, control.Width - 8).SelectMany(x => Enumerable.Range(4, control.Height - 8).Select(y => face.GetPixel(x, y).GetBrightness())).ToList();
            }
        }

        /// <summary>Whether the screen shows some red within the rectangle (of screen coordinates).</summary>
        public static bool ShowsRed(Rectangle area)
        {
            using (var shown = new Bitmap(area.Width, area.Height))
            {
                using (var g = Graphics.FromImage(shown)) g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                return Enumerable.Range(0, area.Width * area.Height).Any(i => shown.GetPixel(i % area.Width, i / area.Width) is Color c && c.R > 160 && c.G < 90 && c.B < 90);
            }
        }

        public void Dispose()
        {
            Application.ThreadException -= thrown;
            errorWatch.Dispose();
            Window.Dispose();
        }
    }
}
