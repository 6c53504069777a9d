namespace CompareObjects.UI
{
    partial class DiaMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_CollapseAll;
        private System.Windows.Forms.Button btn_ExpandAll;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnu_File;
        private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
        private System.Windows.Forms.ToolStripMenuItem mnu_Help;
        private System.Windows.Forms.ToolStripMenuItem mnu_About;
        private System.Windows.Forms.ToolStripMenuItem mnu_Log;
        private System.Windows.Forms.ToolStripMenuItem alblHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Mnu_TopMost;
        private System.Windows.Forms.ToolStripMenuItem Mnu_HideUdas;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiaMain));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_CollapseAll = new System.Windows.Forms.Button();
            this.btn_ExpandAll = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_TopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.Mnu_HideUdas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Log = new System.Windows.Forms.ToolStripMenuItem();
            this.alblHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.structuresExtender.SetAttributeName(this.treeView1, null);
            this.structuresExtender.SetAttributeTypeName(this.treeView1, null);
            this.structuresExtender.SetBindPropertyName(this.treeView1, null);
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(183, 325);
            this.treeView1.TabIndex = 0;
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeView1MouseClick);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeView1DragOver);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.structuresExtender.SetAttributeName(this.splitContainer1, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1, null);
            this.splitContainer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(5, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.structuresExtender.SetAttributeName(this.splitContainer1.Panel1, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1.Panel1, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1.Panel1, null);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.structuresExtender.SetAttributeName(this.splitContainer1.Panel2, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1.Panel2, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1.Panel2, null);
            this.splitContainer1.Panel2.Controls.Add(this.treeView2);
            this.splitContainer1.Size = new System.Drawing.Size(388, 325);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeView2
            // 
            this.structuresExtender.SetAttributeName(this.treeView2, null);
            this.structuresExtender.SetAttributeTypeName(this.treeView2, null);
            this.structuresExtender.SetBindPropertyName(this.treeView2, null);
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(201, 325);
            this.treeView2.TabIndex = 0;
            this.treeView2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeView2MouseClick);
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.btn_Refresh, null);
            this.structuresExtender.SetAttributeTypeName(this.btn_Refresh, null);
            this.structuresExtender.SetBindPropertyName(this.btn_Refresh, null);
            this.btn_Refresh.Location = new System.Drawing.Point(70, 356);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(247, 21);
            this.btn_Refresh.TabIndex = 2;
            this.btn_Refresh.Text = "albl_Compare";
            this.btn_Refresh.UseVisualStyleBackColor = true;
            this.btn_Refresh.Click += new System.EventHandler(this.BtnRefreshClick);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.btn_Close, null);
            this.structuresExtender.SetAttributeTypeName(this.btn_Close, null);
            this.structuresExtender.SetBindPropertyName(this.btn_Close, null);
            this.btn_Close.Location = new System.Drawing.Point(323, 355);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(70, 22);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "albl_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // btn_CollapseAll
            // 
            this.btn_CollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.btn_CollapseAll, null);
            this.structuresExtender.SetAttributeTypeName(this.btn_CollapseAll, null);
            this.structuresExtender.SetBindPropertyName(this.btn_CollapseAll, null);
            this.btn_CollapseAll.Location = new System.Drawing.Point(6, 355);
            this.btn_CollapseAll.Name = "btn_CollapseAll";
            this.btn_CollapseAll.Size = new System.Drawing.Size(26, 22);
            this.btn_CollapseAll.TabIndex = 4;
            this.btn_CollapseAll.Text = "-";
            this.btn_CollapseAll.UseVisualStyleBackColor = true;
            this.btn_CollapseAll.Click += new System.EventHandler(this.BtnCollapseAllClick);
            // 
            // btn_ExpandAll
            // 
            this.btn_ExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.btn_ExpandAll, null);
            this.structuresExtender.SetAttributeTypeName(this.btn_ExpandAll, null);
            this.structuresExtender.SetBindPropertyName(this.btn_ExpandAll, null);
            this.btn_ExpandAll.Location = new System.Drawing.Point(38, 355);
            this.btn_ExpandAll.Name = "btn_ExpandAll";
            this.btn_ExpandAll.Size = new System.Drawing.Size(26, 22);
            this.btn_ExpandAll.TabIndex = 5;
            this.btn_ExpandAll.Text = "+";
            this.btn_ExpandAll.UseVisualStyleBackColor = true;
            this.btn_ExpandAll.Click += new System.EventHandler(this.BtnExpandAllClick);
            // 
            // statusStrip1
            // 
            this.structuresExtender.SetAttributeName(this.statusStrip1, null);
            this.structuresExtender.SetAttributeTypeName(this.statusStrip1, null);
            this.structuresExtender.SetBindPropertyName(this.statusStrip1, null);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 384);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(399, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // menuStrip1
            // 
            this.structuresExtender.SetAttributeName(this.menuStrip1, null);
            this.structuresExtender.SetAttributeTypeName(this.menuStrip1, null);
            this.structuresExtender.SetBindPropertyName(this.menuStrip1, null);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_File,
            this.mnu_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(399, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnu_File
            // 
            this.mnu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Mnu_TopMost,
            this.Mnu_HideUdas,
            this.mnu_Exit});
            this.mnu_File.Name = "mnu_File";
            this.mnu_File.Size = new System.Drawing.Size(61, 20);
            this.mnu_File.Text = "albl_File";
            // 
            // Mnu_TopMost
            // 
            this.Mnu_TopMost.Name = "Mnu_TopMost";
            this.Mnu_TopMost.Size = new System.Drawing.Size(154, 22);
            this.Mnu_TopMost.Text = "albl_TopMost";
            this.Mnu_TopMost.Click += new System.EventHandler(this.alblTopMostToolStripMenuItem_Click);
            // 
            // Mnu_HideUdas
            // 
            this.Mnu_HideUdas.CheckOnClick = true;
            this.Mnu_HideUdas.Name = "Mnu_HideUdas";
            this.Mnu_HideUdas.Size = new System.Drawing.Size(154, 22);
            this.Mnu_HideUdas.Text = "albl_Hide_Udas";
            this.Mnu_HideUdas.Click += new System.EventHandler(this.Mnu_HideUdas_Click);
            // 
            // mnu_Exit
            // 
            this.mnu_Exit.Name = "mnu_Exit";
            this.mnu_Exit.Size = new System.Drawing.Size(154, 22);
            this.mnu_Exit.Text = "albl_Exit";
            this.mnu_Exit.Click += new System.EventHandler(this.MnuExitClick);
            // 
            // mnu_Help
            // 
            this.mnu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_About,
            this.mnu_Log,
            this.alblHelpToolStripMenuItem});
            this.mnu_Help.Name = "mnu_Help";
            this.mnu_Help.Size = new System.Drawing.Size(68, 20);
            this.mnu_Help.Text = "albl_Help";
            // 
            // mnu_About
            // 
            this.mnu_About.Name = "mnu_About";
            this.mnu_About.Size = new System.Drawing.Size(131, 22);
            this.mnu_About.Text = "albl_About";
            this.mnu_About.Click += new System.EventHandler(this.MnuAboutClick);
            // 
            // mnu_Log
            // 
            this.mnu_Log.Name = "mnu_Log";
            this.mnu_Log.Size = new System.Drawing.Size(131, 22);
            this.mnu_Log.Text = "albl_Log";
            this.mnu_Log.Click += new System.EventHandler(this.MnuLogClick);
            // 
            // alblHelpToolStripMenuItem
            // 
            this.alblHelpToolStripMenuItem.Name = "alblHelpToolStripMenuItem";
            this.alblHelpToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.alblHelpToolStripMenuItem.Text = "albl_Help";
            this.alblHelpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // DiaMain
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(399, 406);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.btn_ExpandAll);
            this.Controls.Add(this.btn_CollapseAll);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(415, 444);
            this.Name = "DiaMain";
            this.ShowInTaskbar = true;
            this.Text = "albl_Compare_Objects";
            this.TopMost = true;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
