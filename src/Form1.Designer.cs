namespace NextTiRacketHeight
{
    public partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pn_Draw;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TrackBar tb_Speed;
        private System.Windows.Forms.Button bt_Start;
        private System.Windows.Forms.Button bt_Pause;
        private System.Windows.Forms.Button bt_Exit;

        private int iPointsA, iPointsB;
        private int iBallSpeedX, iBallSpeedY, iBallX, iBallY, iBallD;
        private int iRacketX1, iRacketX2, iRacketY1, iRacketY2, iRacketWidth, iRacketHeight;
        private int iPanelWidth, iPanelHeight;
        private bool bBallStatus;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pn_Draw = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tb_Speed = new System.Windows.Forms.TrackBar();
            this.bt_Start = new System.Windows.Forms.Button();
            this.bt_Pause = new System.Windows.Forms.Button();
            this.bt_Exit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Speed)).BeginInit();
            this.SuspendLayout();
            //
            // pn_Draw
            //
            this.pn_Draw.BackColor = System.Drawing.Color.White;
            this.pn_Draw.Location = new System.Drawing.Point(12, 12);
            this.pn_Draw.Name = "pn_Draw";
            this.pn_Draw.Size = new System.Drawing.Size(560, 448);
            this.pn_Draw.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.pn_Draw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // tb_Speed
            //
            this.tb_Speed.Location = new System.Drawing.Point(12, 470);
            this.tb_Speed.Maximum = 4;
            this.tb_Speed.Minimum = 1;
            this.tb_Speed.Name = "tb_Speed";
            this.tb_Speed.Size = new System.Drawing.Size(200, 45);
            this.tb_Speed.Value = 1;
            this.tb_Speed.Scroll += new System.EventHandler(this.tb_Speed_Scroll);
            //
            // bt_Start
            //
            this.bt_Start.Location = new System.Drawing.Point(316, 474);
            this.bt_Start.Name = "bt_Start";
            this.bt_Start.Size = new System.Drawing.Size(80, 25);
            this.bt_Start.Text = "Start";
            this.bt_Start.Click += new System.EventHandler(this.button1_Click);
            //
            // bt_Pause
            //
            this.bt_Pause.Location = new System.Drawing.Point(404, 474);
            this.bt_Pause.Name = "bt_Pause";
            this.bt_Pause.Size = new System.Drawing.Size(80, 25);
            this.bt_Pause.Text = "Pause";
            this.bt_Pause.Click += new System.EventHandler(this.button2_Click);
            //
            // bt_Exit
            //
            this.bt_Exit.Location = new System.Drawing.Point(492, 474);
            this.bt_Exit.Name = "bt_Exit";
            this.bt_Exit.Size = new System.Drawing.Size(80, 25);
            this.bt_Exit.Text = "Beenden";
            this.bt_Exit.Click += new System.EventHandler(this.button3_Click);
            //
            // Form1
            //
            this.ClientSize = new System.Drawing.Size(584, 515);
            this.Controls.Add(this.pn_Draw);
            this.Controls.Add(this.tb_Speed);
            this.Controls.Add(this.bt_Start);
            this.Controls.Add(this.bt_Pause);
            this.Controls.Add(this.bt_Exit);
            this.Name = "Form1";
            this.Text = "Tischfußball";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keydown);
            ((System.ComponentModel.ISupportInitialize)(this.tb_Speed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        } // InitializeComponent()
    } // Form1
} // namespace NextTiRacketHeight
