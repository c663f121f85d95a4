/*
 * Code-behind for a route editing control that filters numeric input, flattens pasted ATC route
 * text into one line, moves keyboard focus to the field the view model names, and maps Return to
 * route validation. On Loaded it subscribes to the view model's FocusRequested event and then
 * applies the initial FocusedField once. Two separate handlers flip the debug box's visibility
 * through a shared field.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SelnoTix.FlightPlanning.ViewModel;

namespace SelnoTix.FlightPlanning.View.EditRouteUserControl
{
	/// <summary>
	/// Interaction logic for EditRouteUserControl.xaml
	/// </summary>
	public partial class EditRouteUserControl
	{
		/// <summary>
		/// Mirrors nmDebugBox.Visibility and starts false, so the first toggle shows the box.
		/// </summary>
		bool isNmDebugBoxVisible;

		public EditRouteUserControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Setting Handled rejects the typed text, which is kept only if it is all digits and at
		/// most 999: "7" passes, while "a" or "1234" is rejected. Only the incoming text is
		/// checked, not the box's full content.
		/// </summary>
		void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
		{
			Regex regex = new Regex("[^0-9]+");
			bool parsedSuccessfully = int.TryParse(e.Text, out int outValue);
			bool onlyContainsNumbers = !regex.IsMatch(e.Text);
			bool isTooLarge = parsedSuccessfully && outValue > 999;
			bool isOutOfRange = !(onlyContainsNumbers && parsedSuccessfully && !isTooLarge);
			e.Handled = isOutOfRange;
		}

		private void OnAtcRoutePaste(object sender, DataObjectPastingEventArgs e)
		{
			if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true)) return;

			var textToPaste = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

			if (string.IsNullOrEmpty(textToPaste)) return;

			if (!(sender is TextBox customBox)) return;

			// Splits the current text at the caret so the pasted text lands there.
			var textBefore = "";
			string textAfter = customBox.Text;

			if (customBox.CaretIndex > 0)
			{
				var left = customBox.Text;
				textBefore = left.Substring(0, customBox.CaretIndex);
				textAfter = left.Substring(customBox.CaretIndex);
			}

			var selectedText = customBox.SelectedText;

			if (!string.IsNullOrEmpty(selectedText))
			{
				// Drops the first ordinal match of the selection from the text after the caret, so
				// the paste replaces the selection.
				var selectedIndex = textAfter.IndexOf(selectedText, StringComparison.Ordinal);
				if (selectedIndex >= 0) textAfter = textAfter.Remove(selectedIndex, selectedText.Length);
			}

			// Line breaks become spaces and a single pass collapses double spaces, so "DCT\r\nABC
			// " ends up as "DCT ABC".
			textToPaste = textToPaste.Replace(Environment.NewLine, " ");
			textToPaste = textToPaste.Replace("  ", " ");
			textToPaste = textToPaste.TrimEnd();

			var newCarretIndex = textBefore.Length + textToPaste.Length;

			// Cancels the default paste because the combined text is written by hand below.
			e.CancelCommand();

			customBox.Text = textBefore + textToPaste + textAfter;

			// Puts the caret right after the inserted text: caret 2 in "AB CD" plus a paste of "X
			// Y" gives "ABX Y CD" with the caret at 5.
			customBox.CaretIndex = newCarretIndex;
		}

		private void OnFocusRequested(object sender, FocusRequestedEventArgs e)
		{
			if (e.PropertyName == nameof(EditRouteViewModel.UnconfirmedATCRouteString))
			{
				CustomAtcRouteStringBox.Focus();
				CustomAtcRouteStringBox.SelectAll();
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			var vm = (IRequestFocus)this.DataContext;

			if (vm is null) return;

			vm.FocusRequested += OnFocusRequested;

			SetFocusedField();
		}

		private void SetFocusedField()
		{
			var vm = DataContext as EditRouteViewModel;

			var focusedField = vm.FocusedField;

			switch (focusedField)
			{
				case FocusedField.ATCRouteString:
					CustomAtcRouteStringBox.Focus();
					CustomAtcRouteStringBox.SelectAll();
					break;
				case FocusedField.FlightLevel:
					FlightlevelTextBox.Focus();
					FlightlevelTextBox.SelectAll();
					break;
				default:
					return;
			}
		}

		private void AtcRouteStringBox_OnKeyDown(object sender, KeyEventArgs e)
		{
			// Shift+Return inserts a line break instead of validating. Both paths mark the key
			// handled, so the TextBox does no default Return handling.
			if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key == Key.Return)
			{
				InsertNewLine(sender);
				e.Handled = true;
				return;
			}

			if (e.Key != Key.Return) return;

			Validate();
			e.Handled = true;
		}

		private void Validate()
		{
			var vm = DataContext as RouteValidationViewModel;

			vm?.ValidateRouteCommand.Execute(null);
		}

		private static void InsertNewLine(object sender)
		{
			var textBox = (TextBox) sender;

			if (textBox is null) return;

			// At caret 0 the break is prepended. Otherwise whitespace on both sides of the caret
			// is trimmed, so the break replaces it.
			if (textBox.CaretIndex <= 0)
			{
				textBox.Text = Environment.NewLine + textBox.Text;
				return;
			}

			var left = textBox.Text.Substring(0, textBox.CaretIndex).TrimEnd();
			var right = textBox.Text.Substring(textBox.CaretIndex).TrimStart();

			textBox.Text = left + Environment.NewLine + right;
		}

		private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
		{
			ToggleNmDebugBoxVisibility();
		}

		private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ToggleNmDebugBoxVisibility();
		}

		private void ToggleNmDebugBoxVisibility()
		{
			if(isNmDebugBoxVisible)
			{
				isNmDebugBoxVisible = false;
				nmDebugBox.Visibility = Visibility.Collapsed;
			}
			else
			{
				isNmDebugBoxVisible = true;
				nmDebugBox.Visibility = Visibility.Visible;
			}
		}
	}
}
