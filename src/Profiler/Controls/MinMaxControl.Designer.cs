namespace Profiler.Controls
{
    partial class MinMaxControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label2 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label004 = new System.Windows.Forms.Label();
            this.label003 = new System.Windows.Forms.Label();
            this.label002 = new System.Windows.Forms.Label();
            this.label001 = new System.Windows.Forms.Label();
            this.Label014 = new System.Windows.Forms.Label();
            this.Label013 = new System.Windows.Forms.Label();
            this.Label012 = new System.Windows.Forms.Label();
            this.Label011 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label308 = new System.Windows.Forms.Label();
            this.label307 = new System.Windows.Forms.Label();
            this.label306 = new System.Windows.Forms.Label();
            this.label305 = new System.Windows.Forms.Label();
            this.label205 = new System.Windows.Forms.Label();
            this.label206 = new System.Windows.Forms.Label();
            this.label208 = new System.Windows.Forms.Label();
            this.label207 = new System.Windows.Forms.Label();
            this.Label015 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.Label016 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.Label017 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.Label018 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label005 = new System.Windows.Forms.Label();
            this.label006 = new System.Windows.Forms.Label();
            this.label008 = new System.Windows.Forms.Label();
            this.label007 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label304 = new System.Windows.Forms.Label();
            this.label303 = new System.Windows.Forms.Label();
            this.label302 = new System.Windows.Forms.Label();
            this.label301 = new System.Windows.Forms.Label();
            this.label201 = new System.Windows.Forms.Label();
            this.label202 = new System.Windows.Forms.Label();
            this.label204 = new System.Windows.Forms.Label();
            this.label203 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(137, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.TabIndex = 31;
            this.label2.Text = "max.T.[°C]:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(154, 88);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(40, 16);
            this.label104.TabIndex = 30;
            this.label104.Text = "0,0";
            this.label104.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label104.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label104.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(154, 70);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(40, 16);
            this.label103.TabIndex = 29;
            this.label103.Text = "0,0";
            this.label103.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label103.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label103.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label102
            // 
            this.label102.Location = new System.Drawing.Point(154, 52);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(40, 16);
            this.label102.TabIndex = 28;
            this.label102.Text = "0,0";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label102.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label102.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label101
            // 
            this.label101.Location = new System.Drawing.Point(154, 34);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(40, 16);
            this.label101.TabIndex = 27;
            this.label101.Text = "0,0";
            this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label101.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label101.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "min.T.[°C]:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label004
            // 
            this.label004.Location = new System.Drawing.Point(89, 88);
            this.label004.Name = "label004";
            this.label004.Size = new System.Drawing.Size(40, 16);
            this.label004.TabIndex = 25;
            this.label004.Text = "0,0";
            this.label004.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label004.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label004.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label003
            // 
            this.label003.Location = new System.Drawing.Point(89, 70);
            this.label003.Name = "label003";
            this.label003.Size = new System.Drawing.Size(40, 16);
            this.label003.TabIndex = 24;
            this.label003.Text = "0,0";
            this.label003.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label003.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label003.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label002
            // 
            this.label002.Location = new System.Drawing.Point(89, 52);
            this.label002.Name = "label002";
            this.label002.Size = new System.Drawing.Size(40, 16);
            this.label002.TabIndex = 23;
            this.label002.Text = "0,0";
            this.label002.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label002.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label002.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label001
            // 
            this.label001.Location = new System.Drawing.Point(89, 34);
            this.label001.Name = "label001";
            this.label001.Size = new System.Drawing.Size(40, 16);
            this.label001.TabIndex = 22;
            this.label001.Text = "0,0";
            this.label001.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label001.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label001.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // Label014
            // 
            this.Label014.Location = new System.Drawing.Point(13, 88);
            this.Label014.Name = "Label014";
            this.Label014.Size = new System.Drawing.Size(80, 16);
            this.Label014.TabIndex = 21;
            this.Label014.Text = "TC4";
            this.Label014.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label013
            // 
            this.Label013.Location = new System.Drawing.Point(13, 70);
            this.Label013.Name = "Label013";
            this.Label013.Size = new System.Drawing.Size(80, 16);
            this.Label013.TabIndex = 20;
            this.Label013.Text = "TC3";
            this.Label013.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label012
            // 
            this.Label012.Location = new System.Drawing.Point(13, 52);
            this.Label012.Name = "Label012";
            this.Label012.Size = new System.Drawing.Size(80, 16);
            this.Label012.TabIndex = 19;
            this.Label012.Text = "TC2";
            this.Label012.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label011
            // 
            this.Label011.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.Label011.Location = new System.Drawing.Point(13, 34);
            this.Label011.Name = "Label011";
            this.Label011.Size = new System.Drawing.Size(80, 16);
            this.Label011.TabIndex = 18;
            this.Label011.Text = "TC1";
            this.Label011.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label308);
            this.groupBox1.Controls.Add(this.label307);
            this.groupBox1.Controls.Add(this.label306);
            this.groupBox1.Controls.Add(this.label305);
            this.groupBox1.Controls.Add(this.label205);
            this.groupBox1.Controls.Add(this.label206);
            this.groupBox1.Controls.Add(this.label208);
            this.groupBox1.Controls.Add(this.label207);
            this.groupBox1.Controls.Add(this.Label015);
            this.groupBox1.Controls.Add(this.label108);
            this.groupBox1.Controls.Add(this.Label016);
            this.groupBox1.Controls.Add(this.label107);
            this.groupBox1.Controls.Add(this.Label017);
            this.groupBox1.Controls.Add(this.label106);
            this.groupBox1.Controls.Add(this.Label018);
            this.groupBox1.Controls.Add(this.label105);
            this.groupBox1.Controls.Add(this.label005);
            this.groupBox1.Controls.Add(this.label006);
            this.groupBox1.Controls.Add(this.label008);
            this.groupBox1.Controls.Add(this.label007);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label304);
            this.groupBox1.Controls.Add(this.label303);
            this.groupBox1.Controls.Add(this.label302);
            this.groupBox1.Controls.Add(this.label301);
            this.groupBox1.Controls.Add(this.label201);
            this.groupBox1.Controls.Add(this.label202);
            this.groupBox1.Controls.Add(this.label204);
            this.groupBox1.Controls.Add(this.label203);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Label011);
            this.groupBox1.Controls.Add(this.label104);
            this.groupBox1.Controls.Add(this.Label012);
            this.groupBox1.Controls.Add(this.label103);
            this.groupBox1.Controls.Add(this.Label013);
            this.groupBox1.Controls.Add(this.label102);
            this.groupBox1.Controls.Add(this.Label014);
            this.groupBox1.Controls.Add(this.label101);
            this.groupBox1.Controls.Add(this.label001);
            this.groupBox1.Controls.Add(this.label002);
            this.groupBox1.Controls.Add(this.label004);
            this.groupBox1.Controls.Add(this.label003);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(343, 180);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Min/Max";
            // 
            // label308
            // 
            this.label308.Location = new System.Drawing.Point(285, 160);
            this.label308.Name = "label308";
            this.label308.Size = new System.Drawing.Size(40, 16);
            this.label308.TabIndex = 62;
            this.label308.Text = "0,0";
            this.label308.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label308.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label308.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label307
            // 
            this.label307.Location = new System.Drawing.Point(285, 142);
            this.label307.Name = "label307";
            this.label307.Size = new System.Drawing.Size(40, 16);
            this.label307.TabIndex = 61;
            this.label307.Text = "0,0";
            this.label307.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label307.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label307.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label306
            // 
            this.label306.Location = new System.Drawing.Point(285, 124);
            this.label306.Name = "label306";
            this.label306.Size = new System.Drawing.Size(40, 16);
            this.label306.TabIndex = 60;
            this.label306.Text = "0,0";
            this.label306.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label306.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label306.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label305
            // 
            this.label305.Location = new System.Drawing.Point(285, 106);
            this.label305.Name = "label305";
            this.label305.Size = new System.Drawing.Size(40, 16);
            this.label305.TabIndex = 59;
            this.label305.Text = "0,0";
            this.label305.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label305.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label305.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label205
            // 
            this.label205.Location = new System.Drawing.Point(220, 106);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(40, 16);
            this.label205.TabIndex = 55;
            this.label205.Text = "0,0";
            this.label205.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label205.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label205.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label206
            // 
            this.label206.Location = new System.Drawing.Point(220, 124);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(40, 16);
            this.label206.TabIndex = 56;
            this.label206.Text = "0,0";
            this.label206.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label206.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label206.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label208
            // 
            this.label208.Location = new System.Drawing.Point(220, 160);
            this.label208.Name = "label208";
            this.label208.Size = new System.Drawing.Size(40, 16);
            this.label208.TabIndex = 58;
            this.label208.Text = "0,0";
            this.label208.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label208.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label208.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label207
            // 
            this.label207.Location = new System.Drawing.Point(220, 142);
            this.label207.Name = "label207";
            this.label207.Size = new System.Drawing.Size(40, 16);
            this.label207.TabIndex = 57;
            this.label207.Text = "0,0";
            this.label207.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label207.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label207.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // Label015
            // 
            this.Label015.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.Label015.Location = new System.Drawing.Point(13, 106);
            this.Label015.Name = "Label015";
            this.Label015.Size = new System.Drawing.Size(80, 16);
            this.Label015.TabIndex = 43;
            this.Label015.Text = "TC5";
            this.Label015.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label108
            // 
            this.label108.Location = new System.Drawing.Point(154, 160);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(40, 16);
            this.label108.TabIndex = 54;
            this.label108.Text = "0,0";
            this.label108.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label108.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label108.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // Label016
            // 
            this.Label016.Location = new System.Drawing.Point(13, 124);
            this.Label016.Name = "Label016";
            this.Label016.Size = new System.Drawing.Size(80, 16);
            this.Label016.TabIndex = 44;
            this.Label016.Text = "TC6";
            this.Label016.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label107
            // 
            this.label107.Location = new System.Drawing.Point(154, 142);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(40, 16);
            this.label107.TabIndex = 53;
            this.label107.Text = "0,0";
            this.label107.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label107.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label107.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // Label017
            // 
            this.Label017.Location = new System.Drawing.Point(13, 142);
            this.Label017.Name = "Label017";
            this.Label017.Size = new System.Drawing.Size(80, 16);
            this.Label017.TabIndex = 45;
            this.Label017.Text = "TC7";
            this.Label017.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label106
            // 
            this.label106.Location = new System.Drawing.Point(154, 124);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(40, 16);
            this.label106.TabIndex = 52;
            this.label106.Text = "0,0";
            this.label106.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label106.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label106.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // Label018
            // 
            this.Label018.Location = new System.Drawing.Point(13, 160);
            this.Label018.Name = "Label018";
            this.Label018.Size = new System.Drawing.Size(80, 16);
            this.Label018.TabIndex = 46;
            this.Label018.Text = "TC8";
            this.Label018.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label105
            // 
            this.label105.Location = new System.Drawing.Point(154, 106);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(40, 16);
            this.label105.TabIndex = 51;
            this.label105.Text = "0,0";
            this.label105.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label105.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label105.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label005
            // 
            this.label005.Location = new System.Drawing.Point(89, 106);
            this.label005.Name = "label005";
            this.label005.Size = new System.Drawing.Size(40, 16);
            this.label005.TabIndex = 47;
            this.label005.Text = "0,0";
            this.label005.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label005.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label005.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label006
            // 
            this.label006.Location = new System.Drawing.Point(89, 124);
            this.label006.Name = "label006";
            this.label006.Size = new System.Drawing.Size(40, 16);
            this.label006.TabIndex = 48;
            this.label006.Text = "0,0";
            this.label006.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label006.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label006.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label008
            // 
            this.label008.Location = new System.Drawing.Point(89, 160);
            this.label008.Name = "label008";
            this.label008.Size = new System.Drawing.Size(40, 16);
            this.label008.TabIndex = 50;
            this.label008.Text = "0,0";
            this.label008.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label008.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label008.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label007
            // 
            this.label007.Location = new System.Drawing.Point(89, 142);
            this.label007.Name = "label007";
            this.label007.Size = new System.Drawing.Size(40, 16);
            this.label007.TabIndex = 49;
            this.label007.Text = "0,0";
            this.label007.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label007.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label007.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBox1.Location = new System.Drawing.Point(16, 17);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 42;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(203, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 16);
            this.label3.TabIndex = 36;
            this.label3.Text = "min.dT.:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(265, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 16);
            this.label4.TabIndex = 41;
            this.label4.Text = "max.dT.:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label304
            // 
            this.label304.Location = new System.Drawing.Point(285, 88);
            this.label304.Name = "label304";
            this.label304.Size = new System.Drawing.Size(40, 16);
            this.label304.TabIndex = 40;
            this.label304.Text = "0,0";
            this.label304.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label304.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label304.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label303
            // 
            this.label303.Location = new System.Drawing.Point(285, 70);
            this.label303.Name = "label303";
            this.label303.Size = new System.Drawing.Size(40, 16);
            this.label303.TabIndex = 39;
            this.label303.Text = "0,0";
            this.label303.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label303.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label303.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label302
            // 
            this.label302.Location = new System.Drawing.Point(285, 52);
            this.label302.Name = "label302";
            this.label302.Size = new System.Drawing.Size(40, 16);
            this.label302.TabIndex = 38;
            this.label302.Text = "0,0";
            this.label302.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label302.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label302.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label301
            // 
            this.label301.Location = new System.Drawing.Point(285, 34);
            this.label301.Name = "label301";
            this.label301.Size = new System.Drawing.Size(40, 16);
            this.label301.TabIndex = 37;
            this.label301.Text = "0,0";
            this.label301.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label301.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label301.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label201
            // 
            this.label201.Location = new System.Drawing.Point(220, 34);
            this.label201.Name = "label201";
            this.label201.Size = new System.Drawing.Size(40, 16);
            this.label201.TabIndex = 32;
            this.label201.Text = "0,0";
            this.label201.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label201.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label201.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label202
            // 
            this.label202.Location = new System.Drawing.Point(220, 52);
            this.label202.Name = "label202";
            this.label202.Size = new System.Drawing.Size(40, 16);
            this.label202.TabIndex = 33;
            this.label202.Text = "0,0";
            this.label202.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label202.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label202.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label204
            // 
            this.label204.Location = new System.Drawing.Point(220, 88);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(40, 16);
            this.label204.TabIndex = 35;
            this.label204.Text = "0,0";
            this.label204.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label204.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label204.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // label203
            // 
            this.label203.Location = new System.Drawing.Point(220, 70);
            this.label203.Name = "label203";
            this.label203.Size = new System.Drawing.Size(40, 16);
            this.label203.TabIndex = 34;
            this.label203.Text = "0,0";
            this.label203.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label203.MouseEnter += new System.EventHandler(this.labelxxx_MouseEnter);
            this.label203.MouseLeave += new System.EventHandler(this.labelxxx_MouseLeave);
            // 
            // MinMaxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Name = "MinMaxControl";
            this.Size = new System.Drawing.Size(349, 186);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label004;
        private System.Windows.Forms.Label label003;
        private System.Windows.Forms.Label label002;
        private System.Windows.Forms.Label label001;
        private System.Windows.Forms.Label Label014;
        private System.Windows.Forms.Label Label013;
        private System.Windows.Forms.Label Label012;
        private System.Windows.Forms.Label Label011;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label304;
        private System.Windows.Forms.Label label303;
        private System.Windows.Forms.Label label302;
        private System.Windows.Forms.Label label301;
        private System.Windows.Forms.Label label201;
        private System.Windows.Forms.Label label202;
        private System.Windows.Forms.Label label204;
        private System.Windows.Forms.Label label203;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label308;
        private System.Windows.Forms.Label label307;
        private System.Windows.Forms.Label label306;
        private System.Windows.Forms.Label label305;
        private System.Windows.Forms.Label label205;
        private System.Windows.Forms.Label label206;
        private System.Windows.Forms.Label label208;
        private System.Windows.Forms.Label label207;
        private System.Windows.Forms.Label Label015;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label Label016;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label Label017;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label Label018;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label005;
        private System.Windows.Forms.Label label006;
        private System.Windows.Forms.Label label008;
        private System.Windows.Forms.Label label007;
    }
}
