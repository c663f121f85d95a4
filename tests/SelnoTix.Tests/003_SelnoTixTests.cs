using System;
using System.Linq;
using AircraftEditor;
using AircraftEditor.Helpers;
using AircraftEditor.ViewModel;
using SelnoTix.AircraftEditor;
using SelnoTix.Utility.ASUnits.ASMass;
using Xunit;

namespace SelnoTix.Tests
{
    public class AircraftEditorTests
    {
        [Theory]
        [InlineData(12.6, 5, PaddingType.PadLeft, false, "   13")]
        [InlineData(3.46, 4, PaddingType.PadRight, false, "3.5 ")]
        [InlineData(7.0, 3, PaddingType.NoPadding, false, "7")]
        [InlineData(0.0, 3, PaddingType.PadLeft, true, "   ")]
        [InlineData(0.0, 3, PaddingType.PadLeft, false, "  0")]
        public void FixedWidthNumberFormatting(double value, int maxLength, PaddingType padding, bool zeroBlank, string expected)
        {
            Assert.Equal(expected, StringFunctions.GetValueAsString(value, maxLength, padding, zeroBlank));
        }

        [Fact]
        public void NumberTooLongForItsFieldIsRefused()
        {
            Assert.Throws<Exception>(() => StringFunctions.GetValueAsString(123456, 5, PaddingType.PadLeft, false));
        }

        [Theory]
        [InlineData(22, 40, true)]
        [InlineData(23, 10, false)]
        [InlineData(1, 79, false)]
        [InlineData(13, 78, false)]
        public void AircraftNotesLimits(int lines, int lineLength, bool valid)
        {
            var notes = string.Join(Environment.NewLine, Enumerable.Repeat(new string('x', lineLength), lines));
            Assert.Equal(valid, AircraftNotesValidator.IsNotesValid(notes, out var errors));
            Assert.Equal(valid, errors == "");
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("STD", false)]
        [InlineData("OLD", false)]
        [InlineData("ABCDEFGHIJKLMNOPQRSTU", false)]
        [InlineData(" NEW ", true)]
        public void MassAndBalanceConfigurationRename(string newName, bool allowed)
        {
            var configurations = new[] { new AircraftEditorConfiguration(1, new Kilogram()) { Name = "STD" } };
            var dialog = new RenameMassAndBalanceConfigurationDialogViewModel("OLD", configurations) { NewConfigurationName = newName };
            string renamedTo = null;
            dialog.ConfigurationRenamed += (s, a) => renamedTo = a.NewName;
            Assert.Equal(allowed, dialog.SaveRenameConfigurationCommand.CanExecute(null));
            Assert.Equal(allowed, dialog.ValidationErrorMessage == null);
            dialog.SaveRenameConfigurationCommand.Execute(null);
            Assert.Equal(allowed ? "NEW" : null, renamedTo);
        }
    }
}
