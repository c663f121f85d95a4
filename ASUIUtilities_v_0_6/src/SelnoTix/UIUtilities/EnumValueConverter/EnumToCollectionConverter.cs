/*
 * A WPF value converter that turns a bound enum value into a collection of all values and
 * descriptions of that value's enum type, which can serve as a ComboBox ItemsSource. Being a
 * MarkupExtension, it can be written inline in XAML as well as declared as a resource. Only the
 * runtime type of the bound value matters, not which member is currently selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using EnumUtilities;

namespace SelnoTix.UIUtilities.EnumValueConverter
{
#region Usage
	
	//xmlns:utils="clr-namespace:SelnoTix.UIUtilities.EnumValueConverter"

	//<StackPanel.Resources>
	//    <utils:EnumToCollectionConverter x:Key="EaEnumToCollectionConverter" />
	//</StackPanel.Resources>

	//<ComboBox ItemsSource="{Binding SelectedTransponderUsage, Converter={StaticResource EaEnumToCollectionConverter}}"
	//                                IsSynchronizedWithCurrentItem="True">
	//    <ComboBox.ItemTemplate>
	//        <DataTemplate>
	//            <TextBlock Text="{Binding Description}" />
	//        </DataTemplate>
	//    </ComboBox.ItemTemplate>
	//</ComboBox>

#endregion


    [ValueConversion(typeof(Enum), typeof(IEnumerable<ValueDescription>))]
    public class EnumToCollectionConverter : MarkupExtension, IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be non-null, since its runtime type is read to choose the enum
            // whose members EnumHelper lists.
            return EnumHelper.GetAllValuesAndDescriptions(value.GetType());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported: whatever comes back from the target yields null
            // for the source.
            return null;
        }

        #endregion

        #region Overrides of MarkupExtension

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the instance itself lets XAML use the converter as a markup extension
            // without declaring it as a resource first.
            return this;
        }

        #endregion
    }
}
