/*
 * Registers and removes a per-user Explorer folder entry that points at a sync directory, and
 * creates Windows Script Host shortcuts. If the OS version string mentions Windows 7 or 8, the
 * entry is a .lnk in the Links folder beside the Desktop. Otherwise CreateVitualSysDir writes a
 * CLSID tree under HKCU\Software\Classes and adds the GUID to the Explorer desktop NameSpace.
 * ModVitualSysTargetDir only rewrites the target, so it depends on CreateVitualSysDir having run
 * first. SetVitualSysDirVisable either calls the creator or removes the same keys. SendModSynPath
 * stores a path that RefreshExporeDir reads back to decide whether an open Explorer window lies
 * inside the sync area.
 */
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WindowsAssitant
{
    /// <summary>
    /// Holds only static members. The GUID in guidstr is also spelled out literally in several full
    /// key paths below, so changing it means changing every one of those paths too.
    /// </summary>
    class LocalSysDirOpt
    {
        //创建本地自然文件夹快捷方式
        private static string guidstr = "{6e0f7662-350b-4fb6-8a48-409bb9182745}";
        private static string subkey1 = @"CLSID";
        private static string subkey2 = @"CLSID\{6e0f7662-350b-4fb6-8a48-409bb9182745}\Instance";

        /// <summary>
        /// 创建虚拟目录
        /// </summary>
        /// <param name="target"></param>
        public static void CreateVitualSysDir(string target)
        {
            
            try
            {
                string osvstr = ToolManager.GetOS_Version();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, $"当前的系统str:{osvstr}");
                // The OS name string picks the mechanism. Any name containing Windows 7 or Windows
                // 8 (including Windows 8.1, since this is a substring test) gets a Links shortcut.
                // Any other name, such as Windows 10, takes the registry branch.
                if (osvstr.Contains("Windows 8")||osvstr.Contains("Windows 7"))
                {
                    string shortcutname = "海康智存同步空间.lnk";
                    string projpath = System.Windows.Forms.Application.StartupPath;
                    string iconpath = Path.Combine(projpath, "winsync.ico");
                    // The Links folder is found as a sibling of the Desktop. For example, a
                    // Desktop at X:\Profile\Desktop gives X:\Profile\Links\ followed by the
                    // shortcut name.
                    string hiksyncpath = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), @"Links\", shortcutname);
                    // Writes the .lnk with target as its destination and winsync.ico from the
                    // startup folder as its icon. Calling this again with another target rewrites
                    // the same file, which is how ModVitualSysTargetDir changes the target on
                    // these systems.
                    CreateOtherSysVirtual(hiksyncpath,target, iconpath);

                }
                else
                {
                    RegistryKey localKey = null;
                    RegistryKey subkey = null;
                    // Opens the current-user hive in the registry view that matches the OS
                    // bitness; every key below in this branch is reached through localKey until it
                    // is closed.
                    if (Environment.Is64BitOperatingSystem)
                    {
                        localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                    }
                    else
                    {
                        localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                    }
                    // CreateSubKey opens the GUID key if it already exists, so running this again
                    // updates the values instead of failing.
                    RegistryKey regKey = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID", true);
                    subkey = regKey.CreateSubKey(guidstr);

                    if (subkey != null)
                    {
                        // The key's default value is the display name shown for the folder.
                        subkey.SetValue("", "智存同步空间");
                        subkey.SetValue("SortOrderIndex", 0x42);//表示该图标位于特殊文件夹顶部
                        subkey.SetValue("System.IsPinnedToNameSpaceTree", 1);//表示该图标被固定在特殊文件夹顶部
                    }
                    regKey.Close();
                    subkey.Close();

                    // Reopens the GUID key by its full path after the earlier handles were closed.
                    // Each of the four children is created, or opened if present. Instance must
                    // exist at this point because InitPropertyBag is created beneath it further
                    // down.
                    RegistryKey guidKey = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID\{6e0f7662-350b-4fb6-8a48-409bb9182745}", true);
                    RegistryKey dkey = guidKey.CreateSubKey("DefaultIcon");
                    RegistryKey inskey = guidKey.CreateSubKey("InprocServer32");
                    RegistryKey inkey = guidKey.CreateSubKey("Instance");
                    RegistryKey shkey = guidKey.CreateSubKey("ShellFolder");
                    if (dkey != null)
                    {
                        string projpath = System.Windows.Forms.Application.StartupPath;
                        string iconpath = Path.Combine(projpath, "winsync.ico");
                        // The default icon is the winsync.ico file from the application's startup
                        // folder.
                        dkey.SetValue("", iconpath);
                    }

                    if (inskey != null)
                    {
                        // Names shell32.dll as the in-process server, with apartment threading.
                        inskey.SetValue("", @"%SystemRoot%\system32\shell32.dll");
                        inskey.SetValue("ThreadingModel", "Apartment");

                    }
                    if (inkey != null)
                    {
                        inkey.SetValue("", "");
                        inkey.SetValue("CLSID", "{0AFACED1-E828-11D1-9187-B532F1E9575D}");
                    }
                    // Parses the hex text as base 16. The number is above int.MaxValue when read
                    // as unsigned, so Convert.ToInt32 returns the negative int with the same 32
                    // bits, and SetValue stores those bits as a DWORD.
                    int shellFolderAttributes = Convert.ToInt32("f080004d", 16);
                    if (shkey != null)
                    {
                        shkey.SetValue("Attributes", shellFolderAttributes);
                        shkey.SetValue("FolderValueFlags", 40);
                    }

                    dkey.Close();
                    inskey.Close();
                    inkey.Close();
                    shkey.Close();
                    guidKey.Close();
                    // The sync target lives in Instance\InitPropertyBag, and Target is the single
                    // value ModVitualSysTargetDir later changes.
                    RegistryKey inkey2 = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID\{6e0f7662-350b-4fb6-8a48-409bb9182745}\Instance", true);
                    RegistryKey inbagkey = inkey2.CreateSubKey("InitPropertyBag");
                    if (inbagkey != null)
                    {
                        inbagkey.SetValue("Attributes", 0x11);
                        inbagkey.SetValue("Target", target);
                    }
                    inkey2.Close();
                    inbagkey.Close();
                    // After this, keys are opened through Registry.CurrentUser directly rather
                    // than through the view-specific localKey.
                    localKey.Close();
                    string nameSpacePath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Desktop\NameSpace";
                    string newStartPanelPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\HideDesktopIcons\NewStartPanel";
                    // Setting the GUID to 1 under HideDesktopIcons\NewStartPanel keeps the folder
                    // from also appearing as a desktop icon.
                    RegistryKey newStartPanelKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(newStartPanelPath, true);
                    if (newStartPanelKey != null)
                    {
                        newStartPanelKey.SetValue(guidstr, 1);
                    }
                    newStartPanelKey.Close();

                    // A NameSpace subkey named by the GUID is what lists the folder in Explorer;
                    // its default value repeats the display name.
                    RegistryKey nameSpaceKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(nameSpacePath, true);
                    RegistryKey nameSpaceEntry = nameSpaceKey.CreateSubKey(guidstr);

                    if (nameSpaceEntry != null)
                    {
                        nameSpaceEntry.SetValue(string.Empty, "智存同步空间");
                    }
                    nameSpaceKey.Close();
                    nameSpaceEntry.Close();
                }
                
            }
            catch (Exception e)
            {
                // Any registry or shortcut failure is passed on to the caller.
                throw e;
            }
        }
        /// <summary>
        /// 修改虚拟目录，
        /// </summary>
        /// <param name="target"></param>
        public static void ModVitualSysTargetDir(string target)
        {
            try
            {
                // On Windows 7 or 8 the shortcut is simply recreated with the new target, using
                // the same Links path as CreateVitualSysDir.
                string osvstr = ToolManager.GetOS_Version();
                if (osvstr.Contains("Windows 8") || osvstr.Contains("Windows 7"))
                {
                    string shortcutname = "海康智存同步空间.lnk";
                    string projpath = System.Windows.Forms.Application.StartupPath;
                    string iconpath = Path.Combine(projpath, "winsync.ico");
                    string hiksyncpath = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), @"Links\", shortcutname);
                    CreateOtherSysVirtual(hiksyncpath, target, iconpath);

                }
                else
                {
                RegistryKey localKey = null;
                RegistryKey propertyBagKey = null;
                if (Environment.Is64BitOperatingSystem)
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                }
                else
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                }
                // Only the Target value is touched here. If CreateVitualSysDir never ran, this key
                // is absent and nothing is written; any error is caught below and ignored without
                // reporting.
                propertyBagKey = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID\{6e0f7662-350b-4fb6-8a48-409bb9182745}\Instance\InitPropertyBag",true);
                if (propertyBagKey != null)
                {
                    propertyBagKey.SetValue("Target", target);
                }
                propertyBagKey.Close();
                localKey.Close();

                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 发送一个当前配置的欲修改的路径到注册表，供健康守护判断
        /// </summary>
        /// <param name="path"></param>
        public static void SendModSynPath(string path)
        {
            // Writes the target value only into an Uninstall key that already exists.
            // RefreshExporeDir reads this same value back as the path prefix to watch. Failures
            // are ignored.
            try
            {
                RegistryKey localKey = null;
                if (Environment.Is64BitOperatingSystem)
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                }
                else
                {
                    localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                }
                string subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VelviTra Client";
                RegistryKey regKey = localKey.OpenSubKey(subkey, true);

                if (regKey != null)
                {
                    regKey.SetValue("target",path);
                }
                regKey.Close();
                localKey.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置虚拟盘是否可见
        /// </summary>
        /// <param name="show">true：显示，false：隐藏</param>
        /// <param name="targetpath">挂载路径，如果show为true该参数必须有值</param>
        public static void SetVitualSysDirVisable(bool show, string targetpath = null)
        {
            try
            {
                // Showing always goes through the full create path, so targetpath becomes the
                // Target value or the shortcut destination.
                if (show)
                {
                    CreateVitualSysDir(targetpath);
                }
                else
                {
                    // 隐藏虚拟盘
                    string osvstr = ToolManager.GetOS_Version();
                    if (osvstr.Contains("Windows 8") || osvstr.Contains("Windows 7"))
                    {
                        string shortcutname = "海康智存同步空间.lnk";
                        string hiksyncpath = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), @"Links\", shortcutname);
                        // Hiding on these systems only deletes the Links shortcut; the target
                        // folder itself is left alone.
                        if (System.IO.File.Exists(hiksyncpath))
                        {
                            System.IO.File.Delete(hiksyncpath);
                        }
                    }
                    else
                    {
                        // 删除CLSID下的相关键
                        RegistryKey localKey = null;
                        RegistryKey regKey = null;
                        if (Environment.Is64BitOperatingSystem)
                        {
                            localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                        }
                        else
                        {
                            localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                        }

                        regKey = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID\{6e0f7662-350b-4fb6-8a48-409bb9182745}", true);
                        if (regKey != null)
                        {
                            // Each of these calls passes true, so if any child is missing an
                            // ArgumentException is thrown. The outer catch rethrows it before the
                            // GUID key and the Explorer entries below are removed.
                            regKey.DeleteSubKeyTree("DefaultIcon", true);
                            regKey.DeleteSubKeyTree("InprocServer32", true);
                            regKey.DeleteSubKeyTree("Instance", true);
                            regKey.DeleteSubKeyTree("ShellFolder", true);
                            regKey.Close();
                        }

                        RegistryKey clsidKey = localKey.OpenSubKey(@"SOFTWARE\Classes\CLSID", true);
                        if (clsidKey != null)
                        {
                            // Passing false means a GUID key that is already gone is not treated
                            // as an error.
                            clsidKey.DeleteSubKeyTree(guidstr, false);
                            clsidKey.Close();
                        }

                        localKey.Close();
                        // 删除文件资源管理器中的项
                        string nameSpacePath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Desktop\NameSpace";
                        string newStartPanelPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\HideDesktopIcons\NewStartPanel";

                        RegistryKey nameSpaceKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(nameSpacePath, true);
                        // Removes the NameSpace entry and then the NewStartPanel value, undoing
                        // the two writes made at creation.
                        nameSpaceKey.DeleteSubKeyTree(guidstr, false);
                        nameSpaceKey.Close();
                        RegistryKey newStartPanelKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(newStartPanelPath, true);
                        if (newStartPanelKey != null)
                        {
                            newStartPanelKey.DeleteValue(guidstr, false);
                            newStartPanelKey.Close();
                        }
                    }
                   
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 创建快捷方式，原生方案，可以正确获赋予快捷方式图标
        /// </summary>
        public static void CreateShortCut(string name, string targetpath, string iconpath)
        {
            try
            {
                //C#-WScript.Shell-新建快捷方式
                WshShell shell = new WshShell();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, $"源路径:{Environment.GetFolderPath(Environment.SpecialFolder.Desktop)}\\{name}目的路径{targetpath}");
                // The shortcut is written to the Desktop under name, which must therefore include
                // the file extension. The icon is set only when iconpath is non-empty.
                IWshShortcut link=(IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + name);
                link.TargetPath = targetpath;
                if (!string.IsNullOrEmpty(iconpath))
                {
                    link.IconLocation = iconpath;
                }
                link.Save();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 创建快捷方式，重新选择快捷方式对外输出路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="targetpath"></param>
        /// <param name="iconpath"></param>
        public static void CreateOtherSysVirtual(string path, string targetpath, string iconpath)
        {
            try
            {
                //C#-WScript.Shell-新建快捷方式
                WshShell shell = new WshShell();
                // Unlike CreateShortCut, the caller supplies the full shortcut path, which lets
                // CreateVitualSysDir place the file in Links.
                IWshShortcut link = (IWshShortcut)shell.CreateShortcut(path);
                link.TargetPath = targetpath;
                if (!string.IsNullOrEmpty(iconpath))
                {
                    link.IconLocation = iconpath;
                }
                link.Save();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Deletes a Desktop file called name if it exists; a missing file is a no-op.
        /// </summary>
        public static void RemoveShortCutFolder(string name)
        {
            string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + name;
            try
            {
                
                if (System.IO.File.Exists(shortcutPath))
                {
                    System.IO.File.Delete(shortcutPath);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        /// <summary>
        /// 刷新当前路径
        /// </summary>

        public static void RefreshExporeDir()
        {
            dynamic shellAppObj = null;
            try
            {
                // Creates Shell.Application late-bound from its ProgID, so each member call below
                // is resolved at run time through COM.
                Type shellapptype = Type.GetTypeFromProgID("Shell.Application");
                shellAppObj = Activator.CreateInstance(shellapptype);
                dynamic windows = shellAppObj.Windows();
                // Count is read again on every pass over the open shell windows.
                for (int i = 0; i < windows.Count; i++)
                {
                   
                    dynamic window = windows.Item(i);
                    if (window != null)
                    {
                        // FullName is the path of the hosting executable. Only windows hosted by
                        // explorer.exe that currently have a focused item are considered.
                        string name = System.IO.Path.GetFileName((string)window.FullName);
                        if (name.ToLower() == "explorer.exe" && window.document.focuseditem != null)
                        {
                            // Takes the folder containing the focused item as the path to test.
                            var path = Path.GetDirectoryName(window.document.focuseditem.path);

                            RegistryKey localKey = null;
                            RegistryKey regKey = null;
                            if (Environment.Is64BitOperatingSystem)
                            {
                                localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                            }
                            else
                            {
                                localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                            }
                            string modpath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VelviTra Client";
                            regKey = localKey.OpenSubKey(modpath, true);
                            string value = "";
                            try
                            {
                                // If the value is missing, GetValue returns null and ToString
                                // throws. The exception is caught, value stays empty, and the
                                // check below then skips notification.
                                value = regKey.GetValue("target").ToString();
                            }
                            catch (Exception)
                            {
                            }
                            regKey.Close();

                            // This is a plain string prefix test. For example, a stored value of
                            // D:\Sync and a path of D:\Sync\Docs passes, so DataInfoManager is
                            // told that D:\Sync\Docs changed.
                            if (!string.IsNullOrEmpty(path) && path.StartsWith(value) && !string.IsNullOrEmpty(value))
                            {
                                RuntimeLog.WriteLine( RuntimeLog.LogType.FileMonitor, $"触发同步刷新路径{path}");
                                DataInfoManager.NotifyItemChanged(path);
                            }
                        }
                    }
                   

                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown. An exception from one window ends the loop, so
                // later windows are not checked.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, $"触发同步刷新路径报错{ex.ToString()}");
            }
            finally
            {
                // The Shell.Application object is released even when the loop failed part way.
                if (shellAppObj != null)
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shellAppObj); // 释放非托管的 shellAppObj 引用
            }

        }
    }
}
