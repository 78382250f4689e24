using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace evteTra.ListViewUtil
{
    /// <summary>
    /// Clase derivada de ListView para añadirle la capacidad de
    /// buscar un elemento dentro de un ListView.
    /// La búsqueda se hace con la función FindItem(), que puede usarse
    /// también desde Visual Basic .NET.
    /// </summary>
    public class ListViewFind : ListView
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessageLVFIND(IntPtr hWnd, int msg,
            int iStart, ref tagLVFINDINFO plvfi);

        /// <summary>
        /// Base value of the list-view messages; LVM_FINDITEM is 0x1000 + 13 = 0x100D.
        /// </summary>
        private const int LVM_FIRST = 0x1000;
        private const int LVM_FINDITEM = (LVM_FIRST + 13);

        /// <summary>
        /// Búsqueda del elemento cuyo texto completo coindica con el parámetro buscar.
        /// </summary>
        /// <param name="buscar">texto a buscar.</param>
        /// <returns>el índice del elemento buscado, o –1 en otro caso.</returns>
        public int FindItem(string buscar)
        {
            // Passing -1 as the start makes the search cover the whole list from the first item.
            return FindItem(buscar, FindItemFlags.FullString, -1);
        }

        /// <summary>
        /// Busca el elemento indicado en buscar y con las banderas (Flags) indicadas.
        /// </summary>
        /// <param name="buscar">texto a buscar.</param>
        /// <param name="flags">flags para el tipo de búsqueda.</param>
        /// <returns>el índice del elemento buscado, o –1 en otro caso.</returns>
        public int FindItem(string buscar, FindItemFlags flags)
        {
            return FindItem(buscar, flags, -1);
        }
        /// <summary>
        /// Busca el elemento indicado en buscar, empezando en el siguiente a iStart,
        /// y con los flags indicados.
        /// </summary>
        /// <param name="buscar">texto a buscar.</param>
        /// <param name="flags">flags para el tipo de búsqueda.</param>
        /// <param name="iStart">índice del elemento tras el que se empezará a buscar,
        /// excluyéndolo de la búsqueda.</param>
        /// <returns>el índice del elemento buscado, o –1 en otro caso.</returns>
        public int FindItem(string buscar, FindItemFlags flags, int iStart)
        {
            tagLVFINDINFO lvfi = new tagLVFINDINFO();
            lvfi.flags = flags;
            lvfi.psz = buscar;

            // The message's start index is exclusive: the search begins with the item after
            // iStart, so -1 searches from the first item. Reading this.Handle creates the window
            // handle if it does not exist yet.
            return SendMessageLVFIND(this.Handle, LVM_FINDITEM, iStart, ref lvfi);
        }

        /// <summary>
        /// Deselecciona todos los elementos seleccionados del Listview.
        /// </summary>
        public void UnSelectAll()
        {
            // Walks the selection from the end because clearing Selected shrinks SelectedIndices;
            // going forward would skip entries after each removal.
            for (int i = this.SelectedIndices.Count - 1; i >= 0; i--)
            {
                Items[SelectedIndices[i]].Selected = false;
            }
        }

        /// <summary>
        /// Opciones disponibles en FindItem.
        /// </summary>
        [Flags]
        public enum FindItemFlags
        {
            FullString = 0x2,
            StartsWith = 0x8,
            /// <summary>
            /// ContSearching can be combined with the other flags to let the search wrap past the
            /// end back to the top.
            /// </summary>
            ContSearching = 0x20
        }

        /// <summary>
        /// Field order and types must match the native LVFINDINFO layout that SendMessage marshals;
        /// the unused trailing fields only reserve space for the remaining members.
        /// </summary>
        private struct tagLVFINDINFO
        {
            public FindItemFlags flags;
            public string psz;
            int lParam;
            int pt;
            int vkDirection;
        }
    }
}
