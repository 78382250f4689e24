/*
 * Checks ListViewFind's item search and deselection against lists built by Lista, whose items all
 * start selected. Each test asserts only the index FindItem returns, or the selected count, for a
 * few fixed city names.
 */
using Xunit;
using Flags = evteTra.ListViewUtil.ListViewFind.FindItemFlags;

namespace evteTra.ListViewUtil.Tests
{
    public class ListViewFindTests
    {
        /// <summary>
        /// A list with these items, each selected, and its handle created as a form would.
        /// </summary>
        private static ListViewFind Lista(params string[] textos)
        {
            ListViewFind lista = new ListViewFind();
            foreach (string texto in textos)
            {
                lista.Items.Add(texto).Selected = true;
            }
            lista.CreateControl();
            return lista;
        }

        [Fact]
        public void FindItemMatchesTheWholeTextInAnyCase()
        {
            ListViewFind lista = Lista("Madrid", "Murcia");
            // With no flags the whole text must match but case is ignored, so "MURCIA" finds index
            // 1 while the prefix "Mur" gives -1.
            Assert.Equal(1, lista.FindItem("MURCIA"));
            Assert.Equal(-1, lista.FindItem("Mur"));
        }

        [Fact]
        public void StartsWithFindsTheFirstItemThatBeginsWithBuscar()
        {
            Assert.Equal(1, Lista("Lugo", "Madrid", "Murcia").FindItem("m", Flags.StartsWith));
        }

        [Fact]
        public void SearchBeginsAfterIStartAndWrapsOnlyWithContSearching()
        {
            ListViewFind lista = Lista("Madrid", "Murcia", "Madrid");
            // From iStart 0 the match at 0 is skipped and 2 is returned. From 1, "Murcia" at 1 is
            // missed unless ContSearching lets the search wrap back to it.
            Assert.Equal(2, lista.FindItem("Madrid", Flags.FullString, 0));
            Assert.Equal(-1, lista.FindItem("Murcia", Flags.FullString, 1));
            Assert.Equal(1, lista.FindItem("Murcia", Flags.FullString | Flags.ContSearching, 1));
        }

        [Fact]
        public void UnSelectAllLeavesNoItemSelected()
        {
            ListViewFind lista = Lista("Madrid", "Murcia", "Lugo");
            // Lista selects every item, so all three count here.
            Assert.Equal(3, lista.SelectedIndices.Count);
            lista.UnSelectAll();
            Assert.Empty(lista.SelectedIndices);
        }
    }
}
