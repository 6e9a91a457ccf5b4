using System;
using DSkin.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WindowsAssitant
{
    public class myTabcontrol: DSkinTabControl
    {
        private System.ComponentModel.IContainer components = null;
        public myTabcontrol()
        {
            this.InitializeComponent();
            // 设置自定义绘制
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            // 禁用双缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);

            this.SelectedIndexChanged += CustomDSkinTabControl_SelectedIndexChanged;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // 什么都不做，阻止在背景绘制
        }
        protected void CustomDSkinTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制触发 ");
            Invalidate(); // 强制重绘
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制1111 ");
            base.OnPaint(pe);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制1111  TabPages.Count=" + TabPages.Count.ToString());
            if (TabPages.Count > 1)
            {

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制   SelectedIndex =" + SelectedIndex.ToString());
                int selectedTab = (SelectedIndex < 0) ? 0 : SelectedIndex;
                RectangleF selectedTabRect = GetTabRect(selectedTab);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制 x =" + selectedTabRect.X.ToString() + "    y= " + selectedTabRect.Y.ToString() + "   width=" + selectedTabRect.Width.ToString() + " Height =" + selectedTabRect.Height.ToString());
                float bottomLineY = selectedTabRect.Bottom - 10;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制  bottomLineY=" + bottomLineY.ToString());
                // 绘制下划线
                float lineWidth = 10f;
                float bottomLineX = (selectedTabRect.Left + ItemSize.Width - lineWidth) / 2f;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mytabcontrol开始绘制bottomLineX =" + bottomLineX.ToString());
                using (Pen bottomLinePen = new Pen(Color.Red, 3)) // 红色画笔
                {
                    pe.Graphics.DrawLine(bottomLinePen, bottomLineX, bottomLineY, bottomLineX + lineWidth, bottomLineY);
                }
            }
        }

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
            this.components = new System.ComponentModel.Container();
        }
    }
}
