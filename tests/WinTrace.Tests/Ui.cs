using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share Form1's static settings and one display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinTrace.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their controls, buttons, handlers and dialogs.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A host of the tests' own, in a network namespace, that ignores every echo request.</summary>
        public const string SilentHost = "10.77.0.2";

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Any).GetValue(form);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Calls an event handler of the form directly: Validated, or the Click of a disabled button.</summary>
        public static void Raise(object form, string handler)
        {
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, Any).Invoke(form, args);
        }

        public static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 60, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs open, which shows a modal form, and answers the first form that matches from a
        /// timer of this thread; what goes wrong in answer closes that form and is thrown here.
        /// </summary>
        public static void Modal(Action open, Func<Form, bool> match, Action<Form> answer)
        {
            Exception failure = null;
            bool answered = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && match(form))
                    {
                        timer.Dispose();
                        answered = true;
                        try
                        {
                            answer(form);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                            form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            Assert.True(answered, "No form to answer was shown");
            if (failure != null)
                throw new Exception("The answer to the dialog failed", failure);
        }

        /// <summary>Answers the message box that open shows with that button, and gives its text.</summary>
        public static string Message(Action open, string button)
        {
            string text = null;
            Modal(open, f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = Get<string>(f, "msgbox_text");
                Press(f, button);
            });
            return text;
        }

        /// <summary>Chooses that file in the file dialog that open shows.</summary>
        public static void Choose(Action open, string path)
        {
            Modal(open, f => f.GetType().Name == "DialogForm", f =>
            {
                foreach (Control control in f.Controls)
                {
                    if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                        control.Text = path;
                }
                Press(f, "Open");
            });
        }

        /// <summary>Clicks the button of that text on a form of Mono's own, such as a message box.</summary>
        public static void Press(Form form, string text)
        {
            foreach (Control control in form.Controls)
            {
                if (control is Button && control.Text == text)
                {
                    ((Button)control).PerformClick();
                    return;
                }
            }
            Assert.True(false, "No button " + text);
        }

        /// <summary>Makes SilentHost once: a veth pair into the namespace "wintrace" (needs root and iproute2).</summary>
        public static void MakeSilentHost()
        {
            Process ip = Process.Start("bash", "-c \"ip netns add wintrace 2>/dev/null || exit 0; " +
                "ip link add wt0 type veth peer name wt1 netns wintrace && ip addr add 10.77.0.1/24 dev wt0 && ip link set wt0 up && " +
                "ip -n wintrace addr add " + SilentHost + "/24 dev wt1 && ip -n wintrace link set wt1 up && " +
                "ip netns exec wintrace sysctl -qw net.ipv4.icmp_echo_ignore_all=1\"");
            ip.WaitForExit();
            Assert.Equal(0, ip.ExitCode);
        }
    }
}
