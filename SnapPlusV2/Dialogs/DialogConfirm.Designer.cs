namespace SnapPlusV2.Dialogs
  {
  partial class DialogConfirm
    {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.CheckBox checkBoxAsk;
    private System.Windows.Forms.Button buttonYes;
    private System.Windows.Forms.Button buttonNo;

    #region Windows Form Designer generated code

    private void InitializeComponent()
      {
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.buttonYes = new System.Windows.Forms.Button();
      this.buttonNo = new System.Windows.Forms.Button();
      this.checkBoxAsk = new System.Windows.Forms.CheckBox();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBox1
      // 
      this.textBox1.BackColor = System.Drawing.Color.Gainsboro;
      this.textBox1.Enabled = false;
      this.textBox1.Location = new System.Drawing.Point(24, 21);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(400, 200);
      this.textBox1.TabIndex = 1;
      this.textBox1.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.buttonYes);
      this.panel1.Controls.Add(this.buttonNo);
      this.panel1.Controls.Add(this.checkBoxAsk);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 258);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(450, 50);
      this.panel1.TabIndex = 0;
      // 
      // buttonYes
      // 
      this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.buttonYes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonYes.Location = new System.Drawing.Point(201, 16);
      this.buttonYes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonYes.Name = "buttonYes";
      this.buttonYes.Size = new System.Drawing.Size(75, 25);
      this.buttonYes.TabIndex = 10;
      this.buttonYes.Text = "Yes";
      this.buttonYes.UseVisualStyleBackColor = true;
      // 
      // buttonNo
      // 
      this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
      this.buttonNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonNo.Location = new System.Drawing.Point(345, 16);
      this.buttonNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonNo.Name = "buttonNo";
      this.buttonNo.Size = new System.Drawing.Size(75, 25);
      this.buttonNo.TabIndex = 20;
      this.buttonNo.Text = "No";
      this.buttonNo.UseVisualStyleBackColor = true;
      // 
      // checkBoxAsk
      // 
      this.checkBoxAsk.AutoSize = true;
      this.checkBoxAsk.Checked = true;
      this.checkBoxAsk.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAsk.Location = new System.Drawing.Point(12, 19);
      this.checkBoxAsk.Name = "checkBoxAsk";
      this.checkBoxAsk.Size = new System.Drawing.Size(94, 20);
      this.checkBoxAsk.TabIndex = 2;
      this.checkBoxAsk.Text = "Always ask";
      this.checkBoxAsk.UseVisualStyleBackColor = true;
      // 
      // DialogConfirm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(450, 308);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.textBox1);
      this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogConfirm";
      this.Text = "DialogConfirm";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
      }

    #endregion
    }
  }
