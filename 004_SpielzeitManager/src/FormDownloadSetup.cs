/*
 * Modal dialog that downloads the setup program from the update server into the user's Downloads
 * folder and starts it. Showing the form triggers Updater_Shown, which deletes any earlier copy
 * and starts an asynchronous WebClient download. Progress events update the label and the bar. The
 * completion handler then does one of three things: it launches the setup and closes with OK,
 * reports an error and closes with Abort, or does nothing if the download was cancelled. The Abort
 * button cancels the download and closes the form, so the caller sees a result other than OK and
 * keeps running.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using Valdalix.ErrorHandling;

namespace SpielzeitManager
{
    /// <summary>
    /// Form für Updates, welches die Setup-Datei vom Update-Server herunterlädt
    /// </summary>
    public class FormDownloadSetup : Form
    {
        #region Memberdeklarationen

        /// <summary>
        /// WebClient für das herunterladen der Setup-Datei
        /// </summary>
        private WebClient _client = null;

        /// <summary>
        /// Ziel des Download (UserProfile)
        /// </summary>
        private readonly string _Target = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Downloads\SpielzeitManagerSetup.exe";

        /// <summary>
        /// Download URL der Setup-Datei
        /// </summary>
        private readonly string _SourceURL = Settings.UpdateServer + "/downloads/spielzeitmanager/SpielzeitManagerSetup.exe";

        #endregion

        #region Methoden

        /// <summary>
        /// Setupdatei wird vom Update-Server heruntergeladen.
        /// </summary>
        private void Updater_Shown(object sender, EventArgs e)
        {
            // Removes a setup file left from an earlier run before the new one is written to the
            // same path.
            if (File.Exists(_Target))
                File.Delete(_Target);

            /// Download starten.
            _client = new WebClient();
            // Returns at once; the file is written in the background, and the handlers below
            // report progress and completion.
            _client.DownloadFileAsync(new Uri(_SourceURL), _Target);
            _client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            _client.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadCompleted);
        }

        /// <summary>
        /// Ereignishandler für den Download, zur Fortschrittsanzeige
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Integer division truncates to whole kilobytes, e.g. 1,536,000 of 3,072,000 bytes
            // shows as 1500 KB von 3000 KB.
            long totalKilobytes = e.TotalBytesToReceive / 1024;
            long receivedKilobytes = e.BytesReceived / 1024;
            labelStatus.Text = receivedKilobytes.ToString() + " KB von " + totalKilobytes.ToString() + " KB heruntergeladen...";
            // ProgressPercentage lies between 0 and 100, which matches the progress bar's default
            // range, since no maximum is set.
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Ereignishandler für abgeschlossenen Download.
        /// </summary>
        private void webClient_DownloadCompleted(object sender = null, AsyncCompletedEventArgs e = null)
        {
            // A cancelled download comes only from the Abort button, which has already closed the
            // form.
            if (e.Cancelled)
                return;
            // A failed download is shown and ends the dialog without OK, so no update is assumed.
            if (e.Error != null)
            {
                ErrorHandling.ToErrorForm(e.Error);
                DialogResult = DialogResult.Abort;
                return;
            }
            // Setup starten.
            Process.Start(_Target);
            // Setting DialogResult on the modal form closes it; OK makes InstallUpdate call
            // Application.Exit.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Ausführen des Updates abbrechen.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {            
            // Cancelling makes the completion handler run with Cancelled set, so it neither starts
            // the setup nor sets a result.
            _client.CancelAsync(); // Download abbrechen.
            Close(); // Dialog abbrechen.
        }
        #endregion
        #region Konstruktor

        public FormDownloadSetup()
        {
            InitializeComponent();
            this.Text = "Lade Update herunter...";
        }
        #endregion

        #region Designer generierter Konstruktor

        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonAbort;

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 29);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(390, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(13, 13);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(59, 13);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "labelStatus";
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(311, 58);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(91, 23);
            this.buttonAbort.TabIndex = 4;
            this.buttonAbort.Text = "Abbrechen";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // FormDownloadSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 90);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelStatus);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownloadSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormDownloadSetup";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.Updater_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
