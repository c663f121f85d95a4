/*
 * Turns a column's rule text into a list of checks, each testing a cell value and naming the first
 * item that fails. Keyword items become their own checks, backed by the airport and navigation
 * managers given to the constructor. All other items are gathered into a single check that passes
 * a value matching any of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.DataEditor.Helpers;
using SelnoTix.DataEditor.ViewModel.DataEditorItems;
using SelnoTix.Domain.Airport;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.DataEditor.ViewModel.Validation
{
    public interface IDataEditorValidationRule
    {
        DataEditorValidationResult Validate(string value);
    }

    /// <summary>
    /// Builds the checks of a column from its rule text in the .csc file, a list of items
    /// (ListHelper separators): "ICAO" a known airport, "WAYPOINT" a known navigation point,
    /// "NUMERIC" a number, "min-max" a number in range, any other item an allowed value. Range and
    /// allowed-value items together form one check; a cell holding a list is checked item by item.
    /// </summary>
    public class ValidationRulesFactory
    {
        /// <summary>
        /// Matches a range item: two numbers, each with an optional minus sign and decimal part,
        /// joined by a hyphen without spaces; "-10-20.5" gives the bounds -10 and 20.5.
        /// </summary>
        private static readonly Regex RangeItem = new Regex(@"^(-?\d+(?:\.\d+)?)-(-?\d+(?:\.\d+)?)$");
        private readonly AirportManager _airportManager;
        private readonly NavigationManager _navigationManager;

        public ValidationRulesFactory(AirportManager airportManager, NavigationManager navigationManager)
        {
            _airportManager = airportManager;
            _navigationManager = navigationManager;
        }

        public IEnumerable<IDataEditorValidationRule> GetValidationRules(string columnValidationRule)
        {
            var rules = new List<IDataEditorValidationRule>();
            // No rule text means no checks, so every value passes.
            if (string.IsNullOrWhiteSpace(columnValidationRule))
            {
                return rules;
            }

            var allowed = new List<string>();
            // Keywords are matched ignoring case, so "icao" also works; empty items are dropped.
            foreach (var item in ListHelper.GetValueList(columnValidationRule.Trim()).Select(i => i.Trim()).Where(i => i.Length > 0))
            {
                switch (item.ToUpperInvariant())
                {
                    case "ICAO":
                        // Without an airport manager the lookup gives null, so every value fails
                        // this check.
                        rules.Add(new Rule(v => _airportManager?.GetAirportByICAO(v) != null, v => $"{v} is not a known airport"));
                        break;
                    case "WAYPOINT":
                        rules.Add(new Rule(v => _navigationManager?.Repository.GetAllWaypointsByIdentifier(v).Any() == true, v => $"{v} is not a known navigation point"));
                        break;
                    case "NUMERIC":
                        // Uses invariant culture and NumberStyles.Float: "1.5" and "-2e3" pass,
                        // "1,5" fails.
                        rules.Add(new Rule(v => TryParse(v, out _), v => $"{v} is not a number"));
                        break;
                    default:
                        allowed.Add(item);
                        break;
                }
            }

            if (allowed.Any())
            {
                // One check covers all other items: "LOW" and "0-10" accept "low" and "7.5" but
                // reject "12", and the message names both items.
                rules.Add(new Rule(v => allowed.Any(a => Allows(a, v)), v => $"{v} is not one of: {string.Join(", ", allowed)}"));
            }
            return rules;
        }

        /// <summary>
        /// Non-range items compare as text ignoring case. Range bounds are inclusive, so "5-10"
        /// accepts "10" but not "10.1" or text that is not a number.
        /// </summary>
        private static bool Allows(string item, string value)
        {
            var range = RangeItem.Match(item);
            if (!range.Success)
            {
                return string.Equals(item, value, StringComparison.OrdinalIgnoreCase);
            }
            return TryParse(value, out var number) &&
                   number >= double.Parse(range.Groups[1].Value, CultureInfo.InvariantCulture) &&
                   number <= double.Parse(range.Groups[2].Value, CultureInfo.InvariantCulture);
        }

        private static bool TryParse(string value, out double number)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private class Rule : IDataEditorValidationRule
        {
            private readonly Func<string, bool> _isValid;
            private readonly Func<string, string> _message;

            public Rule(Func<string, bool> isValid, Func<string, string> message)
            {
                _isValid = isValid;
                _message = message;
            }

            public DataEditorValidationResult Validate(string value)
            {
                // Empty items are skipped, so an empty cell passes; the message names only the
                // first failing item.
                var failed = ListHelper.GetValueList(value).Select(v => v.Trim()).FirstOrDefault(v => v.Length > 0 && !_isValid(v));
                return new DataEditorValidationResult
                {
                    IsSuccess = failed == null,
                    ErrorMessage = failed == null ? string.Empty : _message(failed)
                };
            }
        }
    }
}
