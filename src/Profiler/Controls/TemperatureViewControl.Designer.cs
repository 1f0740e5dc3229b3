namespace Profiler.Controls
{
    partial class TemperatureViewControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_108 = new System.Windows.Forms.Label();
            this.label_107 = new System.Windows.Forms.Label();
            this.label_106 = new System.Windows.Forms.Label();
            this.label_105 = new System.Windows.Forms.Label();
            this.labelTemp8 = new System.Windows.Forms.Label();
            this.labelTemp7 = new System.Windows.Forms.Label();
            this.labelTemp6 = new System.Windows.Forms.Label();
            this.labelTemp5 = new System.Windows.Forms.Label();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_104 = new System.Windows.Forms.Label();
            this.label_103 = new System.Windows.Forms.Label();
            this.label_102 = new System.Windows.Forms.Label();
            this.label_101 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTemp4 = new System.Windows.Forms.Label();
            this.labelTemp3 = new System.Windows.Forms.Label();
            this.labelTemp2 = new System.Windows.Forms.Label();
            this.labelTemp1 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_108);
            this.groupBox1.Controls.Add(this.label_107);
            this.groupBox1.Controls.Add(this.label_106);
            this.groupBox1.Controls.Add(this.label_105);
            this.groupBox1.Controls.Add(this.labelTemp8);
            this.groupBox1.Controls.Add(this.labelTemp7);
            this.groupBox1.Controls.Add(this.labelTemp6);
            this.groupBox1.Controls.Add(this.labelTemp5);
            this.groupBox1.Controls.Add(this.checkBox8);
            this.groupBox1.Controls.Add(this.checkBox7);
            this.groupBox1.Controls.Add(this.checkBox6);
            this.groupBox1.Controls.Add(this.checkBox5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label_104);
            this.groupBox1.Controls.Add(this.label_103);
            this.groupBox1.Controls.Add(this.label_102);
            this.groupBox1.Controls.Add(this.label_101);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelTemp4);
            this.groupBox1.Controls.Add(this.labelTemp3);
            this.groupBox1.Controls.Add(this.labelTemp2);
            this.groupBox1.Controls.Add(this.labelTemp1);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 180);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Temperature";
            // 
            // label_108
            // 
            this.label_108.Location = new System.Drawing.Point(154, 160);
            this.label_108.Name = "label_108";
            this.label_108.Size = new System.Drawing.Size(40, 16);
            this.label_108.TabIndex = 43;
            this.label_108.Text = "0,0";
            this.label_108.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_107
            // 
            this.label_107.Location = new System.Drawing.Point(154, 142);
            this.label_107.Name = "label_107";
            this.label_107.Size = new System.Drawing.Size(40, 16);
            this.label_107.TabIndex = 42;
            this.label_107.Text = "0,0";
            this.label_107.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_106
            // 
            this.label_106.Location = new System.Drawing.Point(154, 124);
            this.label_106.Name = "label_106";
            this.label_106.Size = new System.Drawing.Size(40, 16);
            this.label_106.TabIndex = 41;
            this.label_106.Text = "0,0";
            this.label_106.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_105
            // 
            this.label_105.Location = new System.Drawing.Point(154, 106);
            this.label_105.Name = "label_105";
            this.label_105.Size = new System.Drawing.Size(40, 16);
            this.label_105.TabIndex = 40;
            this.label_105.Text = "0,0";
            this.label_105.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp8
            // 
            this.labelTemp8.Location = new System.Drawing.Point(89, 160);
            this.labelTemp8.Name = "labelTemp8";
            this.labelTemp8.Size = new System.Drawing.Size(40, 16);
            this.labelTemp8.TabIndex = 39;
            this.labelTemp8.Text = "0,0";
            this.labelTemp8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp7
            // 
            this.labelTemp7.Location = new System.Drawing.Point(89, 142);
            this.labelTemp7.Name = "labelTemp7";
            this.labelTemp7.Size = new System.Drawing.Size(40, 16);
            this.labelTemp7.TabIndex = 38;
            this.labelTemp7.Text = "0,0";
            this.labelTemp7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp6
            // 
            this.labelTemp6.Location = new System.Drawing.Point(89, 124);
            this.labelTemp6.Name = "labelTemp6";
            this.labelTemp6.Size = new System.Drawing.Size(40, 16);
            this.labelTemp6.TabIndex = 37;
            this.labelTemp6.Text = "0,0";
            this.labelTemp6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp5
            // 
            this.labelTemp5.Location = new System.Drawing.Point(89, 106);
            this.labelTemp5.Name = "labelTemp5";
            this.labelTemp5.Size = new System.Drawing.Size(40, 16);
            this.labelTemp5.TabIndex = 36;
            this.labelTemp5.Text = "0,0";
            this.labelTemp5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox8
            // 
            this.checkBox8.Checked = true;
            this.checkBox8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox8.Location = new System.Drawing.Point(13, 160);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(80, 16);
            this.checkBox8.TabIndex = 35;
            this.checkBox8.Text = "TC8";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox7
            // 
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox7.Location = new System.Drawing.Point(13, 142);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(80, 16);
            this.checkBox7.TabIndex = 34;
            this.checkBox7.Text = "TC7";
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox6
            // 
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox6.Location = new System.Drawing.Point(13, 124);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(80, 16);
            this.checkBox6.TabIndex = 33;
            this.checkBox6.Text = "TC6";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox5
            // 
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox5.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.checkBox5.Location = new System.Drawing.Point(13, 106);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(80, 16);
            this.checkBox5.TabIndex = 32;
            this.checkBox5.Text = "TC5";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(137, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.TabIndex = 31;
            this.label2.Text = "dT[°C/s]:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_104
            // 
            this.label_104.Location = new System.Drawing.Point(154, 88);
            this.label_104.Name = "label_104";
            this.label_104.Size = new System.Drawing.Size(40, 16);
            this.label_104.TabIndex = 30;
            this.label_104.Text = "0,0";
            this.label_104.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_103
            // 
            this.label_103.Location = new System.Drawing.Point(154, 70);
            this.label_103.Name = "label_103";
            this.label_103.Size = new System.Drawing.Size(40, 16);
            this.label_103.TabIndex = 29;
            this.label_103.Text = "0,0";
            this.label_103.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_102
            // 
            this.label_102.Location = new System.Drawing.Point(154, 52);
            this.label_102.Name = "label_102";
            this.label_102.Size = new System.Drawing.Size(40, 16);
            this.label_102.TabIndex = 28;
            this.label_102.Text = "0,0";
            this.label_102.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_101
            // 
            this.label_101.Location = new System.Drawing.Point(154, 34);
            this.label_101.Name = "label_101";
            this.label_101.Size = new System.Drawing.Size(40, 16);
            this.label_101.TabIndex = 27;
            this.label_101.Text = "0,0";
            this.label_101.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "Temp.[°C]:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp4
            // 
            this.labelTemp4.Location = new System.Drawing.Point(89, 88);
            this.labelTemp4.Name = "labelTemp4";
            this.labelTemp4.Size = new System.Drawing.Size(40, 16);
            this.labelTemp4.TabIndex = 25;
            this.labelTemp4.Text = "0,0";
            this.labelTemp4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp3
            // 
            this.labelTemp3.Location = new System.Drawing.Point(89, 70);
            this.labelTemp3.Name = "labelTemp3";
            this.labelTemp3.Size = new System.Drawing.Size(40, 16);
            this.labelTemp3.TabIndex = 24;
            this.labelTemp3.Text = "0,0";
            this.labelTemp3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp2
            // 
            this.labelTemp2.Location = new System.Drawing.Point(89, 52);
            this.labelTemp2.Name = "labelTemp2";
            this.labelTemp2.Size = new System.Drawing.Size(40, 16);
            this.labelTemp2.TabIndex = 23;
            this.labelTemp2.Text = "0,0";
            this.labelTemp2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemp1
            // 
            this.labelTemp1.Location = new System.Drawing.Point(89, 34);
            this.labelTemp1.Name = "labelTemp1";
            this.labelTemp1.Size = new System.Drawing.Size(40, 16);
            this.labelTemp1.TabIndex = 22;
            this.labelTemp1.Text = "0,0";
            this.labelTemp1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox4
            // 
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox4.Location = new System.Drawing.Point(13, 88);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(80, 16);
            this.checkBox4.TabIndex = 21;
            this.checkBox4.Text = "TC4";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox3.Location = new System.Drawing.Point(13, 70);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(80, 16);
            this.checkBox3.TabIndex = 20;
            this.checkBox3.Text = "TC3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox2.Location = new System.Drawing.Point(13, 52);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 16);
            this.checkBox2.TabIndex = 19;
            this.checkBox2.Text = "TC2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.checkBox1.Location = new System.Drawing.Point(13, 34);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 16);
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = "TC1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // TemperatureViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Name = "TemperatureViewControl";
            this.Size = new System.Drawing.Size(206, 186);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_104;
        private System.Windows.Forms.Label label_103;
        private System.Windows.Forms.Label label_102;
        private System.Windows.Forms.Label label_101;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTemp4;
        private System.Windows.Forms.Label labelTemp3;
        private System.Windows.Forms.Label labelTemp2;
        private System.Windows.Forms.Label labelTemp1;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label_108;
        private System.Windows.Forms.Label label_107;
        private System.Windows.Forms.Label label_106;
        private System.Windows.Forms.Label label_105;
        private System.Windows.Forms.Label labelTemp8;
        private System.Windows.Forms.Label labelTemp7;
        private System.Windows.Forms.Label labelTemp6;
        private System.Windows.Forms.Label labelTemp5;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
    }
}
