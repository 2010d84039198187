using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

namespace WinTrace
{
    public partial class Form1 : Form
    {
        #region Variables
        // Version number to display in the about window
        public static string version = "WinTrace 1.3.0000";

        // Some ICMP setting
        static string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
        /// <summary>
        /// Per-hop wait in milliseconds, passed to Ping.Send.
        /// </summary>
        public static int timeout = 1000;
        
        // Store past IP
        public static Dictionary<string, string> ip_hostname = new Dictionary<string, string>();
        String hostname = "";
        /// <summary>
        /// A 32-byte ASCII payload sent with every probe.
        /// </summary>
        byte[] buffer = Encoding.ASCII.GetBytes(data);
        /// <summary>
        /// Consecutive-failure counter shared by Trace_Run and Trace.
        /// </summary>
        int error_ICMP = 0;  // if there is to much ICMP error, stop the trace
        PingReply reply;
       
        // bool which help me know if options has be validated or not
        public static bool ok = false;

        // To remember the maximul hostname in the combo box
        public static int max_hostname = 20;
        public static List<string> hostnameList = new List<string>();         
        #endregion

        #region Constructor
        ///<summary>
        ///Constructor
        ///</summary>
        public Form1()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // User control tollTip
            toolTip1.SetToolTip(label1, "Web address, IP address or valid host name: e.g. google.com or www.google.com");
            toolTip1.SetToolTip(comboBox_HostName, "Web address, IP address or valid host name: e.g. google.com or www.google.com");
            toolTip1.SetToolTip(button_Trace, "Runs traceroute");
            toolTip1.SetToolTip(button_Clear, "Erases displayed informations");
            toolTip1.SetToolTip(button_Stop, "Stops traceroute");
            toolTip1.SetToolTip(button_Options, "WinTrace Options: timeout, host name list, ip-to-country file");
            toolTip1.SetToolTip(checkBox_ResolveIP, "If checked, resolves the IP addresses");

            // Display my version on the About window
            try
            {
                Assembly assembly = Assembly.LoadFrom("WinTrace.exe");
                string s = assembly.FullName;
                int i = assembly.FullName.IndexOf("=");
                // FullName begins "WinTrace, Version=...", so the first '=' is the one before the
                // version. E.g. Version=1.3.2345.6789 gives "1.3.2345". If the file cannot be
                // loaded or the text is shorter, the default string stays.
                version = "WinTrace " + s.Substring((i + 1), 8);
            }
            catch
            {
                // nothing to do
            }

            // Matches the combo's designer default so both start with the same entry.
            hostnameList.Add("google.com");
        }
        #endregion

        #region Main
        ///<summary>
        ///Application entry point.
        ///</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must be called before any window is created.
            Application.SetCompatibleTextRenderingDefault( false );
            Application.Run(new Form1());            
        }
        #endregion

        #region button_Trace_Click
        /// <summary>
        /// Called when the button TRACE is pressed
        /// stop the running trace if there is one
        /// and start a new thread which runs the trace
        /// </summary>
        private void button_Trace_Click(object sender, EventArgs e)
        {
            // Any failure to abort or start the thread is ignored and the click does nothing more.
            try
            {
                // check if the thread is arleady running
                if (t != null)
                {
                    // if this is the case... stop it
                    t.Abort();
                }

                // start the thread
                t = new Thread(Trace_Run);
                t.Start();
            }
            catch
            {
                // nothing to do
            }
        }
        #endregion

        #region button_Stop_Click
        /// <summary>
        /// called when the button STOP is pressed
        /// close the running thread, can stop, somehow, every process but for a time we have to use it...
        /// enable the traceRoute button to allow another traceRoute
        /// and disable the stop button
        /// </summary>
        private void button_Stop_Click(object sender, EventArgs e)
        {
            // The finally block re-enables Trace even if Abort throws.
            try
            {
                // we what to kill our thread
                if (t != null)
                {
                    // kill the thread...
                    t.Abort();
                }
            }
            catch
            {
                // nothing to do
            }
            finally
            {
                // so we can use traceRoute again
                button_Trace.Enabled = true;
                // and disable the stop button
                button_Stop.Enabled = false;
            }
        }
        #endregion

        #region Trace_Run
        /// <summary>
        /// This function is the called by the thread and actually 
        /// runs the connection to the target.  This function sends
        /// the ICMP requests and awaits the ICMP TTL responses
        /// then it displays the route to the target
        /// </summary>
        public void Trace_Run()
        {
            // Cleared per run so errors from an earlier trace do not count here.
            error_ICMP = 0;
            // The normalised name, read on the window's thread and used by the trace thread below.
            string hostName = "";
            UpdateUI(delegate
            {
            button_Trace.Enabled = false;  // we can't trace twice the same time
            button_Stop.Enabled = true;    // but we can stop              
            button_Options.Enabled = false;
            
            // get the HostName written inside the comboBox
            hostName = comboBox_HostName.Text.ToLower().Trim();

            // remove http and url if there is one
            if (hostName.StartsWith("http://"))
            {
                // Replace removes every occurrence, not only the prefix, but everything after the
                // first '/' is cut off next anyway.
                hostName = hostName.Replace("http://", "");
            }
            if (hostName.StartsWith("https://"))
            {
                hostName = hostName.Replace("https://", "");
            }
            if (hostName.IndexOf("/") != -1)
            {
                hostName = hostName.Substring(0, hostName.IndexOf("/"));
            }
            // Runs after the scheme is removed; otherwise "http:" would cut the name at its own
            // colon. E.g. "example.com:8080" becomes "example.com".
            if (hostName.IndexOf(":") != -1)
            {
                hostName = hostName.Substring(0, hostName.IndexOf(":"));
            }
            // Maximum 126 caracteres for a hostname
            if (hostName.Length > 126)
            {
                // Longer input is cut to its first 126 characters.
                hostName = hostName.Substring(0, 126);
            }
			
			// update comboboxHostName's text with the new formatted string
			comboBox_HostName.Text = hostName;
			// Repaints the combo with the normalised text before the lookups below block the
			// trace thread.
			comboBox_HostName.Refresh();

            // add this hostName to the hostNameList
            if (!comboBox_HostName.Items.Contains(hostName))
            {
                // If we reach the max limit of hostname inside the combobox... remove last element
                if (comboBox_HostName.Items.Count == max_hostname)
                {
                    // New names go in at index 0, so the item removed here is the oldest. The
                    // combo never holds more than max_hostname items.
                    comboBox_HostName.Items.RemoveAt(max_hostname - 1);
                }

                // insert it inside
                comboBox_HostName.Items.Insert(0, hostName);
            }
            // and inside the list
            if (!hostnameList.Contains(hostName))
            {
                // If we reach the max limit of hostname inside the list... remove the oldest element
                if (hostnameList.Count == max_hostname)
                {
                    // Keeps the list at max_hostname entries.
                    // New names are added at the end, so the first is the oldest.
                    hostnameList.RemoveAt(0);
                }

                // insert it inside
                hostnameList.Add(hostName);
            }

            // Reads back the normalised text, which equals hostName at this point.
            hostname = comboBox_HostName.Text;
            textBox_Out.Text += "\r\nTrace : " + hostname;             
            });
            
            try
            {
                // if the comboBox_HostName.Text is empty, we take the current HostName of the computer
                if (hostname == "")
                {
                    // An empty entry traces the local machine.
                    hostname = Dns.GetHostName();
                }
                else if(ip_hostname.ContainsKey(hostname))
                {
                    // In this branch hostname stays as the typed name, and Trace resolves it again
                    // itself.
                    if (checkBox_ResolveIP.Checked)
                    {
                        UpdateUI(delegate { textBox_Out.Text += "    [ " + ip_hostname[hostname] + " ]"; });
                    }            
                }
                else
                {
                    // obtain more information about the host...
                    IPAddress host = Dns.Resolve(hostname).AddressList[0];
                    // From here on hostname holds the dotted address, so the comparison below is
                    // true only when the user typed that address.
                    hostname = host.ToString();

                    // display the name of the target
                    if (hostname.CompareTo(hostName) != 0)
                    {
                        UpdateUI(delegate { textBox_Out.Text += "    [ " + hostname + " ]"; });
                    }
                    else
                    {
                        if (checkBox_ResolveIP.Checked)
                        {
                            try
                            {
                                // do not work in anonymous proxy ??? but work usually
                                IPHostEntry ipHost = Dns.GetHostEntry(hostname);
                                UpdateUI(delegate { textBox_Out.Text += "    [ " + ipHost.HostName + " ]"; });

                                // add this IpHostname to the list if not allready inside
                                if (!ip_hostname.ContainsKey(hostName))
                                {
                                    // The key is the text as typed, the same form Trace uses for
                                    // hop addresses, so later hops to this address hit the cache.
                                    ip_hostname.Add(hostName, ipHost.HostName);
                                }
                            }
                            catch
                            {
                                // work in anonymous proxy ???
                                try
                                {
                                    IPHostEntry ipHost = Dns.GetHostByAddress(hostname);
                                    UpdateUI(delegate { textBox_Out.Text += "    [ " + ipHost.HostName + " ]"; });

                                    // add this IpHostname to the list if not allready inside
                                    if (!ip_hostname.ContainsKey(hostName))
                                    {
                                        ip_hostname.Add(hostName, ipHost.HostName);
                                    }
                                }
                                catch
                                {
                                    // on and on... if we don't have DNS server...
                                    // nothing to do
                                }
                            }
                        }
                    }
                }

                // trace !!!!!
                UpdateUI(delegate { textBox_Out.Text += "\r\n------------------------------------------------------------------------------------------------------" ; });
                
                string localHostName = Dns.GetHostName();
                IPHostEntry ipLocalHost = Dns.GetHostByName(localHostName);
                // Only the first address returned for the local host is shown.
                IPAddress ipLocal = ipLocalHost.AddressList[0];

                // get country from IP
                string country = GetCountry(ipLocal);
                if (!checkBox_ResolveIP.Checked)
                {
                    UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nlocal ->   IP= {0,-16}         {1}", ipLocal.ToString(), country); });
                }
                else
                {
                    UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nlocal ->   IP= {0,-16}         {1, -47}{2}", ipLocal.ToString(), localHostName, country); });
                }
              
                // Send ICMP packet to the target
                Trace(hostname);                
            }
            catch (ThreadAbortException)
            {
                // get the thread to abort
                UpdateUI(delegate { textBox_Out.Text += "\r\n" ; });
                // ThreadAbortException is raised again at the end of this catch, so the finally
                // block still runs but the statements after it do not.
                this.Display();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Error trying to get information about the host, display a nice message...
                UpdateUI(delegate { textBox_Out.Text += "\r\nUnknown host\r\n"; });
                // Dns.Resolve raises this when the name cannot be resolved.
                this.Display();
            }
            finally
            {
                // as this is a thread... sometimes when closing the window
                // textBox_Out doesn't exist anymore...
                this.Display();
        
                UpdateUI(delegate
                {
                // we can actually traceRoute again
                button_Trace.Enabled = true;
                // and disable the stop button
                button_Stop.Enabled = false;
                button_Options.Enabled = true;
                });
            }
            // Ok allright we are done !!!
            UpdateUI(delegate
            {
            // we can actually traceRoute again
            button_Trace.Enabled = true;
            // and disable the stop button
            button_Stop.Enabled = false;
            // These lines run only when the trace ends without an abort; the finally block above
            // has already set the same states.
            button_Options.Enabled = true;
            });
        }
        #endregion

        #region Trace
        /// <summary>
        /// Trace uses the Ping object from the System.NetworkInformation to send some ICMP packet with a TTL of 1
        /// to the target  every time a packet's response is received, we increase the TTL of one and sent another 
        /// packet.  This way each time the target will be one hope further.  This loop stop after the 
        /// target has been reached all the way
        /// </summary>
        public void Trace(string host)
        {
            try
            {
                // hostname to IP
                IPAddress ipDest = Dns.GetHostByName(host).AddressList[0];

                // Send ICMP packets with a TTL of 1, 2,...
                using (Ping p = new Ping())
                {
                    PingOptions options = new PingOptions();
                    Stopwatch timer = new Stopwatch();
                    string s;

                    // TTL starts at 1, so the first reply comes from the nearest router.
                    options.DontFragment = true;
                    options.Ttl = 1;
                    // How many time do we need to ping ?
                    int maxStep = 50;

                    // Sends at most 50 probes with TTL 1 through 50, one per iteration.
                    for (int i = 1; i < (maxStep + 1); i++)
                    {    
                        try
                        {
                            // ping host
                            reply = null;
                            timer.Reset();
                            timer.Start();
                            // The stopwatch times the whole Send call, so the figure includes
                            // local overhead and is at most about timeout milliseconds for a
                            // timed-out hop.
                            reply = p.Send(ipDest, timeout, buffer, options);
                            timer.Stop();

                            // chech the output of the ping
                            if ((reply.Status != IPStatus.Success) && (reply.Status != IPStatus.TtlExpired))
                            {
                                s = reply.Status.ToString();
                                // IPStatus values with no named member convert to their number, so
                                // this status arrives as the string "5" and is given a readable
                                // name here.
                                if (s == "5")
                                {
                                    s = "DestinationProhibited";
                                }
                                if (ipDest.ToString() == "0.0.0.0")
                                {
                                    s = "BadDestination";
                                }
                                UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nTTL= {0,-5} {1}", options.Ttl, s); });

                                // avoid ICMP's spam !
                                Display();
                                // Counts consecutive failed hops. It is reset after every answered
                                // hop and at the start of each run, and reaching 3 ends the trace.
                                error_ICMP = error_ICMP + 1;
                                // if more than 3 errors, stop traceroute
                                if (error_ICMP >= 3)
                                {
                                    UpdateUI(delegate { textBox_Out.Text += "\r\nICMP Errors\r\n"; });
                                    Display();
                                    break;
                                }
                                // The continue below skips the increment at the bottom of the
                                // loop, so the TTL has to be advanced here.
                                options.Ttl = options.Ttl + 1;
                                continue;
                            }

                            // no error...
                            // get the hostname
                            string hostname = "";
                            // This local hides the field of the same name inside the loop body.
                            if (checkBox_ResolveIP.Checked)
                            {
                                try
                                {
                                    // resolve the hostname only if the ip isn't past
                                    if (ip_hostname.ContainsKey(reply.Address.ToString()))
                                    {
                                        // Failed lookups are cached as an empty string, so an
                                        // address that did not resolve is not looked up again on
                                        // later hops or traces.
                                        hostname = ip_hostname[reply.Address.ToString()];
                                    }
                                    else
                                    {
                                        // do not work in anonymous proxy
                                        hostname = Dns.GetHostByAddress(reply.Address.ToString()).HostName;
                                       
                                        // add this address to the cache
                                        ip_hostname.Add(reply.Address.ToString(), hostname);
                                    }
                                }
                                catch
                                {
                                    // An empty name is cached as well, so this address is skipped
                                    // by later lookups.
                                    hostname = "";
                                    // not resolved ... add it anyway
                                    ip_hostname.Add(reply.Address.ToString(), hostname);
                                }
                                // A reverse lookup with no name can return the address text
                                // itself, and that is blanked so it is not shown twice.
                                if (hostname == reply.Address.ToString())
                                {
                                    hostname = "";
                                }
                            }

                            // display arleady status in textBox_Out:
                            // TTL + IP + time waited for a response
                            string ip = reply.Address.ToString();
                            long time = timer.ElapsedMilliseconds;

                            // get country from IP
                            string country = GetCountry(reply.Address);
                            if (!checkBox_ResolveIP.Checked)
                            {
                                // {1,-16} fits the longest dotted address (15 characters), and
                                // {2,3} right-aligns the time. Times above 999 ms widen the line.
                                UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nTTL= {0,-5} IP= {1,-16} {2,3} ms  {3}", options.Ttl, ip, time, country); });
                            }
                            else
                            {
                                UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nTTL= {0,-5} IP= {1,-16} {2,3} ms  {3, -45}  {4}", options.Ttl, ip, time, hostname, country); });
                            }

                            Display();

                            // Check if we have reached our target
                            if (reply.Status == IPStatus.Success)
                            {
                                // Success means the target itself answered. TtlExpired replies
                                // fall through to reset the error count and go on to the next TTL.
                                UpdateUI(delegate { textBox_Out.Text += "\r\nNormal end of trace\r\n"; });
                                Display();
                                break;
                            }

                            // reset the error count
                            error_ICMP = 0;
                        }
                        catch (ThreadAbortException)
                        {
                            // Stop and Trace abort the thread: the catch at the end of Trace shows it.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // A Send that throws leaves reply null, and the error itself is shown.
                            s = (reply == null) ? ex.Message : reply.Status.ToString();
                            if (s == "5")
                            {
                                s = "DestinationProhibited";
                            }
                            if (ipDest.ToString() == "0.0.0.0")
                            {
                                s = "BadDestination";
                            }
                            UpdateUI(delegate { textBox_Out.Text += string.Format("\r\nTTL= {0,-5} {1}", options.Ttl, s); });

                            // avoid ICMP's spam !
                            Display();
                            error_ICMP = error_ICMP + 1;
                            // if more than 3 errors, stop traceroute
                            if (error_ICMP >= 3)
                            {
                                UpdateUI(delegate { textBox_Out.Text += "\r\nICMP Errors\r\n"; });
                                Display();
                                break;
                            }
                        }

                        // Advanced once per iteration. The error path above has its own increment.
                        options.Ttl = options.Ttl + 1;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // get the thread to abort
                UpdateUI(delegate { textBox_Out.Text += "\r\nWinTrace stopped\r\n"; });
                this.Display();
            }
            catch (Exception ex)
            {
                // in case of error that are not catch yet, display it
                UpdateUI(delegate { textBox_Out.Text += "\r\n" + ex.Message + "\r\n"; });
                this.Display();
                // Any other failure ends the trace after its message is shown.
                return;
            }
        }
        #endregion

        #region button_Clear_Click
        private void button_Clear_Click(object sender, EventArgs e)
        {
            // reset the textBox
            textBox_Out.Text = "";
        }
        #endregion

        #region Display
        /// <summary>
        /// Called by the thread to display the information after it has been appened
        /// </summary>
        public void Display()
        {
            // The trace thread hands the display to the window's own thread
            if (InvokeRequired)
            {
                UpdateUI(Display);
                return;
            }

            // scroll down
            textBox_Out.Focus();

            // Set the cursor to the last point of display
            int lastindex = textBox_Out.Lines.Length - 1;
            // Moves the caret to the start of the last line so ScrollToCaret brings the newest
            // output into view.
            int lastpointindex = textBox_Out.GetFirstCharIndexFromLine(lastindex);
            textBox_Out.SelectionStart = lastpointindex;

            // Refresh the display
            textBox_Out.ScrollToCaret();
            // Repaints immediately rather than waiting for the message loop.
            textBox_Out.Refresh();
        }
        #endregion

        #region UpdateUI
        /// <summary>
        /// Called by the thread to change the controls on the window's own thread, and waits for it
        /// </summary>
        public void UpdateUI(MethodInvoker change)
        {
            try
            {
                Invoke(change);
            }
            catch (InvalidOperationException)
            {
                // once the window is closed there is nothing left to change
                if (IsHandleCreated)
                {
                    throw;
                }
            }
        }
        #endregion

        #region button_About_Click
        private void button_About_Click(object sender, EventArgs e)
        {
            About about = new About();
            // Modal. The main form waits until About closes.
            about.ShowDialog();
        }
        #endregion

        #region GetCountry
        // get country from IP
        private string GetCountry(IPAddress address)
        {
            // Null addresses get an empty country.
            if (address == null)
            {
                return "";
            }
            try
            {
                uint ipValue = (uint)address.GetAddressBytes()[0] << 24 | (uint)address.GetAddressBytes()[1] << 16 | (uint)address.GetAddressBytes()[2] << 8 | address.GetAddressBytes()[3];
                string[] row;
                string ip_start, ip_end, country; 
                // The file is read from the program folder on every call. If it is missing, the
                // catch returns an empty country.
                string pathToIpToCountryFile = Application.StartupPath + "\\ip-to-country.txt";
                using (StreamReader reader = new StreamReader(pathToIpToCountryFile))
                {
                    // look for IP and corresponding country
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Quoted rows have their quotes stripped and keep the country in the fifth
                        // column. Unquoted rows keep it in the third.
                        if (line.StartsWith("\""))
                        {
                            // some IP-to-country files contains a " at the beginning of the line
                            line = line.Replace("\"", "");
                            row = line.Split(',');
                            ip_start = row[0];
                            ip_end = row[1];
                            country = row[4];
                        }
                        else
                        {
                            // The name is the rest of the line, commas included.
                            row = line.Split(new char[] { ',' }, 3);
                            ip_start = row[0];
                            ip_end = row[1];
                            country = row[2];
                        }

                        // Ranges are inclusive and the first matching line wins. A line that fails
                        // to split or parse throws, and the catch below then returns an empty
                        // country for this address.
                        if (uint.Parse(ip_start) <= ipValue && ipValue <= uint.Parse(ip_end))
                        {
                            // it's this country !
                            return country;
                        }
                    }
                
                    // if we reach this point... no country found...
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region ButtonOptionsClick
        /// <summary>
        /// Cleared before the dialog so it reflects only this showing of Options.
        /// </summary>
        void Button_OptionsClick(object sender, EventArgs e)
        {
            // bool which help me know if options has be validated or not
            ok = false;
            // Display Options window
            Options options = new Options();
            // Modal, so the combo is rebuilt only after the dialog closes.
            options.ShowDialog();
            
            // Update comboBox_HostName
            try
            {
                // The typed text is saved here and put back after the items are rebuilt.
                string hostname = comboBox_HostName.Text;

                comboBox_HostName.Items.Clear();
                foreach (string host in hostnameList)
                {
                    // Inserting each at index 0 lists hostnameList in reverse order, last added
                    // first.
                    comboBox_HostName.Items.Insert(0, host);
                }
                // At 100 or more entries the drop-down is given a taller list.
                if (comboBox_HostName.Items.Count >= 100)
                {
                    comboBox_HostName.DropDownHeight = 220;
                }
                else
                {
                    comboBox_HostName.DropDownHeight = 106;
                }
                if (comboBox_HostName.Items.Count != 0)
                {
                    comboBox_HostName.Text = comboBox_HostName.Items[0].ToString();
                }
                else
                {
                    comboBox_HostName.Text = "";
                }
                // Restores the text that was in the box before Options was opened.
                comboBox_HostName.Text = hostname;
            }
            catch
            {

            }

        }
        #endregion

    }
}
