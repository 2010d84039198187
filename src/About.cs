/*
 * Shows a fixed-size About dialog whose label displays Form1's static version string; OK, which is
 * also the accept button so Enter presses it, closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace WinTrace
{
	/// <summary>
	/// About dialog box.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_Version;
		private System.Windows.Forms.Button button_OK;

		/// <summary>
		/// Shows the version that Form1 read from the assembly.
		/// </summary>
		public About()
		{
			InitializeComponent();

			label_Version.Text = Form1.version;
		}

		void Button_OKClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Designer stuff
		/// </summary>
		private void InitializeComponent()
		  {
		   this.label_Version = new System.Windows.Forms.Label();
		   this.button_OK = new System.Windows.Forms.Button();
		   this.SuspendLayout();
		   // 
		   // label_Version
		   // 
		   this.label_Version.Location = new System.Drawing.Point(12, 20);
		   this.label_Version.Name = "label_Version";
		   this.label_Version.Size = new System.Drawing.Size(200, 23);
		   this.label_Version.TabIndex = 1;
		   this.label_Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		   // 
		   // button_OK
		   // 
		   this.button_OK.Location = new System.Drawing.Point(75, 56);
		   this.button_OK.Name = "button_OK";
		   this.button_OK.Size = new System.Drawing.Size(75, 23);
		   this.button_OK.TabIndex = 0;
		   this.button_OK.Text = "OK";
		   this.button_OK.UseVisualStyleBackColor = true;
		   this.button_OK.Click += new System.EventHandler(this.Button_OKClick);
		   // 
		   // About
		   // 
		   this.AcceptButton = this.button_OK;
		   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		   this.BackColor = System.Drawing.Color.Gainsboro;
		   this.ClientSize = new System.Drawing.Size(224, 91);
		   this.Controls.Add(this.label_Version);
		   this.Controls.Add(this.button_OK);
		   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		   this.MaximizeBox = false;
		   this.Name = "About";
		   this.Text = "About";
		   this.ResumeLayout(false);

		  }
		#endregion
	}
}
