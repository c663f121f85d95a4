// Stands in for Telerik UI for WPF's Telerik.Windows.Data aggregate functions: a caption and a value
// computed over a set of items.
using System.Collections;
using System.Linq;

namespace Telerik.Windows.Data
{
    public abstract class AggregateFunction
    {
        public string Caption { get; set; }

        /// <summary>The member the function reads from each item.</summary>
        public string SourceField { get; set; }

        public abstract object Evaluate(IEnumerable items);
    }

    public class CountFunction : AggregateFunction
    {
        public override object Evaluate(IEnumerable items)
        {
            return items.Cast<object>().Count();
        }
    }

    /// <summary>The smallest non-null SourceField value; null for no items.</summary>
    public class MinFunction : AggregateFunction
    {
        public override object Evaluate(IEnumerable items)
        {
            return items.Cast<object>().Select(i => MemberAccess.GetValue(i, SourceField)).Where(v => v != null)
                        .OrderBy(v => v, System.Collections.Generic.Comparer<object>.Create((a, b) => Comparer.Default.Compare(a, b))).FirstOrDefault();
        }
    }
}
