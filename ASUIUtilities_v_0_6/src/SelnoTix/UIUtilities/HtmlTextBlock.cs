/*
 * Shows an HTML string as the inlines of a TextBlock. Each change of Html clears the inlines and
 * parses the new text into an HtmlTagTree. HtmlUpdater then builds the inlines from that tree.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using QuickZip.MiniHtml2;

namespace SelnoTix.UIUtilities
{
    public class HtmlTextBlock : TextBlock
    {
        /// <summary>
        /// The default "Html" raises no change callback, so the block has no inlines until Html is
        /// set.
        /// </summary>
        public static DependencyProperty HtmlProperty = DependencyProperty.Register("Html", typeof(string), typeof(HtmlTextBlock), new UIPropertyMetadata("Html", OnHtmlChanged));
        public string Html
        {
            get {
                return (string)GetValue(HtmlProperty);
            }
            set {
                SetValue(HtmlProperty, value);
            }
        }

        public static void OnHtmlChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            HtmlTextBlock eo = (HtmlTextBlock)s;
            eo.Inlines.Clear();
            var tree = new HtmlTagTree();
            HtmlParser parser;
            // A null Html is read as empty text.
            using (TextReader reader = new StringReader((e.NewValue as string) ?? string.Empty))
            {
                parser = new HtmlParser(tree);
                parser.Parse(reader);
            }
            var updater = new HtmlUpdater(eo);
            updater.Update(tree);
        }
    }
}
