using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using WindowsAssitant;
using System.Resources;
using DSkin.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.Drawing;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        public  void addInSubTitleItem(int currentType, List<DevInSubtitle> subtitle)
        {
            try
            {
                 ArrayList sublist = new ArrayList();
                if (currentType == 1)   //本地
                {
                    if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                    {
                        sublist = getDevInSubtitle(subtitle);
                    }
                    else
                    {
                        sublist = getInSubtitle(backdata);
                    }
                }
                else if (currentType == 2 || currentType == 3)         //局域网共享
                {
                    if (DataInfoManager.getEnvObj().isonlinetrancode)
                    {
                        sublist =  getDevInSubtitle(subtitle);
                    }
                    else
                    {
                        sublist = getInSubtitle(backdata);
                    }
                }
                else
                {
                    sublist = getInSubtitle(backdata);
                }
                insubLB.Items.Clear();
                setinSubLBScrollUI();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕数量" + sublist.Count.ToString());
                DataInfoManager.insubtitleCount = sublist.Count;
                if (sublist.Count > 0)
                {
                    for (int i = 0; i < sublist.Count; i++)
                    {
                        var itemfont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                        var formatStr = ToolManager.FormatShortStr(sublist[i].ToString(), itemfont);
                        var myTextsize = TextRenderer.MeasureText(sublist[i].ToString(),itemfont);
                        Size itemSize = new Size(204, 36);
                        Point itempt = new Point(0, 6);
                        bool istwolineEllipsis = false;
                        if (myTextsize.Width > 180)
                        {
                            itemSize = new Size(180, 56);
                            itempt = new Point(0, 14);
                            istwolineEllipsis = true;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩短的值" + formatStr);
                        myDuilabel lb = new myDuilabel
                        {
                            Text = formatStr,
                            Size = itemSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new System.Windows.Forms.Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = itemfont,
                            TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new System.Windows.Forms.Padding(0, 0, 0, 4),
                            AutoEllipsis = istwolineEllipsis,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent,
                        };
                        if (formatStr != sublist[i].ToString())
                        {
                            lb.ToolTip = sublist[i].ToString();
                        }
                        lb.MouseEnter += (s, e) =>
                        {
                            lb.rectColor = Color.FromArgb(25, Color.White);
                            if (DataInfoManager.m_insubselectID >= 0 && lb.Text == insubLB.Items[DataInfoManager.m_insubselectID].Text)
                            {
                                lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                lb.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        lb.MouseLeave += (s, e) =>
                        {
                            for (int k = 0; k < insubLB.Items.Count; k++)
                            {
                                if (k != DataInfoManager.m_insubselectID)
                                {
                                    insubLB.Items[k].ForeColor = Color.White;
                                    ((myDuilabel)insubLB.Items[k]).rectColor = Color.Transparent;
                                    ((myDuilabel)insubLB.Items[k]).borderColor = Color.Transparent;
                                }
                                else
                                {
                                    insubLB.Items[k].ForeColor = tracklbcolor;
                                    ((myDuilabel)insubLB.Items[k]).rectColor = Color.FromArgb(75, Color.Black);
                                    ((myDuilabel)insubLB.Items[k]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        lb.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕项集合个数" + insubLB.Items.Count.ToString());
                            for (int k = 0; k < insubLB.Items.Count; k++)
                            {
                                insubLB.Items[k].ForeColor = Color.White;
                                ((myDuilabel)insubLB.Items[k]).rectColor = Color.Transparent;
                                ((myDuilabel)insubLB.Items[k]).borderColor = Color.Transparent;
                            }
                            lb.ForeColor = tracklbcolor;
                            lb.rectColor = Color.FromArgb(75, Color.Black);
                            lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            clearSubSelect(1);
                            int sid = 0;
                            for (int k = 0; k < insubLB.Items.Count; k++)
                            {
                                if (lb.Text == insubLB.Items[k].Text)
                                {
                                    sid = k;
                                    DataInfoManager.m_insubselectID = k;
                                    break;
                                }
                            }
                            if (currentType == 1)
                            {
                                if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                                {
                                    changeDevInSubtite(lb.Text, sid,subtitle);
                                }
                                else
                                {
                                    changeInSubtite(lb.Text, sid);
                                }
                            }
                            else if (currentType == 2 || currentType == 3)
                            {
                                if (DataInfoManager.getEnvObj().isonlinetrancode)
                                {
                                    changeDevInSubtite(lb.Text, sid, subtitle);
                                }
                                else
                                {
                                    changeInSubtite(lb.Text, sid);
                                }
                            }
                            else
                            {
                                changeInSubtite(lb.Text, sid);
                            }
                        };
                        insubLB.Items.Add(lb);
                    }
                    initInSubLbUI(subtitle);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕列表为空");
                }       
            }
            catch (Exception erroe)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addInSubTitleItem函数报错" + erroe.ToString());
            }
        }

        /// <summary>
        /// 初始化外挂字幕选中状态
        /// </summary>
       public void initOutSubLbUI()
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "外挂字幕当前选择id" + DataInfoManager.m_outsubselectID.ToString());
                if (DataInfoManager.subtitleType == 0 || string.IsNullOrEmpty(DataInfoManager.m_outsubpath))
                {
                    for (int i = 0; i < outsublb.Items.Count; i++)
                    {
                        outsublb.Items[i].ForeColor = Color.White;
                        ((myDuilabel)outsublb.Items[i]).rectColor = Color.Transparent;
                        ((myDuilabel)outsublb.Items[i]).borderColor = Color.Transparent;
                    }
                }
                else
                {
                    for (int i = 0; i < outsublb.Items.Count; i++)
                    {
                        if (i == DataInfoManager.m_outsubselectID)
                        {
                            if (DataInfoManager.m_outsubpath == DataInfoManager.getEnvObj().outsubtitle[i].path)
                            {
                                outsublb.Items[i].ForeColor = tracklbcolor;
                                ((myDuilabel)outsublb.Items[i]).rectColor = Color.FromArgb(76, Color.Black);
                                ((myDuilabel)outsublb.Items[i]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initOutSubLbUI函数异常" + e.ToString());
            }
        }
        public void addOutSubTitleItem( )
        {
            try
            {
                outsublb.Items.Clear();
                setoutSubLBScrollUI();
                 ArrayList sublist = getOutSubtitle();
                if (sublist.Count > 0)
                {
                    for (int i = 0; i < sublist.Count; i++)
                    {
                        var itemfont= new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                        var formatStr = ToolManager.FormatShortStr(sublist[i].ToString(), itemfont);
 
                        var myTextsize = TextRenderer.MeasureText(sublist[i].ToString(), itemfont);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨值" + sublist[i].ToString() + "值的size" + myTextsize.ToString());
                        Size itemSize = new Size(204, 36);
                        Point itempt = new Point(0, 6);
                        bool istwolineEllipsis = false;
                        if (myTextsize.Width > 180)
                        {
                            itemSize = new Size(204, 56);
                            itempt = new Point(0, 14);
                            istwolineEllipsis = true;
                        }
 
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩短的值" + formatStr);
                        myDuilabel lb = new myDuilabel
                        {
                            Text = formatStr,
                            Size = itemSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new System.Windows.Forms.Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = itemfont,
                            TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new System.Windows.Forms.Padding(0, 0, 0, 4),
                            AutoEllipsis = istwolineEllipsis,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent,
                        };
                        if (formatStr != sublist[i].ToString())
                        {
                            lb.ToolTip = sublist[i].ToString();
                        }
                        lb.MouseEnter += (s, e) =>
                        {
                            lb.rectColor = Color.FromArgb(25, Color.White);
                            if (DataInfoManager.m_outsubselectID >= 0 && lb.ToolTip == outsublb.Items[DataInfoManager.m_outsubselectID].ToolTip)
                            {
                                lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                lb.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        lb.MouseLeave += (s, e) =>
                        {
                            for (int k = 0; k < outsublb.Items.Count; k++)
                            {
                                if (k != DataInfoManager.m_outsubselectID)
                                {
                                    outsublb.Items[k].ForeColor = Color.White;
                                    ((myDuilabel)outsublb.Items[k]).rectColor = Color.Transparent;
                                    ((myDuilabel)outsublb.Items[k]).borderColor = Color.Transparent;
                                }
                                else
                                {
                                    outsublb.Items[k].ForeColor = tracklbcolor;
                                    ((myDuilabel)outsublb.Items[k]).rectColor = Color.FromArgb(76, Color.Black);
                                    ((myDuilabel)outsublb.Items[k]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        lb.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕项集合个数" + outsublb.Items.Count.ToString() + "dasd" + DataInfoManager.subtitleType.ToString());
                            for (int k = 0; k < outsublb.Items.Count; k++)
                            {
                                outsublb.Items[k].ForeColor = Color.White;
                                ((myDuilabel)outsublb.Items[k]).rectColor = Color.Transparent;
                                ((myDuilabel)outsublb.Items[k]).borderColor = Color.Transparent;
                            }
                            lb.ForeColor = tracklbcolor;
                            lb.rectColor = Color.FromArgb(76, Color.Black);
                            lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            clearSubSelect(0);

                            int sid = 0;
                            bool issavepath = false;
                            for (int k = 0; k < outsublb.Items.Count; k++)
                            {
                                if (outsublb.Items[k].ToolTip == lb.ToolTip)
                                {
                                    sid = k;
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击设置字幕文件" + k.ToString() + "     ToolTip " + lb.ToolTip + DataInfoManager.subtitleType.ToString());

                                    DataInfoManager.lastinsubselectId = DataInfoManager.m_insubselectID;
                                    DataInfoManager.lastoutsubselectId = DataInfoManager.m_outsubselectID;
                                    DataInfoManager.lastoutselectpath = DataInfoManager.m_outsubpath;
                                    DataInfoManager.m_outsubselectID = k;
                                    if (DataInfoManager.m_outsubpath == DataInfoManager.getEnvObj().outsubtitle[k].path && !DataInfoManager.ischangesubfail)
                                    {
                                        issavepath = true;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "拒绝点击时间设置外挂字幕");
                                    }
                                    else
                                    {
                                        DataInfoManager.m_outsubpath = DataInfoManager.getEnvObj().outsubtitle[k].path;
                                    };
                                    DataInfoManager.lastsubtitleType = DataInfoManager.subtitleType;
                                    DataInfoManager.subtitleType = 1;                 //外挂字幕
                                    DataInfoManager.m_insubtitleID = -1;
                                    DataInfoManager.m_insubselectID = -1;

                                    break;
                                }
                            }

                            if (!issavepath)
                            {
                                changeOutSubtitle(sid);
                            }
                        };
                        outsublb.Items.Add(lb);
                    }
                    initOutSubLbUI();
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外挂字幕列表为空");
                }
            }
            catch (Exception erroe)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addInSubTitleItem函数报错" + erroe.ToString());
            }

        }
        public void changeOutSubtitle(int selectid)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置外挂字幕文件id = " + selectid.ToString());
                string logPath = "";
                if (String.IsNullOrEmpty(RuntimeLog.globalLogPath))
                {
                    logPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    logPath = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
                }
                string filepath = DataInfoManager.getEnvObj().outsubtitle[selectid].path;
                string tempOutSubtitle = logPath + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(filepath);
                tempOutSubtitle += System.IO.Path.GetExtension(filepath); 
                String filepathurl =  DataInfoManager.makeUrl(filepath);
                string extension = System.IO.Path.GetExtension(filepath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是字幕文件");
                if (System.IO.File.Exists(tempOutSubtitle))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在");
                    int code = xmpcInterface.xmpc_subtitle_load(tempOutSubtitle);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不存在");
                    if (DataInfoManager.getEnvObj().isShare)
                    {
                        StdoutToMain.downloadShareSubtitle(filepath,DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                    }
                    else
                    {
                        StdoutToMain.downloadSubtitle(filepath);
                    }
                   
                }
                
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换外挂字幕接口报错" + e.ToString());
            }
        }

        public void clearSubSelect(int type)
        {
            if (type == 0)
            {
                for (int k = 0; k < insubLB.Items.Count; k++)
                {
                    insubLB.Items[k].ForeColor = Color.White;
                    ((myDuilabel)insubLB.Items[k]).rectColor = Color.Transparent;
                    ((myDuilabel)insubLB.Items[k]).borderColor = Color.Transparent;
                }
            }
            else
            {
                for (int k = 0; k < outsublb.Items.Count; k++)
                {
                    outsublb.Items[k].ForeColor = Color.White;
                    ((myDuilabel)outsublb.Items[k]).rectColor = Color.Transparent;
                    ((myDuilabel)outsublb.Items[k]).borderColor = Color.Transparent;
                }
            }

        }

 

        public void addMyTrackItem( )
        {
            try
            {
                myTrackListBox.Items.Clear();
                setMyTrackScrollUI();
                 ArrayList Titlelist = getTitle(backdata);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨数量" + Titlelist.Count.ToString());
                if (Titlelist.Count > 0)
                {
                    if (PlayDataInfo.IsVideo(m_playitem))
                    {
                        trackBtn.Visible = true;
                    }
                    myfailreloadlb.Visible = false;
                    myReloadBt.Visible = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨list控件的可见性：" + myTrackListBox.Visible.ToString());
                    for (int i = 0; i < Titlelist.Count; i++)
                    {
                        var itemfont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                        var formatStr = ToolManager.FormatShortStr(Titlelist[i].ToString(), itemfont);
                        var myTextsize = TextRenderer.MeasureText(Titlelist[i].ToString(), itemfont);

                        Size itemSize = new Size(204, 36);
                        Point itempt = new Point(0, 6);
                        bool istwolineEllipsis = false;
                        if (myTextsize.Width > 180)
                        {
                            itemSize = new Size(204, 56);
                            itempt = new Point(0, 14);
                            istwolineEllipsis = true;
                        }

                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩短的值" + formatStr);
                        myDuilabel lb = new myDuilabel
                        {
                            Text = formatStr,
                            Size = itemSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new System.Windows.Forms.Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = itemfont,
                             TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new System.Windows.Forms.Padding(0, 0, 0, 4),
                            AutoEllipsis = istwolineEllipsis,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent,
                        };
                        if (formatStr != Titlelist[i].ToString())
                        {
                            lb.ToolTip = Titlelist[i].ToString();
                        }
                        lb.MouseEnter += (s, e) =>
                        {
                            lb.rectColor = Color.FromArgb(25, Color.White);
                            if (DataInfoManager.m_selectid >= 0 && lb.Text == myTrackListBox.Items[DataInfoManager.m_selectid].Text)
                            {
                                lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                lb.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        lb.MouseLeave += (s, e) =>
                        {
                            for (int k = 0; k < myTrackListBox.Items.Count; k++)
                            {
                                if (k != DataInfoManager.m_selectid)
                                {
                                    myTrackListBox.Items[k].ForeColor = Color.White;
                                    ((myDuilabel)myTrackListBox.Items[k]).borderColor = Color.Transparent;
                                    ((myDuilabel)myTrackListBox.Items[k]).rectColor = Color.Transparent;
                                    
                                }
                                else
                                {
                                    myTrackListBox.Items[k].ForeColor = tracklbcolor; 
                                    ((myDuilabel)myTrackListBox.Items[k]).rectColor = Color.FromArgb(76, Color.Black);
                                    ((myDuilabel)myTrackListBox.Items[k]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        lb.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨项集合个数" + myTrackListBox.Items.Count.ToString());
                            for (int k = 0; k < myTrackListBox.Items.Count; k++)
                            {
                                myTrackListBox.Items[k].ForeColor = Color.White;
                                myTrackListBox.Items[k].BackColor = Color.Transparent;
                                ((myDuilabel)myTrackListBox.Items[k]).rectColor = Color.Transparent;
                                ((myDuilabel)myTrackListBox.Items[k]).borderColor = Color.Transparent;
                            }
                            lb.ForeColor = tracklbcolor;
                            lb.rectColor = Color.FromArgb(75, Color.Black);
                            lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                            if (string.IsNullOrEmpty(lb.ToolTip))
                            {
                                DataInfoManager.m_tracktitle = lb.Text;
                            }
                            else
                            {
                                DataInfoManager.m_tracktitle = lb.ToolTip;
                            }
                            int sid = 0;
                            for (int k = 0; k < myTrackListBox.Items.Count; k++)
                            {
                                if (myTrackListBox.Items[k].Text == lb.Text)
                                {
                                    sid = k;
                                    DataInfoManager.m_selectid = k;
                                    break;
                                }
                            }
                            changeTrack(DataInfoManager.m_tracktitle, sid);//切换音轨接口
                        };
                        myTrackListBox.Items.Add(lb);
                    }
                    initMyTrackSelect();
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨列表为空");
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addMyTrackItem()函数报错" + e.ToString());
            }

        }
        public void initMyTrackSelect()
        {
            try
            {
                for (int i = 0; i < myTrackListBox.Items.Count; i++)
                {
                    if (i == DataInfoManager.m_selectid)
                    {
                        if (myTrackListBox.Items[i].Text == DataInfoManager.m_tracktitle || myTrackListBox.Items[i].ToolTip == DataInfoManager.m_tracktitle)
                        {
                            myTrackListBox.Items[i].ForeColor = tracklbcolor;
                            ((myDuilabel)myTrackListBox.Items[i]).borderColor = Color.FromArgb(153, 18, 137, 255);
                            ((myDuilabel)myTrackListBox.Items[i]).rectColor = Color.FromArgb(76, Color.Black);
                            break;
                        }
                    }
                }
                if (DataInfoManager.m_selectid == -1 && string.IsNullOrEmpty(DataInfoManager.m_tracktitle) && DataInfoManager.m_trackid == -1)
                {
                    myTrackListBox.Items[0].ForeColor = tracklbcolor;
                    ((myDuilabel)myTrackListBox.Items[0]).borderColor = Color.FromArgb(153, 18, 137, 255);
                    ((myDuilabel)myTrackListBox.Items[0]).rectColor = Color.FromArgb(76, Color.Black);
                    DataInfoManager.m_selectid = 0;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initTrackSelect函数异常" + e.ToString());
            }

        }
        /// <summary>
        /// 初始化旧音轨选择状态--话不显示不能选择
        /// </summary>
        public void initTrackSelect()
        {
            try
            {
                for (int i = 0; i < tracklistbox.Items.Count; i++)
                {
                    if (i == DataInfoManager.m_selectid)
                    {
                        if (tracklistbox.Items[i].Text == DataInfoManager.m_tracktitle || tracklistbox.Items[i].ToolTip == DataInfoManager.m_tracktitle)
                        {
                            tracklistbox.Items[i].Controls[0].Visible = true;
                            tracklistbox.Items[i].ForeColor = tracklbcolor;
                            break;
                        }
                    }
                }
                if (DataInfoManager.m_selectid == -1 && string.IsNullOrEmpty(DataInfoManager.m_tracktitle) && DataInfoManager.m_trackid == -1)
                {
                    tracklistbox.Items[0].Controls[0].Visible = true;
                    tracklistbox.Items[0].ForeColor = tracklbcolor;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initTrackSelect函数异常" + e.ToString());
            }

        }
        //获取赋值外晃字幕
       public ArrayList getOutSubtitle()
        {
            ArrayList OutSublist = new ArrayList();
            try
            {
                for (int i = 0; i < DataInfoManager.getEnvObj().outsubtitle.Count; i++)
                {
                    OutSublist.Add(Path.GetFileName(DataInfoManager.getEnvObj().outsubtitle[i].path));
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getOutSubtitle" + e.ToString());
            }
            return OutSublist;
        }
        public ArrayList getDevInSubtitle(List<DevInSubtitle> subtitle)
        {
            ArrayList subList = new ArrayList();
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕从设备端获取");
                int unknowCount = 0;
                for (int i = 0; i < subtitle.Count; i++)
                {
                    if (subtitle[i].name == "unknown")
                    {
                        unknowCount++;
                        var unknowTrackStr = "字幕" + unknowCount.ToString();
                        subList.Add(unknowTrackStr);
                    }
                    else
                    {
                        subList.Add(subtitle[i].name);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getDevInSubtitle" + e.ToString());
            }
            return subList;
        }
         public ArrayList getInSubtitle(xmpcDataBack data)
        {
            ArrayList subList = new ArrayList();
            try
            {
                List<tracksInfo> itemlist = data.tracks;
                int unknowCount = 0;
                for (int i = 0; i < itemlist.Count; i++)
                {
                    if (itemlist[i].type == "subtitle")
                    {
                        if (itemlist[i].title == "unknown")
                        {
                            unknowCount++;
                            var unknowTrackStr = "字幕" + unknowCount.ToString();
                            subList.Add(unknowTrackStr);
                        }
                        else
                        {
                            subList.Add(itemlist[i].title);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubtitle" + e.ToString());
            }
            
            return subList;
        }
         public ArrayList getTitle(xmpcDataBack data)
        {
            ArrayList trackList = new ArrayList();
            try
            {
                List<tracksInfo> itemlist = data.tracks;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tracks的值" + itemlist?.ToString());
                int unknowCount = 0;
                for (int i = 0; i < itemlist.Count; i++)
                {
                    if (itemlist[i].type == "audio")
                    {
                        if (itemlist[i].title == "unknown")
                        {
                            unknowCount++;
                            var unknowTrackStr = LanguageResx.GetLanResx("trackStr") + unknowCount.ToString();
                            trackList.Add(unknowTrackStr);
                        }
                        else
                        {
                            trackList.Add(itemlist[i].title);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getTitle函数异常" + e?.ToString());
            }
            return trackList;
        }
        //返回指定id的音轨在所有音轨中的序号
        public int getTrackPosition(int id,  xmpcDataBack data)
        {
            int result = -1;
            List<tracksInfo> tracksList = data.tracks;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tracks的值" + tracksList?.ToString());
            int songCount = 0;
            for (int o = 0; o < tracksList.Count; o++)
            {
                if (tracksList[o].type == "audio")
                {
                    if (tracksList[o].id == id)
                    {
                      
                        result = songCount;
                        break;
                    }
                    songCount++;
                }

            }

            return result;
        }
    }
}
