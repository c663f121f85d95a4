using System;
using System.Linq;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SelnoTix.UIUtilities
{
    /// <summary>
    /// Searches a grid for the text of a search box once typing pauses: each ExecuteSearch restarts
    /// the wait, and when it ends the grid's search panel is given the box's current text.
    /// </summary>
    public class RadGridDelayedSearch
    {
        private static readonly TimeSpan Delay = TimeSpan.FromMilliseconds(400);
        private readonly RadGridView m_Grid;
        private readonly Func<string> m_GetSearchText;
        private readonly DispatcherTimer m_Timer;

        public RadGridDelayedSearch(RadGridView grid, Func<string> getSearchText)
        {
            m_Grid = grid;
            m_GetSearchText = getSearchText;
            m_Timer = new DispatcherTimer { Interval = Delay };
            m_Timer.Tick += (s, e) =>
            {
                m_Timer.Stop();
                Search();
            };
        }

        public void ExecuteSearch()
        {
            m_Timer.Stop();
            m_Timer.Start();
        }

        private void Search()
        {
            var panel = m_Grid.ChildrenOfType<GridViewSearchPanel>().FirstOrDefault();
            if (panel?.DataContext is GridViewSearchViewModel search)
            {
                search.SearchText = m_GetSearchText();
            }
        }
    }
}
