// Stands in for Janus.Windows.ButtonBar: a bar that lists its groups (a caption each) and their
// items as flat buttons with icon and text, top to bottom; a click raises ItemClick with the item.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
	public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

	public enum ButtonBarView { LargeIcons, SmallIcons }

	public enum ImageDrawMode { Normal, Stretch }

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : System.EventArgs
	{
		public ItemEventArgs(ButtonBarItem item) { Item = item; }

		public ButtonBarItem Item { get; }
	}

	public class ButtonBar : FlowLayoutPanel, ISupportInitialize
	{
		public ButtonBar()
		{
			FlowDirection = FlowDirection.TopDown;
			WrapContents = false;
			AutoScroll = true;
			Groups = new ButtonBarGroupCollection(this);
		}

		public event ItemEventHandler ItemClick;

		public ButtonBarGroupCollection Groups { get; }
		/// <summary>
		/// VisualStyle and BackgroundImageDrawMode are only stored here and change nothing that is
		/// drawn, unlike Janus, whose bar takes its look and background from them.
		/// </summary>
		public VisualStyle VisualStyle { get; set; }
		public ImageDrawMode BackgroundImageDrawMode { get; set; }

		internal void AddGroup(ButtonBarGroup group)
		{
			Controls.Add(new Label { Text = group.Text, Image = group.Icon?.ToBitmap(), ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight, Width = Width - 8, Height = 24, BackColor = SystemColors.ControlLight });
			foreach (ButtonBarItem item in group.Items)
			{
				ButtonBarItem clicked = item;
				item.Button.Width = Width - 8;
				item.Button.Click += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(clicked));
				Controls.Add(item.Button);
			}
		}

		public void BeginInit() { }

		public void EndInit() { }
	}

	public class ButtonBarGroupCollection
	{
		private readonly ButtonBar owner;
		private readonly List<ButtonBarGroup> groups = new List<ButtonBarGroup>();

		internal ButtonBarGroupCollection(ButtonBar owner) { this.owner = owner; }

		public ButtonBarGroup this[int index] => groups[index];

		public void AddRange(ButtonBarGroup[] newGroups)
		{
			foreach (ButtonBarGroup group in newGroups)
			{
				groups.Add(group);
				owner.AddGroup(group);
			}
		}
	}

	public class ButtonBarGroup
	{
		public Icon Icon { get; set; }
		public string Key { get; set; }
		public string Text { get; set; }
		/// <summary>
		/// View is stored, but AddGroup gives every group's buttons the same size, unlike Janus,
		/// which shows the group's items with large or small icons by it.
		/// </summary>
		public ButtonBarView View { get; set; }
		public ButtonBarItemCollection Items { get; } = new ButtonBarItemCollection();
	}

	public class ButtonBarItemCollection : List<ButtonBarItem> { }

	public class ButtonBarItem
	{
		internal readonly Button Button = new Button { FlatStyle = FlatStyle.Flat, Height = 26, TextAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, ImageAlign = ContentAlignment.MiddleLeft };
		private Icon icon;
		private bool visible = true;

		public Icon Icon { get => icon; set { icon = value; Button.Image = value?.ToBitmap(); } }
		public string Key { get; set; }
		public string Text { get => Button.Text; set => Button.Text = value; }
		public bool Visible { get => visible; set { visible = value; Button.Visible = value; } }
	}
}
