// Stand-in for Explorer's part as the host of a context-menu extension, and no more:
// loads IxreTia.dll from this folder, sets the selection to the paths given, builds the menu,
// prints each item's text and enabled state, and clicks the item named with --click.
// Usage: mono ExplorerHost.exe [--click "<item text>"] <path>...
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SharpShell.SharpContextMenu;

namespace ExplorerHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            string click = null;
            var paths = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--click" && i + 1 < args.Length) click = args[++i];
                else paths.Add(args[i]);
            }

            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxreTia.dll");
            var extension = (SharpContextMenu)Activator.CreateInstance(Assembly.LoadFrom(dll).GetType("IxreTia.IxreTia"));
            ContextMenuStrip menu = extension.ShowFor(paths);
            if (menu == null) return 1;
            foreach (ToolStripItem item in menu.Items)
            {
                Console.WriteLine("{0}\t{1}", item.Text, item.Enabled ? "enabled" : "disabled");
                if (item.Text == click && item.Enabled) item.PerformClick();
            }
            return 0;
        }
    }
}
