/*
 * Adds mouse and keyboard zoom to a WPF panel by replacing its LayoutTransform with a uniform
 * ScaleTransform. The constructor subscribes to the panel's wheel, mouse-down and key-up events.
 * Ctrl+wheel steps the scale by 0.01, while two mouse-downs within 300 ms or Ctrl+0 reset it to 1.
 * Every change goes through ZoomLevel, which raises PropertyChanged so bindings can follow.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SelnoTix.FlightPlanning.View
{
    public sealed class ZoomExtension : INotifyPropertyChanged
    {
        private readonly TimeSpan doubleClickTime = TimeSpan.FromMilliseconds(300);
        private readonly Panel grid;

        private double zoomLevel;
        private DateTime lastClickTime = DateTime.MinValue;

        public ZoomExtension(Panel grid, double zoomLevel)
        {
            this.grid = grid;
            this.zoomLevel = zoomLevel;

            grid.MouseWheel += this.MainGrid_MouseWheel;
            grid.MouseDown += this.MainGrid_DoubleClick;
            grid.KeyUp += this.GridOnKeyUp;

            grid.LayoutTransform = new ScaleTransform(ZoomLevel, ZoomLevel);
        }

        private void GridOnKeyUp(object sender, KeyEventArgs e)
        {
            // The modifier test is an exact match, so Ctrl+Shift+0 does not reset.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.D0)
                    this.ResetZoom();
            }
        }

        public double ZoomLevel
        {
            get => this.zoomLevel;
            set
            {
                this.zoomLevel = value;
                // The field keeps any value, but the transform only changes inside 0.1 to 2.0. For
                // example, at 2.0 a wheel-up stores 2.01, the scale stays 2.0, and the change
                // event still fires.
                if (this.zoomLevel <= MaxZoom && this.zoomLevel >= MinZoom)
                    this.grid.LayoutTransform = new ScaleTransform(this.ZoomLevel, this.ZoomLevel);
              
                OnPropertyChanged(nameof(this.ZoomLevel));
            }
        }

        private void MainGrid_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any mouse button counts. The first press compares against MinValue and so never
            // resets.
            if (DateTime.Now - this.lastClickTime <= this.doubleClickTime)
                this.ResetZoom();

            this.lastClickTime = DateTime.Now;
        }

        private void ResetZoom()
        {
            this.ZoomLevel = 1.0;
            this.grid.LayoutTransform = new ScaleTransform(this.ZoomLevel, this.ZoomLevel);
        }

        private void MainGrid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return; // don't handle event
            // Steps from the applied scale (M11), not the stored level. After an out-of-range
            // step, the next step starts from the last in-range scale, e.g. 2.0 - 0.01 = 1.99.
            if (e.Delta > 0)
                this.ZoomLevel = this.grid.LayoutTransform.Value.M11 + ZoomStep;
            else
                this.ZoomLevel = this.grid.LayoutTransform.Value.M11 - ZoomStep;

            e.Handled = true;
        }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }


        public event PropertyChangedEventHandler PropertyChanged;

        private const double MinZoom = 0.1;
        private const double ZoomStep = 0.01;
        private const double MaxZoom = 2.0;
    }
}
