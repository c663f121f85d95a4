// Stands in for Telerik UI for WPF's Telerik.Windows.Data: the filter, sort and group descriptors a
// grid applies to its items, with the member values read by property path.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Telerik.Windows.Data
{
    public interface IFilterDescriptor
    {
        /// <summary>Whether the item passes this filter.</summary>
        bool SatisfiesFilter(object item);
    }

    public interface ISortDescriptor
    {
        string Member { get; }

        ListSortDirection SortDirection { get; }
    }

    public interface IGroupDescriptor
    {
        /// <summary>The grouping to apply to a collection view.</summary>
        GroupDescription CreateGroupDescription();
    }

    public enum FilterOperator
    {
        IsLessThan,
        IsLessThanOrEqualTo,
        IsEqualTo,
        IsNotEqualTo,
        IsGreaterThanOrEqualTo,
        IsGreaterThan,
        StartsWith,
        EndsWith,
        Contains,
        DoesNotContain,
        IsContainedIn,
        IsNotContainedIn,
        IsNull,
        IsNotNull,
        IsEmpty,
        IsNotEmpty,
    }

    public enum FilterCompositionLogicalOperator
    {
        And,
        Or,
    }

    /// <summary>Compares one member of an item with a value.</summary>
    public class FilterDescriptor : IFilterDescriptor, INotifyPropertyChanged
    {
        /// <summary>The value of a filter that has none yet; such a filter lets every item pass.</summary>
        public static readonly object UnsetValue = new object();

        private string m_Member;
        private FilterOperator m_Operator = FilterOperator.IsEqualTo;
        private object m_Value = UnsetValue;
        private bool m_IsCaseSensitive;

        public FilterDescriptor() { }

        public FilterDescriptor(string member, FilterOperator filterOperator, object filterValue)
        {
            m_Member = member;
            m_Operator = filterOperator;
            m_Value = filterValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Member { get { return m_Member; } set { Set(ref m_Member, value); } }

        public FilterOperator Operator { get { return m_Operator; } set { Set(ref m_Operator, value); } }

        public object Value { get { return m_Value; } set { Set(ref m_Value, value); } }

        public bool IsCaseSensitive { get { return m_IsCaseSensitive; } set { Set(ref m_IsCaseSensitive, value); } }

        /// <summary>Whether the filter excludes anything: it has a value, or tests for null or empty.</summary>
        public bool IsActive
        {
            get
            {
                return m_Value != UnsetValue || m_Operator == FilterOperator.IsNull || m_Operator == FilterOperator.IsNotNull
                       || m_Operator == FilterOperator.IsEmpty || m_Operator == FilterOperator.IsNotEmpty;
            }
        }

        public bool SatisfiesFilter(object item)
        {
            if (!IsActive) return true;
            object actual = MemberAccess.GetValue(item, Member);
            StringComparison comparison = IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string text = Convert.ToString(actual, CultureInfo.CurrentCulture) ?? string.Empty;
            string wanted = Convert.ToString(Value == UnsetValue ? null : Value, CultureInfo.CurrentCulture) ?? string.Empty;
            switch (Operator)
            {
                case FilterOperator.IsNull: return actual == null;
                case FilterOperator.IsNotNull: return actual != null;
                case FilterOperator.IsEmpty: return text.Length == 0;
                case FilterOperator.IsNotEmpty: return text.Length != 0;
                case FilterOperator.StartsWith: return text.StartsWith(wanted, comparison);
                case FilterOperator.EndsWith: return text.EndsWith(wanted, comparison);
                case FilterOperator.Contains: return text.IndexOf(wanted, comparison) >= 0;
                case FilterOperator.DoesNotContain: return text.IndexOf(wanted, comparison) < 0;
                case FilterOperator.IsContainedIn: return wanted.IndexOf(text, comparison) >= 0;
                case FilterOperator.IsNotContainedIn: return wanted.IndexOf(text, comparison) < 0;
            }
            int order = Compare(actual, Value, comparison);
            switch (Operator)
            {
                case FilterOperator.IsEqualTo: return order == 0;
                case FilterOperator.IsNotEqualTo: return order != 0;
                case FilterOperator.IsLessThan: return order < 0;
                case FilterOperator.IsLessThanOrEqualTo: return order <= 0;
                case FilterOperator.IsGreaterThan: return order > 0;
                default: return order >= 0;
            }
        }

        /// <summary>Compares as numbers, dates or the item's own order where the value converts, else as text.</summary>
        private static int Compare(object actual, object wanted, StringComparison comparison)
        {
            if (actual == null || wanted == null) return (actual == null ? 0 : 1) - (wanted == null ? 0 : 1);
            try
            {
                object converted = actual.GetType().IsEnum && wanted is string s ? Enum.Parse(actual.GetType(), s, true)
                    : Convert.ChangeType(wanted, actual.GetType(), CultureInfo.CurrentCulture);
                if (actual is IComparable comparable) return comparable.CompareTo(converted);
                return Equals(actual, converted) ? 0 : 1;
            }
            catch (Exception)
            {
                return string.Compare(Convert.ToString(actual, CultureInfo.CurrentCulture), Convert.ToString(wanted, CultureInfo.CurrentCulture), comparison);
            }
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>Joins filters with And or Or.</summary>
    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public CompositeFilterDescriptor()
        {
            FilterDescriptors = new FilterDescriptorCollection();
        }

        public FilterCompositionLogicalOperator LogicalOperator { get; set; }

        public FilterDescriptorCollection FilterDescriptors { get; private set; }

        public bool SatisfiesFilter(object item)
        {
            if (FilterDescriptors.Count == 0) return true;
            return LogicalOperator == FilterCompositionLogicalOperator.And
                ? FilterDescriptors.All(f => f.SatisfiesFilter(item))
                : FilterDescriptors.Any(f => f.SatisfiesFilter(item));
        }
    }

    public class SortDescriptor : ISortDescriptor
    {
        public string Member { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>Groups by one member, its groups ordered by SortDirection when given.</summary>
    public class GroupDescriptor : IGroupDescriptor
    {
        public string Member { get; set; }

        public ListSortDirection? SortDirection { get; set; }

        public GroupDescription CreateGroupDescription()
        {
            var description = new PropertyGroupDescription(Member);
            if (SortDirection.HasValue)
                description.SortDescriptions.Add(new SortDescription("Name", SortDirection.Value));
            return description;
        }
    }

    public class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
    {
    }

    public class SortDescriptorCollection : ObservableCollection<ISortDescriptor>
    {
    }

    public class GroupDescriptorCollection : ObservableCollection<IGroupDescriptor>
    {
    }

    /// <summary>Reads a member of an item by a dotted property path.</summary>
    public static class MemberAccess
    {
        public static object GetValue(object item, string path)
        {
            if (string.IsNullOrEmpty(path)) return item;
            object current = item;
            foreach (string part in path.Split('.'))
            {
                if (current == null) return null;
                PropertyDescriptor property = TypeDescriptor.GetProperties(current)[part];
                if (property == null) return null;
                current = property.GetValue(current);
            }
            return current;
        }

        /// <summary>Whether the last member of the path cannot be written (or is not there).</summary>
        public static bool IsReadOnly(object item, string path)
        {
            if (string.IsNullOrEmpty(path)) return true;
            int dot = path.LastIndexOf('.');
            object owner = dot < 0 ? item : GetValue(item, path.Substring(0, dot));
            PropertyDescriptor property = owner == null ? null : TypeDescriptor.GetProperties(owner)[path.Substring(dot + 1)];
            return property == null || property.IsReadOnly;
        }
    }
}
