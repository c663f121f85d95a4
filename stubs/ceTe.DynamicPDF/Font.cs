// Stands in for ceTe DynamicPDF's Font (the standard PDF faces), CmykColor and TextAlign. The
// faces are drawn by PDFsharp with TrueType files of this machine: Arial/Courier New, or Liberation,
// DejaVu or FreeFont, whichever is found first.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace ceTe.DynamicPDF
{
    public enum TextAlign { Left, Center, Right }

    public class CmykColor
    {
        public CmykColor(float cyan, float magenta, float yellow, float black) { C = cyan; M = magenta; Y = yellow; K = black; }

        public float C { get; }
        public float M { get; }
        public float Y { get; }
        public float K { get; }

        internal XColor ToXColor() => XColor.FromCmyk(C, M, Y, K);

        public static CmykColor Black => new CmykColor(0f, 0f, 0f, 1f);
        public static CmykColor Red => new CmykColor(0f, 1f, 1f, 0f);
        public static CmykColor Blue => new CmykColor(1f, 1f, 0f, 0f);
        // Greys by their RGB names: Gainsboro 220, LightGrey 211, DarkGray 169, Gray 128 of 255.
        public static CmykColor Gainsboro => new CmykColor(0f, 0f, 0f, 0.137f);
        public static CmykColor LightGrey => new CmykColor(0f, 0f, 0f, 0.173f);
        public static CmykColor DarkGray => new CmykColor(0f, 0f, 0f, 0.337f);
        public static CmykColor Gray => new CmykColor(0f, 0f, 0f, 0.498f);
    }

    public class Font
    {
        private readonly string _family;
        private readonly XFontStyleEx _style;
        private readonly Dictionary<float, XFont> _sizes = new Dictionary<float, XFont>();
        private static readonly XGraphics s_Measure;

        static Font()
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new StandardFaceResolver();
            s_Measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        private Font(string family, XFontStyleEx style) { _family = family; _style = style; }

        public static Font Helvetica { get; } = new Font("Helvetica", XFontStyleEx.Regular);
        public static Font HelveticaBold { get; } = new Font("Helvetica", XFontStyleEx.Bold);
        public static Font HelveticaOblique { get; } = new Font("Helvetica", XFontStyleEx.Italic);
        public static Font HelveticaBoldOblique { get; } = new Font("Helvetica", XFontStyleEx.BoldItalic);
        public static Font Courier { get; } = new Font("Courier", XFontStyleEx.Regular);
        public static Font CourierBold { get; } = new Font("Courier", XFontStyleEx.Bold);
        public static Font ZapfDingbats { get; } = new Font("ZapfDingbats", XFontStyleEx.Regular);

        /// <summary>Courier is fixed-pitch: every character is 0.6 of the font size wide, whatever
        /// the width of the TrueType face that draws it (Label and TextArea fit its glyphs to that).</summary>
        internal bool FixedPitch => _family == "Courier";

        public float GetTextWidth(string text, float fontSize)
        {
            if (string.IsNullOrEmpty(text)) return 0f;
            return FixedPitch ? 0.6f * fontSize * text.Length : DrawnWidth(text, fontSize);
        }

        /// <summary>
        /// Widths of Helvetica and ZapfDingbats come from whichever TrueType file the resolver
        /// found, so they match DynamicPDF's only as far as that face's metrics match the standard
        /// face's; DynamicPDF measures the standard faces by their own metrics.
        /// </summary>
        internal float DrawnWidth(string text, float fontSize) => (float)s_Measure.MeasureString(Glyphs(text), XFont(fontSize)).Width;

        /// <summary>ZapfDingbats codes ! to ~ are drawn from Unicode's Dingbats block, which follows
        /// their order from U+2701 (e.g. "4", the check mark, is U+2714); other faces draw the text as is.</summary>
        internal string Glyphs(string text)
        {
            if (_family != "ZapfDingbats") return text;
            var chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (chars[i] >= '!' && chars[i] <= '~') chars[i] = (char)(0x2701 + chars[i] - '!');
            return new string(chars);
        }

        internal XFont XFont(float size)
        {
            lock (_sizes)
            {
                if (!_sizes.TryGetValue(size, out XFont f))
                    _sizes[size] = f = new XFont(_family, size, _style, new XPdfFontOptions(_family == "ZapfDingbats" ? PdfFontEncoding.Unicode : PdfFontEncoding.WinAnsi));
                return f;
            }
        }

        /// <summary>Splits text into the lines a box of the given width holds: at line breaks, then
        /// at spaces, then (a word longer than the line) between characters. Each line is (start,
        /// length) in the text; the next line's start skips the spaces of a wrap.</summary>
        internal List<KeyValuePair<int, int>> Wrap(string text, float fontSize, float width)
        {
            var lines = new List<KeyValuePair<int, int>>();
            text = text ?? "";
            int pos = 0;
            while (pos <= text.Length)
            {
                int lf = text.IndexOf('\n', pos);
                int end = lf < 0 ? text.Length : lf;
                int hardEnd = end > pos && text[end - 1] == '\r' ? end - 1 : end;
                int start = pos;
                do
                {
                    int len = FitLength(text, start, hardEnd, fontSize, width);
                    lines.Add(new KeyValuePair<int, int>(start, len));
                    start += len;
                    while (start < hardEnd && text[start] == ' ') start++;
                }
                while (start < hardEnd);
                if (lf < 0) break;
                pos = lf + 1;
            }
            return lines;
        }

        private int FitLength(string text, int start, int end, float fontSize, float width)
        {
            if (end <= start || GetTextWidth(text.Substring(start, end - start), fontSize) <= width + 0.01f) return end - start;
            int best = 0;
            for (int i = start + 1; i < end; i++)
                if (text[i] == ' ' && text[i - 1] != ' ')
                {
                    if (GetTextWidth(text.Substring(start, i - start), fontSize) <= width + 0.01f) best = i - start;
                    else break;
                }
            if (best > 0) return best;
            int n = 1;
            while (start + n < end && GetTextWidth(text.Substring(start, n + 1), fontSize) <= width + 0.01f) n++;
            return n;
        }
    }

    /// <summary>Maps the standard faces to TrueType files found in the usual font folders.</summary>
    internal class StandardFaceResolver : IFontResolver
    {
        private static readonly Dictionary<string, string[]> Candidates = new Dictionary<string, string[]>
        {
            ["sans"] = new[] { "arial.ttf", "LiberationSans-Regular.ttf", "DejaVuSans.ttf", "FreeSans.ttf" },
            ["sans|b"] = new[] { "arialbd.ttf", "LiberationSans-Bold.ttf", "DejaVuSans-Bold.ttf", "FreeSansBold.ttf" },
            ["sans|i"] = new[] { "ariali.ttf", "LiberationSans-Italic.ttf", "DejaVuSans-Oblique.ttf", "FreeSansOblique.ttf" },
            ["sans|bi"] = new[] { "arialbi.ttf", "LiberationSans-BoldItalic.ttf", "DejaVuSans-BoldOblique.ttf", "FreeSansBoldOblique.ttf" },
            ["mono"] = new[] { "cour.ttf", "LiberationMono-Regular.ttf", "DejaVuSansMono.ttf", "FreeMono.ttf" },
            ["mono|b"] = new[] { "courbd.ttf", "LiberationMono-Bold.ttf", "DejaVuSansMono-Bold.ttf", "FreeMonoBold.ttf" },
            ["mono|i"] = new[] { "couri.ttf", "LiberationMono-Italic.ttf", "DejaVuSansMono-Oblique.ttf", "FreeMonoOblique.ttf" },
            ["mono|bi"] = new[] { "courbi.ttf", "LiberationMono-BoldItalic.ttf", "DejaVuSansMono-BoldOblique.ttf", "FreeMonoBoldOblique.ttf" },
        };

        private static Dictionary<string, string> s_Files;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string face = (string.Equals(familyName, "Courier", StringComparison.OrdinalIgnoreCase) ? "mono" : "sans")
                          + (isBold || isItalic ? "|" + (isBold ? "b" : "") + (isItalic ? "i" : "") : "");
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            Dictionary<string, string> files = FontFiles();
            foreach (string name in Candidates[faceName])
                if (files.TryGetValue(name.ToLowerInvariant(), out string path)) return File.ReadAllBytes(path);
            throw new FileNotFoundException("No font file for '" + faceName + "': looked for " + string.Join(", ", Candidates[faceName]));
        }

        private static Dictionary<string, string> FontFiles()
        {
            if (s_Files != null) return s_Files;
            var files = new Dictionary<string, string>();
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            foreach (string dir in new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts", Path.Combine(home, ".fonts"), Path.Combine(home, ".local/share/fonts") })
            {
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) continue;
                foreach (string f in Directory.EnumerateFiles(dir, "*.ttf", SearchOption.AllDirectories))
                {
                    string key = Path.GetFileName(f).ToLowerInvariant();
                    if (!files.ContainsKey(key)) files[key] = f;
                }
            }
            return s_Files = files;
        }
    }
}
