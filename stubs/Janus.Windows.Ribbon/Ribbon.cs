// Stands in for Janus.Windows.Ribbon's status bar: RibbonStatusBar on the stock StatusStrip, its
// panels as status labels and its drop-down commands as menu items (their sub-commands in the
// drop-down; an option-button command is checked when clicked); tips show as tool tips.
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.Ribbon
{
	public enum CommandSizeStyle { Default, Small, Large }

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : System.EventArgs
	{
		public CommandEventArgs(CommandBase command) { Command = command; }

		public CommandBase Command { get; }
	}

	public class SuperTipSettings
	{
		private readonly ToolStripItem item;

		internal SuperTipSettings(ToolStripItem item) { this.item = item; }

		public object ImageListProvider { get; set; }
		public string Text { get => item.ToolTipText; set => item.ToolTipText = value; }
	}

	public abstract class CommandBase
	{
		internal readonly ToolStripItem Item;
		private Icon icon;
		private bool visible = true;

		protected CommandBase(ToolStripItem item) { Item = item; SuperTipSettings = new SuperTipSettings(item); }

		public string Key { get; set; }
		public string Name { get => Item.Name; set => Item.Name = value; }
		public string Text { get => Item.Text; set => Item.Text = value; }
		public Icon Icon { get => icon; set { icon = value; Item.Image = value?.ToBitmap(); } }
		public bool Visible { get => visible; set { visible = value; Item.Visible = value; } }
		public object Tag { get; set; }
		public CommandSizeStyle SizeStyle { get; set; }
		public SuperTipSettings SuperTipSettings { get; }
	}

	public class StatusBarPanel : CommandBase
	{
		public StatusBarPanel() : base(new ToolStripStatusLabel()) { }

		public StatusBarPanelAutoSize AutoSize
		{
			get => ((ToolStripStatusLabel)Item).Spring ? StatusBarPanelAutoSize.Spring : StatusBarPanelAutoSize.Contents;
			set => ((ToolStripStatusLabel)Item).Spring = value == StatusBarPanelAutoSize.Spring;
		}
	}

	public class DropDownCommand : CommandBase
	{
		public DropDownCommand() : base(new ToolStripMenuItem())
		{
			Commands = new CommandCollection(((ToolStripMenuItem)Item).DropDownItems);
			Item.Click += (s, e) =>
			{
				if (ActAsOptionButton && Item.OwnerItem is ToolStripMenuItem parent)
					foreach (ToolStripItem other in parent.DropDownItems)
						if (other is ToolStripMenuItem option) option.Checked = option == Item;
				Click?.Invoke(this, new CommandEventArgs(this));
			};
		}

		public event CommandEventHandler Click;

		public bool ActAsOptionButton { get; set; }
		public CommandCollection Commands { get; }
	}

	public class CommandCollection
	{
		private readonly ToolStripItemCollection items;

		internal CommandCollection(ToolStripItemCollection items) { this.items = items; }

		public void Add(CommandBase command) => items.Add(command.Item);

		public void AddRange(CommandBase[] commands)
		{
			foreach (CommandBase command in commands) Add(command);
		}

		public void Clear() => items.Clear();
	}

	public class SuperTipComponent
	{
		/// <summary>
		/// Only stored: no tip reads this delay, so tool tips keep the strip's own timing, unlike
		/// Janus, where it sets how long a super tip stays shown.
		/// </summary>
		public int AutoPopDelay { get; set; }
		public ImageList ImageList { get; set; }
	}

	public class RibbonStatusBar : StatusStrip
	{
		public RibbonStatusBar()
		{
			LeftPanelCommands = new CommandCollection(Items);
			Dock = DockStyle.Bottom;
		}

		public CommandCollection LeftPanelCommands { get; }
		public Size ImageSize { get => ImageScalingSize; set => ImageScalingSize = value; }
		/// <summary>
		/// Only stored: nothing on the strip is tinted by this color, unlike Janus, where it colors
		/// the Office 2007 style.
		/// </summary>
		public Color Office2007CustomColor { get; set; }
		public bool ShowToolTips { get => ShowItemToolTips; set => ShowItemToolTips = value; }
		public SuperTipComponent SuperTipComponent { get; } = new SuperTipComponent();
		public bool UseCompatibleTextRendering { get; set; }
	}
}
