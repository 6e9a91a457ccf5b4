using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsAssitant
{
    /// <summary>
    /// 主窗口，不显示给用户，只负责在界面线程上创建和管理播放器窗体
    /// </summary>
    public class Form1 : Form
    {
        //当前打开的播放器窗体，关闭时播放器置空
        public static TransForm ts;

        public Form1()
        {
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(-32000, -32000);
            this.Size = new Size(1, 1);
            this.Opacity = 0;
            this.Text = "WindowsAssitant";
        }

        /// <summary>
        /// 收到播放列表后打开播放器（websocket线程调用）
        /// </summary>
        /// <param name="maplist">播放列表</param>
        /// <param name="curplayitem">当前播放项</param>
        public void xxx(List<playItem> maplist, playItem curplayitem)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (ts == null || ts.IsDisposed)
                {
                    TransForm.Formtt = new VideoForm();
                    ts = new TransForm();
                }
                ts.m_medialist = maplist;
                ts.m_playitem = curplayitem;
                ts.enMsg = DataInfoManager.getEnvObj();
                ts.showForm();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "打开播放器" + curplayitem.fullpath);
            }));
        }

        /// <summary>
        /// 切换语言（websocket线程调用）
        /// </summary>
        /// <param name="lan">zh/en/zh-TW</param>
        public void setLan(string lan)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                LanguageResx.SwitchLanguage(lan);
                if (ts != null && !ts.IsDisposed)
                {
                    ts.ChangeLanguage(lan);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换语言" + lan);
            }));
        }
    }
}
