using System;
using evteTra.ListViewUtil;

/// <summary>
/// Fills a ListViewFind with the lines of standard input, each selected; prints
/// FindItem(buscar, flags, iStart) for the arguments, then the selected count
/// before and after UnSelectAll().
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        ListViewFind lista = new ListViewFind();
        lista.CreateControl();
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            lista.Items.Add(linea).Selected = true;
        }
        ListViewFind.FindItemFlags flags = args.Length > 1
            ? (ListViewFind.FindItemFlags)Enum.Parse(typeof(ListViewFind.FindItemFlags), args[1])
            : ListViewFind.FindItemFlags.FullString;
        int iStart = args.Length > 2 ? int.Parse(args[2]) : -1;
        Console.WriteLine(lista.FindItem(args[0], flags, iStart));
        Console.WriteLine(lista.SelectedIndices.Count);
        lista.UnSelectAll();
        Console.WriteLine(lista.SelectedIndices.Count);
    }
}
