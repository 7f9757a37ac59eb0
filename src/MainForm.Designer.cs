namespace PrinoVex.ExportImportMigration
{
    partial class MainForm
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
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblOutputFolder = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.lblMailboxes = new System.Windows.Forms.Label();
            this.txtMailboxes = new System.Windows.Forms.TextBox();
            this.chkMails = new System.Windows.Forms.CheckBox();
            this.chkContacts = new System.Windows.Forms.CheckBox();
            this.chkCalendar = new System.Windows.Forms.CheckBox();
            this.chkJournal = new System.Windows.Forms.CheckBox();
            this.chkTasks = new System.Windows.Forms.CheckBox();
            this.chkNotes = new System.Windows.Forms.CheckBox();
            this.chkIncludeDumpster = new System.Windows.Forms.CheckBox();
            this.chkDeleteAfterExport = new System.Windows.Forms.CheckBox();
            this.chkDateFilter = new System.Windows.Forms.CheckBox();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.lblToDate = new System.Windows.Forms.Label();
            this.txtToDate = new System.Windows.Forms.TextBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 15);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(38, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(100, 12);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(372, 20);
            this.txtServer.TabIndex = 1;
            // 
            // lblOutputFolder
            // 
            this.lblOutputFolder.AutoSize = true;
            this.lblOutputFolder.Location = new System.Drawing.Point(12, 41);
            this.lblOutputFolder.Name = "lblOutputFolder";
            this.lblOutputFolder.Size = new System.Drawing.Size(70, 13);
            this.lblOutputFolder.TabIndex = 2;
            this.lblOutputFolder.Text = "Output folder";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(100, 38);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(372, 20);
            this.txtOutputFolder.TabIndex = 3;
            // 
            // lblMailboxes
            // 
            this.lblMailboxes.AutoSize = true;
            this.lblMailboxes.Location = new System.Drawing.Point(12, 67);
            this.lblMailboxes.Name = "lblMailboxes";
            this.lblMailboxes.Size = new System.Drawing.Size(55, 13);
            this.lblMailboxes.TabIndex = 4;
            this.lblMailboxes.Text = "Mailboxes";
            // 
            // txtMailboxes
            // 
            this.txtMailboxes.Location = new System.Drawing.Point(100, 64);
            this.txtMailboxes.Multiline = true;
            this.txtMailboxes.Name = "txtMailboxes";
            this.txtMailboxes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMailboxes.Size = new System.Drawing.Size(372, 80);
            this.txtMailboxes.TabIndex = 5;
            // 
            // chkMails
            // 
            this.chkMails.AutoSize = true;
            this.chkMails.Checked = true;
            this.chkMails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMails.Location = new System.Drawing.Point(100, 152);
            this.chkMails.Name = "chkMails";
            this.chkMails.Size = new System.Drawing.Size(51, 17);
            this.chkMails.TabIndex = 6;
            this.chkMails.Text = "Mails";
            this.chkMails.UseVisualStyleBackColor = true;
            // 
            // chkContacts
            // 
            this.chkContacts.AutoSize = true;
            this.chkContacts.Checked = true;
            this.chkContacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContacts.Location = new System.Drawing.Point(190, 152);
            this.chkContacts.Name = "chkContacts";
            this.chkContacts.Size = new System.Drawing.Size(68, 17);
            this.chkContacts.TabIndex = 7;
            this.chkContacts.Text = "Contacts";
            this.chkContacts.UseVisualStyleBackColor = true;
            // 
            // chkCalendar
            // 
            this.chkCalendar.AutoSize = true;
            this.chkCalendar.Checked = true;
            this.chkCalendar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCalendar.Location = new System.Drawing.Point(280, 152);
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.Size = new System.Drawing.Size(68, 17);
            this.chkCalendar.TabIndex = 8;
            this.chkCalendar.Text = "Calendar";
            this.chkCalendar.UseVisualStyleBackColor = true;
            // 
            // chkJournal
            // 
            this.chkJournal.AutoSize = true;
            this.chkJournal.Checked = true;
            this.chkJournal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJournal.Location = new System.Drawing.Point(370, 152);
            this.chkJournal.Name = "chkJournal";
            this.chkJournal.Size = new System.Drawing.Size(60, 17);
            this.chkJournal.TabIndex = 9;
            this.chkJournal.Text = "Journal";
            this.chkJournal.UseVisualStyleBackColor = true;
            // 
            // chkTasks
            // 
            this.chkTasks.AutoSize = true;
            this.chkTasks.Checked = true;
            this.chkTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTasks.Location = new System.Drawing.Point(100, 175);
            this.chkTasks.Name = "chkTasks";
            this.chkTasks.Size = new System.Drawing.Size(55, 17);
            this.chkTasks.TabIndex = 10;
            this.chkTasks.Text = "Tasks";
            this.chkTasks.UseVisualStyleBackColor = true;
            // 
            // chkNotes
            // 
            this.chkNotes.AutoSize = true;
            this.chkNotes.Checked = true;
            this.chkNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotes.Location = new System.Drawing.Point(190, 175);
            this.chkNotes.Name = "chkNotes";
            this.chkNotes.Size = new System.Drawing.Size(54, 17);
            this.chkNotes.TabIndex = 11;
            this.chkNotes.Text = "Notes";
            this.chkNotes.UseVisualStyleBackColor = true;
            // 
            // chkIncludeDumpster
            // 
            this.chkIncludeDumpster.AutoSize = true;
            this.chkIncludeDumpster.Location = new System.Drawing.Point(100, 198);
            this.chkIncludeDumpster.Name = "chkIncludeDumpster";
            this.chkIncludeDumpster.Size = new System.Drawing.Size(106, 17);
            this.chkIncludeDumpster.TabIndex = 12;
            this.chkIncludeDumpster.Text = "Include dumpster";
            this.chkIncludeDumpster.UseVisualStyleBackColor = true;
            // 
            // chkDeleteAfterExport
            // 
            this.chkDeleteAfterExport.AutoSize = true;
            this.chkDeleteAfterExport.Location = new System.Drawing.Point(280, 198);
            this.chkDeleteAfterExport.Name = "chkDeleteAfterExport";
            this.chkDeleteAfterExport.Size = new System.Drawing.Size(114, 17);
            this.chkDeleteAfterExport.TabIndex = 13;
            this.chkDeleteAfterExport.Text = "Delete after export";
            this.chkDeleteAfterExport.UseVisualStyleBackColor = true;
            // 
            // chkDateFilter
            // 
            this.chkDateFilter.AutoSize = true;
            this.chkDateFilter.Location = new System.Drawing.Point(100, 223);
            this.chkDateFilter.Name = "chkDateFilter";
            this.chkDateFilter.Size = new System.Drawing.Size(74, 17);
            this.chkDateFilter.TabIndex = 14;
            this.chkDateFilter.Text = "Date filter";
            this.chkDateFilter.UseVisualStyleBackColor = true;
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(190, 225);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(30, 13);
            this.lblFromDate.TabIndex = 15;
            this.lblFromDate.Text = "From";
            // 
            // txtFromDate
            // 
            this.txtFromDate.Location = new System.Drawing.Point(225, 222);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(100, 20);
            this.txtFromDate.TabIndex = 16;
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(335, 225);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(20, 13);
            this.lblToDate.TabIndex = 17;
            this.lblToDate.Text = "To";
            // 
            // txtToDate
            // 
            this.txtToDate.Location = new System.Drawing.Point(360, 222);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new System.Drawing.Size(112, 20);
            this.txtToDate.TabIndex = 18;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(397, 252);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 19;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 287);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.txtToDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.txtFromDate);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.chkDateFilter);
            this.Controls.Add(this.chkDeleteAfterExport);
            this.Controls.Add(this.chkIncludeDumpster);
            this.Controls.Add(this.chkNotes);
            this.Controls.Add(this.chkTasks);
            this.Controls.Add(this.chkJournal);
            this.Controls.Add(this.chkCalendar);
            this.Controls.Add(this.chkContacts);
            this.Controls.Add(this.chkMails);
            this.Controls.Add(this.txtMailboxes);
            this.Controls.Add(this.lblMailboxes);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.lblOutputFolder);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblServer);
            this.Name = "MainForm";
            this.Text = "Export mailboxes to PST";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblOutputFolder;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label lblMailboxes;
        private System.Windows.Forms.TextBox txtMailboxes;
        private System.Windows.Forms.CheckBox chkMails;
        private System.Windows.Forms.CheckBox chkContacts;
        private System.Windows.Forms.CheckBox chkCalendar;
        private System.Windows.Forms.CheckBox chkJournal;
        private System.Windows.Forms.CheckBox chkTasks;
        private System.Windows.Forms.CheckBox chkNotes;
        private System.Windows.Forms.CheckBox chkIncludeDumpster;
        private System.Windows.Forms.CheckBox chkDeleteAfterExport;
        private System.Windows.Forms.CheckBox chkDateFilter;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.TextBox txtFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.TextBox txtToDate;
        private System.Windows.Forms.Button btnExport;
    }
}
