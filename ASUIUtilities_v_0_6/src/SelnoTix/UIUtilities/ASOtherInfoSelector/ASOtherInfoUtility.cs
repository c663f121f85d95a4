/*
 * Turns the choices made in an other-information picker into an updated Item18Container, and
 * provides a WPF converter from booleans to Visibility. CreateUpdatedItem18Container clones the
 * container and then walks the info items. A selected item with a value is turned into an entry by
 * one of the two ConvertToItem18Entry overloads and added. Any other item goes to RemoveUserEntry,
 * which clears only the user-sourced entry for that indicator. Remark items are then applied in a
 * second pass that edits user remarks and switches other remark sources on or off. The helpers
 * hold no state of their own; the only thing they change is the clone passed to them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;

using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public static class ASOtherInfoUtility
    {
        /// <summary>
        /// Works on a clone, so the passed container is left unchanged. An item that is unselected
        /// or has no value removes the user-sourced entry for its indicator.
        /// </summary>
        public static Item18Container CreateUpdatedItem18Container(Item18Container item18Container, IEnumerable<ASOtherInfoItemBase> otherInfoItems, IEnumerable<ASOtherInfoBigItem> remarkItems)
        {
            var item18clone = item18Container.Clone();

            // Items that are neither ASOtherInfoItem nor ASOtherAirportItem are skipped and cause
            // no change to the clone.
            foreach (var infoItem in otherInfoItems)
            {
                if (infoItem is ASOtherInfoItem otherInfoItem)
                {
                    if (otherInfoItem.IsSelected && otherInfoItem.HasValue)
                    {
                        Item18Entry item18Entry = ConvertToItem18Entry(otherInfoItem);
                        // Only the STS, PBN and EUR factory calls could yield null here. The DOF
                        // and reflection paths either return an instance or throw, and an
                        // exception from them ends this method, so the partly updated clone is
                        // discarded.
                        if (item18Entry != null)
                        {
                            // Checks are type tests, not else-if. An item that is both kinds would
                            // be handled twice.
                            item18clone.AddEntry(item18Entry);
                        }
                    }
                    else
                    {
                        // Only entries whose source is User are cleared, so entries for the same
                        // indicator from other sources stay in the clone.
                        RemoveUserEntry(item18clone, otherInfoItem.ItemIndicator);
                    }
                }

                if (infoItem is ASOtherAirportItem otherAirportItem)
                {
                    if (otherAirportItem.IsSelected && otherAirportItem.HasValue)
                    {
                        // Airport items always take the reflection path, so their indicator must
                        // resolve to an Item18Entry type that has a constructor taking the value
                        // and the source.
                        Item18Entry item18Entry = ConvertToItem18Entry(otherAirportItem);
                        if (item18Entry != null)
                        {
                            item18clone.AddEntry(item18Entry);
                        }
                    }
                    else
                    {
                        // Only indicators listed in RemoveUserEntry are cleared; any other airport
                        // indicator is left as it is.
                        RemoveUserEntry(item18clone, otherAirportItem.ItemIndicator);
                    }
                }
            }

            // Remarks are applied after all info items, so the entry adds and removals above do
            // not touch them.
            foreach (var remarkItem in remarkItems)
            {
                if (remarkItem.Source == Item18Sources.User)
                {
                    // User remarks are cleared on every user item, so only the last user remark
                    // item decides the result.
                    item18clone.Remarks.Clear(Item18Sources.User);
                    // Because the clear runs first, an unselected or empty user remark item leaves
                    // the clone with no user remarks at all.
                    if (remarkItem.IsSelected && remarkItem.HasValue)
                    {
                        item18clone.Remarks.AddEntry(new RMK(remarkItem.ItemValue, Item18Sources.User));
                    }
                }
                else
                {
                    // Remarks from other sources are never edited here; they are only switched on
                    // or off as a whole source.
                    if (remarkItem.IsSelected)
                    {
                        // If two remark items share a source, the later one wins, since each one
                        // enables or disables the whole source outright.
                        item18clone.Remarks.EnableSource(remarkItem.Source);
                    }
                    else
                    {
                        item18clone.Remarks.DisableSource(remarkItem.Source);
                    }
                }
            }

            return item18clone;
        }

        private static Item18Entry ConvertToItem18Entry(ASOtherInfoItem item)
        {
            // The string switch is ordinal and case-sensitive, so a lowercase indicator such as
            // "sts" falls through to the default branch.
            switch (item.ItemIndicator)
            {
                case "STS":
                    return Selnotix.Domain.Item18.Entries.STS.Create(item.ItemValue, Item18Sources.User);
                case "PBN":
                    return Selnotix.Domain.Item18.Entries.PBN.Create(item.ItemValue, Item18Sources.User);
                // The two-digit year is mapped to a century by the invariant culture's Gregorian
                // calendar rule for two-digit years.
                case "DOF":
                    // DOF values must be exactly six digits in yyMMdd form. Anything else throws a
                    // FormatException.
                    return new Selnotix.Domain.Item18.Entries.DOF(DateTime.ParseExact(item.ItemValue, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture), Item18Sources.User);
                case "EUR":
                    return Selnotix.Domain.Item18.Entries.EUR.Create(item.ItemValue, Item18Sources.User);
                default:
                    // Other indicators are resolved by type and built by reflection. The type
                    // needs a constructor that takes the value and the source.
                    var type = Item18Entry.GetSpecificType(item.ItemIndicator);

                    // If GetSpecificType returns null, IsAssignableFrom(null) is false, so an
                    // unresolved indicator ends here with InvalidOperationException.
                    if (!typeof(Item18Entry).IsAssignableFrom(type))
                    {
                        throw new InvalidOperationException("Cannot convert item of type: " + item.ItemIndicator + " to Item18Entry");
                    }

                    // A type with no constructor matching the value and the source makes
                    // Activator.CreateInstance throw MissingMethodException, not the
                    // InvalidOperationException below.
                    Item18Entry returnVal = Activator.CreateInstance(type, item.ItemValue, Item18Sources.User) as Item18Entry;

                    if (returnVal == null)
                    {
                        throw new InvalidOperationException("Cannot convert item of type: " + item.ItemIndicator + " to Item18Entry");
                    }

                    return returnVal;
            }
        }

        /// <summary>
        /// Follows the same reflection path as the default branch above, with no special case for
        /// any indicator, so DOF, STS, PBN and EUR arriving as airport items are built by
        /// reflection as well.
        /// </summary>
        private static Item18Entry ConvertToItem18Entry(ASOtherAirportItem item)
        {
            var type = Item18Entry.GetSpecificType(item.ItemIndicator);

            if (!typeof(Item18Entry).IsAssignableFrom(type))
            {
                throw new InvalidOperationException("Cannot convert item of type: " + item.ItemIndicator + " to Item18Entry");
            }

            Item18Entry returnVal = Activator.CreateInstance(type, item.ItemValue, Item18Sources.User) as Item18Entry;

            if (returnVal == null)
            {
                throw new InvalidOperationException("Cannot convert item of type: " + item.ItemIndicator + " to Item18Entry");
            }

            return returnVal;
        }

        /// <summary>
        /// Maps each indicator string to its entry type, so the generic ClearEntry drops only the
        /// User-sourced entries of that one type.
        /// </summary>
        private static void RemoveUserEntry(Item18Container item18, string itemIndicator)
        {
            // Indicators not listed here leave the container unchanged.
            switch (itemIndicator)
            {
                case "STS":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.STS>(Item18Sources.User);
                    break;
                case "PBN":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.PBN>(Item18Sources.User);
                    break;
                case "NAV":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.NAV>(Item18Sources.User);
                    break;
                case "COM":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.COM>(Item18Sources.User);
                    break;
                case "DAT":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.DAT>(Item18Sources.User);
                    break;
                case "SUR":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.SUR>(Item18Sources.User);
                    break;
                case "DOF":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.DOF>(Item18Sources.User);
                    break;
                case "REG":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.REG>(Item18Sources.User);
                    break;
                case "EET":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.EET>(Item18Sources.User);
                    break;
                case "SEL":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.SEL>(Item18Sources.User);
                    break;
                case "TYP":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.TYP>(Item18Sources.User);
                    break;
                case "CODE":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.CODE>(Item18Sources.User);
                    break;
                case "DLE":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.DLE>(Item18Sources.User);
                    break;
                case "OPR":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.OPR>(Item18Sources.User);
                    break;
                case "ORGN":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.ORGN>(Item18Sources.User);
                    break;
                case "PER":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.PER>(Item18Sources.User);
                    break;
                case "RALT":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.RALT>(Item18Sources.User);
                    break;
                case "TALT":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.TALT>(Item18Sources.User);
                    break;
                case "RIF":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.RIF>(Item18Sources.User);
                    break;
                case "RVR":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.RVR>(Item18Sources.User);
                    break;
                case "RFP":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.RFP>(Item18Sources.User);
                    break;
                case "EUR":
                    item18.ClearEntry<Selnotix.Domain.Item18.Entries.EUR>(Item18Sources.User);
                    return;
            }
        }
    }

    /// <summary>
    /// A true value always gives Visible whatever the parameter; an unset binding, a null or any
    /// non-bool value gives the fallback Visibility.
    /// </summary>
    public class BoolToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isVisible = false;

            if (value is bool)
            {
                isVisible = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullableValue = value as bool?;
                isVisible = nullableValue.HasValue ? nullableValue.Value : false;
            }

            // When false, the result is Hidden unless a Visibility is passed as the parameter. A
            // null or non-bool value counts as false.
            Visibility visibility = Visibility.Hidden;

            // A ConverterParameter written as plain text in XAML arrives as a string, not a
            // Visibility, so it is ignored and Hidden is used. Passing {x:Static
            // Visibility.Collapsed} instead makes a false value return Collapsed, while a true
            // value still returns Visible.
            if (parameter != null && parameter is Visibility)
            {
                visibility = (Visibility)parameter;
            }

            return (isVisible ? Visibility.Visible : visibility);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a Visibility, including null, is treated as Hidden and so
            // converts back to false, as Collapsed does.
            Visibility visibility = Visibility.Hidden;

            if (value is Visibility)
            {
                visibility = (Visibility)value;
            }

            // Only Visible converts back to true.
            return (visibility == Visibility.Visible);
        }
    }
}
