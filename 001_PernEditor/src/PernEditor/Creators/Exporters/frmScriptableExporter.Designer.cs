namespace PernEditor.Creators.Exporters {
    partial class frmScriptableExporter {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.exportButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.errorsTb = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.formatTilePage = new System.Windows.Forms.TabPage();
            this.formatTileSourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.createHeaderPage = new System.Windows.Forms.TabPage();
            this.headerSourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.outputDataPage = new System.Windows.Forms.TabPage();
            this.outputDataSourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.compressionPage = new System.Windows.Forms.TabPage();
            this.compressionSourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.eventSourcePage = new System.Windows.Forms.TabPage();
            this.eventsSourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.tabControl1.SuspendLayout();
            this.formatTilePage.SuspendLayout();
            this.createHeaderPage.SuspendLayout();
            this.outputDataPage.SuspendLayout();
            this.compressionPage.SuspendLayout();
            this.eventSourcePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(31, 12);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 2;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(112, 12);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "Save  Script";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(193, 12);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.TabIndex = 4;
            this.openButton.Text = "Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Output Script";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Location = new System.Drawing.Point(0, 549);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Errors";
            // 
            // errorsTb
            // 
            this.errorsTb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.errorsTb.Location = new System.Drawing.Point(0, 562);
            this.errorsTb.Multiline = true;
            this.errorsTb.Name = "errorsTb";
            this.errorsTb.ReadOnly = true;
            this.errorsTb.Size = new System.Drawing.Size(668, 101);
            this.errorsTb.TabIndex = 6;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.formatTilePage);
            this.tabControl1.Controls.Add(this.createHeaderPage);
            this.tabControl1.Controls.Add(this.outputDataPage);
            this.tabControl1.Controls.Add(this.compressionPage);
            this.tabControl1.Controls.Add(this.eventSourcePage);
            this.tabControl1.Location = new System.Drawing.Point(3, 71);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(665, 475);
            this.tabControl1.TabIndex = 9;
            // 
            // formatTilePage
            // 
            this.formatTilePage.Controls.Add(this.formatTileSourceTB);
            this.formatTilePage.Location = new System.Drawing.Point(4, 22);
            this.formatTilePage.Name = "formatTilePage";
            this.formatTilePage.Size = new System.Drawing.Size(657, 449);
            this.formatTilePage.TabIndex = 3;
            this.formatTilePage.Text = "Format Tile";
            this.formatTilePage.UseVisualStyleBackColor = true;
            // 
            // formatTileSourceTB
            // 
            this.formatTileSourceTB.AcceptsTab = true;
            this.formatTileSourceTB.AutoHilight = true;
            this.formatTileSourceTB.CaseSensitive = true;
            this.formatTileSourceTB.ClosedCommentEndMark = "*/";
            this.formatTileSourceTB.ClosedCommentStartMark = "/*";
            this.formatTileSourceTB.CommentColor = System.Drawing.Color.Green;
            this.formatTileSourceTB.DetectUrls = false;
            this.formatTileSourceTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatTileSourceTB.EndOfLineCommentMark = "//";
            this.formatTileSourceTB.ExpandTab = true;
            this.formatTileSourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.formatTileSourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.formatTileSourceTB.Location = new System.Drawing.Point(0, 0);
            this.formatTileSourceTB.MultiLineQuotes = true;
            this.formatTileSourceTB.Name = "formatTileSourceTB";
            this.formatTileSourceTB.QuoteChars = "\'\"";
            this.formatTileSourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.formatTileSourceTB.RefreshDelay = 500;
            this.formatTileSourceTB.Size = new System.Drawing.Size(657, 449);
            this.formatTileSourceTB.TabIndex = 0;
            this.formatTileSourceTB.TabSize = 4;
            this.formatTileSourceTB.Text = "";
            this.formatTileSourceTB.WordWrap = false;
            // 
            // createHeaderPage
            // 
            this.createHeaderPage.Controls.Add(this.headerSourceTB);
            this.createHeaderPage.Location = new System.Drawing.Point(4, 22);
            this.createHeaderPage.Name = "createHeaderPage";
            this.createHeaderPage.Padding = new System.Windows.Forms.Padding(3);
            this.createHeaderPage.Size = new System.Drawing.Size(657, 449);
            this.createHeaderPage.TabIndex = 0;
            this.createHeaderPage.Text = "Create Header";
            this.createHeaderPage.UseVisualStyleBackColor = true;
            // 
            // headerSourceTB
            // 
            this.headerSourceTB.AcceptsTab = true;
            this.headerSourceTB.AutoHilight = true;
            this.headerSourceTB.CaseSensitive = true;
            this.headerSourceTB.ClosedCommentEndMark = "*/";
            this.headerSourceTB.ClosedCommentStartMark = "/*";
            this.headerSourceTB.CommentColor = System.Drawing.Color.Green;
            this.headerSourceTB.DetectUrls = false;
            this.headerSourceTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerSourceTB.EndOfLineCommentMark = "//";
            this.headerSourceTB.ExpandTab = true;
            this.headerSourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.headerSourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.headerSourceTB.Location = new System.Drawing.Point(3, 3);
            this.headerSourceTB.MultiLineQuotes = true;
            this.headerSourceTB.Name = "headerSourceTB";
            this.headerSourceTB.QuoteChars = "\'\"";
            this.headerSourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.headerSourceTB.RefreshDelay = 500;
            this.headerSourceTB.Size = new System.Drawing.Size(651, 443);
            this.headerSourceTB.TabIndex = 1;
            this.headerSourceTB.TabSize = 4;
            this.headerSourceTB.Text = "";
            this.headerSourceTB.WordWrap = false;
            // 
            // outputDataPage
            // 
            this.outputDataPage.Controls.Add(this.outputDataSourceTB);
            this.outputDataPage.Location = new System.Drawing.Point(4, 22);
            this.outputDataPage.Name = "outputDataPage";
            this.outputDataPage.Padding = new System.Windows.Forms.Padding(3);
            this.outputDataPage.Size = new System.Drawing.Size(657, 449);
            this.outputDataPage.TabIndex = 1;
            this.outputDataPage.Text = "Output Data";
            this.outputDataPage.UseVisualStyleBackColor = true;
            // 
            // outputDataSourceTB
            // 
            this.outputDataSourceTB.AcceptsTab = true;
            this.outputDataSourceTB.AutoHilight = true;
            this.outputDataSourceTB.CaseSensitive = true;
            this.outputDataSourceTB.ClosedCommentEndMark = "*/";
            this.outputDataSourceTB.ClosedCommentStartMark = "/*";
            this.outputDataSourceTB.CommentColor = System.Drawing.Color.Green;
            this.outputDataSourceTB.DetectUrls = false;
            this.outputDataSourceTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputDataSourceTB.EndOfLineCommentMark = "//";
            this.outputDataSourceTB.ExpandTab = true;
            this.outputDataSourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.outputDataSourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.outputDataSourceTB.Location = new System.Drawing.Point(3, 3);
            this.outputDataSourceTB.MultiLineQuotes = true;
            this.outputDataSourceTB.Name = "outputDataSourceTB";
            this.outputDataSourceTB.QuoteChars = "\'\"";
            this.outputDataSourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.outputDataSourceTB.RefreshDelay = 500;
            this.outputDataSourceTB.Size = new System.Drawing.Size(651, 443);
            this.outputDataSourceTB.TabIndex = 1;
            this.outputDataSourceTB.TabSize = 4;
            this.outputDataSourceTB.Text = "";
            this.outputDataSourceTB.WordWrap = false;
            // 
            // compressionPage
            // 
            this.compressionPage.Controls.Add(this.compressionSourceTB);
            this.compressionPage.Location = new System.Drawing.Point(4, 22);
            this.compressionPage.Name = "compressionPage";
            this.compressionPage.Size = new System.Drawing.Size(657, 449);
            this.compressionPage.TabIndex = 2;
            this.compressionPage.Text = "Compression";
            this.compressionPage.UseVisualStyleBackColor = true;
            // 
            // compressionSourceTB
            // 
            this.compressionSourceTB.AcceptsTab = true;
            this.compressionSourceTB.AutoHilight = true;
            this.compressionSourceTB.CaseSensitive = true;
            this.compressionSourceTB.ClosedCommentEndMark = "*/";
            this.compressionSourceTB.ClosedCommentStartMark = "/*";
            this.compressionSourceTB.CommentColor = System.Drawing.Color.Green;
            this.compressionSourceTB.DetectUrls = false;
            this.compressionSourceTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compressionSourceTB.EndOfLineCommentMark = "//";
            this.compressionSourceTB.ExpandTab = true;
            this.compressionSourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.compressionSourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.compressionSourceTB.Location = new System.Drawing.Point(0, 0);
            this.compressionSourceTB.MultiLineQuotes = true;
            this.compressionSourceTB.Name = "compressionSourceTB";
            this.compressionSourceTB.QuoteChars = "\'\"";
            this.compressionSourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.compressionSourceTB.RefreshDelay = 500;
            this.compressionSourceTB.Size = new System.Drawing.Size(657, 449);
            this.compressionSourceTB.TabIndex = 1;
            this.compressionSourceTB.TabSize = 4;
            this.compressionSourceTB.Text = "";
            this.compressionSourceTB.WordWrap = false;
            // 
            // eventSourcePage
            // 
            this.eventSourcePage.Controls.Add(this.eventsSourceTB);
            this.eventSourcePage.Location = new System.Drawing.Point(4, 22);
            this.eventSourcePage.Name = "eventSourcePage";
            this.eventSourcePage.Size = new System.Drawing.Size(657, 449);
            this.eventSourcePage.TabIndex = 4;
            this.eventSourcePage.Text = "Events";
            this.eventSourcePage.UseVisualStyleBackColor = true;
            // 
            // eventsSourceTB
            // 
            this.eventsSourceTB.AcceptsTab = true;
            this.eventsSourceTB.AutoHilight = true;
            this.eventsSourceTB.CaseSensitive = true;
            this.eventsSourceTB.ClosedCommentEndMark = "*/";
            this.eventsSourceTB.ClosedCommentStartMark = "/*";
            this.eventsSourceTB.CommentColor = System.Drawing.Color.Green;
            this.eventsSourceTB.DetectUrls = false;
            this.eventsSourceTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventsSourceTB.EndOfLineCommentMark = "//";
            this.eventsSourceTB.ExpandTab = true;
            this.eventsSourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.eventsSourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.eventsSourceTB.Location = new System.Drawing.Point(0, 0);
            this.eventsSourceTB.MultiLineQuotes = true;
            this.eventsSourceTB.Name = "eventsSourceTB";
            this.eventsSourceTB.QuoteChars = "\'\"";
            this.eventsSourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.eventsSourceTB.RefreshDelay = 500;
            this.eventsSourceTB.Size = new System.Drawing.Size(657, 449);
            this.eventsSourceTB.TabIndex = 1;
            this.eventsSourceTB.TabSize = 4;
            this.eventsSourceTB.Text = "";
            this.eventsSourceTB.WordWrap = false;
            // 
            // frmScriptableExporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 663);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.errorsTb);
            this.Name = "frmScriptableExporter";
            this.Text = "frmScriptableExporter";
            this.tabControl1.ResumeLayout(false);
            this.formatTilePage.ResumeLayout(false);
            this.createHeaderPage.ResumeLayout(false);
            this.outputDataPage.ResumeLayout(false);
            this.compressionPage.ResumeLayout(false);
            this.eventSourcePage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox errorsTb;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage createHeaderPage;
        private System.Windows.Forms.TabPage outputDataPage;
        private System.Windows.Forms.TabPage compressionPage;
        private System.Windows.Forms.TabPage formatTilePage;
        private System.Windows.Forms.TabPage eventSourcePage;
        private PernEdit.CustomControl.SyntaxHighlighter formatTileSourceTB;
        private PernEdit.CustomControl.SyntaxHighlighter headerSourceTB;
        private PernEdit.CustomControl.SyntaxHighlighter outputDataSourceTB;
        private PernEdit.CustomControl.SyntaxHighlighter compressionSourceTB;
        private PernEdit.CustomControl.SyntaxHighlighter eventsSourceTB;
    }
}
