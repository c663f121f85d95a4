/*
 * Keeps the docking layouts through IFileIO as one XML file per layout in one folder, named after
 * the layout. Read parses a file into a Layout and returns null for an unreadable one; Write
 * rebuilds the whole file, including the screen size last given to UpdateScreenSize. The active
 * layout is the file with the latest activation time, so activating a layout only rewrites that
 * layout's file. "Default" (matched ignoring case) is always listed. It is served from built-in
 * settings when no file holds it, and it cannot be overwritten as writable. Lookups that fail are
 * returned as LayoutErrors through ErrorOr.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SelnoTix.FlightPlanning.Layout.Resources;

namespace SelnoTix.FlightPlanning.Layout.DataModel
{
    /// <summary>
    /// Layouts kept as one XML file each in a folder: a Layout element with the name, version,
    /// read-only flag, last activation time (UTC) and the screen size it was saved on, around the
    /// captured docking XML. A layout saved with another version reads as VersionMismatch.
    /// </summary>
    public class LayoutsProvider : ILayoutsProvider
    {
        /// <summary>
        /// A file without a Version attribute reads as 0 and so never matches this.
        /// </summary>
        public const int CurrentVersion = 1;
        public const string DefaultLayoutName = "Default";

        private readonly IFileIO fileIO;
        private readonly string directory;
        /// <summary>
        /// Written into every saved file; both are zero until UpdateScreenSize is called.
        /// </summary>
        private double screenHeight;
        private double screenWidth;

        public LayoutsProvider(IFileIO fileIO, string directory)
        {
            this.fileIO = fileIO;
            this.directory = directory;
        }

        public IReadOnlyList<Layout> GetLayouts()
        {
            // Lists only current-version layouts, and without their content, which is read again
            // by name when needed.
            var layouts = ReadAll().Where(l => l.Version == CurrentVersion).Select(l => new Layout(l.Name, null, l.IsReadOnly, l.Version, l.LatestActivation)).ToList();
            // When no current-version file is named Default in any case, the default layout is put
            // at the top.
            if (layouts.All(l => string.Compare(l.Name, DefaultLayoutName, true) != 0))
            {
                var d = GetDefaultLayout();
                layouts.Insert(0, new Layout(d.Name, null, d.IsReadOnly, d.Version, d.LatestActivation));
            }
            return layouts;
        }

        public ErrorOr<Layout> GetActiveLayout()
        {
            // Considers files of every version. If the newest activation is on an old-version
            // file, VersionMismatch is returned instead of an older current-version layout.
            var last = ReadAll().Where(l => l.LatestActivation.HasValue).OrderByDescending(l => l.LatestActivation).FirstOrDefault();
            if (last == null) return LayoutErrors.LayoutNotFound;
            if (last.Version != CurrentVersion) return LayoutErrors.VersionMismatch;
            return last;
        }

        /// <summary>
        /// The read-only "Default" layout: the one saved under that name, else the view's own arrangement (no content).
        /// </summary>
        public Layout GetDefaultLayout()
        {
            var saved = Read(PathOf(DefaultLayoutName));
            // A saved Default with another version is ignored in favour of the built-in one.
            return saved != null && saved.Version == CurrentVersion ? saved : new Layout(DefaultLayoutName, null, true, CurrentVersion, null);
        }

        public ErrorOr<Layout> GetLayoutByName(string layoutName)
        {
            var layout = Read(PathOf(layoutName));
            // Only a missing Default falls back. Any other missing name returns null through
            // ErrorOr rather than LayoutNotFound.
            if (layout == null && string.Compare(layoutName, DefaultLayoutName, true) == 0) return GetDefaultLayout();
            if (layout != null && layout.Version != CurrentVersion) return LayoutErrors.VersionMismatch;
            return layout;
        }

        public Layout SaveLayoutContent(string layoutName, string xmlContent, DateTime activationTime, bool isReadOnly, out string feedback)
        {
            feedback = null;
            var existing = Read(PathOf(layoutName));
            // Refuses to overwrite a read-only file and refuses a writable Default. Saving
            // "default" with isReadOnly true is allowed and creates a read-only Default file.
            if ((existing != null && existing.IsReadOnly) || string.Compare(layoutName, DefaultLayoutName, true) == 0 && !isReadOnly)
            {
                feedback = string.Format(TextResources.LayoutCannotBeOverwritten, layoutName);
                return null;
            }
            // Saving also marks the layout activated at activationTime, so it becomes the active
            // layout if that time is the latest.
            return Write(new Layout(layoutName, xmlContent, isReadOnly, CurrentVersion, activationTime), out feedback);
        }

        public void UpdateScreenSize(double actualHeight, double actualWidth)
        {
            screenHeight = actualHeight;
            screenWidth = actualWidth;
        }

        /// <summary>
        /// The default layout without saved content has nothing to apply: null, without feedback.
        /// </summary>
        public Layout UpdateLayoutActivationTime(string layoutName, DateTime activationTime, out string feedback)
        {
            feedback = null;
            var layout = Read(PathOf(layoutName));
            if (layout == null)
            {
                // The built-in Default has no file, so it is the one missing layout that gives no
                // feedback.
                if (string.Compare(layoutName, DefaultLayoutName, true) != 0)
                {
                    feedback = string.Format(TextResources.LayoutCannotBeRead, layoutName);
                }
                // no saved layout is active any more
                foreach (var active in ReadAll().Where(l => l.LatestActivation.HasValue && l.Version == CurrentVersion))
                {
                    // Feedback of these rewrites is dropped; a failed rewrite leaves that file
                    // still active.
                    Write(new Layout(active.Name, active.Content, active.IsReadOnly, active.Version, null), out _);
                }
                return null;
            }
            // Other files keep their times; this one wins in GetActiveLayout as long as
            // activationTime is the latest.
            return Write(new Layout(layout.Name, layout.Content, layout.IsReadOnly, layout.Version, activationTime), out feedback);
        }

        public bool DeleteLayout(string layoutName, out string feedback)
        {
            feedback = null;
            var layout = Read(PathOf(layoutName));
            // Missing, read-only and undeletable files all give the same feedback and return
            // false.
            if (layout == null || layout.IsReadOnly || !fileIO.DeleteFile(PathOf(layoutName)))
            {
                feedback = string.Format(TextResources.LayoutCannotBeOverwritten, layoutName);
                return false;
            }
            return true;
        }

        public void FlagVersionMismatch(string layoutName)
        {
            var path = PathOf(layoutName);
            var layout = Read(path);
            // Only old-version files are moved. The backup extension no longer matches "*.xml", so
            // ReadAll and GetActiveLayout stop seeing the file.
            if (layout != null && layout.Version != CurrentVersion)
            {
                fileIO.MoveFileToBakDueToVersionMismatch(path);
            }
        }

        private string PathOf(string layoutName)
        {
            // Every character not allowed in a file name becomes '_'. For example "A/B" is stored
            // as A_B.xml, the same file as a layout named "A_B".
            var fileName = string.Concat(layoutName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            return Path.Combine(directory, fileName + ".xml");
        }

        private IEnumerable<Layout> ReadAll()
        {
            // Unreadable files are skipped. ToList reads each file once even when the result is
            // enumerated again.
            return fileIO.GetFilesInFolder(directory, "*.xml").Select(Read).Where(l => l != null).ToList();
        }

        private Layout Read(string path)
        {
            var xml = fileIO.LoadXMLFromFile(path);
            // A missing or empty file reads as no layout.
            if (string.IsNullOrEmpty(xml)) return null;
            try
            {
                // The element's text is the content written as CDATA. Only malformed XML is
                // treated as unreadable here.
                var e = XElement.Parse(xml);
                var time = (string)e.Attribute("LatestActivation");
                // A missing IsReadOnly reads as false and a missing Version as 0. RoundtripKind
                // keeps the UTC kind of the "o" time that Write stores, and an empty time means
                // never activated.
                return new Layout((string)e.Attribute("Name"), e.Value, (bool?)e.Attribute("IsReadOnly") ?? false, (int?)e.Attribute("Version") ?? 0,
                    string.IsNullOrEmpty(time) ? (DateTime?)null : DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        private Layout Write(Layout layout, out string feedback)
        {
            feedback = null;
            // The activation time is converted to UTC and written in round-trip "o" format, or
            // left empty when there is none. The screen sizes use the invariant culture so files
            // read back the same on any locale. Null content is written as an empty CDATA section.
            var e = new XElement("Layout",
                new XAttribute("Name", layout.Name),
                new XAttribute("Version", layout.Version),
                new XAttribute("IsReadOnly", layout.IsReadOnly),
                new XAttribute("LatestActivation", layout.LatestActivation.HasValue ? layout.LatestActivation.Value.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture) : ""),
                new XAttribute("ScreenHeight", screenHeight.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("ScreenWidth", screenWidth.ToString(CultureInfo.InvariantCulture)),
                new XCData(layout.Content ?? ""));
            // The file path comes from layout.Name, so renaming means writing under the new name;
            // the old file is left in place.
            if (!fileIO.SaveXMLToFile(PathOf(layout.Name), e.ToString()))
            {
                feedback = string.Format(TextResources.LayoutCannotBeOverwritten, layout.Name);
                return null;
            }
            return layout;
        }
    }
}
