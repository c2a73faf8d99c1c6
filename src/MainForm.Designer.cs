namespace WebServer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServerRoot = new System.Windows.Forms.TextBox();
            this.buttonBrowseRoot = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.checkBoxRunStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxStartMinimized = new System.Windows.Forms.CheckBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.checkBoxMinimizeTray = new System.Windows.Forms.CheckBox();
            this.buttonClearLog = new System.Windows.Forms.Button();
            this.buttonCopyLog = new System.Windows.Forms.Button();
            this.checkBoxDisableLog = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Web server folder:";
            // 
            // textBoxServerRoot
            // 
            this.textBoxServerRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxServerRoot.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxServerRoot.Location = new System.Drawing.Point(105, 90);
            this.textBoxServerRoot.Name = "textBoxServerRoot";
            this.textBoxServerRoot.Size = new System.Drawing.Size(195, 20);
            this.textBoxServerRoot.TabIndex = 1;
            this.textBoxServerRoot.Text = "D:\\";
            // 
            // buttonBrowseRoot
            // 
            this.buttonBrowseRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseRoot.Location = new System.Drawing.Point(306, 81);
            this.buttonBrowseRoot.Name = "buttonBrowseRoot";
            this.buttonBrowseRoot.Size = new System.Drawing.Size(115, 36);
            this.buttonBrowseRoot.TabIndex = 2;
            this.buttonBrowseRoot.Text = "Browse for root";
            this.buttonBrowseRoot.UseVisualStyleBackColor = true;
            this.buttonBrowseRoot.Click += new System.EventHandler(this.buttonBrowseRoot_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.ForeColor = System.Drawing.SystemColors.Desktop;
            this.buttonStart.Location = new System.Drawing.Point(12, 12);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(156, 42);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "Start server";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxLog.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxLog.Location = new System.Drawing.Point(12, 154);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Size = new System.Drawing.Size(408, 161);
            this.richTextBoxLog.TabIndex = 4;
            this.richTextBoxLog.Text = "";
            // 
            // checkBoxRunStartup
            // 
            this.checkBoxRunStartup.AutoSize = true;
            this.checkBoxRunStartup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxRunStartup.Location = new System.Drawing.Point(210, 12);
            this.checkBoxRunStartup.Name = "checkBoxRunStartup";
            this.checkBoxRunStartup.Size = new System.Drawing.Size(93, 17);
            this.checkBoxRunStartup.TabIndex = 5;
            this.checkBoxRunStartup.Text = "Run at startup";
            this.checkBoxRunStartup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxRunStartup.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartMinimized
            // 
            this.checkBoxStartMinimized.AutoSize = true;
            this.checkBoxStartMinimized.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxStartMinimized.Location = new System.Drawing.Point(207, 35);
            this.checkBoxStartMinimized.Name = "checkBoxStartMinimized";
            this.checkBoxStartMinimized.Size = new System.Drawing.Size(96, 17);
            this.checkBoxStartMinimized.TabIndex = 6;
            this.checkBoxStartMinimized.Text = "Start minimized";
            this.checkBoxStartMinimized.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxStartMinimized.UseVisualStyleBackColor = true;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "WebServer FLite";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // checkBoxMinimizeTray
            // 
            this.checkBoxMinimizeTray.AutoSize = true;
            this.checkBoxMinimizeTray.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxMinimizeTray.Checked = true;
            this.checkBoxMinimizeTray.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMinimizeTray.Location = new System.Drawing.Point(322, 12);
            this.checkBoxMinimizeTray.Name = "checkBoxMinimizeTray";
            this.checkBoxMinimizeTray.Size = new System.Drawing.Size(98, 17);
            this.checkBoxMinimizeTray.TabIndex = 7;
            this.checkBoxMinimizeTray.Text = "Minimize to tray";
            this.checkBoxMinimizeTray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxMinimizeTray.UseVisualStyleBackColor = true;
            // 
            // buttonClearLog
            // 
            this.buttonClearLog.Location = new System.Drawing.Point(13, 116);
            this.buttonClearLog.Name = "buttonClearLog";
            this.buttonClearLog.Size = new System.Drawing.Size(121, 32);
            this.buttonClearLog.TabIndex = 8;
            this.buttonClearLog.Text = "Clear log";
            this.buttonClearLog.UseVisualStyleBackColor = true;
            this.buttonClearLog.Click += new System.EventHandler(this.buttonClearLog_Click);
            // 
            // buttonCopyLog
            // 
            this.buttonCopyLog.Location = new System.Drawing.Point(140, 116);
            this.buttonCopyLog.Name = "buttonCopyLog";
            this.buttonCopyLog.Size = new System.Drawing.Size(121, 32);
            this.buttonCopyLog.TabIndex = 8;
            this.buttonCopyLog.Text = "Copy to clipboard";
            this.buttonCopyLog.UseVisualStyleBackColor = true;
            this.buttonCopyLog.Click += new System.EventHandler(this.buttonCopyLog_Click);
            // 
            // checkBoxDisableLog
            // 
            this.checkBoxDisableLog.AutoSize = true;
            this.checkBoxDisableLog.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisableLog.Location = new System.Drawing.Point(337, 37);
            this.checkBoxDisableLog.Name = "checkBoxDisableLog";
            this.checkBoxDisableLog.Size = new System.Drawing.Size(83, 17);
            this.checkBoxDisableLog.TabIndex = 9;
            this.checkBoxDisableLog.Text = "Disable logs";
            this.checkBoxDisableLog.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripSplitButton1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 305);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(432, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(258, 17);
            this.toolStripStatusLabel1.Text = "For bugs or thanks, contact webmaster@author.example";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(10, 17);
            this.toolStripSplitButton1.Text = "|";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Enabled = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 327);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.checkBoxDisableLog);
            this.Controls.Add(this.buttonCopyLog);
            this.Controls.Add(this.buttonClearLog);
            this.Controls.Add(this.checkBoxMinimizeTray);
            this.Controls.Add(this.checkBoxStartMinimized);
            this.Controls.Add(this.checkBoxRunStartup);
            this.Controls.Add(this.richTextBoxLog);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonBrowseRoot);
            this.Controls.Add(this.textBoxServerRoot);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "WebServer FLite";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonBrowseRoot;
        private System.Windows.Forms.Button buttonStart;
        public System.Windows.Forms.RichTextBox richTextBoxLog;
        public System.Windows.Forms.CheckBox checkBoxRunStartup;
        public System.Windows.Forms.CheckBox checkBoxStartMinimized;
        public System.Windows.Forms.TextBox textBoxServerRoot;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        public System.Windows.Forms.CheckBox checkBoxMinimizeTray;
        private System.Windows.Forms.Button buttonClearLog;
        private System.Windows.Forms.Button buttonCopyLog;
        public System.Windows.Forms.CheckBox checkBoxDisableLog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSplitButton1;
        public System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
    }
}
