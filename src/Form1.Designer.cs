namespace WinTrace
{
	partial class Form1
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		 /// <summary>
        /// All our buttons to trace network, clear the window, stop the trace and show the about window
        /// </summary>
        private System.Windows.Forms.Button button_Trace;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_About;
        private System.Windows.Forms.Button button_Options;
        //HostName, textBox where will the trace be written which will be inside a panel
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox_Out;        
        private System.Windows.Forms.ComboBox comboBox_HostName;
        private System.Windows.Forms.CheckBox checkBox_ResolveIP;
        // the user controls tool tips
        private System.Windows.Forms.ToolTip toolTip1;

        // Our thread used to trace so the GUI isn't freeze
        private System.Threading.Thread t;  
			
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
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
            }

            if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            // create our components
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.button_Trace = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox_Out = new System.Windows.Forms.TextBox();
            this.button_Clear = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_About = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBox_HostName = new System.Windows.Forms.ComboBox();
            this.button_Options = new System.Windows.Forms.Button();
            this.checkBox_ResolveIP = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Host Name :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Trace
            // 
            this.button_Trace.BackColor = System.Drawing.Color.White;
            this.button_Trace.Location = new System.Drawing.Point(312, 12);
            this.button_Trace.Name = "button_Trace";
            this.button_Trace.Size = new System.Drawing.Size(75, 23);
            this.button_Trace.TabIndex = 2;
            this.button_Trace.Text = "Trace";
            this.button_Trace.UseVisualStyleBackColor = false;
            this.button_Trace.Click += new System.EventHandler(this.button_Trace_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.textBox_Out);
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(872, 368);
            this.panel1.TabIndex = 4;
            // 
            // textBox_Out
            // 
            this.textBox_Out.BackColor = System.Drawing.Color.White;
            this.textBox_Out.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Out.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Out.Location = new System.Drawing.Point(0, 0);
            this.textBox_Out.Multiline = true;
            this.textBox_Out.Name = "textBox_Out";
            this.textBox_Out.ReadOnly = true;
            this.textBox_Out.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Out.Size = new System.Drawing.Size(872, 368);
            this.textBox_Out.TabIndex = 0;
            this.textBox_Out.WordWrap = false;
            // 
            // button_Clear
            // 
            this.button_Clear.BackColor = System.Drawing.Color.White;
            this.button_Clear.Location = new System.Drawing.Point(612, 12);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(75, 23);
            this.button_Clear.TabIndex = 5;
            this.button_Clear.Text = "Clear";
            this.button_Clear.UseVisualStyleBackColor = false;
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.BackColor = System.Drawing.Color.White;
            this.button_Stop.Enabled = false;
            this.button_Stop.Location = new System.Drawing.Point(412, 12);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(75, 23);
            this.button_Stop.TabIndex = 3;
            this.button_Stop.Text = "Stop";
            this.button_Stop.UseVisualStyleBackColor = false;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_About
            // 
            this.button_About.BackColor = System.Drawing.Color.White;
            this.button_About.Location = new System.Drawing.Point(712, 12);
            this.button_About.Name = "button_About";
            this.button_About.Size = new System.Drawing.Size(75, 23);
            this.button_About.TabIndex = 6;
            this.button_About.Text = "About";
            this.button_About.UseVisualStyleBackColor = false;
            this.button_About.Click += new System.EventHandler(this.button_About_Click);
            // 
            // comboBox_HostName
            // 
            this.comboBox_HostName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_HostName.FormattingEnabled = true;
            this.comboBox_HostName.Items.AddRange(new object[] {
            "google.com"});
            this.comboBox_HostName.Location = new System.Drawing.Point(68, 13);
            this.comboBox_HostName.Name = "comboBox_HostName";
            this.comboBox_HostName.Size = new System.Drawing.Size(228, 22);
            this.comboBox_HostName.TabIndex = 0;
            this.comboBox_HostName.Text = "google.com";
            // 
            // button_Options
            // 
            this.button_Options.Location = new System.Drawing.Point(512, 12);
            this.button_Options.Name = "button_Options";
            this.button_Options.Size = new System.Drawing.Size(75, 23);
            this.button_Options.TabIndex = 4;
            this.button_Options.Text = "Options...";
            this.button_Options.UseVisualStyleBackColor = true;
            this.button_Options.Click += new System.EventHandler(this.Button_OptionsClick);
            // 
            // checkBox_ResolveIP
            // 
            this.checkBox_ResolveIP.AutoSize = true;
            this.checkBox_ResolveIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_ResolveIP.Location = new System.Drawing.Point(514, 39);
            this.checkBox_ResolveIP.Name = "checkBox_ResolveIP";
            this.checkBox_ResolveIP.Size = new System.Drawing.Size(77, 17);
            this.checkBox_ResolveIP.TabIndex = 7;
            this.checkBox_ResolveIP.Text = "Resolve IP";
            this.checkBox_ResolveIP.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AcceptButton = this.button_Trace;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(872, 422);
            this.Controls.Add(this.checkBox_ResolveIP);
            this.Controls.Add(this.button_Options);
            this.Controls.Add(this.comboBox_HostName);
            this.Controls.Add(this.button_About);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Clear);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_Trace);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "WinTrace";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
