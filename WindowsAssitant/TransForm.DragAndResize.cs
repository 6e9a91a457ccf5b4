/*
 * Lets the borderless player form be resized by dragging the edges of its top and bottom panels,
 * hides those panels a few seconds after the pointer leaves, and toggles full screen. Mouse-move
 * handlers on panel2 and panel4 pick a resize direction from a 5-pixel border band and set the
 * cursor. Mouse-down on panel4 arms isMouseDown, and while the left button is held ResizeWindow
 * applies the drag with a minimum size of 814 by 632 and re-centres the overlay controls.
 * Mouse-leave starts a background thread that waits three seconds and marshals titleUnshowUI onto
 * the UI thread. That method hides the panels only if isintltle is still false, so any move back
 * over a panel in the meantime cancels the hide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsAssitant.Properties;
using DSkin;
using DSkin.Controls;
using DSkin.Forms;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        /// <summary>
        /// Leaving panel2 only counts when the screen pointer is really outside the panel's screen
        /// rectangle, because MouseLeave also fires when the pointer moves onto a child control
        /// inside the panel. Nothing is hidden while TrackPanel is shown.
        /// </summary>
        private void panel2_MouseLeave(object sender, EventArgs e)
        {
            Point mouse = Cursor.Position;
            Point location = this.PointToScreen(panel2.Location);

            Rectangle rectangle = new Rectangle(location.X, location.Y, panel2.Width, panel2.Height);          

            if (!rectangle.Contains(mouse) && !TrackPanel.Visible)
            {
                // Clearing the flag before starting the timer thread lets any later MouseMove or
                // MouseEnter set it back to true and cancel the pending hide.
                isintltle = false;
                // Each leave starts a new thread and earlier pending ones still run, but all of
                // them check the same flag when they fire.
                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }
        /// <summary>
        /// Runs on the background thread: it waits three seconds, then hands titleUnshowUI to the
        /// UI thread with Invoke, since the panels may only be touched from the thread that created
        /// them. Any exception, for example from invoking on a form that is already closed, is
        /// swallowed, so the thread just ends.
        /// </summary>
        public void threaddispoint()
        {
            try
            {
                System.Threading.Thread.Sleep(3000);
                titleUI = new InitMainUI(titleUnshowUI);
                this.Invoke(titleUI);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on the UI thread via Invoke. The mutex keeps hide passes from overlapping, and the
        /// isintltle check is the cancel point: if the pointer returned to a panel during the wait,
        /// nothing happens. It acts only while panel2 or panel4 is visible, so timers that fire
        /// after the first hide do nothing.
        /// </summary>
        public void titleUnshowUI()
        {
            m_Mutexddispear.WaitOne();
            if (!isintltle)
            {
                if (panel2.Visible || panel4.Visible)
                {
                    panel2.Visible = false;
                    panel4.Visible = false;
                    panel5.Visible = false;
                    label1.Visible = false;

                    // After the bars are hidden, the centred overlay buttons and their captions
                    // are placed again from the current form size, using the same formula as
                    // ControlCenter.
                    setOffLineTrcPanVis(true);
                    dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                    label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

                    dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);

                    dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                    label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);

                    // In full screen the system cursor is hidden as well. ShowCursor lowers the
                    // display counter on each false call and returns the new count, and the loop
                    // keeps calling until the count is negative, which is when the cursor
                    // disappears.
                    if (WindowState == FormWindowState.Maximized)
                    {
                        while (ShowCursor(false) >= 0)
                        {
                            ShowCursor(false);
                        }
                    }
                }
            }
            m_Mutexddispear.ReleaseMutex();
        }

        /// <summary>
        /// Picks a resize direction only while no drag is in progress, so the direction stays fixed
        /// once the button is down, even if the pointer leaves the edge band. Zones are checked in
        /// order: bottom-right corner, right edge, left edge, then top edge. For example, with
        /// panel2 800 wide, X = 797 is at least 795 and picks the right edge. panel2 never selects
        /// Vertical; that direction comes only from panel4.
        /// </summary>
        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
            {
                isintltle = true;


                if (e.Location.X >= panel2.Width - 5 && e.Location.Y > panel2.Height - 5)
                {
                    this.Cursor = Cursors.SizeNWSE;
                    direction = MouseDirection.Declining;
                }

                else if (e.Location.X >= panel2.Width - 5)
                {
                    this.Cursor = Cursors.SizeWE;
                    direction = MouseDirection.Herizontal;
                }

                else if (e.Location.X <= 5)
                {
                    this.Cursor = Cursors.SizeWE;
                    direction = MouseDirection.Left;
                }

                else if (e.Location.Y <= 5)
                {
                    this.Cursor = Cursors.SizeNS;
                    direction = MouseDirection.Top;
                }

                else
                    this.Cursor = Cursors.Arrow;
            }

            // Moving with the left button held applies the drag; ResizeWindow itself does nothing
            // unless panel4's MouseDown armed isMouseDown.
            if (e.Button == MouseButtons.Left)
            {
                ResizeWindow();
            }
        }
        /// <summary>
        /// Sets the form size from the screen pointer for the direction chosen by the move
        /// handlers, clamping it to 814 wide and 632 high. Right, bottom and corner drags measure
        /// from the fixed Left or Top: pointer X 1000 with Left 300 gives 700, which is below 814,
        /// so Width becomes 814.
        /// </summary>
        private void ResizeWindow()
        {
            isintltle = true;
            if (!isMouseDown)
                return;

            if (direction == MouseDirection.Declining)
            {
                this.Cursor = Cursors.SizeNWSE;

                if (Control.MousePosition.X - this.Left < 814)
                {
                    this.Width = 814;
                }
                else
                {
                    this.Width = Control.MousePosition.X - this.Left;
                }

                if (Control.MousePosition.Y - this.Top < 632)
                {
                    this.Height = 632;
                }
                else
                {
                    this.Height = Control.MousePosition.Y - this.Top;
                }
            }

            else if (direction == MouseDirection.Herizontal)
            {
                this.Cursor = Cursors.SizeWE;

                if (Control.MousePosition.X - this.Left < 814)
                {
                    this.Width = 814;
                }
                else
                {
                    this.Width = Control.MousePosition.X - this.Left;
                }

            }

            else if (direction == MouseDirection.Left)
            {
                this.Cursor = Cursors.SizeWE;

                // Left-edge drags keep the right edge fixed at panel2RightValue: with that at 1200
                // and the pointer at 300, Width becomes 900 and the form moves to X 300. If the
                // result would be under 814, Width is set to 814 and the method returns at once.
                // That leaves Location unchanged and skips the oldPlayRec update and re-centring
                // below.
                if (panel2RightValue - Control.MousePosition.X < 814)
                {
                    this.Width = 814;
                    return;
                }

                this.Width = panel2RightValue - Control.MousePosition.X;
                this.Location = new Point(Control.MousePosition.X, this.Top);
            }

            else if (direction == MouseDirection.Vertical)
            {
                this.Cursor = Cursors.SizeNS;

                if (Control.MousePosition.Y - this.Top < 632)
                {
                    this.Height = 632;
                }
                else
                {
                    this.Height = Control.MousePosition.Y - this.Top;
                }
            }

            else if (direction == MouseDirection.Top)
            {
                this.Cursor = Cursors.SizeNS;

                // Top-edge drags work the same way, with panel2TopVaule as the fixed bottom and
                // the same early return when the height would be under 632.
                if (panel2TopVaule - Control.MousePosition.Y < 632)
                {
                    this.Height = 632;
                    return;
                }

                this.Height = panel2TopVaule - Control.MousePosition.Y;
                this.Location = new Point(this.Left, Control.MousePosition.Y);
            }


            else
            {
                this.Cursor = Cursors.Arrow;
            }

            // Only a resize that reaches this point records the new bounds in oldPlayRec and
            // re-centres the overlay controls.
            oldPlayRec = new Rectangle(Location.X, Location.Y, Width, Height);

            ControlCenter();
            this.Refresh();
        }
        /// <summary>
        /// Centres the overlay buttons and labels on the form. X is half the form width minus half
        /// the control width, so an 814-wide form and a 60-wide button give 407 - 30 = 377.
        /// Captions go below their buttons: label2 sits 15 pixels under button 4, and label4 sits 5
        /// pixels under label3.
        /// </summary>
        public void ControlCenter()
        {
            dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
            label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

            dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);

            dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
            label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);

            label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
            label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
        }

        /// <summary>
        /// Ends any drag: clearing isMouseDown stops ResizeWindow, and MouseDirection.None lets the
        /// next move pick a fresh zone.
        /// </summary>
        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;

           
            isintltle = true;
            this.Cursor = Cursors.Arrow;
            direction = MouseDirection.None;

        }

        /// <summary>
        /// Keeps videoForm covering this form exactly, then lets fullScreenaction react to the new
        /// size. Nothing happens until videoForm exists.
        /// </summary>
        private void TransForm_SizeChanged(object sender, EventArgs e)
        {
            if (videoForm != null)
            {
                videoForm.Location = this.Location;
                videoForm.Size = this.Size;

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tttttttttttzzzz开始设置是否全屏");
                fullScreenaction();
                videoForm.Refresh();
                this.Refresh();
            }
        }

        /// <summary>
        /// Pressing inside the 5-pixel left, bottom or right band arms a drag. A press anywhere
        /// else stores the current right edge in panel2RightValue, the fixed edge that a later
        /// left-edge drag measures from.
        /// </summary>
        private void panel4_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
            fronttrans();
            if (e.Location.X <= 5 || e.Location.Y >= panel4.Height - 5 || e.Location.X >= panel4.Width - 5)
            {
                isMouseDown = true;
            }

            else
                panel2RightValue = this.Right;
        }


        private void panel4_MouseEnter(object sender, EventArgs e)
        {
            showtitle(e);
            panel5.Visible = false;
            isintltle = true;
        }

        /// <summary>
        /// Uses the same leave test as panel2 and writes the pointer position, the panel's screen
        /// rectangle and the containment result to the runtime log.
        /// </summary>
        private void panel4_MouseLeave(object sender, EventArgs e)
        {
            Point mouse = Cursor.Position;
            Point location = this.PointToScreen(panel4.Location);

            Rectangle rectangle = new Rectangle(location.X, location.Y, panel4.Width, panel4.Height);

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "从panel4离开" + mouse.X.ToString() + " " + mouse.Y.ToString() + ":" +
                rectangle.Width.ToString() + rectangle.Height.ToString() + " " + rectangle.X.ToString() + " " + rectangle.Y.ToString() + " " + rectangle.Contains(mouse).ToString());

            if (!rectangle.Contains(mouse) && !TrackPanel.Visible)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "从panel4离开触发消失");

                isintltle = false;

                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        /// <summary>
        /// Works like panel2's handler but for the bottom bar, checking the bottom-right corner,
        /// right, left and bottom edges, with the bottom edge giving Vertical. Here isMouseDown is
        /// tested in each condition, so during a drag every move falls to the else branch. That
        /// shows the arrow cursor until ResizeWindow sets the drag cursor again.
        /// </summary>
        private void panel4_MouseMove(object sender, MouseEventArgs e)
        {
            isintltle = true;
            if (e.Location.X >= panel4.Width - 5 && e.Location.Y > panel4.Height - 5 && !isMouseDown)
            {
                this.Cursor = Cursors.SizeNWSE;
                direction = MouseDirection.Declining;
            }

            else if (e.Location.X >= panel4.Width - 5 && !isMouseDown)
            {
                this.Cursor = Cursors.SizeWE;
                direction = MouseDirection.Herizontal;
            }

            else if (e.Location.X <= 5 && !isMouseDown)
            {
                this.Cursor = Cursors.SizeWE;
                direction = MouseDirection.Left;
            }

            else if (e.Location.Y >= panel4.Height - 5 && !isMouseDown)
            {
                this.Cursor = Cursors.SizeNS;
                direction = MouseDirection.Vertical;
            }

            else
                this.Cursor = Cursors.Arrow;

            if (e.Button == MouseButtons.Left)
            {
                ResizeWindow();
            }
        }

        private void panel4_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            this.Cursor = Cursors.Arrow;
            direction = MouseDirection.None;

        }

        /// <summary>
        /// Marks the toggle as coming from the button, so fullScreen logs the button exit marker
        /// rather than the Esc one; focus is moved to other controls before and after the call.
        /// </summary>
        private void allhikPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
            isButtonAllScreen = true;
            beginhikPlayerBtn.Focus();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "xxxxxxzzzzmmmmm开始设置全屏");
            fullScreen();
            nanelb.Focus();
        }
        /// <summary>
        /// Toggles between maximized and the saved normal bounds, choosing by WindowState. Entering
        /// full screen saves width, height and location in lastweightF, lastheightF and
        /// lastlocationF, which the restore branch reads back, so restoring relies on an earlier
        /// entry having filled them. The button images and tooltip swap to the exit or enter
        /// version on each toggle.
        /// </summary>
        public void fullScreen()
        {
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;
            if (WindowState != FormWindowState.Maximized)
            {
                lastweightF = this.Width;
                lastheightF = this.Height;
                lastlocationF = Location;
                this.WindowState = FormWindowState.Maximized;
                allhikPlayerButton.NormalImage = Resources.图标_视频_退出全屏; ;
                allhikPlayerButton.HoverImage = Resources.图标_视频_退出全屏_hov;
                allhikPlayerButton.PressedImage = Resources.图标_视频_退出全屏_hov;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("disFullScree"));
                Setpanel2NameShow(true);
                panel2.Visible = true;
                // Top and Left are forced to 0 after maximizing, and the resulting bounds are
                // saved in oldPlayRecF.
                this.Top = 0;
                this.Left = 0;


                oldPlayRecF = new Rectangle(Location.X, Location.Y, Width, Height);

                label1.Location = new Point(this.Width / 2 - label1.Width / 2, 18);

                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);

                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);

                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);

                // The title label shows only in full screen, displaying the current item's name
                // after it passes through FormatFileName.
                label1.Text = FormatFileName(m_playitem.name);
                label1.Visible = true;
                // Button 4 and its caption were hidden at the start of the method and are shown
                // again only when isCantPlay or isLastMovie is true.
                if (isCantPlay || isLastMovie)
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏");

                // Writes a tracking marker line to standard output for entering full screen.
                System.Console.WriteLine("burnpoint/_PlayMedia_AllScreen/1");
            }
            else
            {
                allhikPlayerButton.NormalImage = Resources.图标_视频_全屏;
                allhikPlayerButton.HoverImage = Resources.图标_视频_全屏_hov;
                allhikPlayerButton.PressedImage = Resources.图标_视频_全屏_hov;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));

                this.WindowState = FormWindowState.Normal;
                label1.Visible = false;
                this.Width = lastweightF;
                this.Height = lastheightF;
                Location = lastlocationF;
                Setpanel2NameShow(false);
                panel2.Visible = true;


                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);

                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);

                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                if (isCantPlay || isLastMovie)
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏No");



                // The exit marker depends on isButtonAllScreen, which the full-screen button's
                // click handler sets before calling this method.
                if (isButtonAllScreen)
                {
                    System.Console.WriteLine("burnpoint/_PlayMedia_ExitAllScreen/1");
                }
                else
                {
                    System.Console.WriteLine("burnpoint/_PlayMedia_Esc_ExitAllScreen/1");
                }
            }
        }
    }
}
