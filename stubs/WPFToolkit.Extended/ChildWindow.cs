// Stands in for the Extended WPF Toolkit's ChildWindow (Microsoft.Windows.Controls): a window drawn
// inside its parent's layout, over a modal backdrop, shown and hidden through WindowState.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    public enum WindowState
    {
        Closed,
        Open,
    }

    public enum WindowStartupLocation
    {
        Center,
        Manual,
    }

    [TemplatePart(Name = "PART_CloseButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_DragWidget", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_WindowRoot", Type = typeof(FrameworkElement))]
    public class ChildWindow : ContentControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(ChildWindow), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty WindowStateProperty = DependencyProperty.Register(
            "WindowState", typeof(WindowState), typeof(ChildWindow),
            new FrameworkPropertyMetadata(WindowState.Closed, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ChildWindow)d).OnWindowStateChanged((WindowState)e.NewValue)));

        public static readonly DependencyProperty WindowStartupLocationProperty = DependencyProperty.Register(
            "WindowStartupLocation", typeof(WindowStartupLocation), typeof(ChildWindow), new PropertyMetadata(WindowStartupLocation.Manual));

        public static readonly DependencyProperty IsModalProperty = DependencyProperty.Register(
            "IsModal", typeof(bool), typeof(ChildWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty LeftProperty = DependencyProperty.Register(
            "Left", typeof(double), typeof(ChildWindow), new PropertyMetadata(0.0, (d, e) => ((ChildWindow)d).ApplyPosition()));

        public static readonly DependencyProperty TopProperty = DependencyProperty.Register(
            "Top", typeof(double), typeof(ChildWindow), new PropertyMetadata(0.0, (d, e) => ((ChildWindow)d).ApplyPosition()));

        private FrameworkElement m_WindowRoot;
        private FrameworkElement m_DragWidget;
        private Point? m_DragStart;

        static ChildWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChildWindow), new FrameworkPropertyMetadata(typeof(ChildWindow)));
        }

        public ChildWindow()
        {
            Visibility = Visibility.Collapsed;
        }

        public event EventHandler Closed;

        public event EventHandler<CancelEventArgs> Closing;

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public WindowState WindowState
        {
            get { return (WindowState)GetValue(WindowStateProperty); }
            set { SetValue(WindowStateProperty, value); }
        }

        public WindowStartupLocation WindowStartupLocation
        {
            get { return (WindowStartupLocation)GetValue(WindowStartupLocationProperty); }
            set { SetValue(WindowStartupLocationProperty, value); }
        }

        /// <summary>Whether the rest of the parent is covered and blocked while the window is open.</summary>
        public bool IsModal
        {
            get { return (bool)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        public double Left
        {
            get { return (double)GetValue(LeftProperty); }
            set { SetValue(LeftProperty, value); }
        }

        public double Top
        {
            get { return (double)GetValue(TopProperty); }
            set { SetValue(TopProperty, value); }
        }

        /// <summary>Set by the content before closing; null when the window was just closed.</summary>
        public bool? DialogResult { get; set; }

        public void Show()
        {
            WindowState = WindowState.Open;
        }

        public void Close()
        {
            WindowState = WindowState.Closed;
        }

        private void OnWindowStateChanged(WindowState state)
        {
            if (state == WindowState.Closed)
            {
                var args = new CancelEventArgs();
                Closing?.Invoke(this, args);
                if (args.Cancel)
                {
                    SetCurrentValue(WindowStateProperty, WindowState.Open);
                    return;
                }
                Visibility = Visibility.Collapsed;
                Closed?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                DialogResult = null;
                Visibility = Visibility.Visible;
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    PlaceWindow();
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }), System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_CloseButton") is ButtonBase close) close.Click += (s, e) => Close();
            m_WindowRoot = GetTemplateChild("PART_WindowRoot") as FrameworkElement;
            m_DragWidget = GetTemplateChild("PART_DragWidget") as FrameworkElement;
            if (m_DragWidget != null)
            {
                m_DragWidget.MouseLeftButtonDown += (s, e) => { m_DragStart = e.GetPosition(this); m_DragWidget.CaptureMouse(); };
                m_DragWidget.MouseMove += (s, e) =>
                {
                    if (m_DragStart == null || !m_DragWidget.IsMouseCaptured) return;
                    Point now = e.GetPosition(this);
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left += now.X - m_DragStart.Value.X;
                    Top += now.Y - m_DragStart.Value.Y;
                    m_DragStart = now;
                };
                m_DragWidget.MouseLeftButtonUp += (s, e) => { m_DragStart = null; m_DragWidget.ReleaseMouseCapture(); };
            }
            PlaceWindow();
        }

        /// <summary>Centres the window in its area, or puts it at Left and Top.</summary>
        private void PlaceWindow()
        {
            if (m_WindowRoot == null) return;
            if (WindowStartupLocation == WindowStartupLocation.Center)
            {
                m_WindowRoot.UpdateLayout();
                SetCurrentValue(LeftProperty, Math.Max(0, (ActualWidth - m_WindowRoot.ActualWidth) / 2));
                SetCurrentValue(TopProperty, Math.Max(0, (ActualHeight - m_WindowRoot.ActualHeight) / 2));
            }
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            if (m_WindowRoot != null) m_WindowRoot.Margin = new Thickness(Left, Top, 0, 0);
        }
    }
}
