/*
 * An empty grid subclass, plus an extension that hands any DataGridViewX to
 * DataGridViewXBaseGrid's static color-table update.
 */
namespace Lormezo.CommonControls
{
    using DevComponents.DotNetBar.Controls;

    public class DataGridViewXEx : DataGridViewX
    {
    }

    public static class DataGridViewXExtensions
    {
        public static void UpdateGridColorTable(this DataGridViewX grid)
        {
            DataGridViewXBaseGrid.UpdateGridColorTable(grid);
        }
    }
}
