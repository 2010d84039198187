/*
 * Runs an options dialog that edits copies of settings held in static fields of Form1 (timeout,
 * maximum hostname count, hostname list) and writes them back only when OK is pressed while no
 * validation error is shown. The Validated handlers parse the two number boxes and record failures
 * in errorProvider1, and the OK handler reads that as its gate. A second group of handlers
 * converts a downloaded IpToCountry.csv into an ip-to-country.txt with three comma-separated
 * fields per line. It then lets the user list the country names in that file and rewrite them in
 * place. Replace stays disabled until Open picks a file, and Open also sets country_file, which
 * decides where Get List reads names from.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace WinTrace
{
	/// <summary>
	/// Options dialog box.
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		
		// Used by the Open and Get Countries List buttons
		private bool country_file = false;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox_txt_File;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button button_Open_txt_File;
		private System.Windows.Forms.Button button_Get_Countries_List;
		private System.Windows.Forms.Button button_Replace_List;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_New_Countries;
		private System.Windows.Forms.TextBox textBox_Old_Countries;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_Open_and_Create;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox_Udpate;
		private System.Windows.Forms.Button button_Sort;
		private System.Windows.Forms.Button button_Set_List;
		private System.Windows.Forms.Button button_Get_List;
		private System.Windows.Forms.TextBox textBox_Hostname;
		private System.Windows.Forms.GroupBox groupBox_HostName_List;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Max_Hostname;
		private System.Windows.Forms.GroupBox groupBox_Timeout;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Timeout;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.RadioButton radioButton_Alpha;
		private System.Windows.Forms.RadioButton radioButton_Length;

		/// <summary>
		/// These three fields are working copies that the constructor loads from Form1; only
		/// Button_OKClick writes them back.
		/// </summary>
		private int timeout = 1000;
		private int max_hostname = 20;
		private System.Collections.Generic.List<string> hostnameList = new System.Collections.Generic.List<string>();

		public Options()
		{

			// InitializeComponent must run first, because the lines below write into the controls
			// it creates.
			InitializeComponent();

			timeout = Form1.timeout;
			textBox_Timeout.Text = Form1.timeout.ToString();

			max_hostname = Form1.max_hostname;
			textBox_Max_Hostname.Text = Form1.max_hostname.ToString();

			// Copied item by item into the dialog's own list, so Sort, Set List and the trim in OK
			// leave Form1.hostnameList alone until OK assigns this list to it.
			foreach ( string item in Form1.hostnameList )
				{
					hostnameList.Add( item );
				}
			
			// The tooltips restate the ranges that the Validated handlers enforce.
			toolTip1.SetToolTip(this.button_OK, "Validates the changes");
			toolTip1.SetToolTip(this.button_Cancel, "Cancels the changes");
			toolTip1.SetToolTip(this.label1, "Time-out from 1 to 3000 ms");
			toolTip1.SetToolTip(this.textBox_Timeout, "Time-out from 1 to 3000 ms");
			toolTip1.SetToolTip(this.label3, "Sets the max number of hostnames (from 10 to 1000) in the combo box");
			toolTip1.SetToolTip(this.textBox_Max_Hostname, "Sets the max number of hostnames (from 10 to 1000) in the combo box");
			toolTip1.SetToolTip(this.button_Get_List, "Gets the hostnames list from the combo box");
			toolTip1.SetToolTip(this.button_Sort, "Sorts this list");
			toolTip1.SetToolTip(this.button_Set_List, "Sets the hostnames list in the combo box");
			toolTip1.SetToolTip(this.linkLabel1, "http://software77.net/geo-ip/");
			toolTip1.SetToolTip(this.button_Open_and_Create, "Opens IpToCountry.csv, and creates a new ip-to-country.txt");
			toolTip1.SetToolTip(this.label13, "ip-to-country.txt or text file path");
			toolTip1.SetToolTip(this.textBox_txt_File, "ip-to-country.txt or text file path");
			toolTip1.SetToolTip(this.button_Open_txt_File, "Opens ip-to-country.txt or a text file");
			toolTip1.SetToolTip(this.label11, "One or more name to replace");
			toolTip1.SetToolTip(this.textBox_Old_Countries, "One or more name to replace");
			toolTip1.SetToolTip(this.label12, "One or more new name (same number of items for the 2 lists)");
			toolTip1.SetToolTip(this.textBox_New_Countries, "One or more new name (same number of items for the 2 lists)");
			toolTip1.SetToolTip(this.button_Get_Countries_List, "Gets the countries list from ip-to-country.txt");
			toolTip1.SetToolTip(this.button_Replace_List, "Permanently replaces the old names by the new names in the opened file");
			toolTip1.SetToolTip(this.radioButton_Alpha, "Countries names sorted alphabetically");
			toolTip1.SetToolTip(this.radioButton_Length, "Countries names sorted by length (most successful with a Replace tool)");
		}

		/// <summary>
		/// Commits only when both number boxes have an empty error string, meaning their last
		/// Validated run accepted the value; otherwise the dialog stays open.
		/// </summary>
		void Button_OKClick(object sender, System.EventArgs e)
		{
			if (errorProvider1.GetError(this.textBox_Timeout)!= "" ||
			    errorProvider1.GetError(this.textBox_Max_Hostname)!= "")
				return;
			
			Form1.ok = true;
			Form1.timeout = timeout;
			Form1.max_hostname = max_hostname;
			try
			{
				// The entries shown at the top of the box sit at the end of the list (see Set
				// List), so trimming removes from the front: with max 10 and 15 entries, items 0
				// to 4 are dropped and the last 10 are kept.
				if (max_hostname < hostnameList.Count)
				{
					hostnameList.RemoveRange(0,hostnameList.Count-max_hostname);
				}
				Form1.hostnameList = hostnameList;
			}
			catch
			{}
			this.Close();
		}

		/// <summary>
		/// Closing without copying discards every edit made to the working fields.
		/// </summary>
		void Button_CancelClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs after focus leaves the box. The box is rewritten with the parsed number, so " 0500"
		/// becomes "500". Text that is out of the 1 to 3000 range or cannot be parsed sets an error
		/// and leaves timeout at its last good value.
		/// </summary>
		void TextBox_TimeoutValidated(object sender, System.EventArgs e)
		{
			try
			{
				int x = int.Parse(textBox_Timeout.Text);
				textBox_Timeout.Text = x.ToString();
				if (x>3000 || x<1)
					errorProvider1.SetError(this.textBox_Timeout,"Invalid input");
				else
				{
					timeout = x;
					errorProvider1.SetError(this.textBox_Timeout,"");
				}
			}
			catch
			{errorProvider1.SetError(this.textBox_Timeout,"Invalid input");}
		}
		
		/// <summary>
		/// Follows the same pattern as the timeout box with the range 10 to 1000; max_hostname
		/// keeps its previous value while the error is shown.
		/// </summary>
		void TextBox_Max_HostnameValidated(object sender, System.EventArgs e)
		{
			try
			{
				int x = int.Parse(textBox_Max_Hostname.Text);
				textBox_Max_Hostname.Text = x.ToString();
				if (x>1000 || x<10)
					errorProvider1.SetError(this.textBox_Max_Hostname,"Invalid input");
				else
				{
					max_hostname = x;
					errorProvider1.SetError(this.textBox_Max_Hostname,"");
				}
			}
			catch
			{errorProvider1.SetError(this.textBox_Max_Hostname,"Invalid input");}
		}

		/// <summary>
		/// Shows Form1's live list, not the dialog's copy, with the last item on the first line: a
		/// list {a, b, c} is shown as c, b, a.
		/// </summary>
		void button_Get_ListClick(object sender, System.EventArgs e)
		{
			try
			{
				System.Collections.Generic.List<string> list = Form1.hostnameList;
				string hostList="";
				for(int i=0; i<Form1.hostnameList.Count; i++)
				{
					hostList = hostList + list[list.Count - i -1] + "\r\n";
				}
				textBox_Hostname.Text = hostList;
			}
			catch (Exception ex)
			{MessageBox.Show(ex.Message,"WinTrace");}
		}

		/// <summary>
		/// Sorts only the box text, dropping blank lines; hostnameList is unchanged until Set List
		/// is pressed.
		/// </summary>
		void Button_SortClick(object sender, System.EventArgs e)
		{
			if (textBox_Hostname.Text == "")
				return;
			
			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				foreach (string item in textBox_Hostname.Lines)
				{
					if (item != "")
						list.Add(item);
				}
				list.Sort();
				string hostList="";
				foreach ( string item in list )
				{
					hostList = hostList + item + "\r\n";
				}
				textBox_Hostname.Text = hostList;
			}
			catch{}
			finally{this.Cursor = Cursors.Default;}
		}
		
		/// <summary>
		/// Rebuilds hostnameList from the box. At most max_hostname lines are read, and blank lines
		/// count toward that limit, so with max 10 and one blank line among the first ten, only
		/// nine names are kept.
		/// </summary>
		void button_Set_ListClick(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
							
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				for(int i = 0; i < Math.Min(textBox_Hostname.Lines.Length,max_hostname); i++)
				{
					if (textBox_Hostname.Lines[i] != "")
					{
						list.Add(textBox_Hostname.Lines[i]);
					}
				}

				string str="";
				// Inserting each name at index 0 stores the names in reverse, so the box's first
				// line ends up last in the list, which is the order that Get List and the OK trim
				// expect.
				hostnameList.Clear();
				
				foreach (string item_host in list)
				{
					str = item_host;
					str = str.ToLower().Trim();
					if (str.StartsWith("http://"))
						str = str.Replace("http://","");
					if (str.StartsWith("https://"))
						str = str.Replace("https://","");
					if (str.IndexOf("/") != -1)
						str = str.Substring(0, str.IndexOf("/"));
					if (str.IndexOf(":") != -1)
						str = str.Substring(0, str.IndexOf(":"));
					if (str.Length > 126)
						str = str.Substring(0,126);
					hostnameList.Insert(0,str);
				}
				
				str = "";
				// Reversing again shows the names in the same top-down order they were typed, with
				// blanks removed and names normalised.
				for ( int i = 0; i < hostnameList.Count; i++)
				{
					str = str + hostnameList[hostnameList.Count - i - 1] + "\r\n";
				}
				textBox_Hostname.Text = str;
			}
			catch{}
			finally{this.Cursor = Cursors.Default;}
		}
		
		void LinkLabel1LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start ("http://software77.net/geo-ip/");
		}
		
		/// <summary>
		/// The dialog preselects IpToCountry.csv with no filter. The chosen file must have exactly
		/// that name, compared case-sensitively, or nothing is written.
		/// </summary>
		void Button_Open_and_CreateClick(object sender, System.EventArgs e)
		{
			try
			{
				openFileDialog1.FileName="IpToCountry.csv";
				openFileDialog1.Filter="";
			}
			catch (Exception ex)
			{MessageBox.Show(ex.Message,"WinTrace");return;}
			
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				try
				{
					if (System.IO.Path.GetFileName(openFileDialog1.FileName) != "IpToCountry.csv")
					{
						MessageBox.Show("Invalid File Name.","WinTrace");
						return;
					}
	
					this.Cursor = Cursors.WaitCursor;
	
					string file_contents;
	            	string line;
	            	string s;
	
					// Gets the file contents, and modifies it in memory
					using (System.IO.StreamReader file = new System.IO.StreamReader(openFileDialog1.FileName))
					{
						file_contents = file.ReadToEnd();

    					// 0,42949672,"0","-","-"
						int pos = file_contents.IndexOf("\"0\",\"");
						// Everything before the first match of that pattern is discarded, so the
						// text kept starts at that record.
						file_contents = file_contents.Substring(pos);
				
						// Line ends are first folded to \n and then expanded, so both \r\n and a
						// lone \n become exactly one \r\n rather than \r\r\n.
						file_contents = file_contents.Replace("\r\n","\n").Replace("\n","\r\n");
						// Upper-casing happens before the split, so every field written out is in
						// capitals.
						file_contents = file_contents.ToUpper();
		 				file_contents = file_contents.Replace("�LAND ISLANDS","ALAND ISLANDS");
					}
				
					// Store the temporary trimmed csv file
					using (System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.GetDirectoryName(openFileDialog1.FileName)+@"\temp_ip.txt"))
					{
						// The trimmed text goes to temp_ip.txt beside the csv so it can be read
						// back line by line; the finally block removes it.
						file.Write(file_contents);
					}
				
					// Splits the temporary file to the text file
		            using (System.IO.StreamReader file = new System.IO.StreamReader(System.IO.Path.GetDirectoryName(openFileDialog1.FileName)+@"\temp_ip.txt"))
		            using (System.IO.StreamWriter w = new System.IO.StreamWriter(System.IO.Path.GetDirectoryName(openFileDialog1.FileName) + @"\ip-to-country.txt"))
		            {
		                // Each line becomes one line of ip-to-country.txt in the same folder,
		                // which replaces any file already there.
		                while ((line = file.ReadLine()) != null)
		                {
		                    string[] split;
		                    // Split between the quotes, so a comma inside a country name stays in it.
		                    split = line.Split(new string[] {"\",\""}, StringSplitOptions.None);
		                    // Only fields 0, 1 and 6 are kept, without their quotes. Each line needs
		                    // at least seven quoted fields.
		                    s = (split[0]+","+split[1]+","+split[6]).Replace("\"","");
		                    w.WriteLine(s);
		                }
		            }
				}
				catch (Exception ex){MessageBox.Show(ex.Message,"WinTrace");return;}
				finally
				{
					// The finally block also runs after the invalid-name return, when no temp file
					// was created, hence the Exists check.
					if (System.IO.File.Exists(System.IO.Path.GetDirectoryName(openFileDialog1.FileName) + @"\temp_ip.txt"))
						System.IO.File.Delete(System.IO.Path.GetDirectoryName(openFileDialog1.FileName) + @"\temp_ip.txt");
					this.Cursor = Cursors.Default;
				}
				
        	}
		}

		/// <summary>
		/// Picks the file that Get List and Replace work on.
		/// </summary>
		void Button_Open_txt_FileClick(object sender, System.EventArgs e)
		{
			try
			{
				openFileDialog1.FileName = "ip-to-country.txt";
				openFileDialog1.Filter = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
			}
			catch (Exception ex){MessageBox.Show(ex.Message,"WinTrace");return;}

			if (openFileDialog1.ShowDialog()== DialogResult.OK)
			{
				try
				{
					textBox_txt_File.Text = openFileDialog1.FileName;
					string filename = System.IO.Path.GetFileName(openFileDialog1.FileName);
					if (filename.EndsWith("ip-to-country.txt")) 
					{
						// A name ending in ip-to-country.txt makes Get List read the names from
						// the file. Any other file makes Get List work from the Old Countries box
						// instead.
						country_file = true;
					}
					else
					{
						country_file = false;
					}
					// Replace starts disabled in the designer and is enabled only here, once a
					// path is set.
					button_Replace_List.Enabled = true;
				}
				catch (Exception ex){MessageBox.Show(ex.Message,"WinTrace");}
			}
		}
		
		/// <summary>
		/// Fills the Old Countries box with a sorted list of names, taken either from the third
		/// field of each line of the opened file or from the box itself.
		/// </summary>
		void Button_Get_Countries_ListClick(object sender, System.EventArgs e)
		{
			try 
			{
				this.Cursor = Cursors.WaitCursor;
				radioButton_Alpha.Enabled = false;
				radioButton_Length.Enabled = false;

				string sn="";
				string countries_list="";
				string line;
				string[] split = null;
				string country;
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				
				// Reads the countries list from ip-to-country.txt
				if (country_file)
				{
		            using (System.IO.StreamReader file = new System.IO.StreamReader(textBox_txt_File.Text.Trim()))
					{
						while ((line = file.ReadLine()) != null)
		                {
							split = line.Split(new char[] {','}, 3);
							// Each line needs at least three comma-separated fields, otherwise the
							// catch reports the error.
							// The third is the rest of the line, commas included.
							country = split[2];
							// Alpha mode keeps each distinct third field as it is.
							if (radioButton_Alpha.Checked)
							{
								if (!list.Contains(country))
					 			   list.Add(country);
							}
							else
							{
								// Length mode prefixes each name with 1000 minus its length, so
								// after the sort longer names come first: "CHINA" (5) becomes
								// "995CHINA" and "UNITED STATES" (13) becomes "987UNITED STATES",
								// which sorts ahead of it.
								sn = string.Format("{0:D3}",(1000 - country.Length).ToString());
								if (!list.Contains(sn+country))
					 			   list.Add(sn+country);
							}
						}
					}
				}
				else 
				{
					// Without a country file, the Old Countries box is re-sorted in place. In
					// Alpha mode duplicates are kept on this path, unlike the other three paths.
					foreach (string item in textBox_Old_Countries.Lines)
					{
						if (item != "")
						{
							if (radioButton_Alpha.Checked)
								list.Add(item);
							else
							{
								sn = string.Format("{0:D3}",(1000 - item.Length).ToString());
								if (!list.Contains(sn+item))
					 			   list.Add(sn+item);
							}
						}
					}
				}
				list.Sort();
				foreach ( string item in list )
				{
					// Length mode strips the three-character prefix before the name is shown.
					if (radioButton_Alpha.Checked)
				 		 countries_list = countries_list + item + "\r\n";
					else
						countries_list = countries_list + item.Substring(3) + "\r\n";
				}
				textBox_Old_Countries.Text = countries_list;
			}
			catch (Exception ex){MessageBox.Show(ex.Message,"WinTrace");return;}
			finally{
				radioButton_Alpha.Enabled = true;
				radioButton_Length.Enabled = true;
				this.Cursor = Cursors.Default;}
		}
	
		/// <summary>
		/// Rewrites the file named in textBox_txt_File, pairing each Old line with the New line at
		/// the same index.
		/// </summary>
		void Button_Replace_ListClick(object sender, System.EventArgs e)
		{
			if (textBox_txt_File.Text == "")
				return;
			
			if (textBox_Old_Countries.Text == "")
				return;
			
			// A box not ending in "\n" (Mono types no "\r") gets "\r\n", so the Lines counts can be compared.
			// That break adds an empty last line, which the loop below stops before: "A\r\nB\r\n"
			// gives {"A","B",""}, so i runs over 0 and 1.
			if (!textBox_Old_Countries.Text.EndsWith("\n"))
				textBox_Old_Countries.Text+="\r\n";
			if (!textBox_New_Countries.Text.EndsWith("\n"))
				textBox_New_Countries.Text+="\r\n";
			
			if (textBox_Old_Countries.Lines.Length != textBox_New_Countries.Lines.Length)
			{
				MessageBox.Show("There are not the same number of items for the 2 lists.","WinTrace");
				return;	
			}
			string message = "This operation permanently replaces the old names by the new names in the opened file. Do you want to continue this operation?";
			string caption = "WinTrace";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			
			// Displays the MessageBox.
			result = MessageBox.Show(message, caption, buttons);
			if (result == DialogResult.No)// If user clicked No
			{
				return;
			}
	
			try 
			{
				this.Cursor = Cursors.WaitCursor;
				// Reads the opened file and replaces the old names by the new names
				string file_contents="";
				string replace_from="";
				string replace_to="";
	            using (System.IO.StreamReader file = new System.IO.StreamReader(textBox_txt_File.Text.Trim()))
	            {
	            	file_contents = file.ReadToEnd();
					// Pairs are applied one after another to the whole text, so an earlier
					// replacement can change text that a later pair looks for. The length-sorted
					// list from Get List puts longer names first, so a short name cannot break a
					// longer name that contains it. A blank New line paired with a non-blank Old
					// line deletes that name.
					for(int i=0; i<textBox_New_Countries.Lines.Length-1; i++)
					{
						replace_from = textBox_Old_Countries.Lines[i].Trim();
						replace_to = textBox_New_Countries.Lines[i].Trim();
						if (replace_from != "")
						{
							file_contents = file_contents.Replace(replace_from,replace_to);
						}
					}
				}
				//Replaces the text file with the new text
				using (System.IO.StreamWriter file = new System.IO.StreamWriter(textBox_txt_File.Text.Trim()))
	            {
	            	file.Write(file_contents);
				}
			}
			catch (Exception ex){MessageBox.Show(ex.Message,"WinTrace"); return;}
			finally{this.Cursor = Cursors.Default;}
		}
		
		/// <summary>
		/// Disposes the component container that owns the error provider and tooltip when disposing
		/// is true, then disposes the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Forms Designer generated code
		
		/// <summary>
		/// Designer stuff
		/// </summary>
		private void InitializeComponent()
		  {
		   this.components = new System.ComponentModel.Container();
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
		   this.groupBox_Udpate = new System.Windows.Forms.GroupBox();
		   this.label13 = new System.Windows.Forms.Label();
		   this.textBox_txt_File = new System.Windows.Forms.TextBox();
		   this.button_Open_txt_File = new System.Windows.Forms.Button();
		   this.button_Replace_List = new System.Windows.Forms.Button();
		   this.button_Get_Countries_List = new System.Windows.Forms.Button();
		   this.label12 = new System.Windows.Forms.Label();
		   this.label11 = new System.Windows.Forms.Label();
		   this.textBox_New_Countries = new System.Windows.Forms.TextBox();
		   this.textBox_Old_Countries = new System.Windows.Forms.TextBox();
		   this.label10 = new System.Windows.Forms.Label();
		   this.label9 = new System.Windows.Forms.Label();
		   this.label8 = new System.Windows.Forms.Label();
		   this.button_Open_and_Create = new System.Windows.Forms.Button();
		   this.label7 = new System.Windows.Forms.Label();
		   this.label6 = new System.Windows.Forms.Label();
		   this.label5 = new System.Windows.Forms.Label();
		   this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		   this.label4 = new System.Windows.Forms.Label();
		   this.groupBox_HostName_List = new System.Windows.Forms.GroupBox();
		   this.button_Set_List = new System.Windows.Forms.Button();
		   this.button_Sort = new System.Windows.Forms.Button();
		   this.button_Get_List = new System.Windows.Forms.Button();
		   this.textBox_Hostname = new System.Windows.Forms.TextBox();
		   this.textBox_Max_Hostname = new System.Windows.Forms.TextBox();
		   this.label3 = new System.Windows.Forms.Label();
		   this.groupBox_Timeout = new System.Windows.Forms.GroupBox();
		   this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
		   this.label1 = new System.Windows.Forms.Label();
		   this.textBox_Timeout = new System.Windows.Forms.TextBox();
		   this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		   this.button_OK = new System.Windows.Forms.Button();
		   this.button_Cancel = new System.Windows.Forms.Button();
		   this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		   this.radioButton_Alpha = new System.Windows.Forms.RadioButton();
		   this.radioButton_Length = new System.Windows.Forms.RadioButton();
		   this.groupBox_Udpate.SuspendLayout();
		   this.groupBox_HostName_List.SuspendLayout();
		   this.groupBox_Timeout.SuspendLayout();
		   ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
		   this.SuspendLayout();
		   // 
		   // groupBox_Udpate
		   // 
		   this.groupBox_Udpate.Controls.Add(this.radioButton_Length);
		   this.groupBox_Udpate.Controls.Add(this.radioButton_Alpha);
		   this.groupBox_Udpate.Controls.Add(this.label13);
		   this.groupBox_Udpate.Controls.Add(this.textBox_txt_File);
		   this.groupBox_Udpate.Controls.Add(this.button_Open_txt_File);
		   this.groupBox_Udpate.Controls.Add(this.button_Replace_List);
		   this.groupBox_Udpate.Controls.Add(this.button_Get_Countries_List);
		   this.groupBox_Udpate.Controls.Add(this.label12);
		   this.groupBox_Udpate.Controls.Add(this.label11);
		   this.groupBox_Udpate.Controls.Add(this.textBox_New_Countries);
		   this.groupBox_Udpate.Controls.Add(this.textBox_Old_Countries);
		   this.groupBox_Udpate.Controls.Add(this.label10);
		   this.groupBox_Udpate.Controls.Add(this.label9);
		   this.groupBox_Udpate.Controls.Add(this.label8);
		   this.groupBox_Udpate.Controls.Add(this.button_Open_and_Create);
		   this.groupBox_Udpate.Controls.Add(this.label7);
		   this.groupBox_Udpate.Controls.Add(this.label6);
		   this.groupBox_Udpate.Controls.Add(this.label5);
		   this.groupBox_Udpate.Controls.Add(this.linkLabel1);
		   this.groupBox_Udpate.Controls.Add(this.label4);
		   this.groupBox_Udpate.Location = new System.Drawing.Point(12, 12);
		   this.groupBox_Udpate.Name = "groupBox_Udpate";
		   this.groupBox_Udpate.Size = new System.Drawing.Size(258, 365);
		   this.groupBox_Udpate.TabIndex = 4;
		   this.groupBox_Udpate.TabStop = false;
		   this.groupBox_Udpate.Text = "Update ip-to-country File";
		   // 
		   // label13
		   // 
		   this.label13.Location = new System.Drawing.Point(5, 177);
		   this.label13.Name = "label13";
		   this.label13.Size = new System.Drawing.Size(84, 14);
		   this.label13.TabIndex = 23;
		   this.label13.Text = "ip-to-country.txt:";
		   this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		   // 
		   // textBox_txt_File
		   // 
		   this.textBox_txt_File.Location = new System.Drawing.Point(90, 175);
		   this.textBox_txt_File.Name = "textBox_txt_File";
		   this.textBox_txt_File.Size = new System.Drawing.Size(101, 20);
		   this.textBox_txt_File.TabIndex = 22;
		   // 
		   // button_Open_txt_File
		   // 
		   this.button_Open_txt_File.Location = new System.Drawing.Point(197, 173);
		   this.button_Open_txt_File.Name = "button_Open_txt_File";
		   this.button_Open_txt_File.Size = new System.Drawing.Size(47, 23);
		   this.button_Open_txt_File.TabIndex = 21;
		   this.button_Open_txt_File.Text = "Open";
		   this.button_Open_txt_File.UseVisualStyleBackColor = true;
		   this.button_Open_txt_File.Click += new System.EventHandler(this.Button_Open_txt_FileClick);
		   // 
		   // button_Replace_List
		   // 
		   this.button_Replace_List.Enabled = false;
		   this.button_Replace_List.Location = new System.Drawing.Point(165, 333);
		   this.button_Replace_List.Name = "button_Replace_List";
		   this.button_Replace_List.Size = new System.Drawing.Size(60, 23);
		   this.button_Replace_List.TabIndex = 20;
		   this.button_Replace_List.Text = "Replace";
		   this.button_Replace_List.UseVisualStyleBackColor = true;
		   this.button_Replace_List.Click += new System.EventHandler(this.Button_Replace_ListClick);
		   // 
		   // button_Get_Countries_List
		   // 
		   this.button_Get_Countries_List.Location = new System.Drawing.Point(60, 333);
		   this.button_Get_Countries_List.Name = "button_Get_Countries_List";
		   this.button_Get_Countries_List.Size = new System.Drawing.Size(60, 23);
		   this.button_Get_Countries_List.TabIndex = 19;
		   this.button_Get_Countries_List.Text = "Get List";
		   this.button_Get_Countries_List.UseVisualStyleBackColor = true;
		   this.button_Get_Countries_List.Click += new System.EventHandler(this.Button_Get_Countries_ListClick);
		   // 
		   // label12
		   // 
		   this.label12.Location = new System.Drawing.Point(142, 199);
		   this.label12.Name = "label12";
		   this.label12.Size = new System.Drawing.Size(110, 14);
		   this.label12.TabIndex = 18;
		   this.label12.Text = "New Countries List:";
		   this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // label11
		   // 
		   this.label11.Location = new System.Drawing.Point(16, 199);
		   this.label11.Name = "label11";
		   this.label11.Size = new System.Drawing.Size(104, 14);
		   this.label11.TabIndex = 17;
		   this.label11.Text = "Old Countries List:";
		   this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // textBox_New_Countries
		   // 
		   this.textBox_New_Countries.AcceptsReturn = true;
		   this.textBox_New_Countries.Location = new System.Drawing.Point(136, 216);
		   this.textBox_New_Countries.MaxLength = 100000000;
		   this.textBox_New_Countries.Multiline = true;
		   this.textBox_New_Countries.Name = "textBox_New_Countries";
		   this.textBox_New_Countries.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		   this.textBox_New_Countries.Size = new System.Drawing.Size(116, 109);
		   this.textBox_New_Countries.TabIndex = 16;
		   this.textBox_New_Countries.WordWrap = false;
		   // 
		   // textBox_Old_Countries
		   // 
		   this.textBox_Old_Countries.AcceptsReturn = true;
		   this.textBox_Old_Countries.Location = new System.Drawing.Point(6, 216);
		   this.textBox_Old_Countries.MaxLength = 100000000;
		   this.textBox_Old_Countries.Multiline = true;
		   this.textBox_Old_Countries.Name = "textBox_Old_Countries";
		   this.textBox_Old_Countries.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		   this.textBox_Old_Countries.Size = new System.Drawing.Size(116, 109);
		   this.textBox_Old_Countries.TabIndex = 15;
		   this.textBox_Old_Countries.WordWrap = false;
		   // 
		   // label10
		   // 
		   this.label10.AutoSize = true;
		   this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		   this.label10.Location = new System.Drawing.Point(6, 148);
		   this.label10.Name = "label10";
		   this.label10.Size = new System.Drawing.Size(247, 13);
		   this.label10.TabIndex = 14;
		   this.label10.Text = "--------------------------------------------------------------------------------";
		   this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		   // 
		   // label9
		   // 
		   this.label9.Location = new System.Drawing.Point(4, 134);
		   this.label9.Name = "label9";
		   this.label9.Size = new System.Drawing.Size(116, 14);
		   this.label9.TabIndex = 7;
		   this.label9.Text = "WinTrace.exe folder.";
		   this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // label8
		   // 
		   this.label8.Location = new System.Drawing.Point(5, 120);
		   this.label8.Name = "label8";
		   this.label8.Size = new System.Drawing.Size(218, 14);
		   this.label8.TabIndex = 6;
		   this.label8.Text = "3. Replace the old ip-to-country.txt in the";
		   this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // button_Open_and_Create
		   // 
		   this.button_Open_and_Create.Location = new System.Drawing.Point(74, 88);
		   this.button_Open_and_Create.Name = "button_Open_and_Create";
		   this.button_Open_and_Create.Size = new System.Drawing.Size(110, 23);
		   this.button_Open_and_Create.TabIndex = 5;
		   this.button_Open_and_Create.Text = "Open and Create";
		   this.button_Open_and_Create.UseVisualStyleBackColor = true;
		   this.button_Open_and_Create.Click += new System.EventHandler(this.Button_Open_and_CreateClick);
		   // 
		   // label7
		   // 
		   this.label7.Location = new System.Drawing.Point(4, 72);
		   this.label7.Name = "label7";
		   this.label7.Size = new System.Drawing.Size(116, 14);
		   this.label7.TabIndex = 4;
		   this.label7.Text = "a new ip-to-country.txt:";
		   this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // label6
		   // 
		   this.label6.Location = new System.Drawing.Point(5, 58);
		   this.label6.Name = "label6";
		   this.label6.Size = new System.Drawing.Size(218, 14);
		   this.label6.TabIndex = 3;
		   this.label6.Text = "2. Open IpToCountry.csv, and create";
		   this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // label5
		   // 
		   this.label5.Location = new System.Drawing.Point(12, 33);
		   this.label5.Name = "label5";
		   this.label5.Size = new System.Drawing.Size(95, 14);
		   this.label5.TabIndex = 2;
		   this.label5.Text = "(IpToCountry.csv)";
		   this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // linkLabel1
		   // 
		   this.linkLabel1.Location = new System.Drawing.Point(149, 19);
		   this.linkLabel1.Name = "linkLabel1";
		   this.linkLabel1.Size = new System.Drawing.Size(39, 14);
		   this.linkLabel1.TabIndex = 1;
		   this.linkLabel1.TabStop = true;
		   this.linkLabel1.Text = "here";
		   this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1LinkClicked);
		   // 
		   // label4
		   // 
		   this.label4.Location = new System.Drawing.Point(4, 19);
		   this.label4.Name = "label4";
		   this.label4.Size = new System.Drawing.Size(154, 14);
		   this.label4.TabIndex = 0;
		   this.label4.Text = "1. Download a new database: ";
		   this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // groupBox_HostName_List
		   // 
		   this.groupBox_HostName_List.Controls.Add(this.button_Set_List);
		   this.groupBox_HostName_List.Controls.Add(this.button_Sort);
		   this.groupBox_HostName_List.Controls.Add(this.button_Get_List);
		   this.groupBox_HostName_List.Controls.Add(this.textBox_Hostname);
		   this.groupBox_HostName_List.Controls.Add(this.textBox_Max_Hostname);
		   this.groupBox_HostName_List.Controls.Add(this.label3);
		   this.groupBox_HostName_List.Location = new System.Drawing.Point(276, 12);
		   this.groupBox_HostName_List.Name = "groupBox_HostName_List";
		   this.groupBox_HostName_List.Size = new System.Drawing.Size(220, 188);
		   this.groupBox_HostName_List.TabIndex = 3;
		   this.groupBox_HostName_List.TabStop = false;
		   this.groupBox_HostName_List.Text = "Host Name List";
		   // 
		   // button_Set_List
		   // 
		   this.button_Set_List.Location = new System.Drawing.Point(15, 132);
		   this.button_Set_List.Name = "button_Set_List";
		   this.button_Set_List.Size = new System.Drawing.Size(66, 23);
		   this.button_Set_List.TabIndex = 7;
		   this.button_Set_List.Text = "Set List";
		   this.button_Set_List.UseVisualStyleBackColor = true;
		   this.button_Set_List.Click += new System.EventHandler(this.button_Set_ListClick);
		   // 
		   // button_Sort
		   // 
		   this.button_Sort.Location = new System.Drawing.Point(15, 101);
		   this.button_Sort.Name = "button_Sort";
		   this.button_Sort.Size = new System.Drawing.Size(66, 23);
		   this.button_Sort.TabIndex = 6;
		   this.button_Sort.Text = "Sort";
		   this.button_Sort.UseVisualStyleBackColor = true;
		   this.button_Sort.Click += new System.EventHandler(this.Button_SortClick);
		   // 
		   // button_Get_List
		   // 
		   this.button_Get_List.Location = new System.Drawing.Point(15, 68);
		   this.button_Get_List.Name = "button_Get_List";
		   this.button_Get_List.Size = new System.Drawing.Size(66, 23);
		   this.button_Get_List.TabIndex = 5;
		   this.button_Get_List.Text = "Get List";
		   this.button_Get_List.UseVisualStyleBackColor = true;
		   this.button_Get_List.Click += new System.EventHandler(this.button_Get_ListClick);
		   // 
		   // textBox_Hostname
		   // 
		   this.textBox_Hostname.AcceptsReturn = true;
		   this.textBox_Hostname.Location = new System.Drawing.Point(96, 17);
		   this.textBox_Hostname.MaxLength = 100000000;
		   this.textBox_Hostname.Multiline = true;
		   this.textBox_Hostname.Name = "textBox_Hostname";
		   this.textBox_Hostname.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		   this.textBox_Hostname.Size = new System.Drawing.Size(116, 160);
		   this.textBox_Hostname.TabIndex = 4;
		   this.textBox_Hostname.WordWrap = false;
		   // 
		   // textBox_Max_Hostname
		   // 
		   this.textBox_Max_Hostname.Location = new System.Drawing.Point(46, 25);
		   this.textBox_Max_Hostname.Name = "textBox_Max_Hostname";
		   this.textBox_Max_Hostname.Size = new System.Drawing.Size(35, 20);
		   this.textBox_Max_Hostname.TabIndex = 3;
		   this.textBox_Max_Hostname.Text = "20";
		   this.textBox_Max_Hostname.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		   this.textBox_Max_Hostname.Validated += new System.EventHandler(this.TextBox_Max_HostnameValidated);
		   // 
		   // label3
		   // 
		   this.label3.Location = new System.Drawing.Point(14, 23);
		   this.label3.Name = "label3";
		   this.label3.Size = new System.Drawing.Size(34, 23);
		   this.label3.TabIndex = 2;
		   this.label3.Text = "Max.:";
		   this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // groupBox_Timeout
		   // 
		   this.groupBox_Timeout.Controls.Add(this.textBox_Timeout);
		   this.groupBox_Timeout.Controls.Add(this.label1);
		   this.groupBox_Timeout.Location = new System.Drawing.Point(348, 211);
		   this.groupBox_Timeout.Name = "groupBox_Timeout";
		   this.groupBox_Timeout.Size = new System.Drawing.Size(148, 71);
		   this.groupBox_Timeout.TabIndex = 2;
		   this.groupBox_Timeout.TabStop = false;
		   this.groupBox_Timeout.Text = "Timeout";
		   // 
		   // errorProvider1
		   // 
		   this.errorProvider1.ContainerControl = this;
		   // 
		   // label1
		   // 
		   this.label1.Location = new System.Drawing.Point(21, 28);
		   this.label1.Name = "label1";
		   this.label1.Size = new System.Drawing.Size(49, 23);
		   this.label1.TabIndex = 0;
		   this.label1.Text = "Timeout:";
		   this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		   // 
		   // textBox_Timeout
		   // 
		   this.textBox_Timeout.Location = new System.Drawing.Point(76, 30);
		   this.textBox_Timeout.Name = "textBox_Timeout";
		   this.textBox_Timeout.Size = new System.Drawing.Size(35, 20);
		   this.textBox_Timeout.TabIndex = 1;
		   this.textBox_Timeout.Text = "1000";
		   this.textBox_Timeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		   this.textBox_Timeout.Validated += new System.EventHandler(this.TextBox_TimeoutValidated);
		   // 
		   // button_OK
		   // 
		   this.button_OK.Location = new System.Drawing.Point(421, 354);
		   this.button_OK.Name = "button_OK";
		   this.button_OK.Size = new System.Drawing.Size(75, 23);
		   this.button_OK.TabIndex = 0;
		   this.button_OK.Text = "OK";
		   this.button_OK.UseVisualStyleBackColor = true;
		   this.button_OK.Click += new System.EventHandler(this.Button_OKClick);
		   // 
		   // button_Cancel
		   // 
		   this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		   this.button_Cancel.Location = new System.Drawing.Point(421, 314);
		   this.button_Cancel.Name = "button_Cancel";
		   this.button_Cancel.Size = new System.Drawing.Size(75, 23);
		   this.button_Cancel.TabIndex = 1;
		   this.button_Cancel.Text = "Cancel";
		   this.button_Cancel.UseVisualStyleBackColor = true;
		   this.button_Cancel.Click += new System.EventHandler(this.Button_CancelClick);
		   // 
		   // openFileDialog1
		   // 
		   this.openFileDialog1.FileName = "openFileDialog1";
		   // 
		   // radioButton_Alpha
		   // 
		   this.radioButton_Alpha.AutoSize = true;
		   this.radioButton_Alpha.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		   this.radioButton_Alpha.Location = new System.Drawing.Point(8, 328);
		   this.radioButton_Alpha.Name = "radioButton_Alpha";
		   this.radioButton_Alpha.Size = new System.Drawing.Size(50, 16);
		   this.radioButton_Alpha.TabIndex = 24;
		   this.radioButton_Alpha.Text = "Alpha.";
		   this.radioButton_Alpha.UseVisualStyleBackColor = true;
		   // 
		   // radioButton_Length
		   // 
		   this.radioButton_Length.AutoSize = true;
		   this.radioButton_Length.Checked = true;
		   this.radioButton_Length.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		   this.radioButton_Length.Location = new System.Drawing.Point(8, 346);
		   this.radioButton_Length.Name = "radioButton_Length";
		   this.radioButton_Length.Size = new System.Drawing.Size(51, 16);
		   this.radioButton_Length.TabIndex = 25;
		   this.radioButton_Length.TabStop = true;
		   this.radioButton_Length.Text = "Length";
		   this.radioButton_Length.UseVisualStyleBackColor = true;
		   // 
		   // Options
		   // 
		   this.AcceptButton = this.button_OK;
		   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		   this.BackColor = System.Drawing.Color.Gainsboro;
		   this.CancelButton = this.button_Cancel;
		   this.ClientSize = new System.Drawing.Size(508, 394);
		   this.Controls.Add(this.groupBox_Udpate);
		   this.Controls.Add(this.groupBox_HostName_List);
		   this.Controls.Add(this.groupBox_Timeout);
		   this.Controls.Add(this.button_Cancel);
		   this.Controls.Add(this.button_OK);
		   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		   this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		   this.MaximizeBox = false;
		   this.Name = "Options";
		   this.Text = "Options";
		   this.groupBox_Udpate.ResumeLayout(false);
		   this.groupBox_Udpate.PerformLayout();
		   this.groupBox_HostName_List.ResumeLayout(false);
		   this.groupBox_HostName_List.PerformLayout();
		   this.groupBox_Timeout.ResumeLayout(false);
		   this.groupBox_Timeout.PerformLayout();
		   ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		   this.ResumeLayout(false);

		  }
		#endregion
	}
}
