/*
 * Saves and restores a grid's column order, widths and visibility as XML, one file per view name
 * under the user's application-data folder. On construction, RadGridViewSettings loads the default
 * layout and the saved file through the persistence helper and applies one of them. When the owner
 * unloads, it writes the grid's current layout back. A version number in both layouts lets a newer
 * default replace older saved files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Telerik.Windows.Controls;

namespace SelnoTix.UIUtilities.TelerikExtensions
{
    /// <summary>
    /// A grid's layout as stored in XML: its version and, per column (by unique name), place, width and visibility.
    /// </summary>
    [XmlRoot("RadGridViewSettings")]
    public class RadGridViewSettingsConfigurationObject
    {
        [XmlAttribute]
        public int Version { get; set; }

        public List<ColumnSetting> Columns { get; set; } = new List<ColumnSetting>();

        public class ColumnSetting
        {
            [XmlAttribute] public string UniqueName { get; set; }
            [XmlAttribute] public int DisplayIndex { get; set; }
            [XmlAttribute] public double Width { get; set; }
            /// <summary>
            /// Defaults to true, so a column entry written without this attribute is shown.
            /// </summary>
            [XmlAttribute] public bool IsVisible { get; set; } = true;
        }
    }

    /// <summary>
    /// Reads and writes RadGridViewSettingsConfigurationObject as XML.
    /// </summary>
    public class RadGridViewPersistenceHelper : IRadGridViewPersistenceHelper
    {
        /// <summary>
        /// A single serializer is built for the type and shared by all calls.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(RadGridViewSettingsConfigurationObject));

        public bool SaveXML(string xmlPath, RadGridViewSettingsConfigurationObject configuration, int settingsVersion)
        {
            // The version is stamped here because Read leaves it at 0. Write errors surface as
            // exceptions, so the return value is only ever true.
            configuration.Version = settingsVersion;
            Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
            using (var writer = new StreamWriter(xmlPath))
            {
                Serializer.Serialize(writer, configuration);
            }
            return true;
        }

        public RadGridViewSettingsConfigurationObject LoadXMLFromContent(string xmlContent)
        {
            // Blank content means there is no layout. Malformed XML makes Deserialize throw
            // InvalidOperationException.
            if (string.IsNullOrWhiteSpace(xmlContent))
                return null;
            using (var reader = new StringReader(xmlContent))
            {
                return (RadGridViewSettingsConfigurationObject)Serializer.Deserialize(reader);
            }
        }

        public RadGridViewSettingsConfigurationObject LoadXMLFromFile(string xmlPath)
        {
            // A missing file returns null, which the caller treats as having no saved layout.
            if (!File.Exists(xmlPath))
                return null;
            return LoadXMLFromContent(File.ReadAllText(xmlPath));
        }
    }

    /// <summary>
    /// Keeps a grid's column layout: applies the user's saved layout for the view (or the given
    /// default one, when none is saved or the saved one is older), and saves the layout when the owner unloads.
    /// </summary>
    public class RadGridViewSettings
    {
        private readonly RadGridView m_Grid;
        private readonly string m_FilePath;
        private readonly int m_Version;
        private readonly IRadGridViewPersistenceHelper m_Helper = new RadGridViewPersistenceHelper();

        public RadGridViewSettings(FrameworkElement owner, RadGridView grid, string defaultXml, string viewName)
        {
            m_Grid = grid;
            m_FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelnoTix", "GridLayouts", viewName + ".xml");

            var defaults = m_Helper.LoadXMLFromContent(defaultXml);
            // With no default layout the version is 0, so any saved file is accepted.
            m_Version = defaults?.Version ?? 0;
            var saved = m_Helper.LoadXMLFromFile(m_FilePath);
            // The saved layout is used only when its version is at least the default's. For
            // example, with defaults at version 3, a file saved at 2 is ignored and the defaults
            // apply, while a file saved at 3 is used.
            Apply(saved != null && saved.Version >= m_Version ? saved : defaults);

            if (owner != null)
                owner.Unloaded += (s, e) => m_Helper.SaveXML(m_FilePath, Read(), m_Version);
        }

        private void Apply(RadGridViewSettingsConfigurationObject settings)
        {
            if (settings == null)
                return;
            // Columns are placed in rising DisplayIndex order. Moving a column to position k
            // leaves the columns already placed below k where they are.
            foreach (var columnSetting in settings.Columns.OrderBy(c => c.DisplayIndex))
            {
                var column = m_Grid.Columns.FirstOrDefault(c => c.UniqueName == columnSetting.UniqueName);
                if (column == null)
                    continue;
                // An index beyond the grid's columns is ignored. For example, with 5 columns a
                // saved index of 7 leaves that column where it is.
                if (columnSetting.DisplayIndex < m_Grid.Columns.Count)
                    column.DisplayIndex = columnSetting.DisplayIndex;
                // A width of 0 or less keeps the grid's own width; otherwise the number becomes a
                // fixed pixel width.
                if (columnSetting.Width > 0)
                    column.Width = new DataGridLength(columnSetting.Width);
                column.Visibility = columnSetting.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private RadGridViewSettingsConfigurationObject Read()
        {
            return new RadGridViewSettingsConfigurationObject
            {
                Columns = m_Grid.Columns.Select(c => new RadGridViewSettingsConfigurationObject.ColumnSetting
                {
                    UniqueName = c.UniqueName,
                    DisplayIndex = c.DisplayIndex,
                    Width = c.ActualWidth,
                    IsVisible = c.Visibility == Visibility.Visible
                }).ToList()
            };
        }
    }
}
