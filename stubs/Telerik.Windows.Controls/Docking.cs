// Stands in for Telerik UI for WPF's docking: RadDocking, RadSplitContainer, RadPaneGroup, RadPane and
// the Docking helpers (AutoHideArea, PaneHeader, ToolWindow, DockingLogicalTreeHelper), built on a
// DockPanel, ItemsControl and TabControl. Panes pin and unpin (into the auto-hide strip), hide, and
// their state is saved to and loaded from XML.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml.Linq;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public enum DockState
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        FloatingDockable,
        FloatingOnly,
    }

    /// <summary>
    /// Split containers dock at the sides given by their InitialPosition; the DocumentHost fills the
    /// rest; unpinned panes go to an auto-hide strip on the left.
    /// </summary>
    public class RadDocking : DockPanel
    {
        public static readonly RoutedEvent PaneStateChangeEvent = EventManager.RegisterRoutedEvent(
            "PaneStateChange", RoutingStrategy.Bubble, typeof(System.EventHandler<RadRoutedEventArgs>), typeof(RadDocking));

        public static readonly DependencyProperty DocumentHostProperty = DependencyProperty.Register(
            "DocumentHost", typeof(UIElement), typeof(RadDocking), new PropertyMetadata(null, (d, e) =>
            {
                var docking = (RadDocking)d;
                if (e.OldValue != null) docking.Children.Remove((UIElement)e.OldValue);
                docking.KeepDocumentHostLast();
            }));

        private readonly AutoHideArea m_AutoHideArea = new AutoHideArea();

        public RadDocking()
        {
            LastChildFill = true;
            SetDock(m_AutoHideArea, Dock.Left);
            Children.Add(m_AutoHideArea);
            PreviewMouseDown += (s, e) => TrackActivePane(e.OriginalSource as DependencyObject);
            PreviewGotKeyboardFocus += (s, e) => TrackActivePane(e.OriginalSource as DependencyObject);
        }

        public event System.EventHandler<RadRoutedEventArgs> PaneStateChange
        {
            add { AddHandler(PaneStateChangeEvent, value); }
            remove { RemoveHandler(PaneStateChangeEvent, value); }
        }

        public UIElement DocumentHost
        {
            get { return (UIElement)GetValue(DocumentHostProperty); }
            set { SetValue(DocumentHostProperty, value); }
        }

        /// <summary>The pane last clicked, focused or changed in state.</summary>
        public RadPane ActivePane { get; set; }

        internal AutoHideArea AutoHideArea { get { return m_AutoHideArea; } }

        /// <summary>Every pane, docked or auto-hidden.</summary>
        public IEnumerable<RadPane> Panes
        {
            get
            {
                return Children.OfType<UIElement>().SelectMany(PanesIn).Concat(m_AutoHideArea.Items.OfType<RadPane>()).Distinct();
            }
        }

        private static IEnumerable<RadPane> PanesIn(UIElement element)
        {
            if (element is RadSplitContainer container)
                return container.Items.OfType<RadPaneGroup>().SelectMany(g => g.Items.OfType<RadPane>());
            return Enumerable.Empty<RadPane>();
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            if (visualAdded is RadSplitContainer container && container != DocumentHost)
            {
                // Floating states fall to the default and dock left: this stub has no floating
                // panes, while Telerik shows a FloatingDockable or FloatingOnly container in a
                // ToolWindow.
                switch (container.InitialPosition)
                {
                    case DockState.DockedRight: SetDock(container, Dock.Right); break;
                    case DockState.DockedTop: SetDock(container, Dock.Top); break;
                    case DockState.DockedBottom: SetDock(container, Dock.Bottom); break;
                    default: SetDock(container, Dock.Left); break;
                }
                KeepDocumentHostLast();
            }
        }

        private void KeepDocumentHostLast()
        {
            UIElement host = DocumentHost;
            if (host == null || (Children.Count > 0 && Children[Children.Count - 1] == host)) return;
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (DocumentHost != host) return;
                Children.Remove(host);
                Children.Add(host);
            }), System.Windows.Threading.DispatcherPriority.Send);
            if (!Children.Contains(host)) Children.Add(host);
        }

        private void TrackActivePane(DependencyObject source)
        {
            RadPane pane = source as RadPane ?? source?.ParentOfType<RadPane>();
            if (pane != null) ActivePane = pane;
        }

        internal void OnPaneStateChanged(RadPane pane)
        {
            ActivePane = pane;
            pane.RaiseEvent(new RadRoutedEventArgs(PaneStateChangeEvent, pane));
        }

        /// <summary>Writes each named pane's pinned, hidden and selected state as XML.</summary>
        public void SaveLayout(Stream destination)
        {
            // Only these three states of panes that have a Name are written; Telerik's SaveLayout
            // writes the whole layout, with its containers, groups and sizes, and identifies panes
            // by RadDocking.SerializationTag.
            var root = new XElement("RadDocking",
                Panes.Where(p => !string.IsNullOrEmpty(p.Name)).Select(p => new XElement("RadPane",
                    new XAttribute("Name", p.Name),
                    new XAttribute("IsPinned", p.IsPinned),
                    new XAttribute("IsHidden", p.IsHidden),
                    new XAttribute("IsSelected", p.IsSelected))));
            new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(destination);
        }

        /// <summary>Applies a layout written by SaveLayout to the panes of the same names.</summary>
        public void LoadLayout(Stream source)
        {
            XDocument document = XDocument.Load(source);
            Dictionary<string, RadPane> panes = Panes.Where(p => !string.IsNullOrEmpty(p.Name)).ToDictionary(p => p.Name);
            foreach (XElement element in document.Root.Elements("RadPane"))
            {
                if (!panes.TryGetValue((string)element.Attribute("Name") ?? string.Empty, out RadPane pane)) continue;
                pane.IsPinned = (bool?)element.Attribute("IsPinned") ?? true;
                pane.IsHidden = (bool?)element.Attribute("IsHidden") ?? false;
                if ((bool?)element.Attribute("IsSelected") == true) pane.IsSelected = true;
            }
        }
    }

    /// <summary>A column of pane groups.</summary>
    public class RadSplitContainer : ItemsControl
    {
        public static readonly DependencyProperty InitialPositionProperty = DependencyProperty.Register(
            "InitialPosition", typeof(DockState), typeof(RadSplitContainer), new PropertyMetadata(DockState.DockedLeft));

        /// <summary>
        /// Groups share the height equally with no splitters between them, whereas Telerik's split
        /// container lets the user resize them and can also lay them out side by side.
        /// </summary>
        public RadSplitContainer()
        {
            var panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetValue(UniformGrid.ColumnsProperty, 1);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }

        public DockState InitialPosition
        {
            get { return (DockState)GetValue(InitialPositionProperty); }
            set { SetValue(InitialPositionProperty, value); }
        }
    }

    /// <summary>Panes shown as tabs.</summary>
    public class RadPaneGroup : RadTabControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadPane();
        }
    }

    /// <summary>
    /// A pane of a group. Unpinning moves it to the docking's auto-hide strip, pinning moves it back;
    /// hiding collapses it. Each change raises RadDocking.PaneStateChange from the pane.
    /// </summary>
    public class RadPane : RadTabItem
    {
        public static readonly DependencyProperty IsPinnedProperty = DependencyProperty.Register(
            "IsPinned", typeof(bool), typeof(RadPane), new PropertyMetadata(true, (d, e) => ((RadPane)d).OnPinnedChanged((bool)e.NewValue)));

        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register(
            "IsHidden", typeof(bool), typeof(RadPane), new PropertyMetadata(false, (d, e) =>
            {
                var pane = (RadPane)d;
                pane.Visibility = (bool)e.NewValue ? Visibility.Collapsed : Visibility.Visible;
                pane.ParentOfType<RadDocking>()?.OnPaneStateChanged(pane);
            }));

        /// <summary>
        /// Stored only: this stub shows no pane menu from it, while Telerik builds the pane's
        /// context menu from this template.
        /// </summary>
        public static readonly DependencyProperty ContextMenuTemplateProperty = DependencyProperty.Register(
            "ContextMenuTemplate", typeof(DataTemplate), typeof(RadPane));

        private ItemsControl m_DockedGroup;

        public bool IsPinned
        {
            get { return (bool)GetValue(IsPinnedProperty); }
            set { SetValue(IsPinnedProperty, value); }
        }

        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        public DataTemplate ContextMenuTemplate
        {
            get { return (DataTemplate)GetValue(ContextMenuTemplateProperty); }
            set { SetValue(ContextMenuTemplateProperty, value); }
        }

        private void OnPinnedChanged(bool pinned)
        {
            RadDocking docking = this.ParentOfType<RadDocking>();
            if (docking == null) return;
            if (!pinned && Parent is RadPaneGroup group)
            {
                m_DockedGroup = group;
                group.Items.Remove(this);
                // Every unpinned pane goes to the single strip on the left, whereas Telerik puts
                // it in the auto-hide area on the side where it was docked.
                docking.AutoHideArea.Items.Add(this);
            }
            else if (pinned && Parent is AutoHideArea area && m_DockedGroup != null)
            {
                area.Items.Remove(this);
                m_DockedGroup.Items.Add(this);
                IsSelected = true;
            }
            docking.OnPaneStateChanged(this);
        }
    }
}

namespace Telerik.Windows.Controls.Docking
{
    /// <summary>The strip of unpinned panes at the side of a RadDocking; collapsed while empty.</summary>
    public class AutoHideArea : TabControl
    {
        public AutoHideArea()
        {
            TabStripPlacement = Dock.Left;
            Visibility = Visibility.Collapsed;
        }

        public RadPane SelectedPane
        {
            get { return SelectedItem as RadPane; }
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            Visibility = HasItems ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>The header of a pane group, naming the pane it shows.</summary>
    public class PaneHeader : ContentControl
    {
        public static readonly DependencyProperty SelectedPaneProperty = DependencyProperty.Register(
            "SelectedPane", typeof(RadPane), typeof(PaneHeader));

        public RadPane SelectedPane
        {
            get { return (RadPane)GetValue(SelectedPaneProperty); }
            set { SetValue(SelectedPaneProperty, value); }
        }
    }

    /// <summary>A floating window holding panes.</summary>
    public class ToolWindow : Window
    {
    }

    public static class DockingLogicalTreeHelper
    {
        /// <summary>The tool window a pane floats in, or null when it is docked.</summary>
        public static ToolWindow GetParentToolWindow(DependencyObject element)
        {
            return element == null ? null : Window.GetWindow(element) as ToolWindow;
        }
    }
}
