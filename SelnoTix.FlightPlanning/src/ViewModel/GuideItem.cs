/*
 * Holds one entry of a guide list for data binding: a name, a description and a set of status
 * images. Setting ValidationState picks which status image is shown as DisplayImage, and DarkMode
 * swaps IconImage between a light and a dark variant. Visible, IconImage and DisplayImage raise
 * PropertyChanged when set, so a bound view can follow these changes.
 */
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class GuideItem : INotifyPropertyChanged
    {
        public GuideItem(string name, string description, ImageSource iconImage, ImageSource defaultImage,
            ImageSource notCompleted, ImageSource errorImage, ImageSource completedImage, ImageSource selectedImage, ImageSource darkImage)
        {
            Name = name;
            IconImage = iconImage;
            Description = description;
            DefaultImage = defaultImage;
            // Starts in the NotSet look, matching what ValidationState maps NotSet to, without
            // going through that setter.
            DisplayImage = defaultImage;
            NotCompletedImage = notCompleted;
            ErrorImage = errorImage;
            CompletedImage = completedImage;
            Visible = true;
            SelectedImage = selectedImage;
            this.darkImage = darkImage;
            // The icon passed in is kept as the light variant, so setting DarkMode to false
            // restores it after a dark switch.
            lightImage = iconImage;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Required { get; set; }
        /// <summary>
        /// Not set by the constructor, so this stays null until a caller assigns a list.
        /// </summary>
        public List<int> Prerequisites { get; set; }
        public ImageSource ErrorImage { get; set; }
        public ImageSource NotCompletedImage { get; set; }
        public ImageSource DefaultImage { get; set; }
        public ImageSource CompletedImage { get; set; }
        public ImageSource SelectedImage { get; set; }
        private ImageSource lightImage, darkImage;
        /// <summary>
        /// Write-only: it swaps IconImage at once and keeps no flag, so the current mode cannot be
        /// read back.
        /// </summary>
        public bool DarkMode
        {
            set
            {
                IconImage = value ? darkImage : lightImage;
            }
        }

        private bool _visible;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RaisePropertyChanged("Visible");
            }
        }

        #region Observed Properties

        private ImageSource _iconImage;
        public ImageSource IconImage
        {
            get { return _iconImage; }
            set
            {
                _iconImage = value;
                RaisePropertyChanged("IconImage");
            }
        }

        private ImageSource _displayImage;
        public ImageSource DisplayImage
        {
            get { return _displayImage; }
            set
            {
                _displayImage = value;
                RaisePropertyChanged("DisplayImage");
            }
        }

        private ValidationState _validationState;

        public ValidationState ValidationState
        {
            get { return _validationState; }
            set
            {
                _validationState = value;
                switch (value)
                {
                    case ValidationState.NotSet:
                        DisplayImage = DefaultImage;
                        break;
                    case ValidationState.AwatingInput:
                        DisplayImage = NotCompletedImage;
                        break;
                    case ValidationState.Ok:
                        DisplayImage = CompletedImage;
                        break;
                    case ValidationState.Error:
                        DisplayImage = ErrorImage;
                        break;
                }
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string value)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(value));
            }
        }
    }
}
