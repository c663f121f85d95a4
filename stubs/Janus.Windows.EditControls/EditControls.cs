// Stands in for Janus.Windows.EditControls: UIButton, UIGroupBox and UIComboBox on the stock
// Button, GroupBox and ComboBox (the asked-for visual style is kept, the stock look drawn); combo
// items carry a Text shown in the list and a Value.
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
	public class UIButton : Button
	{
		public VisualStyle VisualStyle { get; set; }
	}

	public class UIGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		public System.Drawing.Icon Icon { get; set; }

		public PanelVisualStyle VisualStyle { get; set; }
	}

	public class UIComboBox : ComboBox
	{
		public UIComboBox() { Items = new UIComboBoxItemCollection(base.Items); }

		public VisualStyle VisualStyle { get; set; }

		public new UIComboBoxItemCollection Items { get; }
	}

	public class UIComboBoxItemCollection
	{
		private readonly ComboBox.ObjectCollection items;

		internal UIComboBoxItemCollection(ComboBox.ObjectCollection items) { this.items = items; }

		public UIComboBoxItem this[int index] => (UIComboBoxItem)items[index];

		public int Count => items.Count;

		public void AddRange(UIComboBoxItem[] newItems) => items.AddRange(newItems);
	}

	public class UIComboBoxItem
	{
		public ItemFormatStyle FormatStyle { get; } = new ItemFormatStyle();
		public bool IsSeparator { get; set; }
		public string Text { get; set; }
		public object Value { get; set; }

		public override string ToString() => Text;
	}

	public class ItemFormatStyle
	{
		public int Alpha { get; set; }
	}
}
