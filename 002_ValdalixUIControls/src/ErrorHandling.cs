using System;
using System.Windows.Forms;

namespace Valdalix.ErrorHandling
{
    /// <summary>
    /// Zeigt dem Benutzer einen Fehler in einem Dialog an.
    /// </summary>
    public static class ErrorHandling
    {
        #region Methoden

        /// <summary>
        /// Zeigt die Ausnahme mit Meldung und Details in einem Fehlerdialog an.
        /// </summary>
        /// <param name="ex">Die aufgetretene Ausnahme.</param>
        /// <param name="title">Der Titel des Dialogs.</param>
        /// <param name="exitApplication">
        /// true beendet die Anwendung, nachdem der Dialog geschlossen wurde (ein Fehler, nach dem
        /// die Anwendung nicht weiterarbeiten kann).
        /// </param>
        public static void ToErrorForm(Exception ex, string title = "Fehler", bool exitApplication = false)
        {
            using (Form errorForm = new Form())
            {
                Label labelMessage = new Label();
                TextBox textBoxDetails = new TextBox();
                Button buttonOK = new Button();

                labelMessage.AutoSize = false;
                labelMessage.Location = new System.Drawing.Point(12, 12);
                labelMessage.Size = new System.Drawing.Size(460, 40);
                labelMessage.Text = "Es ist ein Fehler aufgetreten: " + ex.Message;

                textBoxDetails.Location = new System.Drawing.Point(12, 56);
                textBoxDetails.Multiline = true;
                textBoxDetails.ReadOnly = true;
                textBoxDetails.ScrollBars = ScrollBars.Both;
                textBoxDetails.Size = new System.Drawing.Size(460, 160);
                textBoxDetails.Text = ex.ToString();

                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.Location = new System.Drawing.Point(397, 226);
                buttonOK.Size = new System.Drawing.Size(75, 23);
                buttonOK.Text = "OK";

                errorForm.AcceptButton = buttonOK;
                errorForm.ClientSize = new System.Drawing.Size(484, 261);
                errorForm.Controls.AddRange(new Control[] { labelMessage, textBoxDetails, buttonOK });
                errorForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                errorForm.MaximizeBox = false;
                errorForm.MinimizeBox = false;
                errorForm.StartPosition = FormStartPosition.CenterScreen;
                errorForm.Text = title;
                errorForm.ShowDialog();
            }

            if (exitApplication) Environment.Exit(1);
        }

        #endregion
    }
}
