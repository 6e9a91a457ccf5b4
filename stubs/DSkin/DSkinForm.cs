// Stand-in for the DSkin WinForms skin library: the skinned form, built on System.Windows.Forms.Form.
// The caption, halo and system-button settings are kept as plain properties; the player window hides its
// border and system buttons and draws its own controls, so nothing here draws a caption.
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.Forms
{
    public class DSkinForm : Form
    {
        public DSkinForm()
        {
            // The player window uses an almost transparent BackColor; Form refuses one without this style.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            CloseBox = new SystemButtonStyle();
            MaxBox = new SystemButtonStyle();
            MinBox = new SystemButtonStyle();
            NormalBox = new SystemButtonStyle();
            DuiBackgroundRender = new BackgroundRender();
        }

        public Color CaptionColor { get; set; }

        public Font CaptionFont { get; set; }

        public int CaptionHeight { get; set; }

        public Point CaptionOffset { get; set; }

        public TextShowModes CaptionShowMode { get; set; }

        public bool DrawIcon { get; set; }

        public bool EnableAnimation { get; set; }

        public bool EnabledDWM { get; set; }

        public Color HaloColor { get; set; }

        public int HaloSize { get; set; }

        public bool ShowSystemButtons { get; set; }

        public int SystemButtonsGap { get; set; }

        public Point SystemButtonsOffset { get; set; }

        /// <summary>The close system button.</summary>
        public SystemButtonStyle CloseBox { get; private set; }

        /// <summary>The maximise system button.</summary>
        public SystemButtonStyle MaxBox { get; private set; }

        /// <summary>The minimise system button.</summary>
        public SystemButtonStyle MinBox { get; private set; }

        /// <summary>The restore system button.</summary>
        public SystemButtonStyle NormalBox { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // The skinned form has no system caption: a double click on it maximises or restores, as on a caption.
            if (e.Button == MouseButtons.Left)
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Without a layered window nothing shows through a translucent BackColor: start from black, so a
            // repaint (also the one a transparent child asks of its parents) covers what was drawn before.
            if (BackColor.A < 255)
            {
                e.Graphics.Clear(Color.Black);
            }
            base.OnPaintBackground(e);
        }
    }

    /// <summary>The look of one system button (close, maximise, minimise, restore).</summary>
    public class SystemButtonStyle
    {
        public Color HoverBackColor { get; set; }

        public Color PressBackColor { get; set; }

        public Size ImageSize { get; set; }
    }

    /// <summary>Arguments of a click on a system button.</summary>
    public class SystemButtonMouseClickEventArgs : MouseEventArgs
    {
        public SystemButtonMouseClickEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }
}
