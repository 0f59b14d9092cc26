/*
 * Drives the Tischfußball form the way its user would, but through reflection: private fields are
 * read and written by name, and the protected On* raisers of the timer, panel, slider and form are
 * invoked so that the handlers wired in InitializeComponent run. xUnit builds a new instance, and
 * so a new shown form, for each test and disposes it afterwards. A typical test clicks Start,
 * places the ball with PutBall, runs one Tick, and then checks speeds, scores or positions. The
 * win test closes its modal box with a second timer, and the exit test runs Main on a thread of
 * its own.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace NextTiRacketHeight.Tests
{
    // Drives the shown form through its own controls and wiring; one game tick is timer1's Tick.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// NonPublic is needed because the game fields are private and OnTick, OnMouseMove,
        /// OnScroll and OnKeyDown are protected.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            // The Start test expects the panel size fields to hold 560 and 448 after this show and
            // the first tick.
            form.Show();
            Tick();
        } // Form1Tests()

        public void Dispose()
        {
            form.Dispose();
        } // Dispose()

        private object Get(string sName, Form1 game = null)
        {
            // The optional game argument lets the exit test read a form that Main created rather
            // than this instance's form; a misspelt name makes GetField return null and the call
            // throw.
            return typeof(Form1).GetField(sName, Flags).GetValue(game ?? form);
        } // Get(...)

        private void Set(string sName, object oValue)
        {
            typeof(Form1).GetField(sName, Flags).SetValue(form, oValue);
        } // Set(...)

        private void Raise(string sControl, string sMethod, EventArgs e)
        {
            // A null control name targets the form itself, which is how key presses reach the
            // handler wired to KeyDown.
            object oTarget = sControl == null ? form : Get(sControl);
            oTarget.GetType().GetMethod(sMethod, Flags).Invoke(oTarget, new object[] { e });
        } // Raise(...)

        private void Tick()
        {
            // Raising Tick directly gives exactly one game step, so a test does not have to wait
            // for the 10 ms interval.
            Raise("timer1", "OnTick", EventArgs.Empty);
        } // Tick()

        private void Click(string sButton)
        {
            ((Button)Get(sButton)).PerformClick();
        } // Click(...)

        private void PutBall(int iX, int iY, int iSpeedX, int iSpeedY)
        {
            Set("iBallX", iX);
            Set("iBallY", iY);
            Set("iBallSpeedX", iSpeedX);
            Set("iBallSpeedY", iSpeedY);
        } // PutBall(...)

        [Fact]
        public void Start_ShowsFieldWithRunningTimer()
        {
            Assert.Equal(560, Get("iPanelWidth"));
            Assert.Equal(448, Get("iPanelHeight"));
            Assert.True(((Timer)Get("timer1")).Enabled);
        } // Start_ShowsFieldWithRunningTimer()

        [Fact]
        public void StartButton_ServesNewGameFromCentreAtSliderSpeed()
        {
            // Setting a score of 4 first shows that Start clears it; the ball should then sit at
            // the panel centre (560/2 = 280, 448/2 = 224) with the slider's 3 as its x speed.
            Set("iPointsA", 4);
            ((TrackBar)Get("tb_Speed")).Value = 3;
            Click("bt_Start");
            Assert.Equal("Neustart", ((Button)Get("bt_Start")).Text);
            Assert.True((bool)Get("bBallStatus"));
            Assert.Equal(0, Get("iPointsA"));
            Assert.Equal(280, Get("iBallX"));
            Assert.Equal(224, Get("iBallY"));
            Assert.Equal(3, Get("iBallSpeedX"));
        } // StartButton_ServesNewGameFromCentreAtSliderSpeed()

        [Fact]
        public void Tick_MovesBallAndBouncesOffTopAndBottomWalls()
        {
            Click("bt_Start");
            Tick();
            // One step at speed 1 from (280, 224) gives (281, 225).
            Assert.Equal(281, Get("iBallX"));
            Assert.Equal(225, Get("iBallY"));
            PutBall(280, -1, 1, -1);
            Tick();
            Assert.Equal(1, Get("iBallSpeedY"));
            // With y at 429 and a downward speed of 1, the ball is expected to meet the lower wall
            // in this step and turn upward.
            PutBall(280, 429, 1, 1);
            Tick();
            Assert.Equal(-1, Get("iBallSpeedY"));
        } // Tick_MovesBallAndBouncesOffTopAndBottomWalls()

        [Theory]
        [InlineData(541, "iPointsA")]
        [InlineData(4, "iPointsB")]
        public void Goal_ScoresAndPutsBallBackInCentre(int iX, string sScorer)
        {
            Click("bt_Start");
            // Height 224 lies in the goal mouth; x 541 is expected to score for side A and x 4 for
            // side B. The ball is then expected at 281, one step past the centre.
            PutBall(iX, 224, 1, 1);
            Tick();
            Assert.Equal(1, Get(sScorer));
            Assert.Equal(281, Get("iBallX"));
        } // Goal_ScoresAndPutsBallBackInCentre(...)

        [Theory]
        [InlineData(541, 1)]
        [InlineData(4, -1)]
        public void EndWall_BesideGoalMouthBouncesWithoutScore(int iX, int iSpeedX)
        {
            Click("bt_Start");
            // Height 100 is beside the goal mouth, so the end wall should only reverse the x
            // speed.
            PutBall(iX, 100, iSpeedX, 1);
            Tick();
            Assert.Equal(-iSpeedX, Get("iBallSpeedX"));
            Assert.Equal(0, (int)Get("iPointsA") + (int)Get("iPointsB"));
        } // EndWall_BesideGoalMouthBouncesWithoutScore(...)

        [Fact]
        public void Paddles_OfEachSideSendBallBack()
        {
            Click("bt_Start");
            // The mouse puts the black paddle at height 100, so the ball at (30, 100) moving left
            // should bounce. The ball at (519, 224) should meet an aquamarine paddle still at its
            // starting height of 224.
            Raise("pn_Draw", "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 100, 0));
            PutBall(30, 100, -1, 1);
            Tick();
            Assert.Equal(1, Get("iBallSpeedX"));
            PutBall(519, 224, 1, 1);
            Tick();
            Assert.Equal(-1, Get("iBallSpeedX"));
        } // Paddles_OfEachSideSendBallBack()

        [Theory]
        [InlineData("iPointsA")]
        [InlineData("iPointsB")]
        public void Win_AtTenOpensBoxResetsScoresAndStopsBall(string sWinner)
        {
            string sTitle = null;
            // The MessageBox runs a modal loop that still pumps messages, so this timer fires
            // while Tick is blocked and closes the newest open form that is not the game form.
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                if (box != form)
                {
                    sTitle = box.Text;
                    box.Close();
                }
            };
            Click("bt_Start");
            // Giving both sides 3 makes the reset of both scores to 0 visible, whichever side
            // reaches 10.
            Set("iPointsA", 3);
            Set("iPointsB", 3);
            Set(sWinner, 10);
            closer.Start();
            Tick();
            closer.Dispose();
            Assert.Equal("Gewonnen!", sTitle);
            Assert.Equal(0, Get("iPointsA"));
            Assert.Equal(0, Get("iPointsB"));
            Assert.False((bool)Get("bBallStatus"));
        } // Win_AtTenOpensBoxResetsScoresAndStopsBall(...)

        [Fact]
        public void Mouse_MovesBlackPaddlesOnlyWithinField()
        {
            Raise("pn_Draw", "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 100, 0));
            // Mouse x 10 still gives a paddle x of 28, while y follows the mouse. A y of 420 would
            // push the paddle out of the field, so y stays at 100.
            Assert.Equal(28, Get("iRacketX1"));
            Assert.Equal(100, Get("iRacketY1"));
            Raise("pn_Draw", "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 420, 0));
            Assert.Equal(100, Get("iRacketY1"));
        } // Mouse_MovesBlackPaddlesOnlyWithinField()

        [Fact]
        public void ShiftAndCtrl_MoveAquamarinePaddlesUpAndDown()
        {
            Raise(null, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey));
            // Shift moves the aquamarine paddle up 5 (224 to 219), and Ctrl moves it back down 5.
            Assert.Equal(219, Get("iRacketY2"));
            Raise(null, "OnKeyDown", new KeyEventArgs(Keys.ControlKey));
            Assert.Equal(224, Get("iRacketY2"));
        } // ShiftAndCtrl_MoveAquamarinePaddlesUpAndDown()

        [Fact]
        public void Slider_ChangesSpeedKeepingDirectionAndLeavesPausedBallPaused()
        {
            Click("bt_Start");
            PutBall(280, 224, -1, 1);
            ((TrackBar)Get("tb_Speed")).Value = 3;
            Raise("tb_Speed", "OnScroll", EventArgs.Empty);
            // The signs are kept: -1 becomes -3 and 1 becomes 3; once paused, the speed stays 0
            // after scrolling.
            Assert.Equal(-3, Get("iBallSpeedX"));
            Assert.Equal(3, Get("iBallSpeedY"));
            Click("bt_Pause");
            Raise("tb_Speed", "OnScroll", EventArgs.Empty);
            Assert.Equal(0, Get("iBallSpeedX"));
        } // Slider_ChangesSpeedKeepingDirectionAndLeavesPausedBallPaused()

        [Fact]
        public void PauseButton_StopsBallAndStartsItAgain()
        {
            Click("bt_Start");
            Click("bt_Pause");
            Tick();
            // A paused tick leaves x at 280; a second Pause click resumes, and the next tick
            // reaches 281.
            Assert.Equal(280, Get("iBallX"));
            Click("bt_Pause");
            Tick();
            Assert.Equal(281, Get("iBallX"));
        } // PauseButton_StopsBallAndStartsItAgain()

        [Fact]
        public void ExitButton_EndsTheProgram()
        {
            // Application.Exit ends its thread's message loops for good, so the program runs on a
            // thread of its own.
            form.Dispose();
            // Main is found as a static member and invoked here, so the message loop it starts
            // belongs to this background thread.
            Thread program = new Thread(() => typeof(Form1).GetMethod("Main", Flags | BindingFlags.Static).Invoke(null, null));
            program.IsBackground = true;
            program.Start();
            // Polls for up to 100 × 50 ms = 5 s until Main's form is open.
            for (int i = 0; i < 100 && Application.OpenForms.Count == 0; i++)
            {
                Thread.Sleep(50);
            }
            Form1 game = (Form1)Application.OpenForms[0];
            // Invoke runs the click on the program's thread, which owns the form's controls; a
            // true Join means Main returned within 5 s.
            game.Invoke(new Action(() => ((Button)Get("bt_Exit", game)).PerformClick()));
            Assert.True(program.Join(5000));
        } // ExitButton_EndsTheProgram()
    } // Form1Tests
} // namespace NextTiRacketHeight.Tests
