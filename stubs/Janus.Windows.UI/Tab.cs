// Stands in for Janus.Windows.UI.Tab: a tab control whose SelectedTabChanged event names the page
// left and the page chosen (the handler may send the user back to the page left), raised too for
// the page shown first when the control is created; pages carry a
// Key and can be hidden (TabVisible) and shown again in their place.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	public delegate void TabEventHandler(object sender, TabEventArgs e);

	public class TabEventArgs : System.EventArgs
	{
		public TabEventArgs(UITabPage page, UITabPage previousPage) { Page = page; PreviousPage = previousPage; }

		public UITabPage Page { get; }
		public UITabPage PreviousPage { get; }
	}

	public class UITab : TabControl, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		private UITabPage previous;

		public UITab() { TabPages = new UITabPageCollection(this); }

		public event TabEventHandler SelectedTabChanged;

		public new UITabPageCollection TabPages { get; }

		internal TabPageCollection ShownPages => base.TabPages;

		protected override void OnSelected(TabControlEventArgs e)
		{
			base.OnSelected(e);
			UITabPage left = previous;
			previous = (UITabPage)SelectedTab;
			SelectedTabChanged?.Invoke(this, new TabEventArgs(previous, left));
		}

		// The page shown first is selected too, with no page left (the forms load it then).
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			previous = (UITabPage)SelectedTab;
			if (previous != null) SelectedTabChanged?.Invoke(this, new TabEventArgs(previous, null));
		}
	}

	public class UITabPageCollection
	{
		private readonly UITab owner;
		internal readonly List<UITabPage> All = new List<UITabPage>();

		internal UITabPageCollection(UITab owner) { this.owner = owner; }

		public UITabPage this[string key] => All.Find(p => p.Key == key);

		// By index the pages shown.
		public UITabPage this[int index] => (UITabPage)owner.ShownPages[index];

		public void Insert(int index, UITabPage page)
		{
			page.Owner = owner;
			if (!All.Contains(page)) All.Insert(index, page);
			owner.ShownPages.Insert(index, page);
		}

		public void RemoveAt(int index) => owner.ShownPages.RemoveAt(index);

		public void AddRange(UITabPage[] pages)
		{
			foreach (UITabPage page in pages)
			{
				page.Owner = owner;
				All.Add(page);
				if (page.TabVisible) owner.ShownPages.Add(page);
			}
		}
	}

	public class UITabPage : TabPage
	{
		private bool tabVisible = true;

		internal UITab Owner;

		public string Key { get; set; }

		public bool TabVisible
		{
			get => tabVisible;
			set
			{
				tabVisible = value;
				if (Owner == null) return;
				if (!value)
					Owner.ShownPages.Remove(this);
				else if (!Owner.ShownPages.Contains(this))
				{
					// Shown again in its place among the pages still shown.
					int at = 0;
					foreach (UITabPage page in Owner.TabPages.All)
					{
						if (page == this) break;
						if (Owner.ShownPages.Contains(page)) at++;
					}
					Owner.ShownPages.Insert(at, this);
				}
			}
		}
	}
}
