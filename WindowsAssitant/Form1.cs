using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace WindowsAssitant
{
    /// <summary>
    /// 主窗口，不显示给用户，负责在界面线程上创建和管理播放器窗体、读写系统剪切板，并监听拖拽出的文件
    /// </summary>
    public class Form1 : Form
    {
        //当前打开的播放器窗体，关闭时播放器置空
        public static TransForm transForm;
        //监听用户目录下拖拽出的文件或文件夹
        FileSystemWatcher dragWatcher;

        public Form1()
        {
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(-32000, -32000);
            this.Size = new Size(1, 1);
            this.Opacity = 0;
            this.Text = "WindowsAssitant";
            DataInfoManager.queryclip += Form1_queryclip;
            dragWatcher = new FileSystemWatcher(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            dragWatcher.IncludeSubdirectories = true;
            dragWatcher.Created += dragWatcher_Created;
            dragWatcher.Renamed += dragWatcher_Created;
            dragWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// 出现与拖拽名称相同的文件或文件夹时，记录它所在的目录（监听线程调用）
        /// </summary>
        void dragWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (Path.GetFileName(e.FullPath) == DataInfoManager.notifyFileName)
            {
                DataInfoManager.setnotifyFilePath(Path.GetDirectoryName(e.FullPath));
            }
        }

        /// <summary>
        /// 查询或清空系统剪切板（websocket线程调用，在界面线程上同步执行）
        /// </summary>
        void Form1_queryclip(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (DataInfoManager.m_isclearclipboard)
                {
                    Clipboard.Clear();
                    DataInfoManager.m_clipboard = null;
                    DataInfoManager.m_isclearclipboard = false;
                }
                else
                {
                    DataInfoManager.m_clipboard = Clipboard.ContainsFileDropList() ? JsonConvert.SerializeObject(Clipboard.GetFileDropList()) : null;
                }
            }));
        }

        /// <summary>
        /// 收到播放列表后打开播放器（websocket线程调用）
        /// </summary>
        /// <param name="playlist">播放列表</param>
        /// <param name="curplayitem">当前播放项</param>
        public void openPlayer(List<playItem> playlist, playItem curplayitem)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (transForm == null || transForm.IsDisposed)
                {
                    if (TransForm.videoForm == null || TransForm.videoForm.IsDisposed)
                    {
                        TransForm.videoForm = new VideoForm();
                    }
                    transForm = new TransForm();
                }
                transForm.m_medialist = playlist;
                transForm.m_playitem = curplayitem;
                transForm.enMsg = DataInfoManager.getEnvObj();
                //视频从上次保存的进度（毫秒）开始播放
                transForm.oldPlayTime = curplayitem.type == "video" ? Database.GetVideoTime(transForm.enMsg.user, curplayitem.fullpath, transForm.enMsg.sn) : 0;
                transForm.showForm();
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
                if (transForm != null && !transForm.IsDisposed)
                {
                    transForm.ChangeLanguage(lan);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换语言" + lan);
            }));
        }
    }
}
