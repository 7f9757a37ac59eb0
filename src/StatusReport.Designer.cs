namespace PrinoVex.ExportImportMigration
{
    partial class StatusReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrent = new System.Windows.Forms.Label();
            this.grdvwCurrent = new System.Windows.Forms.DataGridView();
            this.colCurrentMailbox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentMails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentContacts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentCalendar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentTasks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblComplete = new System.Windows.Forms.Label();
            this.grdvwComplete = new System.Windows.Forms.DataGridView();
            this.colCompleteMailbox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteMails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteContacts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteCalendar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteTasks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompleteNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(12, 9);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(60, 13);
            this.lblCurrent.TabIndex = 0;
            this.lblCurrent.Text = "Current";
            // 
            // grdvwCurrent
            // 
            this.grdvwCurrent.AllowUserToAddRows = false;
            this.grdvwCurrent.AllowUserToDeleteRows = false;
            this.grdvwCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwCurrent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrentMailbox,
            this.colCurrentMails,
            this.colCurrentContacts,
            this.colCurrentCalendar,
            this.colCurrentJournal,
            this.colCurrentTasks,
            this.colCurrentNotes});
            this.grdvwCurrent.Location = new System.Drawing.Point(12, 25);
            this.grdvwCurrent.Name = "grdvwCurrent";
            this.grdvwCurrent.ReadOnly = true;
            this.grdvwCurrent.RowHeadersVisible = false;
            this.grdvwCurrent.Size = new System.Drawing.Size(660, 150);
            this.grdvwCurrent.TabIndex = 1;
            // 
            // colCurrentMailbox
            // 
            this.colCurrentMailbox.HeaderText = "Mailbox";
            this.colCurrentMailbox.Name = "colCurrentMailbox";
            this.colCurrentMailbox.Width = 180;
            // 
            // colCurrentMails
            // 
            this.colCurrentMails.HeaderText = "Mails";
            this.colCurrentMails.Name = "colCurrentMails";
            this.colCurrentMails.Width = 78;
            // 
            // colCurrentContacts
            // 
            this.colCurrentContacts.HeaderText = "Contacts";
            this.colCurrentContacts.Name = "colCurrentContacts";
            this.colCurrentContacts.Width = 78;
            // 
            // colCurrentCalendar
            // 
            this.colCurrentCalendar.HeaderText = "Calendar";
            this.colCurrentCalendar.Name = "colCurrentCalendar";
            this.colCurrentCalendar.Width = 78;
            // 
            // colCurrentJournal
            // 
            this.colCurrentJournal.HeaderText = "Journal";
            this.colCurrentJournal.Name = "colCurrentJournal";
            this.colCurrentJournal.Width = 78;
            // 
            // colCurrentTasks
            // 
            this.colCurrentTasks.HeaderText = "Tasks";
            this.colCurrentTasks.Name = "colCurrentTasks";
            this.colCurrentTasks.Width = 78;
            // 
            // colCurrentNotes
            // 
            this.colCurrentNotes.HeaderText = "Notes";
            this.colCurrentNotes.Name = "colCurrentNotes";
            this.colCurrentNotes.Width = 78;
            // 
            // lblComplete
            // 
            this.lblComplete.AutoSize = true;
            this.lblComplete.Location = new System.Drawing.Point(12, 185);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(60, 13);
            this.lblComplete.TabIndex = 2;
            this.lblComplete.Text = "Completed";
            // 
            // grdvwComplete
            // 
            this.grdvwComplete.AllowUserToAddRows = false;
            this.grdvwComplete.AllowUserToDeleteRows = false;
            this.grdvwComplete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwComplete.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompleteMailbox,
            this.colCompleteMails,
            this.colCompleteContacts,
            this.colCompleteCalendar,
            this.colCompleteJournal,
            this.colCompleteTasks,
            this.colCompleteNotes});
            this.grdvwComplete.Location = new System.Drawing.Point(12, 201);
            this.grdvwComplete.Name = "grdvwComplete";
            this.grdvwComplete.ReadOnly = true;
            this.grdvwComplete.RowHeadersVisible = false;
            this.grdvwComplete.Size = new System.Drawing.Size(660, 150);
            this.grdvwComplete.TabIndex = 3;
            // 
            // colCompleteMailbox
            // 
            this.colCompleteMailbox.HeaderText = "Mailbox";
            this.colCompleteMailbox.Name = "colCompleteMailbox";
            this.colCompleteMailbox.Width = 180;
            // 
            // colCompleteMails
            // 
            this.colCompleteMails.HeaderText = "Mails";
            this.colCompleteMails.Name = "colCompleteMails";
            this.colCompleteMails.Width = 78;
            // 
            // colCompleteContacts
            // 
            this.colCompleteContacts.HeaderText = "Contacts";
            this.colCompleteContacts.Name = "colCompleteContacts";
            this.colCompleteContacts.Width = 78;
            // 
            // colCompleteCalendar
            // 
            this.colCompleteCalendar.HeaderText = "Calendar";
            this.colCompleteCalendar.Name = "colCompleteCalendar";
            this.colCompleteCalendar.Width = 78;
            // 
            // colCompleteJournal
            // 
            this.colCompleteJournal.HeaderText = "Journal";
            this.colCompleteJournal.Name = "colCompleteJournal";
            this.colCompleteJournal.Width = 78;
            // 
            // colCompleteTasks
            // 
            this.colCompleteTasks.HeaderText = "Tasks";
            this.colCompleteTasks.Name = "colCompleteTasks";
            this.colCompleteTasks.Width = 78;
            // 
            // colCompleteNotes
            // 
            this.colCompleteNotes.HeaderText = "Notes";
            this.colCompleteNotes.Name = "colCompleteNotes";
            this.colCompleteNotes.Width = 78;
            // 
            // StatusReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 363);
            this.Controls.Add(this.grdvwComplete);
            this.Controls.Add(this.lblComplete);
            this.Controls.Add(this.grdvwCurrent);
            this.Controls.Add(this.lblCurrent);
            this.Name = "StatusReport";
            this.Text = "Status Report";
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCurrent;
        internal System.Windows.Forms.DataGridView grdvwCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentMailbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentMails;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentContacts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentCalendar;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentTasks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentNotes;
        private System.Windows.Forms.Label lblComplete;
        internal System.Windows.Forms.DataGridView grdvwComplete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteMailbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteMails;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteContacts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteCalendar;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteTasks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompleteNotes;
    }
}
