// Stand-in for the SharpShell library's context-menu base: the part of it that IxreTia uses.
// In Windows, Explorer loads the extension over COM and the library sets the selection and asks for the menu;
// here a host program (stubs/ExplorerHost) does that part.
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharpShell.SharpContextMenu
{
    public abstract class SharpContextMenu
    {
        /// <summary>The paths of the items selected in the shell; set by the host before it asks for the menu.</summary>
        public IEnumerable<string> SelectedItemPaths { get; set; } = new string[0];

        protected abstract bool CanShowMenu();

        protected abstract ContextMenuStrip CreateMenu();

        /// <summary>What the shell does on a right click: sets the selection and builds the menu when it may be shown.</summary>
        public ContextMenuStrip ShowFor(IEnumerable<string> paths)
        {
            SelectedItemPaths = paths;
            return CanShowMenu() ? CreateMenu() : null;
        }
    }
}
