namespace Tekla.Structures.Dialog.UIControls
{
  using System.Windows.Forms;

  partial class CustomSaveLoad
  {
    /// <summary> 
    ///Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolTipForButtons = new System.Windows.Forms.ToolTip(this.components);
      this.layout = new System.Windows.Forms.TableLayoutPanel();
      this.helpCustomButton = new CustomButton.CustomButton();
      this.saveCustomButton = new CustomButton.CustomButton();
      this.comboBoxFileList = new System.Windows.Forms.ComboBox();
      this.layout.SuspendLayout();
      this.SuspendLayout();
      // 
      // layout
      // 
      this.layout.AutoSize = true;
      this.layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.layout.BackgroundImage = global::PlatesFromBuiltUpSection.Properties.Resources.FlipedBackground;
      this.layout.ColumnCount = 3;
      this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layout.Controls.Add(this.helpCustomButton, 2, 0);
      this.layout.Controls.Add(this.saveCustomButton, 1, 0);
      this.layout.Controls.Add(this.comboBoxFileList, 0, 0);
      this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layout.Location = new System.Drawing.Point(0, 0);
      this.layout.Margin = new System.Windows.Forms.Padding(0);
      this.layout.Name = "layout";
      this.layout.RowCount = 1;
      this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.layout.Size = new System.Drawing.Size(480, 30);
      this.layout.TabIndex = 4;
      // 
      // helpCustomButton
      // 
      this.helpCustomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.helpCustomButton.BackColor = System.Drawing.Color.Transparent;
      this.helpCustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.helpCustomButton.DownImage = global::PlatesFromBuiltUpSection.Properties.Resources.HelpButtonDown;
      this.helpCustomButton.FlatAppearance.BorderSize = 0;
      this.helpCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.helpCustomButton.HoverImage = global::PlatesFromBuiltUpSection.Properties.Resources.HelpButtonHover;
      this.helpCustomButton.Image = ((System.Drawing.Image)(global::PlatesFromBuiltUpSection.Properties.Resources.HelpButtonNormal));
      this.helpCustomButton.Location = new System.Drawing.Point(452, 0);
      this.helpCustomButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.helpCustomButton.Name = "helpCustomButton";
      this.helpCustomButton.NormalImage = global::PlatesFromBuiltUpSection.Properties.Resources.HelpButtonNormal;
      this.helpCustomButton.Size = new System.Drawing.Size(25, 30);
      this.helpCustomButton.TabIndex = 6;
      this.helpCustomButton.UseVisualStyleBackColor = false;
      this.helpCustomButton.Click += new System.EventHandler(this.OnHelpClicked);
      // 
      // saveCustomButton
      // 
      this.saveCustomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.saveCustomButton.BackColor = System.Drawing.Color.Transparent;
      this.saveCustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.saveCustomButton.DownImage = global::PlatesFromBuiltUpSection.Properties.Resources.SaveButtonDown;
      this.saveCustomButton.FlatAppearance.BorderSize = 0;
      this.saveCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.saveCustomButton.HoverImage = global::PlatesFromBuiltUpSection.Properties.Resources.SaveButtonHover;
      this.saveCustomButton.Image = ((System.Drawing.Image)(global::PlatesFromBuiltUpSection.Properties.Resources.SaveButtonNormal));
      this.saveCustomButton.Location = new System.Drawing.Point(424, 0);
      this.saveCustomButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.saveCustomButton.Name = "saveCustomButton";
      this.saveCustomButton.NormalImage = global::PlatesFromBuiltUpSection.Properties.Resources.SaveButtonNormal;
      this.saveCustomButton.Size = new System.Drawing.Size(25, 30);
      this.saveCustomButton.TabIndex = 5;
      this.saveCustomButton.UseVisualStyleBackColor = false;
      this.saveCustomButton.Click += new System.EventHandler(this.OnSaveClicked);
      // 
      // comboBoxFileList
      // 
      this.comboBoxFileList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.comboBoxFileList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.comboBoxFileList.BackColor = System.Drawing.SystemColors.Window;
      this.comboBoxFileList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxFileList.FormattingEnabled = true;
      this.comboBoxFileList.Location = new System.Drawing.Point(4, 5);
      this.comboBoxFileList.Margin = new System.Windows.Forms.Padding(4, 5, 3, 3);
      this.comboBoxFileList.Name = "comboBoxFileList";
      this.comboBoxFileList.Size = new System.Drawing.Size(414, 21);
      this.comboBoxFileList.TabIndex = 2;
      this.comboBoxFileList.SelectionChangeCommitted += new System.EventHandler(this.OnLoadClicked);
      // 
      // CustomSaveLoad
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.layout);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.MaximumSize = new System.Drawing.Size(7500, 500);
      this.MinimumSize = new System.Drawing.Size(200, 30);
      this.Name = "CustomSaveLoad";
      this.Size = new System.Drawing.Size(480, 30);
      this.layout.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private TableLayoutPanel layout;
    private CustomButton.CustomButton helpCustomButton;
    private CustomButton.CustomButton saveCustomButton;
    internal ComboBox comboBoxFileList;
    private ToolTip toolTipForButtons;
  }
}
