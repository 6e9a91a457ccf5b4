/*
 * Gives forms that derive from it a custom-drawn frame. On every paint it clips the window to a
 * polygon with small stepped corners, traces a grey outline just inside that shape, fills a
 * coloured block in the top-left corner and draws an image into it. The constructor turns on
 * buffered user painting with repaint on resize, so each resize reruns OnPaint and rebuilds the
 * clip shape for the new size. Activation forces a synchronous repaint, and a change in enabled
 * state queues one. A left-button press goes to MoveControl when isMovable is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WindowsAssitant
{
    public class DorderixBaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Height of the filled block drawn at the top-left. OnPaint reads it on every paint, so a
        /// change shows at the next repaint.
        /// </summary>
        public int m_headHeight = 80;//自定义窗体的标题栏高度
        /// <summary>
        /// Fill colour of that block, read on every paint.
        /// </summary>
        Color m_headBackColor = System.Drawing.Color.FromArgb(33,42,82);//标题栏的颜色
        bool isInitialized = false;
        private bool isMovable = true;
        public DorderixBaseForm()
        {
            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, all drawing happens
            // in OnPaint into a buffer. ResizeRedraw makes every resize repaint, which is what
            // rebuilds the Region for the new Width and Height.
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint |
                 ControlStyles.ResizeRedraw |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);//SetStyle是受保护方法
            // The working area is read once, here, so the bounds match the primary screen's
            // working area at construction time.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;//因为是无边框，所以窗口最大化会完全遮盖任务栏，这里设置最大化后的窗口区域为工作区，即除去任务栏外。
            // Docked or anchored children keep 20 pixels from the left, right and bottom edges and
            // 60 from the top.
            Padding = new Padding(20, 60, 20, 20);//规定内容区域
            StartPosition = FormStartPosition.CenterScreen;//设置窗口的位置
        }

        /// 重写该方法
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //下面处理窗口边缘
            //生成窗口的遮罩，用以去除圆角
            System.Collections.Generic.List<Point> points = new System.Collections.Generic.List<Point>();
            // The whole form's outer size, read once so the clip polygon and the outline are built
            // from the same numbers.
            int windowWidth = this.Width;
            int windowHeight = this.Height;
            //自定义裁剪边角大小
            points.Add(new Point(0, 5));
            // With the (0,5) start, these points climb a staircase that trims about five pixels
            // off the top-left corner, ending at (5,0). The other three corners mirror it.
            points.Add(new Point(1, 5));
            points.Add(new Point(1, 3));
            points.Add(new Point(2, 3));
            points.Add(new Point(2, 2));
            points.Add(new Point(3, 2));
            points.Add(new Point(3, 1));
            points.Add(new Point(5, 1));
            points.Add(new Point(5, 0));
            // The clip polygon's right and bottom points use the full Width and Height. For a
            // 400x300 form the right edge runs along x=400 from y=5 to y=295, just past the last
            // pixel column, 399, so that column stays visible.
            points.Add(new Point(windowWidth - 5, 0));
            points.Add(new Point(windowWidth - 5, 1));
            points.Add(new Point(windowWidth - 3, 1));
            points.Add(new Point(windowWidth - 3, 2));
            points.Add(new Point(windowWidth - 2, 2));
            points.Add(new Point(windowWidth - 2, 3));
            points.Add(new Point(windowWidth - 1, 3));
            points.Add(new Point(windowWidth - 1, 5));
            points.Add(new Point(windowWidth, 5));
            points.Add(new Point(windowWidth, windowHeight - 5));
            points.Add(new Point(windowWidth - 1, windowHeight - 5));
            points.Add(new Point(windowWidth - 1, windowHeight - 3));
            points.Add(new Point(windowWidth - 2, windowHeight - 3));
            points.Add(new Point(windowWidth - 2, windowHeight - 2));
            points.Add(new Point(windowWidth - 3, windowHeight - 2));
            points.Add(new Point(windowWidth - 3, windowHeight - 1));
            points.Add(new Point(windowWidth - 5, windowHeight - 1));
            points.Add(new Point(windowWidth - 5, windowHeight));
            points.Add(new Point(5, windowHeight));
            points.Add(new Point(5, windowHeight - 1));
            points.Add(new Point(3, windowHeight - 1));
            points.Add(new Point(3, windowHeight - 2));
            points.Add(new Point(2, windowHeight - 2));
            points.Add(new Point(2, windowHeight - 3));
            points.Add(new Point(1, windowHeight - 3));
            points.Add(new Point(1, windowHeight - 5));
            points.Add(new Point(0, windowHeight - 5));
            Point[] p = points.ToArray();
            using (System.Drawing.Drawing2D.GraphicsPath roundPath = new System.Drawing.Drawing2D.GraphicsPath())
            {
                roundPath.AddPolygon(p);//生成遮罩多边形
                // Pixels outside the polygon are neither shown nor hit-tested. The Region is
                // rebuilt from the current size on each paint.
                this.Region = new Region(roundPath);//通过遮罩来裁剪当前窗体显示的部分
            }
            points.Clear();
            //绘制一圈棱角的边线
            points.Add(new Point(0, 5));
            points.Add(new Point(1, 5));
            points.Add(new Point(1, 3));
            points.Add(new Point(2, 3));
            points.Add(new Point(2, 2));
            points.Add(new Point(3, 2));
            points.Add(new Point(3, 1));
            points.Add(new Point(5, 1));
            points.Add(new Point(5, 0));
            // The outline sits one pixel further in on the right and bottom than the clip polygon.
            // For a width of 400 its right edge is drawn at x=399, so the one-pixel stroke lands
            // inside the Region instead of being clipped away.
            points.Add(new Point(windowWidth - 6, 0));
            points.Add(new Point(windowWidth - 6, 1));
            points.Add(new Point(windowWidth - 5, 1));
            points.Add(new Point(windowWidth - 4, 2));
            points.Add(new Point(windowWidth - 3, 2));
            points.Add(new Point(windowWidth - 3, 3));
            points.Add(new Point(windowWidth - 2, 3));
            points.Add(new Point(windowWidth - 2, 5));
            points.Add(new Point(windowWidth - 1, 5));
            points.Add(new Point(windowWidth - 1, windowHeight - 6));
            points.Add(new Point(windowWidth - 2, windowHeight - 6));
            points.Add(new Point(windowWidth - 2, windowHeight - 4));
            points.Add(new Point(windowWidth - 3, windowHeight - 4));
            points.Add(new Point(windowWidth - 3, windowHeight - 3));
            points.Add(new Point(windowWidth - 4, windowHeight - 3));
            points.Add(new Point(windowWidth - 4, windowHeight - 2));
            points.Add(new Point(windowWidth - 6, windowHeight - 2));
            points.Add(new Point(windowWidth - 6, windowHeight - 1));
            points.Add(new Point(5, windowHeight - 1));
            points.Add(new Point(5, windowHeight - 2));
            points.Add(new Point(3, windowHeight - 2));
            points.Add(new Point(3, windowHeight - 3));
            points.Add(new Point(2, windowHeight - 3));
            points.Add(new Point(2, windowHeight - 4));
            points.Add(new Point(1, windowHeight - 4));
            points.Add(new Point(1, windowHeight - 6));
            points.Add(new Point(0, windowHeight - 6));
            p = points.ToArray();
            using (System.Drawing.Drawing2D.GraphicsPath roundPath2 = new System.Drawing.Drawing2D.GraphicsPath())//定义绘图形状
            using (Pen pen = new Pen(Color.FromArgb(151,151,151)))
            {
                roundPath2.AddPolygon(p);//添加polygon 位置信息
                // Drawn after base.OnPaint, so the outline lies over the background the base class
                // painted.
                e.Graphics.DrawPath(pen, roundPath2);//绘制出圆角边线
            }
            //下面处理窗口头部
            Rectangle headRect = new System.Drawing.Rectangle(0, 0, 200, this.m_headHeight);
            // The block spans 200 by m_headHeight from the origin. With the default of 80 it
            // covers a 200x80 area, over the outline's top-left corner.
            using (SolidBrush brush = new SolidBrush(m_headBackColor))
            {
                e.Graphics.FillRectangle(brush, headRect);//填充矩形框
            }
            // The image is scaled to fill this 130x33 area at (39,24), inside the 200x80 block,
            // whatever its own size.
            Rectangle strRect = new Rectangle(39, 24, 130, 33);
            using (Image headImage = WindowsAssitant.Properties.Resources.admin)
            {
                e.Graphics.DrawImage(headImage, strRect);
            }
        }
        protected override void OnActivated(EventArgs e)
        {
            try
            {
                // Refresh invalidates and paints at once, so the frame is redrawn every time the
                // form is activated, not only the first time.
                base.OnActivated(e);//已完成加载，触发激活事件时，开始自定义绘制
                if (!isInitialized)
                {
                    isInitialized = true;//已绘制完成，将绘制控制字段设为true，防止重复绘制
                }
                // In the designer the method returns before the forced repaint.
                if (this.DesignMode) return;//处于设计状态时，不执行绘制

                this.Refresh();//更新窗体，触发OnPaint(PaintEventArgs)事件
            }
            catch (Exception ex)
            {
                // Any exception from activation or the repaint is logged here and not passed on.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "OnActivated函数异常" + ex.ToString());
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only a left-button press goes on to MoveControl, and only while isMovable is true,
            // which it is from the start.
            if (e.Button == MouseButtons.Left)
            {
                if (this.isMovable)
                {
                    this.MoveControl();
                }
            }
        }

        //移动控件
        private void MoveControl()
        {
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Invalidate queues a repaint without painting straight away, so the frame is redrawn
            // through OnPaint after the enabled state changes.
            this.Invalidate();
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Applies the resource entries keyed "button1" and "$this" from this form's resource set,
        /// adds button1 and sets the border style to None. SuspendLayout and ResumeLayout(false)
        /// group these changes without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorderixBaseForm));
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // DorderixBaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DorderixBaseForm";
            this.ResumeLayout(false);
        }


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        #endregion
    }
}
