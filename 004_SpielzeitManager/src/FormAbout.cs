/*
 * About box that fills its two labels from Info when it is built. It closes on OK, Enter or
 * Escape, because the one button is both AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Shows the program's name, version and build.
	/// </summary>
	public class FormAbout : Form
	{
		#region Member Variables

		private Label labelApplicationName;
		private Label labelVersion;
		private Button buttonOK;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormAbout()
		{
			InitializeComponent();
			// Set after InitializeComponent so it replaces the designer's placeholder texts.
			Text = "Über " + Info.ApplicationName;

			labelApplicationName.Text = Info.ApplicationName;
			labelVersion.Text = string.Format("Version {0} ({1}), Build {2}", Info.ApplicationVersion, Info.CurrentRelease, Info.BuildString);
		}

		#endregion // Constructor

		#region Events

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion // Events

		#region Module Generated Code

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose and not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelApplicationName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelApplicationName
			// 
			this.labelApplicationName.AutoSize = true;
			this.labelApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelApplicationName.Location = new System.Drawing.Point(12, 12);
			this.labelApplicationName.Name = "labelApplicationName";
			this.labelApplicationName.Size = new System.Drawing.Size(150, 20);
			this.labelApplicationName.TabIndex = 0;
			this.labelApplicationName.Text = "SpielzeitManager";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(13, 42);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(150, 13);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "Version";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(197, 70);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormAbout
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.labelApplicationName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormAbout";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
