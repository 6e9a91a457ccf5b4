/*
 * Builds and styles the selectable lists in the player's settings panels: audio channels,
 * resolutions, playback speeds and embedded subtitles. Each add method clears its list box,
 * creates one label per entry of a list in DataInfoManager, and wires hover, leave and click
 * handlers. It then calls the matching init method, which highlights the stored selection. The
 * selection indices live in DataInfoManager and are shared by all these methods; -1 marks the
 * channel and speed lists as having no choice yet. A click stores the new index by matching the
 * label's text, then passes that text on to setAudioChannel, changeVideoCode or setSpeed.
 * initInSubLbUI applies a subtitle choice to the player, and isUseTrancode reports whether device
 * transcoding applies to a play type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.IO;

using DSkin.Controls;
using DSkin.DirectUI;
using System.Timers;
using System.Management;
namespace WindowsAssitant
{
    /// <summary>
    /// 全屏页面ToolStrip统一基类
    /// </summary>
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Rebuilds audioChannelLB from DataInfoManager.audioChannel. Each label is 204 px wide,
        /// and the chosen one is marked by the tracklbcolor text, a dark fill and a blue border.
        /// The catch covers only the building: the handlers run later, outside this try, so an
        /// exception thrown in them is not logged here.
        /// </summary>
        public void addAudioChannelItem()
        {
            try
            {
                audioChannelLB.Items.Clear();
                Color hoverForeColor = Color.FromArgb(25, Color.White);
                //自定义lb的背景颜色
                Color normalForeColor = Color.FromArgb(0);
                // Base label height. Names too wide for one line get 20 px more, so their box is
                // 56 px high.
                int itemHeight = 36;
                for (int i = 0; i < DataInfoManager.audioChannel.Count; i++)
                {
                    // Each item gets its own 14-pixel font. Charset 134 is the GDI GB2312
                    // character set.
                    Font strfont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                    // The trimmed string is what the label shows. The width test below measures
                    // the untrimmed name instead.
                    string trimStr = ToolManager.FormatShortStr(DataInfoManager.audioChannel[i], strfont);
                    SizeF size = TextRenderer.MeasureText(DataInfoManager.audioChannel[i], strfont);
                    var boundSize = new Size(204, itemHeight);

                    var boundOffset = new Point(0, 6);
                    bool isshowdot = false;
                    // Example: a name measuring 200 px is over 180, so the box becomes 204×56 with
                    // an ellipsis. A name measuring 150 px keeps the 204×36 box and shows no
                    // ellipsis.
                    if (size.Width > 180)
                    {
                        //大于一行,大于两行
                        boundSize = new Size(204, itemHeight + 20);
                        boundOffset.Y = 14;
                        isshowdot = true;
                    }
                    myDuilabel lb = new myDuilabel
                           {
                               Text = trimStr,
                               Size = boundSize,
                               //设置允许调整大小否则Size不起作用
                               AutoSize = false,
                               ForeColor = Color.White,
                               TextInnerPadding = new Padding(12, 8, 0, 8),
                               TextAlign = System.Drawing.ContentAlignment.TopLeft,
                               BackColor = Color.Transparent,
                               Font = strfont,
                               //设置字体尽量显示清楚
                               TextRenderMode = TextRenderingHint.AntiAliasGridFit,

                               Margin = new System.Windows.Forms.Padding(0, 0, 0, 4),
                               AutoEllipsis = isshowdot,
                               borderColor = Color.Transparent,
                               rectColor = Color.Transparent
                           };
                    // On hover the label gets a faint white fill. Its border turns blue only when
                    // its text equals the text of the item at the stored channel index. This
                    // lookup assumes the index is below the item count.
                    lb.MouseEnter += new EventHandler<System.Windows.Forms.MouseEventArgs>((s, e) =>
                    {
                        lb.rectColor = Color.FromArgb(25, Color.White);
                        if (DataInfoManager.m_channelslectID >= 0 && lb.Text == audioChannelLB.Items[DataInfoManager.m_channelslectID].Text)
                        {
                            lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                        }
                        else
                        {
                            lb.borderColor = Color.FromArgb(8, Color.White);
                        }
                       
                    });
                    // On leave, every item is repainted, not only this one. The stored index gets
                    // the selected style back and all other items are cleared, which undoes any
                    // hover styling while keeping the selection visible.
                    lb.MouseLeave += new EventHandler((s, e) =>
                    {
                        for (int i1 = 0; i1 < audioChannelLB.Items.Count; i1++)
                        {
                            if (DataInfoManager.m_channelslectID == i1)
                            {
                                audioChannelLB.Items[i1].ForeColor = tracklbcolor;
                                ((myDuilabel)audioChannelLB.Items[i1]).rectColor = Color.FromArgb(76, Color.Black);
                                ((myDuilabel)audioChannelLB.Items[i1]).borderColor = Color.FromArgb(153, 18, 137, 255);
                            }
                            else
                            {
                                audioChannelLB.Items[i1].ForeColor = Color.White;
                                ((myDuilabel)audioChannelLB.Items[i1]).rectColor = Color.Transparent;
                                ((myDuilabel)audioChannelLB.Items[i1]).borderColor = Color.Transparent;
                            }
                        }
                    });
                    // On click, all items are cleared first and then this label is given the
                    // selected style. This keeps exactly one item highlighted.
                    lb.MouseClick += new EventHandler<DuiMouseEventArgs>((s, e) =>
                    {
                        
                        for (var i1 = 0; i1 < audioChannelLB.Items.Count; i1++)
                        {
                            audioChannelLB.Items[i1].ForeColor = System.Drawing.Color.White;
                            ((myDuilabel)audioChannelLB.Items[i1]).rectColor =  Color.Transparent;
                            ((myDuilabel)audioChannelLB.Items[i1]).borderColor = Color.Transparent;
                        }
                        lb.ForeColor = tracklbcolor;
                        lb.borderColor = Color.FromArgb(153, 18, 137, 255);
                        lb.rectColor = Color.FromArgb(76, Color.Black);
                        // The index is found by text, and the first match wins. If two names trim
                        // to the same text, the earlier index is stored.
                        for (var i2 = 0; i2 < audioChannelLB.Items.Count; i2++)
                        {
                            if (audioChannelLB.Items[i2].Text == lb.Text)
                            {
                                DataInfoManager.m_channelslectID = i2;
                                break;
                            }
                        }
                        // Receives the displayed text, which may be the trimmed form of the
                        // channel name.
                        setAudioChannel(lb.Text);
                    });
                    // Items are added in data order, so an item's index equals its data index. The
                    // stored selection IDs depend on this.
                    audioChannelLB.Items.Add(lb);
                }
                initAudioChannelSelect();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addAudioChannelItem()函数报错" + ex.ToString());
            }
        }
        /// <summary>
        /// Highlights the stored audio channel. It does not clear other items, so it expects the
        /// fresh list that addAudioChannelItem builds.
        /// </summary>
        public void initAudioChannelSelect()
        {
            try
            {
                // -1 means no choice has been made, so the first item is selected and index 0 is
                // stored. On an empty list, Items[0] throws; the catch logs it and the index stays
                // -1.
                if (DataInfoManager.m_channelslectID == -1)
                {
                    audioChannelLB.Items[0].ForeColor = tracklbcolor;
                    ((myDuilabel)audioChannelLB.Items[0]).rectColor = Color.FromArgb(76, Color.Black);
                    ((myDuilabel)audioChannelLB.Items[0]).borderColor = Color.FromArgb(153, 18, 137, 255);
                    DataInfoManager.m_channelslectID = 0;
                }
                else
                {
                    // An index beyond the list highlights nothing and leaves the stored value
                    // unchanged.
                    for (int i1 = 0; i1 < audioChannelLB.Items.Count; i1++)
                    {
                         if (i1 == DataInfoManager.m_channelslectID)
                         {
                             audioChannelLB.Items[i1].ForeColor = tracklbcolor;
                             ((myDuilabel)audioChannelLB.Items[i1]).rectColor = Color.FromArgb(76, Color.Black);
                             ((myDuilabel)audioChannelLB.Items[i1]).borderColor = Color.FromArgb(153, 18, 137, 255);
                             break;
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initAudioChannelSelect函数异常" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds resoltionLB from DataInfoManager.resoltionData. Here the chosen item is marked
        /// by the tracklbcolor text, and during hover or after a click by a 16 px font and a left
        /// margin of 22 instead of 24.
        /// </summary>
        public void addResoltionItem()
        {
            try
            {
                 
                resoltionLB.Items.Clear();
                 
                // The 2 px smaller left margin goes with the 14→16 px font change on hover and
                // selection.
                Padding hoverMargin = new Padding(22, 0, 0, 20);
                Padding normalMargin = new Padding(24, 0, 0, 20);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加转码项" + DataInfoManager.resoltionData.Count);
                for (var i = 0; i < DataInfoManager.resoltionData.Count; i++)
                {
                   

                    
                    Font hoverfont = new Font("微软雅黑", 16, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                    Font strfont = new Font("微软雅黑", 14, FontStyle.Regular,GraphicsUnit.Pixel,134);
                    // showtext is trimmed for the 14 px font. It is both the displayed text and
                    // the value handed on when the item is clicked.
                    string showtext = ToolManager.FormatShortStr(DataInfoManager.resoltionData[i], strfont);
                    string trimStr = ToolManager.FormatShortStr(DataInfoManager.resoltionData[i], hoverfont);
                    SizeF size = TextRenderer.MeasureText(DataInfoManager.resoltionData[i], strfont);
                    var boundSize = new Size(38, 20);
                     
                    var boundOffset = new Point(0, 6);
                    bool isshowdot = false;
                    // Example: a label measuring 50 px is wider than the 38 px box, so the box
                    // becomes 38×40 with an ellipsis. A label measuring 30 px stays 38×20.
                    if (size.Width > 38)
                    {
                        //大于一行,大于两行
                        boundSize = new Size(38, 40);
                        boundOffset.Y = 14;
                        isshowdot = true;
                    }
                    DuiLabel lb = new DuiLabel
                    {
                        Text = showtext,
                        Size = boundSize,
                        //设置允许调整大小否则Size不起作用
                        AutoSize = false,
                        ForeColor = System.Drawing.Color.White,
                        TextInnerPadding = new Padding(0, 0, 0, 0),
                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                        BackColor = Color.Transparent,
                        Font = strfont,
                        
                        TextRenderMode = TextRenderingHint.AntiAliasGridFit,

                        Margin = new System.Windows.Forms.Padding(24, 0, 0, 20),
                        AutoEllipsis = isshowdot
                    };
                    // Hover changes only the font size and margin; it leaves the color alone.
                    lb.MouseEnter += new EventHandler<System.Windows.Forms.MouseEventArgs>((s, e) =>
                    {
                        lb.Font = hoverfont;
                        lb.Margin = hoverMargin;
                    });
                    // Every item, the selected one included, gets the 14 px font and the normal
                    // margin back. After the pointer leaves, the selection is therefore shown by
                    // color alone.
                    lb.MouseLeave += new EventHandler((s, e) =>
                    {
                      

                        for (int i1 = 0; i1 < resoltionLB.Items.Count; i1++)
                        {
                            if (i1 != DataInfoManager.m_resolutionselID)
                            {
                                resoltionLB.Items[i1].ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                resoltionLB.Items[i1].ForeColor = tracklbcolor;
                            }


                            resoltionLB.Items[i1].Font = strfont;
                            resoltionLB.Items[i1].Margin = normalMargin;

                        }
                      
                    });
                    // Clears all items to the normal look, then gives this label the selected
                    // color, the larger font and the hover margin.
                    lb.MouseClick += new EventHandler<DuiMouseEventArgs>((s, e) =>
                    {
                       
                       
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lb的text的值"+showtext);
                        for (var i1 = 0; i1 < resoltionLB.Items.Count; i1++)
                        {
                            resoltionLB.Items[i1].ForeColor = System.Drawing.Color.White;
                            resoltionLB.Items[i1].Font = strfont;
                            resoltionLB.Items[i1].Margin = normalMargin;
                        }
                        lb.ForeColor = tracklbcolor;
                        lb.Margin = hoverMargin;
                        lb.Font = hoverfont;
                        // The previous index and play type are saved before m_resolutionselID is
                        // overwritten below. This order keeps the old choice available.
                        DataInfoManager.lastcodeselectId = DataInfoManager.m_resolutionselID;
                        DataInfoManager.lastresolutiontype = DataInfoManager.videoPlayType;
                        for (var i2 = 0; i2 < resoltionLB.Items.Count; i2++)
                        {
                            if (lb.Text == resoltionLB.Items[i2].Text)
                            {
                                DataInfoManager.m_resolutionselID = i2;
                                break;
                            }
                        }
                        // Receives the displayed text of the clicked label. The stored index comes
                        // from the first item whose text matches.
                        changeVideoCode(lb.Text);
                    });
                    resoltionLB.Items.Add(lb);
                }
                initResoltionSelect();
                
            }
            catch (Exception ex)
            {
                
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addResoltionItem()函数报错" + ex.ToString());
            }
        }
        /// <summary>
        /// Colors only the item at the stored index and does not clear the others. Unlike the
        /// channel and speed lists, a -1 index has no default and colors nothing.
        /// </summary>
        public void initResoltionSelect()
        {
            try
            {
                for (int i = 0; i < resoltionLB.Items.Count; i++)
                {
                    if (i == DataInfoManager.m_resolutionselID)
                    {
                        resoltionLB.Items[i].ForeColor = tracklbcolor;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "initResoltionSelect()函数报错" + ex.ToString());
            }
        }
        /// <summary>
        /// Whitens all items first and then colors the stored index. This makes it usable on a list
        /// that still shows an older highlight. Font and margin are not reset.
        /// </summary>
        public void restoreResoltionSelect()
        {
            try
            {
                for (int i = 0; i < resoltionLB.Items.Count; i++)
                {
                    resoltionLB.Items[i].ForeColor = System.Drawing.Color.White;
                }
                for (int i = 0; i < resoltionLB.Items.Count; i++)
                {
                    if (i == DataInfoManager.m_resolutionselID)
                    {
                        resoltionLB.Items[i].ForeColor = tracklbcolor;
                        break;
                    }
                }
                // Sets the button text from the current play type, not from the list item's text.
                resoltionBtn.Text = ToolManager.getSharpnessText(DataInfoManager.videoPlayType);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "restoreResoltionSelect()函数报错" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds speedListBox from DataInfoManager.speedItems. Labels are fixed at 50×20 with no
        /// trimming, and isshowdot stays false, so no ellipsis is shown.
        /// </summary>
        public void addSpeedItem()
        {
            try
            {
                speedListBox.Items.Clear();
                int hoverMarginLeft = 20;
                int normalMarginLeft = 24;
                for (var i = 0; i < DataInfoManager.speedItems.Count; i++)
                {
                    Font strfont = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                    Font hoverfont = new Font("微软雅黑", 16, FontStyle.Regular, GraphicsUnit.Pixel, 134);
                    string showtext = DataInfoManager.speedItems[i];
                    
                    var boundSize = new Size(50, 20);
                    bool isshowdot = false;
                     // The first item gets a 20 px top margin and every later item gets 0. Hover
                     // and leave keep this top value.
                     Padding normalMargin = new Padding(24, 20, 0, 20);
                     
                    
                    if (i != 0)
                    {
                        normalMargin = new Padding(24, 0, 0, 20);
                    }
                    Padding textinnerpadding = new System.Windows.Forms.Padding(2, 0, 0, 0);
                    // Exactly these two texts get no left inner padding; every other text gets 2
                    // px.
                    if (showtext == "0.75X" || showtext == "1.25X")
                    {
                        textinnerpadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    }
                    DuiLabel lb = new DuiLabel
                    {
                        Text = showtext,
                        Size = boundSize,
                        //设置允许调整大小否则Size不起作用
                        AutoSize = false,
                        ForeColor = System.Drawing.Color.White,
                        TextInnerPadding = textinnerpadding,
                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                        BackColor = Color.Transparent,
                        Font = strfont,
                        //设置字体尽量显示清楚
                        TextRenderMode = TextRenderingHint.AntiAliasGridFit,

                        Margin = normalMargin,
                        AutoEllipsis = isshowdot
                    };
                    // Only the left margin changes, to 20, and the other three sides are copied.
                    // This keeps the first item's extra top margin.
                    lb.MouseEnter += new EventHandler<System.Windows.Forms.MouseEventArgs>((s, e) =>
                    {
                        lb.Font = hoverfont;
                        lb.Margin = new Padding(hoverMarginLeft, lb.Margin.Top, lb.Margin.Right, lb.Margin.Bottom);
                      
                    });
                    lb.MouseLeave += new EventHandler((s, e) =>
                    {
                        

                        // Restores the 24 px left margin and 14 px font on all items. Only the
                        // stored index keeps tracklbcolor.
                        for (int i1 = 0; i1 < speedListBox.Items.Count; i1++)
                        {
                            if (i1 == DataInfoManager.m_speedselectID)
                            {
                                speedListBox.Items[i1].ForeColor = tracklbcolor;
                            }
                            else
                            {
                                speedListBox.Items[i1].ForeColor = Color.White;
                            }
                            
                            speedListBox.Items[i1].Font = strfont;
                            speedListBox.Items[i1].Margin = new Padding(normalMarginLeft, speedListBox.Items[i1].Margin.Top, speedListBox.Items[i1].Margin.Right, speedListBox.Items[i1].Margin.Bottom);

                        }
                      
                    });
                    // Clears every item's look, gives this label the selected look, stores the
                    // first index whose text matches, then applies the speed by that text.
                    lb.MouseClick += new EventHandler<DuiMouseEventArgs>((s, e) =>
                    {
                        for (var i1 = 0; i1 < speedListBox.Items.Count; i1++)
                        {
                            speedListBox.Items[i1].ForeColor = System.Drawing.Color.White;
                            speedListBox.Items[i1].Font = strfont;
                            speedListBox.Items[i1].Margin = new Padding(normalMarginLeft, speedListBox.Items[i1].Margin.Top, speedListBox.Items[i1].Margin.Right, speedListBox.Items[i1].Margin.Bottom);
                        }
                        lb.ForeColor = tracklbcolor;
                        lb.Font = hoverfont;
                        lb.Margin = new Padding(hoverMarginLeft, lb.Margin.Top, lb.Margin.Right, lb.Margin.Bottom);
                        for (var i2 = 0; i2 < speedListBox.Items.Count; i2++)
                        {
                            if (speedListBox.Items[i2].Text == lb.Text)
                            {
                                DataInfoManager.m_speedselectID = i2;
                                break;
                            }
                        }
                        setSpeed(lb.Text);
                    });
                    speedListBox.Items.Add(lb);
                }
                initSpeedSelect();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "addSpeedItem()函数报错" + ex.ToString());
            }
        }
        /// <summary>
        /// Highlights the stored speed without clearing other items.
        /// </summary>
        public void initSpeedSelect()
        {
            try
            {
                // With no stored choice, index 3 (the fourth entry) is selected and stored. With
                // fewer than four items, this throws; the catch logs it and the index stays -1.
                if (DataInfoManager.m_speedselectID == -1)
                {
                    speedListBox.Items[3].ForeColor = tracklbcolor;
                    DataInfoManager.m_speedselectID = 3;
                }
                else
                {
                    for (int i1 = 0; i1 < speedListBox.Items.Count; i1++)
                    {
                        if (i1 == DataInfoManager.m_speedselectID)
                        {
                            speedListBox.Items[i1].ForeColor = tracklbcolor;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initAudioChannelSelect函数异常" + ex.ToString());
            }
        }
         //右侧字幕滚动条设置
        public void setMyTrackScrollUI()
        {
            // Hides the arrows, rounds the bar and makes it 8 px wide on a transparent background.
            // Normal, pressed and hover all use the same 51-alpha white, so the thumb does not
            // change on interaction.
            myTrackListBox.InnerScrollBar.ShowArrow = false;
            myTrackListBox.InnerScrollBar.Fillet = true;
            //背景透明
            myTrackListBox.InnerScrollBar.BackColor = System.Drawing.Color.Transparent;
            //滚动条宽度
            myTrackListBox.InnerScrollBar.Width = 8;
            //正常颜色
            myTrackListBox.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(51, 255, 255,255);
            myTrackListBox.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(51, 255, 255, 255);
            myTrackListBox.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(51, 255, 255, 255);
        }


        /// <summary>
        /// Gives insubLB's scrollbar the same look as the track list's scrollbar.
        /// </summary>
        public void setinSubLBScrollUI()
        {
            insubLB.InnerScrollBar.ShowArrow = false;
            insubLB.InnerScrollBar.Fillet = true;
            //背景透明
            insubLB.InnerScrollBar.BackColor = System.Drawing.Color.Transparent;
            //滚动条宽度
            insubLB.InnerScrollBar.Width = 8;
            //正常颜色
            insubLB.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(51, 255, 255, 255);
            insubLB.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(51, 255, 255, 255);
            insubLB.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(51, 255, 255, 255);
        }
        /// <summary>
        /// Gives outsublb's scrollbar the same look as the other subtitle lists' scrollbars.
        /// </summary>
        public void setoutSubLBScrollUI()
        {
            outsublb.InnerScrollBar.ShowArrow = false;
            outsublb.InnerScrollBar.Fillet = true;
            //背景透明
            outsublb.InnerScrollBar.BackColor = System.Drawing.Color.Transparent;
            //滚动条宽度
            outsublb.InnerScrollBar.Width = 8;
            //正常颜色
            outsublb.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(51, 255, 255,255);
            outsublb.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(51, 255, 255, 255);
            outsublb.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(51, 255, 255, 255);
        }

        /// <summary>
        /// Applies the stored embedded-subtitle choice. When subtitleType is 1, it only clears
        /// every highlight in insubLB. Otherwise it highlights the item at m_insubselectID, takes
        /// its text, and loads that subtitle. The subtitle list argument is used only for
        /// device-transcoded playback.
        /// </summary>
        public void initInSubLbUI(List<DevInSubtitle> subtitle)
        {
            try
            {
                string selStr = "";
                if(DataInfoManager.subtitleType == 1)
                {
                    for (int i1 = 0; i1 < insubLB.Items.Count; i1++)
                    {
                        insubLB.Items[i1].ForeColor = Color.White;
                        ((myDuilabel)insubLB.Items[i1]).rectColor = Color.Transparent;
                        ((myDuilabel)insubLB.Items[i1]).borderColor = Color.Transparent;
                    }
                }
                else
                {
                    // Stops at the stored index. If no index matches, selStr keeps its initial
                    // value.
                    for (int i1 = 0; i1 < insubLB.Items.Count; i1++)
                    {
                        if (i1 == DataInfoManager.m_insubselectID)
                        {
                            insubLB.Items[i1].ForeColor = tracklbcolor;
                            ((myDuilabel)insubLB.Items[i1]).rectColor = Color.FromArgb(76, Color.Black);
                            ((myDuilabel)insubLB.Items[i1]).borderColor = Color.FromArgb(153, 18, 137, 255);
                            selStr = insubLB.Items[i1].Text;
                            break;
                        }
                    }
                    //判断是否是特殊转码 or 设备清晰度切换还是本身清晰度
                    //设备清晰度不需要再调用接口 需要传设备转码地址给xmpc
                    if (DataInfoManager.videoPlayType == 0 || DataInfoManager.videoPlayType == -1)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "需要重新调用加载内嵌字幕接口:" + DataInfoManager.videoPlayType);
                        
                        tracksInfo track = getInSubTrackInfo(selStr, DataInfoManager.m_insubselectID);
                        // The player is called only when the resolved track id differs from the
                        // current one, so choosing the same track again does not reload it.
                        if (DataInfoManager.m_insubtitleID != track.id)
                        {
                            DataInfoManager.m_insubtitleID = track.id;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新调用加载内嵌字幕接口id:" + DataInfoManager.m_insubtitleID);
                            xmpcInterface.xmpc_track_change(3, DataInfoManager.m_insubtitleID);
                        }
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "需要重新调用加载设备转码字幕接口:" + DataInfoManager.videoPlayType+subtitle.Count);
                        // The device track is resolved from the item's text and index within the
                        // given subtitle list.
                        DevInSubtitle track = getDevInSubTrackInfo(selStr, DataInfoManager.m_insubselectID, subtitle);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "需要重新调用加载设备转码字幕name的值" + track.name + ":" + track.file_name);
                        string basedatapath = "";
                        // With no log path, the Personal folder is used as the base. Otherwise the
                        // base is two levels above the log file: C:\a\b\c\run.log gives C:\a\b.
                        if (String.IsNullOrEmpty(RuntimeLog.globalLogPath))
                        {
                            basedatapath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                        else
                        {
                            basedatapath = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
                        }
                       
                        // The remote path is the device hash path plus the track's file name. It
                        // is stored as m_outsubpath, so later code can find the requested file.
                        string filepath =  DataInfoManager.getEnvObj().hashpath + "/" + track.file_name;
                        DataInfoManager.m_outsubpath = filepath;
                        // The cache file name is md5Str of the remote path plus its extension. A
                        // remote ".../x.srt" becomes "<hash>.srt" in TempOutSubtitle, so the same
                        // remote file always maps to the same cached copy.
                        string localfilepath = basedatapath + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(filepath)+Path.GetExtension(filepath);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是设备端字幕文件" + filepath);
                        // A cached file is loaded into the player at once. Otherwise a download is
                        // only requested, and this method does not load the result.
                        if (File.Exists(localfilepath))
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在");
                            xmpcInterface.xmpc_subtitle_load(localfilepath);
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不存在");
                            // Shared sessions download through the share call with the device
                            // serial and share id. Others use the plain download.
                            if (DataInfoManager.getEnvObj().isShare)
                            {
                                StdoutToMain.downloadShareSubtitle(filepath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                            }
                            else
                            {
                                StdoutToMain.downloadSubtitle(filepath);
                            }
                        }
                    }
                   
                   
                }
               
            }
            catch (Exception ex)
            {
                // Failures in any branch are logged as Error; the highlight already applied stays
                // in place.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "initInSubLbUI函数异常" + ex.ToString());
            }
        }

        //判断是否使用了设备转码
        public static Boolean isUseTrancode(int currentType)
        {
            // Music type returns true only when isofftrancode is false and isonlinetrancode is
            // true. Set and mixed-data types depend on isonlinetrancode alone. Every other type
            // returns false. Example: music with both flags true returns false, while a set with
            // both flags true returns true.
            Boolean Retusetranscode = false;
            if (currentType == (int)PlayType.PLAY_MUSIC_TYPE)
            {
                if (DataInfoManager.getEnvObj().isofftrancode == false && DataInfoManager.getEnvObj().isonlinetrancode == true)
                {
                    Retusetranscode = true;
                }
                else
                {
                    Retusetranscode = false;
                }
            }
            else if (currentType == (int)PlayType.PLAY_SET_TYPE || currentType == (int)PlayType.PLAY_MIX_DATA_TYPE)
            {
                if (DataInfoManager.getEnvObj().isonlinetrancode == true)
                {
                    Retusetranscode = true;
                }
                else
                {
                    Retusetranscode = false;
                }
            }

            else
            {
                Retusetranscode = false;
            }
            return Retusetranscode;
        }

         

    }
   
}
