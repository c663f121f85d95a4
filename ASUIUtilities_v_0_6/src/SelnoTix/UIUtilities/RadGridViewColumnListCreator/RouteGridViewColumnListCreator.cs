using System.Linq;
using Telerik.Windows.Controls;

namespace SelnoTix.UIUtilities.RadGridViewColumnListCreator
{
    /// <summary>
    /// Lists the data columns of a route grid: the ones its rows can be grouped by.
    /// </summary>
    public class RouteGridViewColumnListCreator
    {
        private readonly RadGridView m_Grid;

        public RouteGridViewColumnListCreator(RadGridView grid)
        {
            m_Grid = grid;
        }

        public GridViewColumnCollection CreateColumnList()
        {
            var list = new GridViewColumnCollection();
            foreach (var column in m_Grid.Columns.OfType<GridViewDataColumn>())
            {
                list.Add(column);
            }
            return list;
        }
    }
}
