/*
 * A two-player pong game in Windows Forms that runs all game logic inside the panel's paint
 * handler. The timer handler repaints the panel, and each repaint checks for a win at 10 points,
 * applies at most one bounce or goal, draws the rackets and advances the ball. Racket 1 (black)
 * follows the mouse and racket 2 (aquamarine) moves with Shift and Ctrl. The panel size cached
 * while painting is also used by the input and button handlers, so they work with the last painted
 * size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NextTiRacketHeight
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        public Form1()
        {
            // The ball stays idle until the start handler sets bBallStatus; until then a repaint
            // draws only the field and scores.
            iPointsA = 0;
            iPointsB = 0;
            iBallSpeedX = 1;
            iBallSpeedY = 1;
            iBallX = 280;
            iBallY = 224;
            bBallStatus = false;
            iRacketX1 = 0;
            iRacketX2 = 0;
            iRacketY1 = 0;
            iRacketY2 = 224;
            iRacketWidth = 5;
            iRacketHeight = 40;
            iBallD = 20;
            InitializeComponent();
            // With key preview on, the form sees Shift and Ctrl even while a button or the
            // trackbar has focus.
            this.KeyPreview = true;
        } // Form1()
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose(...)
        static void Main()
        {
            Application.Run(new Form1());
        } // Main()
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // These cached sizes are 0 until the first paint, and the other handlers clamp and
            // centre against them.
            iPanelWidth = pn_Draw.Width;
            iPanelHeight = pn_Draw.Height;

            Font font = new Font("Times New Roman", 40.0f);
            g.DrawString(Convert.ToString(iPointsA), font, Brushes.Black, iPanelWidth / 2 - 60, 20.0f);
            g.DrawString(Convert.ToString(iPointsB), font, Brushes.Aquamarine, iPanelWidth / 2 + 15, 20.0f);
            font.Dispose();
            g.DrawLine(Pens.Black, iPanelWidth / 2, 1, iPanelWidth / 2, iPanelHeight);
            g.DrawEllipse(Pens.Black, iPanelWidth / 2 - 40, iPanelHeight / 2 - 40, 80, 80);

            // The end walls leave a 160-pixel gap centred on the half height (±80), which is the
            // goal that the checks below test.
            g.FillRectangle(Brushes.Black, 0, 0, 5, iPanelHeight / 2 - 80);
            g.FillRectangle(Brushes.Black, 0, iPanelHeight / 2 + 80, 5, iPanelHeight);
            g.FillRectangle(Brushes.Aquamarine, iPanelWidth - 5, 0, 5, iPanelHeight / 2 - 80);
            g.FillRectangle(Brushes.Aquamarine, iPanelWidth - 5, iPanelHeight / 2 + 80, 5, iPanelHeight);

            // Racket 2 sits one twentieth of the width plus one racket width in from the right: a
            // width of 600 gives 600 - (30 - 5) = 575.
            iRacketX2 = iPanelWidth - (iPanelWidth / 20 - iRacketWidth);

            // A win resets both scores and stops the ball before the message box shows, so nothing
            // moves behind it.
            if (iPointsA >= 10)
            {
                iPointsA = 0;
                iPointsB = 0;
                bBallStatus = false;
                MessageBox.Show("Spieler Schwarz gewinnt!", "Gewonnen!");
            }
            else if (iPointsB >= 10)
            {
                iPointsA = 0;
                iPointsB = 0;
                bBallStatus = false;
                MessageBox.Show("Spieler Aquamarine gewinnt!", "Gewonnen!");
            } // if
            if (bBallStatus == true)
            {
                // Only the first matching branch runs each frame, so a top or bottom bounce takes
                // precedence over a goal or racket hit.
                if (iBallY + iBallD > iPanelHeight || iBallY < 0)
                {
                    iBallSpeedY = -1 * iBallSpeedY;
                }
                else if (iBallX + iBallD > (iPanelWidth - 5) && iBallY > (iPanelHeight / 2 - 80) && iBallY + iBallD <= iPanelHeight - (iPanelHeight / 2 - 80))
                {
                    iPointsA = iPointsA + 1;
                    iBallX = iPanelWidth / 2;
                    iBallY = iPanelHeight / 2;
                }
                else if (iBallX < 5 && iBallY > (iPanelHeight / 2 - 80) && iBallY + iBallD < iPanelHeight - (iPanelHeight / 2 - 80))
                {
                    iPointsB = iPointsB + 1;
                    iBallX = iPanelWidth / 2;
                    iBallY = iPanelHeight / 2;
                }
                else if (iBallX < 5 || iBallX + iBallD > (iPanelWidth - 5))
                {
                    iBallSpeedX = -1 * iBallSpeedX;
                }
                else if (iBallSpeedX > 0 && iBallX + iBallD < (iRacketX2 + iRacketWidth) && (iBallX + iBallD) > iRacketX2 && iBallY > (iRacketY2 - iBallD / 2) && iBallY < (iRacketY2 + iRacketHeight + iBallD / 2))
                {
                    iBallSpeedX = -1 * iBallSpeedX;
                }
                else if (iBallSpeedX > 0 && iBallX + iBallD < (iRacketX2 - iPanelWidth / 2 - 95 + iRacketWidth) && (iBallX + iBallD) > (iRacketX2 - iPanelWidth / 2 - 95) && iBallY > (iRacketY2 - iBallD / 2) && iBallY < (iRacketY2 + iRacketHeight + iBallD / 2))
                {
                    iBallSpeedX = -1 * iBallSpeedX;
                }
                else if (iBallSpeedX < 0 && iBallX < iRacketX1 + iRacketWidth && iBallX > iRacketX1 && iBallY > (iRacketY1 - iBallD / 2) && iBallY < (iRacketY1 + iRacketHeight + iBallD / 2))
                {
                    iBallSpeedX = -1 * iBallSpeedX;
                }
                else if (iBallSpeedX < 0 && iBallX < (iRacketX1 + iPanelWidth / 2 + 100 + iRacketWidth) && iBallX > iRacketX1 + iPanelWidth / 2 + 100 && iBallY > (iRacketY1 - iBallD / 2) && iBallY < (iRacketY1 + iRacketHeight + iBallD / 2))
                {
                    iBallSpeedX = -1 * iBallSpeedX;
                } // if/else

                g.FillRectangle(Brushes.Black, iRacketX1, iRacketY1, iRacketWidth, iRacketHeight);
                g.FillRectangle(Brushes.Black, iRacketX1 + iPanelWidth / 2 + 100, iRacketY1, iRacketWidth, iRacketHeight);

                g.FillRectangle(Brushes.Aquamarine, iRacketX2, iRacketY2, iRacketWidth, iRacketHeight);
                g.FillRectangle(Brushes.Aquamarine, iRacketX2 - iPanelWidth / 2 - 95, iRacketY2, iRacketWidth, iRacketHeight);

                // The speed is in pixels per repaint. The ball is drawn after it moves, so
                // collisions are tested on the previous frame's position.
                iBallX = iBallX + iBallSpeedX;
                iBallY = iBallY + iBallSpeedY;

                g.FillEllipse(Brushes.Black, iBallX, iBallY, iBallD, iBallD);
            } // if
        } // panel1_Paint(..)

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Refresh repaints at once, so each tick is exactly one game step.
            pn_Draw.Refresh();
        } // timer1_Tick(...)

        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Racket 1 keeps x = 0 until the mouse first moves over the panel.
            iRacketX1 = iPanelWidth / 20;
            // Positions outside the open range 0 to height minus racket height are ignored, so the
            // racket stays where it was.
            if (e.Y > 0 && e.Y < (iPanelHeight - iRacketHeight))
            {
                iRacketY1 = e.Y;
            } // if
        }

        private void keydown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                    // Held keys repeat, and each event moves the racket by 5 pixels.
                    if (iRacketY2 > 0)
                    {
                        iRacketY2 = iRacketY2 - 5;
                    }
                    break;

                case Keys.ControlKey:
                    if (iRacketY2 < (iPanelHeight - iRacketHeight))
                    {
                        iRacketY2 = iRacketY2 + 5;
                    }
                    break;
            }
        }

        private void tb_Speed_Scroll(object sender, EventArgs e)
        {
            // Each component keeps its sign and takes its size from the trackbar. A paused speed
            // of 0 matches no branch, so a pause survives scrolling.
            if (iBallSpeedX > 0)
            { iBallSpeedX = tb_Speed.Value; }
            if (iBallSpeedY > 0)
            { iBallSpeedY = tb_Speed.Value; }
            if (iBallSpeedX < 0)
            { iBallSpeedX = -1 * tb_Speed.Value; }
            if (iBallSpeedY < 0)
            { iBallSpeedY = -1 * tb_Speed.Value; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A restart clears the scores and serves from the centre, always toward the right and
            // down.
            bt_Start.Text = "Neustart";
            iPointsA = 0;
            iPointsB = 0;
            bBallStatus = true;
            iBallSpeedX = tb_Speed.Value;
            iBallSpeedY = tb_Speed.Value;
            iBallX = iPanelWidth / 2;
            iBallY = iPanelHeight / 2;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The x speed doubles as the pause flag. Resuming always sets both components
            // positive, so the ball then heads right and down.
            if (iBallSpeedX != 0)
            {
                iBallSpeedX = 0;
                iBallSpeedY = 0;
            }
            else
            {
                iBallSpeedX = tb_Speed.Value;
                iBallSpeedY = tb_Speed.Value;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    } // Form1
} // namespace NextTiRacketHeight
