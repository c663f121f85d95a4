// Stands in for Telerik UI for WPF: the ParentOfType / ChildrenOfType / FindChildByType tree helpers.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public static class TreeExtensions
    {
        /// <summary>Nearest ancestor of type T, through the visual tree, else the logical tree.</summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element == null ? null : Up(element);
            while (current != null && !(current is T))
                current = Up(current);
            return (T)current;
        }

        /// <summary>All descendants of type T in the visual tree, depth first.</summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null || !(element is Visual || element is System.Windows.Media.Media3D.Visual3D)) yield break;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T t) yield return t;
                foreach (T inner in child.ChildrenOfType<T>()) yield return inner;
            }
        }

        /// <summary>First descendant of type T, or null.</summary>
        public static T FindChildByType<T>(this DependencyObject element) where T : DependencyObject
        {
            return element.ChildrenOfType<T>().FirstOrDefault();
        }

        private static DependencyObject Up(DependencyObject element)
        {
            DependencyObject parent = (element is Visual || element is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetParent(element) : null;
            if (parent == null && element is FrameworkElement fe) parent = fe.Parent ?? fe.TemplatedParent;
            if (parent == null && element is FrameworkContentElement fce) parent = fce.Parent;
            return parent;
        }
    }
}
