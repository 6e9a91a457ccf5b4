/*
 * Fills three DSkin list boxes on the player form: audio tracks, built-in subtitles and external
 * subtitle files. Each entry is a myDuilabel with enter, leave and click handlers that repaint the
 * highlight from shared DataInfoManager indices (m_selectid, m_insubselectID, m_outsubselectID). A
 * click updates those indices and then calls changeTrack, changeInSubtite, changeDevInSubtite or
 * changeOutSubtitle. Each add method clears its list, rebuilds the labels, and only then calls its
 * init method to mark the current choice, so the shared indices must be set before the list is
 * built. An external subtitle is loaded from a cache file named by the MD5 of its device path, or
 * requested for download if that file is missing.
 */
using DSkin.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin;
using DSkin.Secondary;
using System.Collections;
using DSkin.Controls;
using DSkin.DirectUI;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        /// <summary>
        /// Rebuilds the built-in subtitle list. The names come from the device-supplied list in two
        /// cases: music playback with offline transcoding off and online transcoding on, or
        /// set/mixed playback with online transcoding on. In every other case they come from the
        /// subtitle tracks in backdata. The same type and flag test is repeated in the click
        /// handler, so both places must be changed together. The subtitle parameter is captured by
        /// every label's click handler and is still used after this method returns.
        /// </summary>
        public void addInSubTitleItem(int currentType, List<DevInSubtitle> subtitle)
        {
            try
            {
                ArrayList insubtitleNames = new ArrayList();
                if (currentType == (int)PlayType.PLAY_MUSIC_TYPE)
                {
                    if (DataInfoManager.getEnvObj().isofftrancode == false && DataInfoManager.getEnvObj().isonlinetrancode == true)
                    {
                        insubtitleNames = getDevInSubtitle(subtitle);
                    }
                    else
                    {
                        insubtitleNames = getInSubtitle(backdata);
                    }
                }
                else if (currentType == (int)PlayType.PLAY_SET_TYPE || currentType == (int)PlayType.PLAY_MIX_DATA_TYPE)
                {
                    if (DataInfoManager.getEnvObj().isonlinetrancode == true)
                    {
                        insubtitleNames = getDevInSubtitle(subtitle);
                    }
                    else
                    {
                        insubtitleNames = getInSubtitle(backdata);
                    }
                }
                else
                {
                    insubtitleNames = getInSubtitle(backdata);
                }
                // The old labels are cleared before the count is published, so insubtitleCount
                // always matches the list that is being built.
                insubLB.Items.Clear();
                setinSubLBScrollUI();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕数量" + insubtitleNames.Count.ToString());
                // The count is published even when it is zero, so other code sees an empty list as
                // 0 and not as the previous video's count.
                DataInfoManager.insubtitleCount = insubtitleNames.Count;
                if (insubtitleNames.Count > 0)
                {
                    for (int i = 0; i < insubtitleNames.Count; i++)
                    {
                        Font mfont = new Font("微软雅黑", 14.0f,FontStyle.Regular,GraphicsUnit.Pixel,134);
                        // FormatShortStr may return a shortened name. When it does, the full name
                        // is kept as the tooltip further down.
                        string showtext = ToolManager.FormatShortStr(insubtitleNames[i].ToString(), mfont);
                        // The full name is measured, not the shortened one. If it is wider than
                        // 180 pixels, the item becomes 180×56 with ellipsis; otherwise it is
                        // 204×36. For example, a name 250 px wide gets the taller box.
                        SizeF mSize = System.Windows.Forms.TextRenderer.MeasureText(insubtitleNames[i].ToString(), mfont);
                        Size newSize = new Size(204, 36);
                        bool isAuto = false;
                        if(mSize.Width > 180)
                        {
                            newSize = new Size(180, 56);
                            isAuto = true;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,  "缩短的值" + showtext);
                        myDuilabel mylabel = new myDuilabel
                        {
                            Text = showtext,
                            Size = newSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = mfont,
                            TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new Padding(0, 0, 0, 4),
                            AutoEllipsis = isAuto,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent
                        };
                        // A tooltip is set only when the text was shortened. An empty tooltip
                        // therefore means the displayed text is the full name.
                        if (showtext != insubtitleNames[i].ToString())
                        {
                            mylabel.ToolTip = insubtitleNames[i].ToString();
                        }
                        // Hover gives a light fill. The border stays in the selection colour when
                        // the hovered label is the selected one, and gets a faint white outline
                        // otherwise.
                        mylabel.MouseEnter += (s, e) =>
                        {
                            mylabel.rectColor = Color.FromArgb(25, Color.White);
                            // The >= 0 test keeps the index lookup from running with -1, which
                            // stands for "nothing selected" (the external-subtitle click sets it
                            // to -1).
                            if (DataInfoManager.m_insubselectID >= 0 && mylabel == insubLB.Items[DataInfoManager.m_insubselectID])
                            {
                                mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                mylabel.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        // Leaving any label repaints the whole list from m_insubselectID, so any
                        // hover styling left on other items is reset.
                        mylabel.MouseLeave += (s, e) =>
                        {
                            for (int j = 0; j < insubLB.Items.Count; j++)
                            {
                                if (j != DataInfoManager.m_insubselectID)
                                {
                                    insubLB.Items[j].ForeColor = Color.White;
                                    ((myDuilabel)insubLB.Items[j]).rectColor = Color.Transparent;
                                    ((myDuilabel)insubLB.Items[j]).borderColor = Color.Transparent;
                                }
                                else
                                {
                                    insubLB.Items[j].ForeColor = tracklbcolor;
                                    ((myDuilabel)insubLB.Items[j]).rectColor = Color.FromArgb(75, Color.Black);
                                    ((myDuilabel)insubLB.Items[j]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        // Clicking clears all built-in highlights, marks this label and clears the
                        // external list, because only one subtitle source is shown as active at a
                        // time.
                        mylabel.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕项集合个数" + insubLB.Items.Count.ToString());
                            for (int j = 0; j < insubLB.Items.Count; j++)
                            {
                                insubLB.Items[j].ForeColor = Color.White;
                                ((myDuilabel)insubLB.Items[j]).rectColor = Color.Transparent;
                                ((myDuilabel)insubLB.Items[j]).borderColor = Color.Transparent;
                            }
                            mylabel.ForeColor = tracklbcolor;
                            mylabel.rectColor = Color.FromArgb(75, Color.Black);
                            mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            clearSubSelect(1);//清理外挂字幕
                            int selectid = 0;
                            // The selected index is the clicked label's own place in the list, so
                            // two subtitles of the same name stay apart.
                            for (int k = 0; k < insubLB.Items.Count; k++)
                            {
                                if (insubLB.Items[k] == mylabel)
                                {
                                    selectid = k;
                                    DataInfoManager.m_insubselectID = k;
                                    break;
                                }
                            }
                            // This must pick the same source as the list-building branch above, so
                            // that selectid refers to the list the names were taken from.
                            if (currentType == (int)PlayType.PLAY_MUSIC_TYPE)
                            {
                                if (DataInfoManager.getEnvObj().isofftrancode == false && DataInfoManager.getEnvObj().isonlinetrancode == true)
                                {
                                    changeDevInSubtite(mylabel.Text, selectid,subtitle);
                                }
                                else
                                {
                                    changeInSubtite(mylabel.Text,selectid);
                                }
                            }
                            else if (currentType == (int)PlayType.PLAY_SET_TYPE || currentType == (int)PlayType.PLAY_MIX_DATA_TYPE)
                            {
                                if (DataInfoManager.getEnvObj().isonlinetrancode == true)
                                {
                                    changeDevInSubtite(mylabel.Text, selectid, subtitle);
                                }
                                else
                                {
                                    changeInSubtite(mylabel.Text, selectid);
                                }
                            }
                            else
                            {
                                changeInSubtite(mylabel.Text, selectid);
                            }
                        };
                        insubLB.Items.Add(mylabel);
                    }
                    // Called only when at least one label was added. It marks the current choice
                    // using the device subtitle list.
                    initInSubLbUI(subtitle);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕列表为空");
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addInSubTitleItem函数报错" + e.ToString());
            }
        }

        /// <summary>
        /// Marks the active external subtitle. When subtitleType is 0 or no external path is set,
        /// every item is reset to unselected.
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
                        // The item is highlighted only if the stored index still points at the
                        // stored path. An index left over from a different file list therefore
                        // marks nothing.
                        if (i == DataInfoManager.m_outsubselectID && DataInfoManager.m_outsubpath == DataInfoManager.getEnvObj().outsubtitle[i].path)
                        {
                            outsublb.Items[i].ForeColor = tracklbcolor;
                            ((myDuilabel)outsublb.Items[i]).rectColor = Color.FromArgb(76, Color.Black);
                            ((myDuilabel)outsublb.Items[i]).borderColor = Color.FromArgb(153, 18, 137, 255);
                            // Only one item can match the index, so the loop stops once it is
                            // painted.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initOutSubLbUI函数异常" + e.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the external subtitle list from the file names of the env object's outsubtitle
        /// entries. List position k matches outsubtitle[k], and the click handler relies on that to
        /// find the path.
        /// </summary>
        public void addOutSubTitleItem()
        {
            try
            {
                outsublb.Items.Clear();
                setoutSubLBScrollUI();
                ArrayList outSubListALL = getOutSubtitle();
                if (outSubListALL.Count > 0)
                {
                    for (int i = 0; i < outSubListALL.Count; i++)
                    {
                        Font mfont = new Font("微软雅黑", 14.0f, FontStyle.Regular,GraphicsUnit.Pixel,134);
                        string showtext = ToolManager.FormatShortStr(outSubListALL[i].ToString(), mfont);
                        SizeF mSize = System.Windows.Forms.TextRenderer.MeasureText(outSubListALL[i].ToString(), mfont);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Info,"音轨值" + outSubListALL[i].ToString()+"值的size"+mSize.ToString());
                        Size newSize = new Size(204,36);
                        bool isAuto = false;
                        // Same width rule as the built-in list, except the taller box keeps a
                        // width of 204 here.
                        if (mSize.Width > 180)
                        {
                            newSize = new Size(204, 56);
                            isAuto = true;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩短的值" + showtext);
                        myDuilabel mylabel = new myDuilabel
                        {
                            Text = showtext,
                            Size = newSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = mfont,
                            TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new Padding(0, 0, 0, 4),
                            AutoEllipsis = isAuto,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent
                        };
                        if(showtext != outSubListALL[i].ToString())
                        {
                            mylabel.ToolTip = outSubListALL[i].ToString();
                        }
                        // The selection is compared by the item itself. The guard on
                        // m_outsubselectID keeps -1 from being used as an index.
                        mylabel.MouseEnter += (s, e) =>
                        {
                            mylabel.rectColor = Color.FromArgb(25, Color.White);
                            if (DataInfoManager.m_outsubselectID >= 0 && mylabel == outsublb.Items[DataInfoManager.m_outsubselectID])
                            {
                                mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                mylabel.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        // Repaints every item from m_outsubselectID, the same way the built-in
                        // list's leave handler does.
                        mylabel.MouseLeave += (s, e) =>
                        {
                            for (int j = 0; j < outsublb.Items.Count; j++)
                            {
                                if (j != DataInfoManager.m_outsubselectID)
                                {
                                    outsublb.Items[j].ForeColor = Color.White;
                                    ((myDuilabel)outsublb.Items[j]).rectColor = Color.Transparent;
                                    ((myDuilabel)outsublb.Items[j]).borderColor = Color.Transparent;
                                }
                                else
                                {
                                    outsublb.Items[j].ForeColor = tracklbcolor;
                                    ((myDuilabel)outsublb.Items[j]).rectColor = Color.FromArgb(76, Color.Black);
                                    ((myDuilabel)outsublb.Items[j]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        // Marks this label, clears the built-in list, works out the clicked index,
                        // updates the shared subtitle state and switches the subtitle unless it is
                        // already active.
                        mylabel.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lb的text的值" + showtext);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕项集合个数" + outsublb.Items.Count.ToString()
                                +"dasd"+DataInfoManager.subtitleType.ToString());
                            for (int j = 0; j < outsublb.Items.Count; j++)
                            {
                                outsublb.Items[j].ForeColor = Color.White;
                                ((myDuilabel)outsublb.Items[j]).rectColor = Color.Transparent;
                                ((myDuilabel)outsublb.Items[j]).borderColor = Color.Transparent;
                            }
                            mylabel.ForeColor = tracklbcolor;
                            mylabel.rectColor = Color.FromArgb(76, Color.Black);
                            mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            // Type 0 clears the built-in list. Any other value clears the external
                            // list.
                            clearSubSelect(0);//清理内挂字幕
                            int currenSelectID = 0;
                            bool noChange = false;
                            for (int k = 0; k < outsublb.Items.Count; k++)
                            {
                                // Either branch matches the clicked label itself, so two files of
                                // the same name in different folders stay apart.
                                if (string.IsNullOrEmpty(mylabel.ToolTip))
                                {
                                    if (outsublb.Items[k] == mylabel)
                                    {
                                        currenSelectID = k;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击设置字幕文件" + k.ToString() + "     ToolTip " + mylabel.ToolTip+DataInfoManager.subtitleType.ToString());
                                        // The current built-in index, external index and path are
                                        // copied into the last* fields before they are
                                        // overwritten, so the previous choice is still available
                                        // after the switch.
                                        DataInfoManager.lastinsubselectId = DataInfoManager.m_insubselectID;
                                        DataInfoManager.lastoutsubselectId = DataInfoManager.m_outsubselectID;
                                        DataInfoManager.lastoutselectpath = DataInfoManager.m_outsubpath;
                                        DataInfoManager.m_outsubselectID = k;
                                       
                                        // No reload happens when the clicked path is already
                                        // active and the last change did not fail. For example,
                                        // clicking the active file again sets noChange. If
                                        // ischangesubfail is true, the same file is loaded again.
                                        if (DataInfoManager.m_outsubpath == DataInfoManager.getEnvObj().outsubtitle[k].path && DataInfoManager.ischangesubfail == false)
                                        {
                                            noChange = true;
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "拒绝点击时间设置外挂字幕");
                                        }
                                        else
                                        {
                                            DataInfoManager.m_outsubpath = DataInfoManager.getEnvObj().outsubtitle[k].path;
                                        }
                                        DataInfoManager.lastsubtitleType = DataInfoManager.subtitleType;
                                        // subtitleType becomes 1 (external), and both built-in ids
                                        // are set to -1 so no built-in entry counts as selected.
                                        DataInfoManager.subtitleType = 1;
                                        DataInfoManager.m_insubtitleID = -1;
                                        DataInfoManager.m_insubselectID = -1;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Same steps as the branch above.
                                    if (outsublb.Items[k] == mylabel)
                                    {
                                        currenSelectID = k;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击设置字幕文件" + k.ToString() + "     ToolTip " + mylabel.ToolTip + DataInfoManager.subtitleType.ToString());
                                        DataInfoManager.lastinsubselectId = DataInfoManager.m_insubselectID;
                                        DataInfoManager.lastoutsubselectId = DataInfoManager.m_outsubselectID;
                                        DataInfoManager.lastoutselectpath = DataInfoManager.m_outsubpath;
                                        DataInfoManager.m_outsubselectID = k;
                                        if (DataInfoManager.m_outsubpath == DataInfoManager.getEnvObj().outsubtitle[k].path && DataInfoManager.ischangesubfail == false)
                                        {
                                            noChange = true;
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "拒绝点击时间设置外挂字幕");
                                        }
                                        else
                                        {
                                            DataInfoManager.m_outsubpath = DataInfoManager.getEnvObj().outsubtitle[k].path;
                                        }
                                        DataInfoManager.lastsubtitleType = DataInfoManager.subtitleType;
                                        DataInfoManager.subtitleType = 1;
                                        DataInfoManager.m_insubtitleID = -1;
                                        DataInfoManager.m_insubselectID = -1;
                                        break;
                                    }
                                }
                            }
                            // changeOutSubtitle is skipped when noChange is set. The highlight and
                            // the shared indices are still updated in that case.
                            if(!noChange)
                            {
                                changeOutSubtitle(currenSelectID);
                            }
                            
                        };
                        outsublb.Items.Add(mylabel);
                    }
                    // Runs after all labels exist, so the index it checks refers to this list.
                    initOutSubLbUI();
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外挂字幕列表为空");
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addInSubTitleItem函数报错" + e.ToString());
            }
        }

        /// <summary>
        /// Turns an external subtitle index into a cache path and either loads the cached file or
        /// asks for a download. It does not load the file after the download request.
        /// </summary>
        public void changeOutSubtitle(int selectid)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置外挂字幕文件id = " + selectid.ToString());
                string strPath = "";
                // The cache root is the Personal folder when no log path is set. Otherwise it is
                // two levels above the log file; for C:\a\b\logs\run.log that is C:\a\b.
                if (string.IsNullOrEmpty(RuntimeLog.globalLogPath))
                {
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    strPath = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
                }
                string devpath = DataInfoManager.getEnvObj().outsubtitle[selectid].path;
                // The cache file is named by the MD5 of the device path plus the original
                // extension. The same device file therefore always maps to the same cache file,
                // and files with the same name in different folders do not collide.
                string strSavePathMd5 = strPath + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(devpath) + Path.GetExtension(devpath);//认定的保存路径
                string strUrl = DataInfoManager.makeUrl(devpath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是字幕文件");
                // If the file is already cached it is loaded into the player at once, with no
                // download.
                if (File.Exists(strSavePathMd5))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在");
                    xmpcInterface.xmpc_subtitle_load(strSavePathMd5);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不存在");
                    // A missing file is downloaded either from the storage device or through the
                    // share. The share request also passes the env object's sn and shareid.
                    if (DataInfoManager.getEnvObj().isShare == false)
                    {
                        StdoutToMain.downloadSubtitle(devpath);
                    }
                    else
                    {
                        StdoutToMain.downloadShareSubtitle(devpath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换外挂字幕接口报错" + e.ToString());
            }
        }

        /// <summary>
        /// Resets text colour, fill and border on every item in one list. Type 0 selects the
        /// built-in list, and any other value selects the external list. The shared selection
        /// indices are not changed.
        /// </summary>
        public void clearSubSelect(int type)
        {
            if (type == 0)
            {
                for (int i = 0; i < insubLB.Items.Count; i++)
                {
                    insubLB.Items[i].ForeColor = Color.White;
                    ((myDuilabel)insubLB.Items[i]).rectColor = Color.Transparent;
                    ((myDuilabel)insubLB.Items[i]).borderColor = Color.Transparent;
                }
            }
            else
            {
                for (int i = 0; i < outsublb.Items.Count; i++)
                {
                    outsublb.Items[i].ForeColor = Color.White;
                    ((myDuilabel)outsublb.Items[i]).rectColor = Color.Transparent;
                    ((myDuilabel)outsublb.Items[i]).borderColor = Color.Transparent;
                }
            }
        }


        /// <summary>
        /// Rebuilds the audio track list from backdata. The track button and the reload controls
        /// are updated only when there is at least one track.
        /// </summary>
        public void addMyTrackItem()
        {
            try
            {
                myTrackListBox.Items.Clear();
                setMyTrackScrollUI();
                ArrayList tracklistALL = getTitle(backdata);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨数量" + tracklistALL.Count.ToString());
                if (tracklistALL.Count > 0)
                {
                    // The track button is shown only for video items. It is never hidden here.
                    if (PlayDataInfo.IsVideo(m_playitem))
                    {
                        trackBtn.Visible = true;
                    }
                    myfailreloadlb.Visible = false;
                    myReloadBt.Visible = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨list控件的可见性：" + myTrackListBox.Visible.ToString());
                    for (int i = 0; i < tracklistALL.Count; i++)
                    {
                        Font mfont = new Font("微软雅黑", 14.0f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                        string showtext = ToolManager.FormatShortStr(tracklistALL[i].ToString(), mfont);
                         SizeF mSize = System.Windows.Forms.TextRenderer.MeasureText(tracklistALL[i].ToString(), mfont);
                        Size newSize = new Size(204, 36);
                        bool isAuto = false;
                        // Same width rule as the external list: wider than 180 px gives a 204×56
                        // item with ellipsis.
                        if (mSize.Width > 180)
                        {
                            newSize = new Size(204, 56);
                            isAuto = true;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩短的值" + showtext);
                        myDuilabel mylabel = new myDuilabel
                        {
                            Text = showtext,
                            Size = newSize,
                            AutoSize = false,
                            ForeColor = Color.White,
                            TextInnerPadding = new Padding(12, 8, 0, 0),
                            TextAlign = ContentAlignment.TopLeft,
                            BackColor = Color.Transparent,
                            Font = mfont,
                            TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                            Margin = new Padding(0, 0, 0, 4),
                            AutoEllipsis = isAuto,
                            borderColor = Color.Transparent,
                            rectColor = Color.Transparent
                        };
                        if (showtext != tracklistALL[i].ToString())
                        {
                            mylabel.ToolTip = tracklistALL[i].ToString();
                        }
                        mylabel.MouseEnter += (s, e) =>
                        {
                            mylabel.rectColor = Color.FromArgb(25, Color.White);
                            // The >= 0 test keeps -1 from being used as an index before any track
                            // has been selected.
                            if (DataInfoManager.m_selectid >= 0 && mylabel == myTrackListBox.Items[DataInfoManager.m_selectid])
                            {
                                mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                mylabel.borderColor = Color.FromArgb(8, Color.White);
                            }
                        };
                        // Repaints every track item from m_selectid, so only the selected track
                        // keeps the highlight after the pointer leaves.
                        mylabel.MouseLeave += (s, e) =>
                        {
                            for (int j = 0; j < myTrackListBox.Items.Count; j++)
                            {
                                if (j != DataInfoManager.m_selectid)
                                {
                                    myTrackListBox.Items[j].ForeColor = Color.White;
                                    ((myDuilabel)myTrackListBox.Items[j]).borderColor = Color.Transparent;
                                    ((myDuilabel)myTrackListBox.Items[j]).rectColor = Color.Transparent;
                                }
                                else
                                {
                                    myTrackListBox.Items[j].ForeColor = tracklbcolor;
                                    ((myDuilabel)myTrackListBox.Items[j]).rectColor = Color.FromArgb(76, Color.Black);
                                    ((myDuilabel)myTrackListBox.Items[j]).borderColor = Color.FromArgb(153, 18, 137, 255);
                                }
                            }
                        };
                        mylabel.MouseClick += (s, e) =>
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "音轨项集合个数" + myTrackListBox.Items.Count.ToString());
                            for (int j = 0; j < myTrackListBox.Items.Count; j++)
                            {
                                myTrackListBox.Items[j].ForeColor = Color.White;
                                myTrackListBox.Items[j].BackColor = Color.Transparent;
                                ((myDuilabel)myTrackListBox.Items[j]).rectColor = Color.Transparent;
                                ((myDuilabel)myTrackListBox.Items[j]).borderColor = Color.Transparent;
                            }
                            mylabel.ForeColor = tracklbcolor;
                            mylabel.rectColor = Color.FromArgb(75, Color.Black);
                            mylabel.borderColor = Color.FromArgb(153, 18, 137, 255);
                            // The full track title is stored, taken from the tooltip when the text
                            // was shortened, so initMyTrackSelect can match it against either Text
                            // or ToolTip later.
                            if (string.IsNullOrEmpty(mylabel.ToolTip))
                            {
                                DataInfoManager.m_tracktitle = mylabel.Text;
                            }
                            else
                            {
                                DataInfoManager.m_tracktitle = mylabel.ToolTip;
                            }
                            int selectid = 0;
                            // The index is the clicked label's own place in the list. It is saved to
                            // m_selectid before changeTrack is called with it.
                            for (int k = 0; k < myTrackListBox.Items.Count; k++)
                            {
                                if (myTrackListBox.Items[k] == mylabel)
                                {
                                    selectid = k;
                                    DataInfoManager.m_selectid = k;
                                    break;
                                }
                            }
                            changeTrack(DataInfoManager.m_tracktitle, selectid);
                        };
                        myTrackListBox.Items.Add(mylabel);
                    }
                    // Runs after all labels are added and only when the list is not empty. The
                    // default branch of initMyTrackSelect reads item 0 and relies on this.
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
       

        /// <summary>
        /// Highlights the stored track only when both its index and its title match. This keeps a
        /// stale index from marking a different track.
        /// </summary>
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

                //默认请求的时候，没有获取返回标题 && id<0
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
        /// Same matching as initMyTrackSelect, but for tracklistbox. There the selection marker is
        /// the item's first child control, made visible, plus the text colour.
        /// </summary>
        public void initTrackSelect()
        {
            try
            {
                for (int i = 0; i < tracklistbox.Items.Count; i++)
                {
                    if (i == DataInfoManager.m_selectid)
                    {
                        if (tracklistbox.Items[i].Text == DataInfoManager.m_tracktitle
                            || tracklistbox.Items[i].ToolTip == DataInfoManager.m_tracktitle)
                        {
                            tracklistbox.Items[i].Controls[0].Visible = true;
                            tracklistbox.Items[i].ForeColor = tracklbcolor;
                            break;
                        }
                    }
                }

                //默认请求的时候，没有获取返回标题 && id<0
                if (DataInfoManager.m_selectid == -1 && string.IsNullOrEmpty(DataInfoManager.m_tracktitle) 
                    && DataInfoManager.m_trackid == -1)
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

        /// <summary>
        /// Returns only file names, in outsubtitle order. The list index is the index into
        /// outsubtitle. If an exception occurs, the entries collected so far are returned.
        /// </summary>
        public ArrayList getOutSubtitle()
        {
            ArrayList outsubslist = new ArrayList();
            try
            {
                for(int i = 0;i < DataInfoManager.getEnvObj().outsubtitle.Count;i++)
                {
                    outsubslist.Add(Path.GetFileName(DataInfoManager.getEnvObj().outsubtitle[i].path));
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getOutSubtitle" + e.ToString());
            }
            return outsubslist;
        }

        /// <summary>
        /// Maps device subtitle names to display names, in order. A null list or an exception
        /// during the loop is logged, and whatever was collected is returned.
        /// </summary>
        public ArrayList getDevInSubtitle(List<DevInSubtitle>  subtitle)
        {
            ArrayList insubtitleNames = new ArrayList();
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "字幕从设备端获取");
                int notitleSubtitleCount = 0;
                for(int i = 0;i < subtitle.Count;i++)
                {
                    // Only unnamed entries count toward the placeholder number. For example, [eng,
                    // unknown, chs, unknown] gives eng, placeholder 1, chs, placeholder 2.
                    if (subtitle[i].name == "unknown")
                    {
                        notitleSubtitleCount++;
                        insubtitleNames.Add("字幕" + notitleSubtitleCount.ToString());
                    }
                    else
                    {
                        insubtitleNames.Add(subtitle[i].name);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getDevInSubtitle" + e.ToString());
            }
            return insubtitleNames;
        }

        /// <summary>
        /// Gets subtitle names from the player's track list. Tracks of other types are skipped, so
        /// the positions here count subtitle tracks only, not indexes into data.tracks.
        /// </summary>
        public ArrayList getInSubtitle(xmpcDataBack data)
        {
            ArrayList insubtitleNames = new ArrayList();
            try
            {
                List<tracksInfo> mTracks = data.tracks;
                int notitleSubtitleCount = 0;
                for (int i = 0; i < mTracks.Count; i++)
                {
                    if (mTracks[i].type == "subtitle")
                    {
                        // The placeholder numbering counts only unnamed subtitle tracks, the same
                        // as in getDevInSubtitle. Names shown for both sources line up when the
                        // lists match.
                        if (mTracks[i].title == "unknown")
                        {
                            notitleSubtitleCount++;
                            insubtitleNames.Add("字幕" + notitleSubtitleCount.ToString());
                        }
                        else
                        {
                            insubtitleNames.Add(mTracks[i].title);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubtitle" + e.ToString());
            }
            return insubtitleNames;
        }
    }
}
