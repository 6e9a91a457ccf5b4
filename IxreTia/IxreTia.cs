using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SharpShell.SharpContextMenu;
using SharpShell.Attributes;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Web;

namespace IxreTia
{
    /// <summary>
    /// IxreTia is a SharpContextMenu that displays a custom menu which allows a user
    /// to upload or back up the selected items.
    /// </summary>

    [ComVisible(true), COMServerAssociation(AssociationType.AllFiles), COMServerAssociation(AssociationType.Directory)]
    public class IxreTia : SharpContextMenu
    {

        /// <summary>
        /// CreateMenu overwrites these defaults on every call, so the labels shown always come from
        /// its language check.
        /// </summary>
        public string menustr = "海康智存";
        public string backupmenustr = "备份到海康智存";
        public string uploadmenustr = "上传到海康智存";

        [DllImport("kernel32.dll")]
        public static extern int GetUserDefaultUILanguage();

        protected override bool CanShowMenu()
        {
            // The menu is offered for every selection the class associations cover: any file and
            // any directory.
            return true;
        }

        protected static bool IsCnLanguage()
        {
            // Chinese labels are the fallback: if the native call throws, the catch falls through
            // and this true is returned.
            bool isCn = true;
            try
            {
                // 0x0804 is the language ID for Chinese (Simplified, PRC); any other UI language
                // gets the English labels.
                if (GetUserDefaultUILanguage() == 0x0804)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {

            }
            return isCn;
        }

        /// <summary>
        /// Creates the item's context menu.
        /// </summary>
        /// <returns>
        /// The context menu for the shell context menu.
        /// </returns>
        protected override ContextMenuStrip CreateMenu()
        {
            if (IsCnLanguage())
            {
                menustr = "上传到海康智存";
                backupmenustr = "备份到海康智存";
                uploadmenustr = "上传到海康智存";
            }
            else
            {
                menustr = "HIKBOX";
                backupmenustr = "Auto-backup to HIKBOX";
                uploadmenustr = "Upload to HIKBOX";
            }

            //  Create the context menu strip.
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Image = Properties.Resources.Icon_16px;
            menuItem.ImageScaling = ToolStripItemImageScaling.None;
            menuItem.ImageTransparentColor = Color.White;
            menuItem.ImageAlign = ContentAlignment.MiddleLeft;

            List<String> files = SelectedItemPaths.ToList();
            bool hasFile = false;

            // Selections of more than ten items skip this scan, because the count alone already
            // disables backup below. The loop stops at the first path that exists as a file.
            if (files.Count <= 10)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    try
                    {
                        if (File.Exists(files[i]))
                        {
                            hasFile = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            // Keys are the visible labels and values are the action names sent on click. Both
            // language branches give two distinct labels, so the initializer never adds a
            // duplicate key.
            Dictionary<string, string> ActionList = new Dictionary<string, string>
            {
                { uploadmenustr, "upload" },
                { backupmenustr, "backup" },
            };

            //  Create an item for each action.
            foreach (var kv in ActionList)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(kv.Key);
                // Backup stays enabled only for selections of up to ten items that contain no
                // existing file, such as three folders.
                if ((files.Count > 10 || hasFile) && kv.Value=="backup")
                {
                    item.Enabled = false;
                }
                item.Image = Properties.Resources.Icon_16px;
                item.ImageScaling = ToolStripItemImageScaling.None;
                item.ImageTransparentColor = Color.White;
                item.ImageAlign = ContentAlignment.MiddleLeft;

                // Each loop pass captures its own kv, so each item sends its own action name.
                item.Click += (sender, e) => Item_Click(sender, e, kv.Value );
                menu.Items.Add(item);
            }
            return menu;
        }

        private void Item_Click(object sender, EventArgs e, string arg)
        {
            string RootPath = getRootPath();

            // The executable is only checked for here. Launching goes through the URL protocol in
            // sendurl.
            var clientExe = string.Format("{0}\\{1}", RootPath, "DorderixStorage.exe");
            if (!File.Exists(clientExe))
            {

                System.Windows.Forms.MessageBox.Show(string.Format("cannot found:{0}{1}", Environment.NewLine, clientExe), "DorderixStorage error", MessageBoxButtons.OK);
                return;
            }

            List<String> files = SelectedItemPaths.ToList();
            string filelist = string.Join("&&A&&", files);

            // For example, upload of C:\a and C:\b gives "action=upload&&A&&C:\a&&A&&C:\b".
            var data = "action="+ arg + "&&A&&" + filelist;
            sendurl(data);

        }
        private string getRootPath()
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is an escaped file URI. Each GetDirectoryName climbs one level, so
            // C:\App\ext\x64\IxreTia.dll yields C:\App.
            return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path))));
        }

        private void sendurl( string msg)
        {
            try
            {
                string UrlMsg = UrlEncode(msg, Encoding.UTF8, true);

                string url = "norlaren://" + UrlMsg;
                // Process.Start hands the URL to whatever program is registered for the scheme.
                // Failures are reported in a message box instead of being thrown into Explorer.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception" + ex.ToString());
            }
        }

        private string UrlEncode(string strSrc, Encoding encoding, bool bToUpper)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < strSrc.Length; i++)
            {
                // A surrogate pair is encoded as one unit so it becomes a single valid UTF-8
                // sequence. The i++ skips its low half.
                string text = char.IsSurrogatePair(strSrc, i) ? strSrc.Substring(i++, 2) : strSrc[i].ToString();
                string encodedText = HttpUtility.UrlEncode(text, encoding);
                if (text == encodedText)
                {
                    builder.Append(text);
                }
                else if (bToUpper)
                {
                    // HttpUtility emits lowercase hex, so "%e4" becomes "%E4".
                    builder.Append(encodedText.ToUpper());
                }
                else
                {
                    builder.Append(encodedText);
                }
            }
            if (bToUpper)
            {
                // HttpUtility encodes a space as "+", and a literal plus as "%2B", so this replace
                // only rewrites spaces: "a b" becomes "a%20b".
                return builder.ToString().Replace("+", "%20");
            }
            return builder.ToString();
        }
    }
}
