using System;
using QuasaVex.AdvTree;

namespace QuasaVex.AdvTree
{
    /// <summary>
    /// Implements custom cell editor event arguments.
    /// </summary>
    public class CustomCellEditorEventArgs : EventArgs
    {
        public ICellEditControl EditControl;
    }
}
