/*
 * Tests the Options dialog by opening it modally from a live Form1 and answering it from a Ui
 * timer, which types into its boxes, raises Validated handlers, clicks its buttons and answers its
 * message boxes and file dialogs before ending with OK or Cancel. The tests then check Form1's
 * static timeout, history size and host list, its combo box, and files written in a temporary
 * folder. Each test resets those statics and gets its own folder, deleted with its contents in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinTrace.Tests
{
    public class OptionsTests : IDisposable
    {
        readonly Form1 form;
        /// <summary>
        /// A GUID makes the folder unique to this test instance, so files left by another run
        /// cannot be picked up.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "wintrace-" + Guid.NewGuid().ToString("N"));

        public OptionsTests()
        {
            Form1.timeout = 1000;
            Form1.max_hostname = 20;
            form = new Form1();
            Form1.hostnameList = new List<string>();
            form.Show();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Opens Options from Form1 and answers it; the answer ends with OK or Cancel.</summary>
        void Options(Action<Options> answer)
        {
            // If the answer throws, Modal closes the dialog and rethrows the failure here.
            Ui.Modal(() => Ui.Click(form, "button_Options"), f => f is Options, f => answer((Options)f));
        }

        static string Error(Options options, string box)
        {
            return Ui.Get<ErrorProvider>(options, "errorProvider1").GetError(Ui.Get<TextBox>(options, box));
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Timeout_From1To3000_IsSetByOK()
        {
            Options(o =>
            {
                Assert.NotSame(new Form().Icon, o.Icon);
                TextBox box = Ui.Get<TextBox>(o, "textBox_Timeout");
                // Above 3000, below 1, and not a number: each marks the box Invalid input, and OK
                // leaves the dialog open.
                foreach (string wrong in new[] { "3001", "0", "soon" })
                {
                    box.Text = wrong;
                    Ui.Raise(o, "TextBox_TimeoutValidated");
                    Assert.Equal("Invalid input", Error(o, "textBox_Timeout"));
                    Ui.Click(o, "button_OK");
                    Assert.True(o.Visible);
                }
                // Spaces and a leading zero are accepted: the box is rewritten as 50 and its error
                // cleared, so OK closes and sets the timeout.
                box.Text = " 050";
                Ui.Raise(o, "TextBox_TimeoutValidated");
                Assert.Equal("50", box.Text);
                Assert.Equal("", Error(o, "textBox_Timeout"));
                Ui.Click(o, "button_OK");
            });
            Assert.Equal(50, Form1.timeout);
        }

        [Fact]
        public void MaxHostNames_From10To1000_TrimsTheOldestOnOK()
        {
            // With 25 names host0 to host24 and a new limit of 10, OK keeps the newest ten, host15
            // to host24; the list runs oldest first while the combo box puts host24 on top.
            for (int i = 0; i < 25; i++)
            {
                Form1.hostnameList.Add("host" + i);
            }
            Options(o =>
            {
                TextBox box = Ui.Get<TextBox>(o, "textBox_Max_Hostname");
                box.Text = "1001";
                Ui.Raise(o, "TextBox_Max_HostnameValidated");
                Assert.Equal("Invalid input", Error(o, "textBox_Max_Hostname"));
                box.Text = "10";
                Ui.Raise(o, "TextBox_Max_HostnameValidated");
                Assert.Equal("", Error(o, "textBox_Max_Hostname"));
                Ui.Click(o, "button_OK");
            });
            Assert.Equal(10, Form1.max_hostname);
            Assert.Equal("host15", Form1.hostnameList[0]);
            Assert.Equal(10, Form1.hostnameList.Count);
            ComboBox combo = Ui.Get<ComboBox>(form, "comboBox_HostName");
            Assert.Equal(10, combo.Items.Count);
            Assert.Equal("host24", combo.Items[0]);
        }

        [Fact]
        public void HostNameList_GetSortSet_OKHandsItToForm1_CancelKeepsIt()
        {
            Form1.hostnameList.AddRange(new[] { "a.com", "b.com" });
            Options(o =>
            {
                TextBox box = Ui.Get<TextBox>(o, "textBox_Hostname");
                Ui.Click(o, "button_Get_List");
                Assert.Equal("b.com\r\na.com\r\n", box.Text);
                box.Text = "Zeta.com\r\n\r\nHTTPS://Alpha.com:443/x\r\n";
                // Sort orders the lines and drops the empty one without changing their text.
                Ui.Click(o, "button_Sort");
                Assert.Equal("HTTPS://Alpha.com:443/x\r\nZeta.com\r\n", box.Text);
                // Set List normalises each name as a trace does, lower-casing it and stripping the
                // scheme, port and path.
                Ui.Click(o, "button_Set_List");
                Assert.Equal("alpha.com\r\nzeta.com\r\n", box.Text);
                Ui.Click(o, "button_OK");
            });
            // The box's top line counts as newest, so the history gets zeta.com then alpha.com,
            // and the combo box lists alpha.com first.
            Assert.Equal(new[] { "zeta.com", "alpha.com" }, Form1.hostnameList);
            ComboBox combo = Ui.Get<ComboBox>(form, "comboBox_HostName");
            Assert.Equal(new object[] { "alpha.com", "zeta.com" }, combo.Items.Cast<object>());

            Options(o =>
            {
                Ui.Get<TextBox>(o, "textBox_Hostname").Text = "other.com";
                Ui.Click(o, "button_Set_List");
                // Cancel discards a list set in the dialog; the history stays as the earlier OK
                // left it.
                Ui.Click(o, "button_Cancel");
            });
            Assert.Equal(new[] { "zeta.com", "alpha.com" }, Form1.hostnameList);
        }

        [Fact]
        public void OpenAndCreate_WritesIpToCountryTxtFromIpToCountryCsv()
        {
            // Lines starting with # are skipped; each quoted line becomes start,end and its
            // seventh field in upper case, commas in the name kept.
            string csv = Write("IpToCountry.csv", "# \"IpToCountry\" database\n#\n" +
                "\"0\",\"16777215\",\"iana\",\"410227200\",\"ZZ\",\"ZZZ\",\"Reserved\"\n" +
                "\"16777216\",\"16777471\",\"apnic\",\"1313020800\",\"AU\",\"AUS\",\"Australia\"\n" +
                "\"16777472\",\"16778239\",\"apnic\",\"1313020800\",\"KR\",\"KOR\",\"Korea, Republic of\"\n");
            string other = Write("data.csv", File.ReadAllText(csv));
            string txt = Path.Combine(folder, "ip-to-country.txt");
            Options(o =>
            {
                Action create = () => Ui.Click(o, "button_Open_and_Create");
                // The same content under the name data.csv is refused with a message, and nothing
                // is written.
                Assert.Equal("Invalid File Name.", Ui.Message(() => Ui.Choose(create, other), "OK"));
                Assert.False(File.Exists(txt));

                Ui.Choose(create, csv);
                Ui.Click(o, "button_Cancel");
            });
            // The output lands beside the chosen file, and no temp_ip.txt is left there.
            Assert.Equal(new[] { "0,16777215,RESERVED", "16777216,16777471,AUSTRALIA", "16777472,16778239,KOREA, REPUBLIC OF" }, File.ReadAllLines(txt));
            Assert.False(File.Exists(Path.Combine(folder, "temp_ip.txt")));
        }

        [Fact]
        public void CountriesList_FromTheFileOrTheBox_AlphabeticalOrLongestFirst()
        {
            string txt = Write("ip-to-country.txt", "1,2,FRANCE\n3,4,UNITED STATES\n5,6,FRANCE\n7,8,CHAD\n9,10,KOREA, REPUBLIC OF\n");
            string names = Write("names.txt", "");
            Options(o =>
            {
                TextBox old = Ui.Get<TextBox>(o, "textBox_Old_Countries");
                Ui.Choose(() => Ui.Click(o, "button_Open_txt_File"), txt);
                Assert.Equal(txt, Ui.Get<TextBox>(o, "textBox_txt_File").Text);
                Ui.Click(o, "button_Get_Countries_List");
                // By default the names run longest first, 18, 13, 6 and 4 characters, and FRANCE
                // appears once although the file holds it twice.
                Assert.Equal("KOREA, REPUBLIC OF\r\nUNITED STATES\r\nFRANCE\r\nCHAD\r\n", old.Text);
                Ui.Get<RadioButton>(o, "radioButton_Alpha").Checked = true;
                Ui.Click(o, "button_Get_Countries_List");
                Assert.Equal("CHAD\r\nFRANCE\r\nKOREA, REPUBLIC OF\r\nUNITED STATES\r\n", old.Text);

                Ui.Choose(() => Ui.Click(o, "button_Open_txt_File"), names);
                Ui.Get<RadioButton>(o, "radioButton_Length").Checked = true;
                // With an empty file chosen, the names come from the box itself; its blank line is
                // dropped and the rest sorted by length.
                old.Text = "B\r\nAA\r\n\r\nCCC";
                Ui.Click(o, "button_Get_Countries_List");
                Assert.Equal("CCC\r\nAA\r\nB\r\n", old.Text);
                Ui.Click(o, "button_Cancel");
            });
        }

        [Fact]
        public void Replace_AfterYes_ReplacesTheOldNamesByTheNewOnes()
        {
            string text = "1,2,FRANCE\n3,4,UNITED STATES\n5,6,FRANCE\n7,8,CHAD\n";
            string txt = Write("ip-to-country.txt", text);
            Options(o =>
            {
                Action replace = () => Ui.Click(o, "button_Replace_List");
                Assert.False(Ui.Get<Button>(o, "button_Replace_List").Enabled);
                Ui.Choose(() => Ui.Click(o, "button_Open_txt_File"), txt);
                Ui.Click(o, "button_Get_Countries_List");
                Ui.Get<TextBox>(o, "textBox_New_Countries").Text = "FR";
                // One new name against three old ones is refused with a message.
                Assert.Equal("There are not the same number of items for the 2 lists.", Ui.Message(replace, "OK"));

                // Get List ends the old names with "\r\n"; Mono's Enter ends the typed ones with "\n".
                Ui.Get<TextBox>(o, "textBox_New_Countries").Text = "US\nFR\nTD\n";
                Ui.Message(replace, "No");
                Assert.Equal(text, File.ReadAllText(txt));
                Assert.StartsWith("This operation permanently replaces", Ui.Message(replace, "Yes"));
                Ui.Click(o, "button_Cancel");
            });
            // Both FRANCE lines became FR; the start and end fields and the LF line endings are
            // kept.
            Assert.Equal("1,2,FR\n3,4,US\n5,6,FR\n7,8,TD\n", File.ReadAllText(txt));
        }
    }
}
