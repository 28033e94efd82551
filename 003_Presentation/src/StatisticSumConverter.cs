/*
 * Adds up the Numero values of every item in a CollectionViewGroup and returns the total as a
 * long, for one-way display in a binding.
 */
using DataAccessLayerProxy.Objects;
using System;
using System.Windows.Data;

namespace Presentation
{
    public class StatisticSumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var collectionViewGroup = (CollectionViewGroup)value;
            var inner = collectionViewGroup.Items;

            long somma = 0;
            // Each item is cast to OggettoConsumabile, so any other item type throws. An empty
            // group gives 0. Example: items with Numero 2, 3 and 5 give 10.
            foreach (OggettoConsumabile o in inner)
            {
                somma = somma + o.Numero;
            }

            return somma;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
