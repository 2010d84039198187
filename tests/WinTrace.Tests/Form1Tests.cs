/*
 * Drives a live Form1 through the reflection helpers in Ui: a test types a host into the combo
 * box, clicks Trace and pumps the message loop until the worker thread ends, then checks the
 * output, the host history and the button states. Form1's timeout, history size, history and
 * reverse-name cache are static, so the constructor resets them for each test. Forms shown modally
 * on this thread are answered through Ui.Modal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinTrace.Tests
{
    public class Form1Tests : IDisposable
    {
        readonly Form1 form;

        public Form1Tests()
        {
            // Statics outlive a test, so each run starts from a timeout of 1000, a 20-name limit
            // and an empty reverse-name cache.
            Form1.timeout = 1000;
            Form1.max_hostname = 20;
            Form1.ip_hostname.Clear();
            form = new Form1();
            // Assigned after the form is built, so anything the constructor may have loaded is
            // dropped and the history starts empty.
            Form1.hostnameList = new List<string>();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        string Output
        {
            get { return Ui.Get<TextBox>(form, "textBox_Out").Text; }
        }

        ComboBox Combo
        {
            get { return Ui.Get<ComboBox>(form, "comboBox_HostName"); }
        }

        Thread Worker
        {
            get { return Ui.Get<Thread>(form, "t"); }
        }

        /// <summary>
        /// The worker is captured right after the click, before the next trace replaces field t;
        /// PumpUntil keeps processing window messages, which the trace's output needs, and fails
        /// the test after 60 seconds.
        /// </summary>
        void Trace(string host)
        {
            Combo.Text = host;
            Ui.Click(form, "button_Trace");
            Thread t = Worker;
            Ui.PumpUntil(() => !t.IsAlive);
        }

        static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        [Fact]
        public void Main_OpensForm1WithIconToolTipsAndHostName()
        {
            // Main is private and static, so it is reached by reflection; the match skips the
            // fixture's own form, which Application.OpenForms also lists.
            Ui.Modal(() => typeof(Form1).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null),
                f => f is Form1 && f != form, f =>
            {
                Assert.NotSame(new Form().Icon, f.Icon);
                Assert.Equal("Runs traceroute", Ui.Get<ToolTip>(f, "toolTip1").GetToolTip(Ui.Get<Button>(f, "button_Trace")));
                Assert.Equal("google.com", Ui.Get<ComboBox>(f, "comboBox_HostName").Text);
                f.Close();
            });
        }

        [Fact]
        public void Trace_NormalisesTheNameAndTracesItToTheEnd_TenTimesInARow()
        {
            Trace("HTTP://LocalHost:8080/x");
            Assert.Equal("localhost", Combo.Text);
            Assert.Equal("localhost", Combo.Items[0]);
            Assert.Equal(new[] { "localhost" }, Form1.hostnameList);
            Assert.Matches(@"Trace : localhost    \[ 127\.0\.0\.1 \]", Output);
            Assert.Matches(@"\r\nlocal ->   IP= \S+", Output);
            Assert.Matches(@"\r\nTTL= 1     IP= 127\.0\.0\.1 +\d+ ms", Output);
            Assert.EndsWith("Normal end of trace\r\n", Output);

            for (int i = 1; i < 10; i++)
            {
                Trace("localhost");
            }
            Assert.Equal(10, Count(Output, "Normal end of trace"));
            Assert.Equal(new[] { "localhost" }, Form1.hostnameList);
            Assert.True(Ui.Get<Button>(form, "button_Trace").Enabled);
            Assert.False(Ui.Get<Button>(form, "button_Stop").Enabled);
        }

        [Fact]
        public void Trace_LongUnknownNameAndEmptyName()
        {
            // Cut to 126 characters, the name has a label too long to be looked up.
            string name = new string('a', 120) + ".local";
            // 120 + 6 + 4 = 130 characters are typed; the cut to 126 drops the trailing host, so
            // the box and header show the name ending in .local, and the trace ends at Unknown
            // host.
            Trace(name + "host");
            Assert.Equal(name, Combo.Text);
            Assert.EndsWith("Trace : " + name + "\r\nUnknown host\r\n", Output);

            // An empty name traces this machine.
            Trace("");
            // The header holds an empty name; hop 1 reaches the same address that the local line
            // shows, matched again as \1.
            Assert.Matches(@"Trace : \r\n-+\r\nlocal ->   IP= (\S+) .*\r\nTTL= 1     IP= \1 .*\r\nNormal end of trace\r\n$", Output);
        }

        [Fact]
        public void Trace_ThreeFailedHopsInARowEndWithIcmpErrors()
        {
            // SilentHost ignores echo requests and a timeout of 100 keeps each wait short; three
            // timed-out hops in a row end the trace with ICMP Errors.
            Ui.MakeSilentHost();
            Form1.timeout = 100;
            Trace(Ui.SilentHost);
            Assert.Matches(@"TTL= 1     TimedOut\r\nTTL= 2     TimedOut\r\nTTL= 3     TimedOut\r\nICMP Errors\r\n", Output);
        }

        [Fact]
        public void Trace_KeepsTheNewestNamesAndDropsTheOldest()
        {
            Form1.max_hostname = 10;
            for (int i = 0; i < 9; i++)
            {
                Form1.hostnameList.Add("host" + i);
            }
            Form1.hostnameList.Add("localhost");
            Trace("127.0.0.1");
            Assert.Equal(10, Form1.hostnameList.Count);
            Assert.Equal("host1", Form1.hostnameList[0]);
            Assert.Equal(new[] { "localhost", "127.0.0.1" }, Form1.hostnameList.GetRange(8, 2));
            Assert.Equal("127.0.0.1", Combo.Items[0]);
        }

        [Fact]
        public void ResolveIP_ShowsAndCachesTheReverseNames()
        {
            Ui.Get<CheckBox>(form, "checkBox_ResolveIP").Checked = true;
            Trace("127.0.0.1");
            Assert.Contains("Trace : 127.0.0.1    [ localhost ]", Output);
            Assert.Matches(@"\r\nlocal ->   IP= \S+ +" + Regex.Escape(Dns.GetHostName()), Output);
            Assert.Matches(@"\r\nTTL= 1     IP= 127\.0\.0\.1 +\d+ ms  localhost", Output);
            Assert.Equal("localhost", Form1.ip_hostname["127.0.0.1"]);

            // The name comes from the cache now.
            Form1.ip_hostname["127.0.0.1"] = "cached.name";
            Trace("127.0.0.1");
            Assert.Contains("Trace : 127.0.0.1    [ cached.name ]", Output);
        }

        [Fact]
        public void Country_ComesFromIpToCountryTxt()
        {
            string file = Path.Combine(Application.StartupPath, "ip-to-country.txt");
            File.WriteAllText(file, "\"16777216\",\"16777471\",\"APNIC\",\"1313020800\",\"AU\",\"AUS\",\"AUSTRALIA\"\n" +
                "2130706432,2130706687,LOOPBACK\n2130706432,2147483647,OTHER\n167772160,167772415,KOREA, REPUBLIC OF\n");
            try
            {
                Trace("127.0.0.1");
                Assert.Matches(@"\r\nTTL= 1     IP= 127\.0\.0\.1 +\d+ ms  LOOPBACK\r\n", Output);
                Assert.Equal("AU", Ui.Call(form, "GetCountry", IPAddress.Parse("1.0.0.9")));
                Assert.Equal("OTHER", Ui.Call(form, "GetCountry", IPAddress.Parse("127.1.0.1")));
                Assert.Equal("", Ui.Call(form, "GetCountry", IPAddress.Parse("128.0.0.1")));
                Assert.Equal("KOREA, REPUBLIC OF", Ui.Call(form, "GetCountry", IPAddress.Parse("10.0.0.1")));
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Equal("", Ui.Call(form, "GetCountry", IPAddress.Parse("127.0.0.1")));
        }

        [Fact]
        public void Stop_EndsTheTrace_AndTraceDuringATraceStartsANewOne()
        {
            Ui.MakeSilentHost();
            Form1.timeout = 100;
            Combo.Text = Ui.SilentHost;
            Ui.Click(form, "button_Trace");
            Thread t = Worker;
            Ui.PumpUntil(() => Output.Contains("local ->"));
            Assert.False(Ui.Get<Button>(form, "button_Options").Enabled);
            // With no messages pumped, the first hop times out and the trace waits at its output.
            Thread.Sleep(500);
            Ui.Click(form, "button_Stop");
            // After Stop the output ends with the timed-out hop and WinTrace stopped, and Trace,
            // Options and Stop return to their idle states.
            Ui.PumpUntil(() => !t.IsAlive);
            Assert.Matches(@"\r\nTTL= 1     TimedOut\r\nWinTrace stopped\r\n(\r\n)?$", Output);
            Assert.True(Ui.Get<Button>(form, "button_Trace").Enabled);
            Assert.True(Ui.Get<Button>(form, "button_Options").Enabled);
            Assert.False(Ui.Get<Button>(form, "button_Stop").Enabled);

            Ui.Click(form, "button_Trace");
            t = Worker;
            Ui.PumpUntil(() => Count(Output, "local ->") == 2);
            Thread.Sleep(500);
            // The Trace button is disabled during a trace, so its handler is called directly.
            Combo.Text = "127.0.0.1";
            Ui.Raise(form, "button_Trace_Click");
            Thread next = Worker;
            Ui.PumpUntil(() => !t.IsAlive && !next.IsAlive);
            Assert.Equal(2, Count(Output, "WinTrace stopped"));
            Assert.Equal(1, Count(Output, "Normal end of trace"));
            Assert.DoesNotContain("ICMP Errors", Output);
        }

        [Fact]
        public void Clear_EmptiesTheOutput()
        {
            Trace("127.0.0.1");
            Ui.Click(form, "button_Clear");
            Assert.Equal("", Output);
        }

        [Fact]
        public void About_ShowsTheVersion()
        {
            Ui.Modal(() => Ui.Click(form, "button_About"), f => f is About, f =>
            {
                Assert.Equal(Form1.version, Ui.Get<Label>(f, "label_Version").Text);
                Ui.Click(f, "button_OK");
            });
            // The version is read from WinTrace.exe, which the project file numbers 1.3.*.
            string version = typeof(Form1).Assembly.GetName().Version.ToString();
            Assert.StartsWith("1.3.", version);
            // Form1.version is WinTrace plus the first eight characters of the version: for
            // 1.3.4567.891 that is WinTrace 1.3.4567.
            Assert.Equal("WinTrace " + version.Substring(0, 8), Form1.version);
        }
    }
}
