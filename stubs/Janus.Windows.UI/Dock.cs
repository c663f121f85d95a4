// Stands in for Janus.Windows.UI.Dock: a panel manager that docks its panels in the form (the
// dock side and size given by AddDockPanelInfo), a captioned panel and its inner container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
	public enum PanelVisualStyle { Standard, Office2003, Office2007 }

	public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }

	public class UIPanelManager : Component, ISupportInitialize
	{
		public UIPanelManager(IContainer container) { container.Add(this); }

		public ContainerControl ContainerControl { get; set; }

		public List<UIPanel> Panels { get; } = new List<UIPanel>();

		public void BeginPanelInfo() { }

		public void EndPanelInfo() { }

		public void AddDockPanelInfo(Guid id, PanelDockStyle dockStyle, Size size, bool visible)
		{
			UIPanel panel = Panels.Find(p => p.Id == id);
			if (panel == null) return;
			panel.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), dockStyle.ToString());
			panel.Size = size;
			panel.Visible = visible;
		}

		// Panels here never float: the floating position is not used.
		public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible) { }

		public void BeginInit() { }

		public void EndInit() { }
	}

	public class UIPanel : Panel, ISupportInitialize
	{
		private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
		private UIPanelInnerContainer innerContainer;

		public UIPanel() { Controls.Add(caption); }

		public Guid Id { get; set; }
		/// <summary>
		/// Only stored: the user cannot drag, drop, resize, auto-hide or close these panels, which
		/// Janus panels let the user do as these flags allow.
		/// </summary>
		public InheritableBoolean AllowPanelDrag { get; set; }
		public InheritableBoolean AllowPanelDrop { get; set; }
		public InheritableBoolean AllowResize { get; set; }
		public InheritableBoolean AutoHideButtonVisible { get; set; }
		public InheritableBoolean CloseButtonVisible { get; set; }

		[Browsable(true)]
		public override string Text { get => caption.Text; set => caption.Text = value; }

		public UIPanelInnerContainer InnerContainer
		{
			get => innerContainer;
			set
			{
				innerContainer = value;
				value.Dock = DockStyle.Fill;
				Controls.Add(value);
				value.BringToFront();
			}
		}

		public void BeginInit() { }

		public void EndInit() { }
	}

	public class UIPanelInnerContainer : Panel { }
}
