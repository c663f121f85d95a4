/*
 * Cycles through a set of progress items, showing one at a time with a fade-in and moving to the
 * next each time a timer fires. ItemsSource fills a queue that UpdateItems rebuilds whenever the
 * source or its collection changes. SetNextProgressItem takes the front item as
 * CurrentProgressItem and enqueues it again at the back, which gives round-robin order. Setting
 * CurrentProgressItem runs UpdateCurrentProgressItem, which binds LoadingText and, for determinate
 * items, PercentageComplete to that item. Timer ticks arrive on a thread-pool thread and, like
 * collection events, are passed to the Dispatcher; the queue and the timer each have a lock, and
 * the queue lock is taken first when both are held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASMultiProgressBar
{
    public partial class ASMultiProgressBar : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Dependency Properties

        protected static readonly DependencyProperty PercentageCompleteProperty = 
            DependencyProperty.Register("PercentageComplete", 
                typeof(int), 
                typeof(ASMultiProgressBar), 
                new UIPropertyMetadata(0));

        protected static readonly DependencyProperty LoadingTextProperty = 
            DependencyProperty.Register("LoadingText", 
                typeof(string), 
                typeof(ASMultiProgressBar), 
                new UIPropertyMetadata(""));
        
        protected static readonly DependencyProperty IsIndeterminateProperty = 
            DependencyProperty.Register("IsIndeterminate",
                typeof(bool),
                typeof(ASMultiProgressBar),
                new UIPropertyMetadata(false));

       /// <summary>
       /// The value is taken as seconds and multiplied by 1000 when applied, but the callback runs
       /// only on a change, so the timer keeps the 4000 ms interval set in InitTimer until this
       /// property is set.
       /// </summary>
       public static readonly DependencyProperty ChangeIntervalInSecondsProperty = 
            DependencyProperty.Register("ChangeIntervalInSeconds", 
                typeof(int), typeof(ASMultiProgressBar), 
                new FrameworkPropertyMetadata(4000, new PropertyChangedCallback(ChangeIntervalInSecondsChanged)));

        /// <summary>
        /// Assigning a new collection rebuilds the queue through ItemsSourceChanged; changes inside
        /// an observable collection reach UpdateItems through HandleCollectionChanged instead.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource",
            typeof(IEnumerable<ASProgressItem>),
            typeof(ASMultiProgressBar),
            new FrameworkPropertyMetadata
            {
                BindsTwoWayByDefault = false,
                DefaultValue = null,
                PropertyChangedCallback = ItemsSourceChanged
                
            }
        );

        /// <summary>
        /// The change callback replays the fade and rebinds text and percentage; it fires only when
        /// the item reference actually changes, so a single item that stays current is not faded
        /// again.
        /// </summary>
        public static readonly DependencyProperty CurrentProgressItemProperty =
            DependencyProperty.Register("CurrentProgressItem", 
            typeof(ASProgressItem), 
            typeof(ASMultiProgressBar), 
            new FrameworkPropertyMetadata
            {
                BindsTwoWayByDefault = false,
                DefaultValue = null,
                PropertyChangedCallback = CurrentProgressItemChanged
            });
        #endregion

        #region Public Properties

        public string LoadingText
        {
            get { return (string)GetValue(LoadingTextProperty); }
            set { SetValue(LoadingTextProperty, value); }
        }
        
        public int ChangeIntervalInSeconds
        {
            get { return (int)GetValue(ChangeIntervalInSecondsProperty); }
            set { SetValue(ChangeIntervalInSecondsProperty, value); }
        }

        public ASProgressItem CurrentProgressItem
        {
            get { return (ASProgressItem)GetValue(CurrentProgressItemProperty); }
            set { SetValue(CurrentProgressItemProperty, value); }
        }

        public IEnumerable<ASProgressItem> ItemsSource
        {
            get { return (IEnumerable<ASProgressItem>) GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        protected int PercentageComplete
        {
            get { return (int)GetValue(PercentageCompleteProperty); }
            set { SetValue(PercentageCompleteProperty, value); }
        }

        protected bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Round-robin order of the items to show; each advance puts the current item back at the
        /// end.
        /// </summary>
        private readonly Queue<ASProgressItem> m_progressItemsQueue;
        private Timer m_changeTimer;
        /// <summary>
        /// Guards m_progressItemsQueue; the lock is re-entrant, so SetNextProgressItem can take it
        /// again from inside UpdateItems and RunTimerElapsed.
        /// </summary>
        private readonly object m_queueLock = new object();
        /// <summary>
        /// Guards m_changeTimer; always taken inside m_queueLock when both are needed.
        /// </summary>
        private readonly object m_timerLock = new object();
        private DoubleAnimation m_fadeInAnimation;
        #endregion

        #region Constructor

        public ASMultiProgressBar()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Hidden at run time until UpdateItems finds items; in the designer the control
                // stays visible.
                Visibility = Visibility.Hidden;
            }

            m_progressItemsQueue = new Queue<ASProgressItem>();

            InitTimer();
        }

        private void InitTimer()
        {
            lock (m_timerLock)
            {
                // With AutoReset on, the timer fires every 4000 ms until it is stopped.
                m_changeTimer = new Timer
                {
                    AutoReset = true,
                    Interval = 4000
                };

                m_changeTimer.Elapsed += m_changeTimer_Elapsed;
            }
        }
        #endregion

        #region Private Methods

        private void m_changeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the work is queued to
            // the UI thread, which owns the dependency properties.
            Dispatcher.BeginInvoke(new Action(RunTimerElapsed));
        }

        private void HandleCollectionChanged(object sender, EventArgs e)
        {
            // Queued through the Dispatcher, so the rebuild runs on the UI thread after the
            // collection change has finished.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                UpdateItems();
            }));
        }

        private void UpdateItems()
        {
            lock (m_queueLock)
            {
                var notifyHolder = ItemsSource as System.Collections.Specialized.INotifyCollectionChanged;

                if (notifyHolder != null)
                {
                    // Removing the handler before adding it leaves exactly one subscription,
                    // however often UpdateItems runs.
                    notifyHolder.CollectionChanged -= HandleCollectionChanged;
                    notifyHolder.CollectionChanged += HandleCollectionChanged;
                }

                m_progressItemsQueue.Clear();

                if (ItemsSource == null)
                {
                    CurrentProgressItem = null;
                    Visibility = Visibility.Hidden;
                    return;
                }

                // A snapshot, so the source is enumerated only once here.
                var itemsSourcesList = ItemsSource.ToList();

                if (!itemsSourcesList.Any())
                {
                    CurrentProgressItem = null;
                    Visibility = Visibility.Hidden;
                    return;
                }

                Visibility = Visibility.Visible;

                foreach (var item in itemsSourcesList)
                {
                    m_progressItemsQueue.Enqueue(item);
                }

                // If the current item is gone, the countdown restarts so the new item gets a full
                // interval, and the front item becomes current: [A, B, C] shows A and leaves [B,
                // C, A]. If the current item is still present it stays on screen, and the next
                // tick starts from the head of the list.
                if (!m_progressItemsQueue.Contains(CurrentProgressItem))
                {
                    lock (m_timerLock)
                    {
                        m_changeTimer.Stop();
                        m_changeTimer.Start();
                    }
                    SetNextProgressItem();
                }

                lock (m_timerLock)
                {
                    // Switches the timer back on after RunTimerElapsed has stopped it on an empty
                    // queue.
                    if (!m_changeTimer.Enabled)
                    {
                        m_changeTimer.Enabled = true;
                    }
                }
            }
        }

        private void SetNextProgressItem()
        {
            lock (m_queueLock)
            {
                // Dequeue followed by Enqueue rotates the queue by one: [B, C, A] becomes [C, A,
                // B] with B current.
                if (m_progressItemsQueue.Any((x) => true))
                {
                    CurrentProgressItem = m_progressItemsQueue.Dequeue();
                }

                m_progressItemsQueue.Enqueue(CurrentProgressItem);
            }

        }

        private void UpdateCurrentProgressItem()
        {
            // Replays a 250 ms fade from 0 to 1 on the text and the bar each time the item
            // changes.
            FadeProgressBar();

            // The binding follows this control's own CurrentProgressItem path, so later changes to
            // the item's LoadingText reach the display.
            var loadingTextBinding = new Binding("CurrentProgressItem.LoadingText")
            {
                Source = this
            };

            BindingOperations.SetBinding(this, LoadingTextProperty, loadingTextBinding);

            var item = CurrentProgressItem as ASIndeterminateProgressItem;

            if (item != null)
            {
                // A local value of 0 replaces any percentage binding left over from an earlier
                // determinate item.
                PercentageComplete = 0;
                IsIndeterminate = true;
                return;
            }

            // Items of neither derived type change only the text; IsIndeterminate and
            // PercentageComplete keep their previous values.
            var determinateItem = CurrentProgressItem as ASDeterminateProgressItem;

            if (determinateItem != null)
            {
                IsIndeterminate = false;

                var progressPercentageBinding = new Binding("CurrentProgressItem.ProgressInPercent")
                {
                    Source = this
                };

                // The bar follows the item's ProgressInPercent through this binding path.
                BindingOperations.SetBinding(this, PercentageCompleteProperty,
                    progressPercentageBinding);
            }
        }

        private void RunTimerElapsed()
        {
            lock (m_queueLock)
            {
                // Advances while the queue holds items; otherwise stops the timer until
                // UpdateItems enables it again.
                if (m_progressItemsQueue != null && m_progressItemsQueue.Count > 0)
                {
                    SetNextProgressItem();
                    return;
                }

                lock (m_timerLock)
                {
                    m_changeTimer.Stop();
                    m_changeTimer.Enabled = false;
                }
            }
        }
        private void FadeProgressBar()
        {
            if (m_fadeInAnimation == null)
            {
                m_fadeInAnimation = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromMilliseconds(250)));
            }

            loadingText.BeginAnimation(UIElement.OpacityProperty, m_fadeInAnimation);
            ProgressBar.BeginAnimation(UIElement.OpacityProperty, m_fadeInAnimation);
        }

        private void UpdateTimerInterval()
        {
            // Converts seconds to milliseconds, so 5 gives 5000; Interval must be positive, and a
            // value of 0 or less makes the setter throw.
            m_changeTimer.Interval = ChangeIntervalInSeconds * 1000;
        }

        private static void CurrentProgressItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callbacks forward to the instance; the cast skips any other kind of
            // owner.
            var control = d as ASMultiProgressBar;

            if (control != null)
            {
                control.UpdateCurrentProgressItem();
            }
        }

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ASMultiProgressBar;

            if (control != null)
            {
                control.UpdateItems();
            }
        }

        private static void ChangeIntervalInSecondsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ASMultiProgressBar;

            if (control != null)
            {
                control.UpdateTimerInterval();
            }
        }

        protected void NotifyPropertyChanged(String info)
        {
            // The null-conditional call raises nothing when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion
    }
}
