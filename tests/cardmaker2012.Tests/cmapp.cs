using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// One program at a time: the windows and the printer queue are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cardmaker2012.Tests
{
    /// <summary>
    /// Runs the program as Main joins it, a new cmstartform1 in Application.Run on a thread of its
    /// own, from a fresh working folder with stubs/ first on PATH. The test drives it from outside:
    /// clicks run on the program's thread, every modal window is answered by cm_answer, and the card
    /// is read back from the screen, as the program itself does when it saves.
    /// </summary>
    public class cmapp : IDisposable
    {
        public cmstartform1 cmform;
        public string cmfolder;
        private System.Threading.Thread cmthread;

        public cmapp()
        {
            string _cmroot_ = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(_cmroot_, "stubs")))
            {
                _cmroot_ = System.IO.Path.GetDirectoryName(_cmroot_.TrimEnd('/'));
            }
            string _cmstubs_ = System.IO.Path.Combine(_cmroot_, "stubs");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(_cmstubs_ + ":"))
            {
                Environment.SetEnvironmentVariable("PATH", _cmstubs_ + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            // One folder for every test, emptied first: the file dialog goes back to the last
            // folder it was in, and shows an error where that folder is gone.
            cmfolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cardmaker2012-tests");
            if (System.IO.Directory.Exists(cmfolder)) { System.IO.Directory.Delete(cmfolder, true); }
            System.IO.Directory.CreateDirectory(cmfolder);
            Environment.CurrentDirectory = cmfolder;

            System.Threading.ManualResetEvent _cmshown_ = new System.Threading.ManualResetEvent(false);
            cmthread = new System.Threading.Thread(() =>
            {
                cmform = new cmstartform1();
                cmform.Shown += (s, e) => _cmshown_.Set();
                System.Windows.Forms.Application.Run(cmform);
            });
            cmthread.SetApartmentState(System.Threading.ApartmentState.STA);
            cmthread.IsBackground = true;
            cmthread.Start();
            Assert.True(_cmshown_.WaitOne(60000), "the start form never showed");
        }

        public T cm_do<T>(Func<T> f)
        {
            return (T)cmform.Invoke(f);
        }

        public void cm_do(Action a)
        {
            cmform.Invoke(a);
        }

        public Control cm_find(Control parent, string name)
        {
            return cm_do(() => parent.Controls.Find(name, true).Single());
        }

        /// <summary>Starts a click the way a user's ends: the handler runs on the program's thread.</summary>
        public IAsyncResult cm_click(Button b)
        {
            return cmform.BeginInvoke(new Action(() => b.PerformClick()));
        }

        /// <summary>Waits until the handler a click started has returned.</summary>
        public void cm_wait(IAsyncResult r)
        {
            Assert.True(r.AsyncWaitHandle.WaitOne(60000), "the click never returned");
            cmform.EndInvoke(r);
        }

        /// <summary>
        /// Lets the windows come up on the screen, or repaint what a closed dialog uncovered, which
        /// wipes any card drawn under it, before the card is drawn again.
        /// </summary>
        public void cm_settle()
        {
            System.Threading.Thread.Sleep(500);
            cm_do(() => System.Windows.Forms.Application.DoEvents());
        }

        /// <summary>Clicks, and waits for the handler to return: for clicks that open no modal window.</summary>
        public void cm_press(Button b)
        {
            cm_wait(cm_click(b));
        }

        /// <summary>
        /// Waits for a modal window, lets fill set it up, presses its button with the given text and
        /// returns the window's caption.
        /// </summary>
        public string cm_answer(string button, Action<Form> fill = null)
        {
            for (int _cmtry_ = 0; _cmtry_ < 600; _cmtry_++)
            {
                string _cmcaption_ = cm_do(() =>
                {
                    Form _cmmodal_ = cm_topmodal();
                    Button _cmbtn_ = _cmmodal_ == null ? null : cm_all(_cmmodal_).OfType<Button>().FirstOrDefault(b => b.Text == button && b.Visible);
                    if (_cmbtn_ == null) { return null; }
                    if (fill != null) { fill(_cmmodal_); }
                    _cmbtn_.PerformClick();
                    return _cmmodal_.Text;
                });
                if (_cmcaption_ != null) { return _cmcaption_; }
                System.Threading.Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("no modal window with a " + button + " button came up");
        }

        /// <summary>The modal window on top, if any; on the program's thread.</summary>
        private static Form cm_topmodal()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
        }

        /// <summary>Waits for a modal window and returns it, unanswered.</summary>
        public Form cm_modal()
        {
            for (int _cmtry_ = 0; _cmtry_ < 600; _cmtry_++)
            {
                Form _cmmodal_ = cm_do(() => cm_topmodal());
                if (_cmmodal_ != null) { return _cmmodal_; }
                System.Threading.Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("no modal window came up");
        }

        /// <summary>Whether the program has ended, its Application.Run returned.</summary>
        public bool cm_ended()
        {
            return cmthread.Join(30000);
        }

        public static System.Collections.Generic.IEnumerable<Control> cm_all(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in cm_all(c)) { yield return d; }
            }
        }

        /// <summary>The client area of a window as it stands on the screen now.</summary>
        public Bitmap cm_screen(Control c)
        {
            return cm_do(() =>
            {
                Bitmap _cmbmp_ = new Bitmap(c.ClientSize.Width, c.ClientSize.Height);
                using (Graphics _cmgrfx_ = Graphics.FromImage(_cmbmp_))
                {
                    _cmgrfx_.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, c.ClientSize);
                }
                return _cmbmp_;
            });
        }

        /// <summary>The pixels in r that stand out from the card's plain background.</summary>
        public static System.Collections.Generic.List<Point> cm_ink(Bitmap bmp, Rectangle r, Color back)
        {
            System.Collections.Generic.List<Point> _cmink_ = new System.Collections.Generic.List<Point>();
            r.Intersect(new Rectangle(Point.Empty, bmp.Size));
            for (int y = r.Top; y < r.Bottom; y++)
            {
                for (int x = r.Left; x < r.Right; x++)
                {
                    Color p = bmp.GetPixel(x, y);
                    if (Math.Abs(p.R - back.R) + Math.Abs(p.G - back.G) + Math.Abs(p.B - back.B) > 60) { _cmink_.Add(new Point(x, y)); }
                }
            }
            return _cmink_;
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int dup(int fd);

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        /// <summary>
        /// What programs that a starts write on the standard output they inherit, until a line
        /// with the word expected turns up.
        /// </summary>
        public static string cm_stdout(Action a, string expected)
        {
            string _cmfile_ = System.IO.Path.GetTempFileName();
            string _cmsaid_ = "";
            int _cmsaved_ = dup(1);
            using (System.IO.FileStream _cmout_ = new System.IO.FileStream(_cmfile_, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
            {
                dup2((int)_cmout_.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    a();
                    for (int _cmtry_ = 0; _cmtry_ < 100 && !_cmsaid_.Contains(expected); _cmtry_++)
                    {
                        System.Threading.Thread.Sleep(100);
                        _cmsaid_ = System.IO.File.ReadAllText(_cmfile_);
                    }
                }
                finally
                {
                    dup2(_cmsaved_, 1);
                }
            }
            System.IO.File.Delete(_cmfile_);
            return _cmsaid_;
        }

        /// <summary>Closes whatever is still open, answering the goodbye, and waits for the program to end.</summary>
        public void Dispose()
        {
            for (int _cmtry_ = 0; _cmtry_ < 100 && cmthread.IsAlive; _cmtry_++)
            {
                try
                {
                    // A modal window is cancelled first; else the last open window is closed, the
                    // working board closing the rest through the program's own handler.
                    cmform.BeginInvoke(new Action(() =>
                    {
                        Form _cmmodal_ = cm_topmodal();
                        Form _cmlast_ = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault();
                        if (_cmmodal_ != null) { _cmmodal_.DialogResult = DialogResult.Cancel; }
                        else if (_cmlast_ != null) { _cmlast_.Close(); }
                    }));
                }
                catch (InvalidOperationException) { }
                System.Threading.Thread.Sleep(200);
            }
        }
    }
}
