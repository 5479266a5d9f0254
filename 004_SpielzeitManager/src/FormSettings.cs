/*
 * Edits the program settings held by the static Settings class. The constructor copies each
 * Settings value into its control, clamping numbers to the control ranges. OK writes through
 * SaveSettings before calling Settings.LoadSettings, and an exception at either step leaves the
 * form open. Abbrechen closes without writing. Auto save keeps the value -1 for off, and its
 * checkbox enables or disables the minutes field.
 */
using Valdalix.ErrorHandling;
using Valdalix.IO.ConfigFiles;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Shows the settings of the settings file. OK writes them to the section "general" and
	/// reloads them, so they take effect at once.
	/// </summary>
	public class FormSettings : Form
	{
		#region Member Variables

		private CheckBox checkBoxAutoUpdateSearch;
		private CheckBox checkBoxAutoSave;
		private NumericUpDown numericUpDownAutoSave;
		private Label labelAutoSaveMinutes;
		private CheckBox checkBoxAdvancedFeatures;
		private CheckBox checkBoxCheckDbVersion;
		private CheckBox checkBoxThousandsSeparator;
		private CheckBox checkBoxExitAppAfterSession;
		private CheckBox checkBoxExitAppAfterSessionOnlyArgsStart;
		private Label labelExitAppAfterSessionCounter;
		private NumericUpDown numericUpDownExitAppAfterSessionCounter;
		private Label labelExitAppAfterSessionSeconds;
		private Label labelEndScript;
		private TextBox textBoxEndScript;
		private Button buttonBrowseEndScript;
		private Button buttonOK;
		private Button buttonCancel;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormSettings()
		{
			InitializeComponent();
			Text = "Einstellungen";

			checkBoxAutoUpdateSearch.Checked = Settings.AutoUpdateSearch;
			// AutoSave -1 is off; the minutes field then keeps its default of 10.
			checkBoxAutoSave.Checked = Settings.AutoSave != -1;
			if (Settings.AutoSave != -1)
				numericUpDownAutoSave.Value = Math.Max(numericUpDownAutoSave.Minimum, Math.Min(numericUpDownAutoSave.Maximum, Settings.AutoSave));
			// Needed when the box stays unchecked: assigning false to an unchecked box raises no
			// CheckedChanged, and the field would stay enabled.
			numericUpDownAutoSave.Enabled = checkBoxAutoSave.Checked;
			checkBoxAdvancedFeatures.Checked = Settings.AdvancedFeatures;
			checkBoxCheckDbVersion.Checked = Settings.CheckDbVersion;
			checkBoxThousandsSeparator.Checked = Settings.ThousandsSeparator;
			checkBoxExitAppAfterSession.Checked = Settings.ExitAppAfterSession;
			checkBoxExitAppAfterSessionOnlyArgsStart.Checked = Settings.ExitAppAfterSessionOnlyArgsStart;
			// The range here is 0 to 3600 seconds, so a stored 5000 shows as 3600.
			numericUpDownExitAppAfterSessionCounter.Value = Math.Max(numericUpDownExitAppAfterSessionCounter.Minimum, Math.Min(numericUpDownExitAppAfterSessionCounter.Maximum, Settings.ExitAppAfterSessionCounter));
			textBoxEndScript.Text = Settings.EndScript;
		}

		#endregion // Constructor

		#region Events

		private void checkBoxAutoSave_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the minutes field usable only while auto save is on, since SaveSettings
			// ignores its value otherwise.
			numericUpDownAutoSave.Enabled = checkBoxAutoSave.Checked;
		}

		private void buttonBrowseEndScript_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Alle Dateien (*.*)|*.*";

			// Any file may be chosen, and cancelling leaves the path unchanged.
			if (dialog.ShowDialog() == DialogResult.OK)
				textBoxEndScript.Text = dialog.FileName;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				SaveSettings();
				// Must follow SaveSettings, otherwise the reload would read the old values.
				Settings.LoadSettings();
				Close();
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion // Events

		#region Methods

		/// <summary>
		/// Writes the values under the keys that Settings.LoadSettings reads, bools as "true" or
		/// "false".
		/// </summary>
		private void SaveSettings()
		{
			INIFile ini = new INIFile(Settings.SettingsFile);

			ini.SetValue("general", "autoUpdateSearch", checkBoxAutoUpdateSearch.Checked ? "true" : "false");
			// Unchecked writes -1 whatever the field shows, while checked writes the whole
			// minutes, e.g. 15 as "15".
			ini.SetValue("general", "autoSave", checkBoxAutoSave.Checked ? ((int)numericUpDownAutoSave.Value).ToString() : "-1");
			ini.SetValue("general", "advancedFeatures", checkBoxAdvancedFeatures.Checked ? "true" : "false");
			ini.SetValue("general", "checkDbVersion", checkBoxCheckDbVersion.Checked ? "true" : "false");
			ini.SetValue("general", "thousandsSeparator", checkBoxThousandsSeparator.Checked ? "true" : "false");
			ini.SetValue("general", "exitAppAfterSession", checkBoxExitAppAfterSession.Checked ? "true" : "false");
			ini.SetValue("general", "exitAppAfterSessionOnlyArgsStart", checkBoxExitAppAfterSessionOnlyArgsStart.Checked ? "true" : "false");
			// Written even when exiting after a session is off, so the wait time is kept for
			// later.
			ini.SetValue("general", "exitAppAfterSessionCounter", ((int)numericUpDownExitAppAfterSessionCounter.Value).ToString());
			// Trimmed, so a path of only spaces is stored as an empty value.
			ini.SetValue("general", "endScript", textBoxEndScript.Text.Trim());
		}

		#endregion // Methods

		#region Module Generated Code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkBoxAutoUpdateSearch = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoSave = new System.Windows.Forms.CheckBox();
			this.numericUpDownAutoSave = new System.Windows.Forms.NumericUpDown();
			this.labelAutoSaveMinutes = new System.Windows.Forms.Label();
			this.checkBoxAdvancedFeatures = new System.Windows.Forms.CheckBox();
			this.checkBoxCheckDbVersion = new System.Windows.Forms.CheckBox();
			this.checkBoxThousandsSeparator = new System.Windows.Forms.CheckBox();
			this.checkBoxExitAppAfterSession = new System.Windows.Forms.CheckBox();
			this.checkBoxExitAppAfterSessionOnlyArgsStart = new System.Windows.Forms.CheckBox();
			this.labelExitAppAfterSessionCounter = new System.Windows.Forms.Label();
			this.numericUpDownExitAppAfterSessionCounter = new System.Windows.Forms.NumericUpDown();
			this.labelExitAppAfterSessionSeconds = new System.Windows.Forms.Label();
			this.labelEndScript = new System.Windows.Forms.Label();
			this.textBoxEndScript = new System.Windows.Forms.TextBox();
			this.buttonBrowseEndScript = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitAppAfterSessionCounter)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxAutoUpdateSearch
			// 
			this.checkBoxAutoUpdateSearch.AutoSize = true;
			this.checkBoxAutoUpdateSearch.Location = new System.Drawing.Point(12, 12);
			this.checkBoxAutoUpdateSearch.Name = "checkBoxAutoUpdateSearch";
			this.checkBoxAutoUpdateSearch.Size = new System.Drawing.Size(214, 17);
			this.checkBoxAutoUpdateSearch.TabIndex = 0;
			this.checkBoxAutoUpdateSearch.Text = "Beim Programmstart nach Updates suchen";
			this.checkBoxAutoUpdateSearch.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutoSave
			// 
			this.checkBoxAutoSave.AutoSize = true;
			this.checkBoxAutoSave.Location = new System.Drawing.Point(12, 37);
			this.checkBoxAutoSave.Name = "checkBoxAutoSave";
			this.checkBoxAutoSave.Size = new System.Drawing.Size(152, 17);
			this.checkBoxAutoSave.TabIndex = 1;
			this.checkBoxAutoSave.Text = "Automatisch speichern alle";
			this.checkBoxAutoSave.UseVisualStyleBackColor = true;
			this.checkBoxAutoSave.CheckedChanged += new System.EventHandler(this.checkBoxAutoSave_CheckedChanged);
			// 
			// numericUpDownAutoSave
			// 
			this.numericUpDownAutoSave.Location = new System.Drawing.Point(200, 35);
			this.numericUpDownAutoSave.Maximum = new decimal(new int[] {
			1440,
			0,
			0,
			0});
			this.numericUpDownAutoSave.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownAutoSave.Name = "numericUpDownAutoSave";
			this.numericUpDownAutoSave.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownAutoSave.TabIndex = 2;
			this.numericUpDownAutoSave.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// labelAutoSaveMinutes
			// 
			this.labelAutoSaveMinutes.AutoSize = true;
			this.labelAutoSaveMinutes.Location = new System.Drawing.Point(261, 38);
			this.labelAutoSaveMinutes.Name = "labelAutoSaveMinutes";
			this.labelAutoSaveMinutes.Size = new System.Drawing.Size(44, 13);
			this.labelAutoSaveMinutes.TabIndex = 3;
			this.labelAutoSaveMinutes.Text = "Minuten";
			// 
			// checkBoxAdvancedFeatures
			// 
			this.checkBoxAdvancedFeatures.AutoSize = true;
			this.checkBoxAdvancedFeatures.Location = new System.Drawing.Point(12, 62);
			this.checkBoxAdvancedFeatures.Name = "checkBoxAdvancedFeatures";
			this.checkBoxAdvancedFeatures.Size = new System.Drawing.Size(172, 17);
			this.checkBoxAdvancedFeatures.TabIndex = 4;
			this.checkBoxAdvancedFeatures.Text = "Erweiterte Funktionen anzeigen";
			this.checkBoxAdvancedFeatures.UseVisualStyleBackColor = true;
			// 
			// checkBoxCheckDbVersion
			// 
			this.checkBoxCheckDbVersion.AutoSize = true;
			this.checkBoxCheckDbVersion.Location = new System.Drawing.Point(12, 87);
			this.checkBoxCheckDbVersion.Name = "checkBoxCheckDbVersion";
			this.checkBoxCheckDbVersion.Size = new System.Drawing.Size(185, 17);
			this.checkBoxCheckDbVersion.TabIndex = 5;
			this.checkBoxCheckDbVersion.Text = "Version der Statistikdatei prüfen";
			this.checkBoxCheckDbVersion.UseVisualStyleBackColor = true;
			// 
			// checkBoxThousandsSeparator
			// 
			this.checkBoxThousandsSeparator.AutoSize = true;
			this.checkBoxThousandsSeparator.Location = new System.Drawing.Point(12, 112);
			this.checkBoxThousandsSeparator.Name = "checkBoxThousandsSeparator";
			this.checkBoxThousandsSeparator.Size = new System.Drawing.Size(188, 17);
			this.checkBoxThousandsSeparator.TabIndex = 6;
			this.checkBoxThousandsSeparator.Text = "Tausendertrennzeichen anzeigen";
			this.checkBoxThousandsSeparator.UseVisualStyleBackColor = true;
			// 
			// checkBoxExitAppAfterSession
			// 
			this.checkBoxExitAppAfterSession.AutoSize = true;
			this.checkBoxExitAppAfterSession.Location = new System.Drawing.Point(12, 145);
			this.checkBoxExitAppAfterSession.Name = "checkBoxExitAppAfterSession";
			this.checkBoxExitAppAfterSession.Size = new System.Drawing.Size(231, 17);
			this.checkBoxExitAppAfterSession.TabIndex = 7;
			this.checkBoxExitAppAfterSession.Text = "Programm nach der Spielsession beenden";
			this.checkBoxExitAppAfterSession.UseVisualStyleBackColor = true;
			// 
			// checkBoxExitAppAfterSessionOnlyArgsStart
			// 
			this.checkBoxExitAppAfterSessionOnlyArgsStart.AutoSize = true;
			this.checkBoxExitAppAfterSessionOnlyArgsStart.Location = new System.Drawing.Point(30, 170);
			this.checkBoxExitAppAfterSessionOnlyArgsStart.Name = "checkBoxExitAppAfterSessionOnlyArgsStart";
			this.checkBoxExitAppAfterSessionOnlyArgsStart.Size = new System.Drawing.Size(262, 17);
			this.checkBoxExitAppAfterSessionOnlyArgsStart.TabIndex = 8;
			this.checkBoxExitAppAfterSessionOnlyArgsStart.Text = "Nur wenn das Spiel per Startparameter gestartet wurde";
			this.checkBoxExitAppAfterSessionOnlyArgsStart.UseVisualStyleBackColor = true;
			// 
			// labelExitAppAfterSessionCounter
			// 
			this.labelExitAppAfterSessionCounter.AutoSize = true;
			this.labelExitAppAfterSessionCounter.Location = new System.Drawing.Point(30, 197);
			this.labelExitAppAfterSessionCounter.Name = "labelExitAppAfterSessionCounter";
			this.labelExitAppAfterSessionCounter.Size = new System.Drawing.Size(141, 13);
			this.labelExitAppAfterSessionCounter.TabIndex = 9;
			this.labelExitAppAfterSessionCounter.Text = "Wartezeit vor dem Beenden:";
			// 
			// numericUpDownExitAppAfterSessionCounter
			// 
			this.numericUpDownExitAppAfterSessionCounter.Location = new System.Drawing.Point(200, 194);
			this.numericUpDownExitAppAfterSessionCounter.Maximum = new decimal(new int[] {
			3600,
			0,
			0,
			0});
			this.numericUpDownExitAppAfterSessionCounter.Name = "numericUpDownExitAppAfterSessionCounter";
			this.numericUpDownExitAppAfterSessionCounter.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownExitAppAfterSessionCounter.TabIndex = 10;
			// 
			// labelExitAppAfterSessionSeconds
			// 
			this.labelExitAppAfterSessionSeconds.AutoSize = true;
			this.labelExitAppAfterSessionSeconds.Location = new System.Drawing.Point(261, 197);
			this.labelExitAppAfterSessionSeconds.Name = "labelExitAppAfterSessionSeconds";
			this.labelExitAppAfterSessionSeconds.Size = new System.Drawing.Size(53, 13);
			this.labelExitAppAfterSessionSeconds.TabIndex = 11;
			this.labelExitAppAfterSessionSeconds.Text = "Sekunden";
			// 
			// labelEndScript
			// 
			this.labelEndScript.AutoSize = true;
			this.labelEndScript.Location = new System.Drawing.Point(12, 231);
			this.labelEndScript.Name = "labelEndScript";
			this.labelEndScript.Size = new System.Drawing.Size(178, 13);
			this.labelEndScript.TabIndex = 12;
			this.labelEndScript.Text = "Skript beim Beenden des Programms:";
			// 
			// textBoxEndScript
			// 
			this.textBoxEndScript.Location = new System.Drawing.Point(12, 249);
			this.textBoxEndScript.Name = "textBoxEndScript";
			this.textBoxEndScript.Size = new System.Drawing.Size(331, 20);
			this.textBoxEndScript.TabIndex = 13;
			// 
			// buttonBrowseEndScript
			// 
			this.buttonBrowseEndScript.Location = new System.Drawing.Point(349, 248);
			this.buttonBrowseEndScript.Name = "buttonBrowseEndScript";
			this.buttonBrowseEndScript.Size = new System.Drawing.Size(73, 23);
			this.buttonBrowseEndScript.TabIndex = 14;
			this.buttonBrowseEndScript.Text = "Durchsuchen";
			this.buttonBrowseEndScript.UseVisualStyleBackColor = true;
			this.buttonBrowseEndScript.Click += new System.EventHandler(this.buttonBrowseEndScript_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(266, 290);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 15;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(347, 290);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 16;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormSettings
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(434, 325);
			this.Controls.Add(this.checkBoxAutoUpdateSearch);
			this.Controls.Add(this.checkBoxAutoSave);
			this.Controls.Add(this.numericUpDownAutoSave);
			this.Controls.Add(this.labelAutoSaveMinutes);
			this.Controls.Add(this.checkBoxAdvancedFeatures);
			this.Controls.Add(this.checkBoxCheckDbVersion);
			this.Controls.Add(this.checkBoxThousandsSeparator);
			this.Controls.Add(this.checkBoxExitAppAfterSession);
			this.Controls.Add(this.checkBoxExitAppAfterSessionOnlyArgsStart);
			this.Controls.Add(this.labelExitAppAfterSessionCounter);
			this.Controls.Add(this.numericUpDownExitAppAfterSessionCounter);
			this.Controls.Add(this.labelExitAppAfterSessionSeconds);
			this.Controls.Add(this.labelEndScript);
			this.Controls.Add(this.textBoxEndScript);
			this.Controls.Add(this.buttonBrowseEndScript);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormSettings";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitAppAfterSessionCounter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
