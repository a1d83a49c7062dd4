namespace Valsanex.Reversi
{
    partial class MainForm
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
            this.reversiControl = new Valsanex.Reversi.ReversiControl();
            this.buttonStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelBlackCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWhiteCount = new System.Windows.Forms.Label();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonWhite = new System.Windows.Forms.RadioButton();
            this.radioButtonBlack = new System.Windows.Forms.RadioButton();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelBlackTime = new System.Windows.Forms.Label();
            this.labelWhiteTime = new System.Windows.Forms.Label();
            this.linkLabelDebugMode = new System.Windows.Forms.LinkLabel();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.linkLabelShowPuttablePlace = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonGrade = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabelRealtimeGrading = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // reversiControl
            // 
            this.reversiControl.AfterEnd = null;
            this.reversiControl.AfterPutStone = null;
            this.reversiControl.BackColor = System.Drawing.Color.Black;
            this.reversiControl.IsDebugMode = false;
            this.reversiControl.Level = 2;
            this.reversiControl.Location = new System.Drawing.Point(12, 12);
            this.reversiControl.Name = "reversiControl";
            this.reversiControl.PlayerStoneCd = 1;
            this.reversiControl.RealtimeGrading = false;
            this.reversiControl.ShowPuttablePlace = false;
            this.reversiControl.Size = new System.Drawing.Size(528, 528);
            this.reversiControl.TabIndex = 0;
            // 
            // buttonStart
            // 
            this.buttonStart.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.buttonStart.Location = new System.Drawing.Point(564, 500);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(140, 40);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "開始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 20F);
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 27);
            this.label1.TabIndex = 2;
            this.label1.Text = "  ";
            // 
            // labelBlackCount
            // 
            this.labelBlackCount.AutoSize = true;
            this.labelBlackCount.Font = new System.Drawing.Font("MS UI Gothic", 20F);
            this.labelBlackCount.Location = new System.Drawing.Point(43, 9);
            this.labelBlackCount.Name = "labelBlackCount";
            this.labelBlackCount.Size = new System.Drawing.Size(40, 27);
            this.labelBlackCount.TabIndex = 2;
            this.labelBlackCount.Text = "00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 20F);
            this.label3.Location = new System.Drawing.Point(9, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 27);
            this.label3.TabIndex = 2;
            this.label3.Text = "  ";
            // 
            // labelWhiteCount
            // 
            this.labelWhiteCount.AutoSize = true;
            this.labelWhiteCount.Font = new System.Drawing.Font("MS UI Gothic", 20F);
            this.labelWhiteCount.Location = new System.Drawing.Point(43, 46);
            this.labelWhiteCount.Name = "labelWhiteCount";
            this.labelWhiteCount.Size = new System.Drawing.Size(40, 27);
            this.labelWhiteCount.TabIndex = 2;
            this.labelWhiteCount.Text = "00";
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxLevel.Location = new System.Drawing.Point(629, 121);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(43, 29);
            this.comboBoxLevel.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.label2.Location = new System.Drawing.Point(555, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 22);
            this.label2.TabIndex = 4;
            this.label2.Text = "レベル";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonWhite);
            this.panel1.Controls.Add(this.radioButtonBlack);
            this.panel1.Location = new System.Drawing.Point(556, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 100);
            this.panel1.TabIndex = 5;
            // 
            // radioButtonWhite
            // 
            this.radioButtonWhite.AutoSize = true;
            this.radioButtonWhite.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.radioButtonWhite.Location = new System.Drawing.Point(3, 53);
            this.radioButtonWhite.Name = "radioButtonWhite";
            this.radioButtonWhite.Size = new System.Drawing.Size(108, 26);
            this.radioButtonWhite.TabIndex = 1;
            this.radioButtonWhite.Text = "後攻(白)";
            this.radioButtonWhite.UseVisualStyleBackColor = true;
            // 
            // radioButtonBlack
            // 
            this.radioButtonBlack.AutoSize = true;
            this.radioButtonBlack.Checked = true;
            this.radioButtonBlack.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.radioButtonBlack.Location = new System.Drawing.Point(3, 21);
            this.radioButtonBlack.Name = "radioButtonBlack";
            this.radioButtonBlack.Size = new System.Drawing.Size(108, 26);
            this.radioButtonBlack.TabIndex = 0;
            this.radioButtonBlack.TabStop = true;
            this.radioButtonBlack.Text = "先攻(黒)";
            this.radioButtonBlack.UseVisualStyleBackColor = true;
            // 
            // buttonUndo
            // 
            this.buttonUndo.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.buttonUndo.Location = new System.Drawing.Point(564, 444);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(140, 40);
            this.buttonUndo.TabIndex = 6;
            this.buttonUndo.Text = "一手戻す";
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Visible = false;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.labelBlackTime);
            this.panel2.Controls.Add(this.labelBlackCount);
            this.panel2.Controls.Add(this.labelWhiteTime);
            this.panel2.Controls.Add(this.labelWhiteCount);
            this.panel2.Location = new System.Drawing.Point(556, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(150, 83);
            this.panel2.TabIndex = 7;
            // 
            // labelBlackTime
            // 
            this.labelBlackTime.AutoSize = true;
            this.labelBlackTime.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.labelBlackTime.Location = new System.Drawing.Point(86, 11);
            this.labelBlackTime.Name = "labelBlackTime";
            this.labelBlackTime.Size = new System.Drawing.Size(58, 22);
            this.labelBlackTime.TabIndex = 2;
            this.labelBlackTime.Text = "00:00";
            // 
            // labelWhiteTime
            // 
            this.labelWhiteTime.AutoSize = true;
            this.labelWhiteTime.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.labelWhiteTime.Location = new System.Drawing.Point(86, 48);
            this.labelWhiteTime.Name = "labelWhiteTime";
            this.labelWhiteTime.Size = new System.Drawing.Size(58, 22);
            this.labelWhiteTime.TabIndex = 2;
            this.labelWhiteTime.Text = "00:00";
            // 
            // linkLabelDebugMode
            // 
            this.linkLabelDebugMode.AutoSize = true;
            this.linkLabelDebugMode.Location = new System.Drawing.Point(604, 417);
            this.linkLabelDebugMode.Name = "linkLabelDebugMode";
            this.linkLabelDebugMode.Size = new System.Drawing.Size(100, 12);
            this.linkLabelDebugMode.TabIndex = 8;
            this.linkLabelDebugMode.TabStop = true;
            this.linkLabelDebugMode.Text = "Debug mode : OFF";
            this.linkLabelDebugMode.Visible = false;
            this.linkLabelDebugMode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDebugMode_LinkClicked);
            // 
            // buttonPrev
            // 
            this.buttonPrev.Location = new System.Drawing.Point(564, 444);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(40, 40);
            this.buttonPrev.TabIndex = 9;
            this.buttonPrev.Text = "<";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Visible = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(603, 444);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(40, 40);
            this.buttonNext.TabIndex = 10;
            this.buttonNext.Text = ">";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Visible = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // linkLabelShowPuttablePlace
            // 
            this.linkLabelShowPuttablePlace.AutoSize = true;
            this.linkLabelShowPuttablePlace.Location = new System.Drawing.Point(663, 284);
            this.linkLabelShowPuttablePlace.Name = "linkLabelShowPuttablePlace";
            this.linkLabelShowPuttablePlace.Size = new System.Drawing.Size(27, 12);
            this.linkLabelShowPuttablePlace.TabIndex = 11;
            this.linkLabelShowPuttablePlace.TabStop = true;
            this.linkLabelShowPuttablePlace.Text = "OFF";
            this.linkLabelShowPuttablePlace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShowPuttablePlace_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(554, 284);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "着手可能位置表示:";
            // 
            // buttonGrade
            // 
            this.buttonGrade.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.buttonGrade.Location = new System.Drawing.Point(642, 444);
            this.buttonGrade.Name = "buttonGrade";
            this.buttonGrade.Size = new System.Drawing.Size(62, 40);
            this.buttonGrade.TabIndex = 13;
            this.buttonGrade.Text = "採点";
            this.buttonGrade.UseVisualStyleBackColor = true;
            this.buttonGrade.Visible = false;
            this.buttonGrade.Click += new System.EventHandler(this.buttonGrade_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(554, 308);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "リアルタイム採点:";
            // 
            // linkLabelRealtimeGrading
            // 
            this.linkLabelRealtimeGrading.AutoSize = true;
            this.linkLabelRealtimeGrading.Location = new System.Drawing.Point(663, 308);
            this.linkLabelRealtimeGrading.Name = "linkLabelRealtimeGrading";
            this.linkLabelRealtimeGrading.Size = new System.Drawing.Size(27, 12);
            this.linkLabelRealtimeGrading.TabIndex = 15;
            this.linkLabelRealtimeGrading.TabStop = true;
            this.linkLabelRealtimeGrading.Text = "OFF";
            this.linkLabelRealtimeGrading.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRealtimeGrading_LinkClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 553);
            this.Controls.Add(this.linkLabelRealtimeGrading);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonGrade);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabelShowPuttablePlace);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.linkLabelDebugMode);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxLevel);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.reversiControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "VALSANEX Reversi";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ReversiControl reversiControl;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBlackCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelWhiteCount;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonWhite;
        private System.Windows.Forms.RadioButton radioButtonBlack;
        private System.Windows.Forms.Button buttonUndo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkLabelDebugMode;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.LinkLabel linkLabelShowPuttablePlace;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelBlackTime;
        private System.Windows.Forms.Label labelWhiteTime;
        private System.Windows.Forms.Button buttonGrade;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabelRealtimeGrading;
    }
}
