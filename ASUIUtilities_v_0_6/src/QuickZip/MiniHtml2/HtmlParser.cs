/*
 * Turns a small html subset into WPF text in two passes. HtmlParser reads the whole input, splits
 * it with one regex and hangs HtmlTag nodes under a root the caller supplies. HtmlUpdater then
 * walks that tree recursively and appends matching inlines to a TextBlock. Malformed markup never
 * throws: a stray '<' becomes text, an unmatched end tag is dropped, and an unclosed tag keeps
 * everything that follows it.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// One node of parsed html: a tag with its lower-case name, attributes and children, or (Name null) a piece of text.
    /// </summary>
    public class HtmlTag {
        public string Name { get; set; }
        public string Text { get; set; }
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
        public List<HtmlTag> Children { get; } = new List<HtmlTag>();
        public HtmlTag Parent { get; set; }
    }

    /// <summary>
    /// The parsed document: a nameless root holding the top-level nodes.
    /// </summary>
    public class HtmlTagTree : HtmlTag {
    }

    /// <summary>
    /// Reads html text into an HtmlTagTree. Void tags (br, hr, img) and self-closed tags have no
    /// children; an end tag closes the nearest open tag of its name; entities are decoded.
    /// </summary>
    public class HtmlParser {
        /// <summary>
        /// The alternatives are tried in order: a start or end tag, then a comment, a run of text,
        /// and a lone '&lt;'. The tag's groups are the end slash, the name, the attribute text and
        /// the closing slash. So "a &lt; b" gives "a ", "&lt;" and " b", and an unterminated
        /// "&lt;!--" ends as a lone '&lt;' followed by text.
        /// </summary>
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*?)(/?)>|<!--.*?-->|[^<]+|<", RegexOptions.Singleline);
        private static readonly Regex Attribute = new Regex(@"([a-zA-Z_:][-a-zA-Z0-9_:.]*)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");
        private static readonly HashSet<string> VoidTags = new HashSet<string> { "br", "hr", "img", "meta", "input" };
        private readonly HtmlTagTree m_Tree;

        public HtmlParser(HtmlTagTree tree) {
            m_Tree = tree;
        }

        public void Parse(TextReader reader) {
            HtmlTag current = m_Tree;
            foreach (Match m in Token.Matches(reader.ReadToEnd())) {
                if (m.Value.StartsWith("<!--"))
                    continue;
                // Text and a lone '<' have no name group; entities are decoded, so "&lt;" becomes
                // "<".
                if (!m.Groups[2].Success) {
                    current.Children.Add(new HtmlTag { Text = WebUtility.HtmlDecode(m.Value), Parent = current });
                    continue;
                }
                string name = m.Groups[2].Value.ToLowerInvariant();
                if (m.Groups[1].Value == "/") {
                    // Walks up from the innermost open tag and closes the first one with this
                    // name, along with everything opened inside it. For example, "<b><i>x</b>y"
                    // puts y back at the root. With no match the end tag is ignored, and stopping
                    // at the root keeps the walk inside the tree.
                    for (HtmlTag open = current; open != m_Tree; open = open.Parent) {
                        if (open.Name == name) {
                            current = open.Parent;
                            break;
                        }
                    }
                    continue;
                }
                var tag = new HtmlTag { Name = name, Parent = current };
                // A value may be double-quoted, single-quoted or bare. A name with no value gets
                // an empty string, and a repeated name keeps its last value.
                foreach (Match a in Attribute.Matches(m.Groups[3].Value))
                    tag.Attributes[a.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value);
                current.Children.Add(tag);
                // Only tags that can hold content become the insertion point, so "<p>a<br>b</p>"
                // gives p the children a, br and b.
                if (m.Groups[4].Value != "/" && !VoidTags.Contains(name))
                    current = tag;
            }
        }
    }

    /// <summary>
    /// Fills a TextBlock's inlines from an HtmlTagTree: b/strong, i/em, u, sub/sup, font (color, size), a, br and p.
    /// </summary>
    public class HtmlUpdater {
        private readonly TextBlock m_TextBlock;

        public HtmlUpdater(TextBlock textBlock) {
            m_TextBlock = textBlock;
        }

        /// <summary>
        /// Appends to the existing inlines without clearing them. It starts at the root's children
        /// because the nameless root would otherwise be taken for text.
        /// </summary>
        public void Update(HtmlTagTree tree) {
            foreach (var child in tree.Children)
                AddNode(m_TextBlock.Inlines, child);
        }

        private static void AddNode(InlineCollection inlines, HtmlTag node) {
            if (node.Name == null) {
                inlines.Add(new Run(node.Text));
                return;
            }
            if (node.Name == "br") {
                inlines.Add(new LineBreak());
                return;
            }
            Span span = CreateSpan(node);
            foreach (var child in node.Children)
                AddNode(span.Inlines, child);
            inlines.Add(span);
            // Paragraphs end with a line break, while hr, img and unknown tags become plain spans.
            if (node.Name == "p")
                inlines.Add(new LineBreak());
        }

        private static Span CreateSpan(HtmlTag node) {
            // These cases return early, so color and size attributes on b, strong, i, em, u or a
            // are never applied.
            switch (node.Name) {
                case "b":
                case "strong":
                    return new Bold();
                case "i":
                case "em":
                    return new Italic();
                case "u":
                    return new Underline();
                case "a":
                    var link = new Hyperlink();
                    if (node.Attributes.TryGetValue("href", out var href) && System.Uri.TryCreate(href, System.UriKind.RelativeOrAbsolute, out var uri))
                        link.NavigateUri = uri;
                    return link;
            }
            var span = new Span();
            if (node.Name == "sub")
                span.BaselineAlignment = BaselineAlignment.Subscript;
            else if (node.Name == "sup")
                span.BaselineAlignment = BaselineAlignment.Superscript;
            if (node.Attributes.TryGetValue("color", out var color)) {
                // If the converter rejects the color string with FormatException, the span keeps
                // its inherited foreground.
                try {
                    span.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
                }
                catch (System.FormatException) {
                }
            }
            // The number becomes FontSize unchanged, so size="3" gives 3. Values that don't parse,
            // or that are zero or negative, leave the size alone.
            if (node.Attributes.TryGetValue("size", out var size) && double.TryParse(size, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var points) && points > 0)
                span.FontSize = points;
            return span;
        }
    }
}
