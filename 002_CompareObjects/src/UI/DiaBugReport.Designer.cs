using System.ComponentModel;
using System.Windows.Forms;

namespace CompareObjects.UI
{
    partial class DiaBugReport
    {
        private IContainer components = null;
        private HelpProvider helpProvider1;
        private Button btn_Send;
        private Button button1;
        private Button btn_From;
        private Label label1;
        private TextBox tbx_ToField;
        private TextBox tbx_FromField;
        private TextBox tbx_SubjectField;
        private RichTextBox tbx_Body;
        private Label label2;
        private TextBox tbx_SMTPHost;
        private TextBox tbx_Port;
        private Label lbl_Port;
        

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiaBugReport));
            helpProvider1 = new HelpProvider();
            btn_Send = new Button();
            button1 = new Button();
            btn_From = new Button();
            label1 = new Label();
            tbx_ToField = new TextBox();
            tbx_FromField = new TextBox();
            tbx_SubjectField = new TextBox();
            tbx_Body = new RichTextBox();
            label2 = new Label();
            tbx_SMTPHost = new TextBox();
            tbx_Port = new TextBox();
            lbl_Port = new Label();
            SuspendLayout();
            // 
            // btn_Send
            // 
            structuresExtender.SetAttributeName(btn_Send, null);
            structuresExtender.SetAttributeTypeName(btn_Send, null);
            structuresExtender.SetBindPropertyName(btn_Send, null);
            btn_Send.Location = new System.Drawing.Point(9, 9);
            btn_Send.Name = "btn_Send";
            btn_Send.Size = new System.Drawing.Size(76, 72);
            btn_Send.TabIndex = 0;
            btn_Send.Text = "albl_Send";
            btn_Send.UseVisualStyleBackColor = true;
            btn_Send.Click += BtnSendClick;
            // 
            // button1
            // 
            structuresExtender.SetAttributeName(button1, null);
            structuresExtender.SetAttributeTypeName(button1, null);
            structuresExtender.SetBindPropertyName(button1, null);
            button1.Enabled = false;
            button1.Location = new System.Drawing.Point(100, 9);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(56, 23);
            button1.TabIndex = 1;
            button1.Text = "albl_To";
            button1.UseVisualStyleBackColor = true;
            // 
            // btn_From
            // 
            structuresExtender.SetAttributeName(btn_From, null);
            structuresExtender.SetAttributeTypeName(btn_From, null);
            structuresExtender.SetBindPropertyName(btn_From, null);
            btn_From.Enabled = false;
            btn_From.Location = new System.Drawing.Point(100, 36);
            btn_From.Name = "btn_From";
            btn_From.Size = new System.Drawing.Size(56, 23);
            btn_From.TabIndex = 2;
            btn_From.Text = "albl_From";
            btn_From.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            structuresExtender.SetAttributeName(label1, null);
            structuresExtender.SetAttributeTypeName(label1, null);
            label1.AutoSize = true;
            structuresExtender.SetBindPropertyName(label1, null);
            label1.Location = new System.Drawing.Point(91, 68);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 13);
            label1.TabIndex = 3;
            label1.Text = "albl_Subject";
            // 
            // tbx_ToField
            // 
            structuresExtender.SetAttributeName(tbx_ToField, null);
            structuresExtender.SetAttributeTypeName(tbx_ToField, null);
            structuresExtender.SetBindPropertyName(tbx_ToField, null);
            tbx_ToField.Location = new System.Drawing.Point(162, 11);
            tbx_ToField.Name = "tbx_ToField";
            tbx_ToField.Size = new System.Drawing.Size(417, 20);
            tbx_ToField.TabIndex = 4;
            tbx_ToField.Leave += ToAddressChanged;
            // 
            // tbx_FromField
            // 
            structuresExtender.SetAttributeName(tbx_FromField, null);
            structuresExtender.SetAttributeTypeName(tbx_FromField, null);
            structuresExtender.SetBindPropertyName(tbx_FromField, null);
            tbx_FromField.Location = new System.Drawing.Point(162, 38);
            tbx_FromField.Name = "tbx_FromField";
            tbx_FromField.Size = new System.Drawing.Size(417, 20);
            tbx_FromField.TabIndex = 5;
            tbx_FromField.Leave += FromAddressChanged;
            // 
            // tbx_SubjectField
            // 
            structuresExtender.SetAttributeName(tbx_SubjectField, null);
            structuresExtender.SetAttributeTypeName(tbx_SubjectField, null);
            structuresExtender.SetBindPropertyName(tbx_SubjectField, null);
            tbx_SubjectField.Location = new System.Drawing.Point(162, 65);
            tbx_SubjectField.Name = "tbx_SubjectField";
            tbx_SubjectField.Size = new System.Drawing.Size(417, 20);
            tbx_SubjectField.TabIndex = 6;
            // 
            // tbx_Body
            // 
            tbx_Body.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            structuresExtender.SetAttributeName(tbx_Body, null);
            structuresExtender.SetAttributeTypeName(tbx_Body, null);
            structuresExtender.SetBindPropertyName(tbx_Body, null);
            tbx_Body.Location = new System.Drawing.Point(9, 87);
            tbx_Body.Name = "tbx_Body";
            tbx_Body.Size = new System.Drawing.Size(570, 193);
            tbx_Body.TabIndex = 7;
            tbx_Body.Text = "";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            structuresExtender.SetAttributeName(label2, null);
            structuresExtender.SetAttributeTypeName(label2, null);
            label2.AutoSize = true;
            structuresExtender.SetBindPropertyName(label2, null);
            label2.Location = new System.Drawing.Point(33, 290);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(87, 13);
            label2.TabIndex = 8;
            label2.Text = "albl_SMTP_Host";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbx_SMTPHost
            // 
            structuresExtender.SetAttributeName(tbx_SMTPHost, null);
            structuresExtender.SetAttributeTypeName(tbx_SMTPHost, null);
            structuresExtender.SetBindPropertyName(tbx_SMTPHost, null);
            tbx_SMTPHost.Location = new System.Drawing.Point(119, 287);
            tbx_SMTPHost.Name = "tbx_SMTPHost";
            tbx_SMTPHost.Size = new System.Drawing.Size(231, 20);
            tbx_SMTPHost.TabIndex = 9;
            // 
            // tbx_Port
            // 
            structuresExtender.SetAttributeName(tbx_Port, null);
            structuresExtender.SetAttributeTypeName(tbx_Port, null);
            structuresExtender.SetBindPropertyName(tbx_Port, null);
            tbx_Port.Location = new System.Drawing.Point(428, 287);
            tbx_Port.Name = "tbx_Port";
            tbx_Port.Size = new System.Drawing.Size(100, 20);
            tbx_Port.TabIndex = 11;
            // 
            // lbl_Port
            // 
            lbl_Port.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            structuresExtender.SetAttributeName(lbl_Port, null);
            structuresExtender.SetAttributeTypeName(lbl_Port, null);
            lbl_Port.AutoSize = true;
            structuresExtender.SetBindPropertyName(lbl_Port, null);
            lbl_Port.Location = new System.Drawing.Point(374, 290);
            lbl_Port.Name = "lbl_Port";
            lbl_Port.Size = new System.Drawing.Size(48, 13);
            lbl_Port.TabIndex = 10;
            lbl_Port.Text = "albl_Port";
            lbl_Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DiaBugReport
            // 
            structuresExtender.SetAttributeName(this, null);
            structuresExtender.SetAttributeTypeName(this, null);
            structuresExtender.SetBindPropertyName(this, null);
            ClientSize = new System.Drawing.Size(588, 313);
            Controls.Add(tbx_Port);
            Controls.Add(lbl_Port);
            Controls.Add(label2);
            Controls.Add(tbx_SMTPHost);
            Controls.Add(tbx_Body);
            Controls.Add(tbx_SubjectField);
            Controls.Add(tbx_FromField);
            Controls.Add(tbx_ToField);
            Controls.Add(label1);
            Controls.Add(btn_From);
            Controls.Add(button1);
            Controls.Add(btn_Send);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (( System.Drawing.Icon ) ( resources.GetObject("$this.Icon") ));
            Name = "DiaBugReport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "albl_Bug_Report";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
