/*
 * Gives the image path for a sensor material. The sensor converter builds a sensor object for the
 * material with no side, the material is set on that sensor, and its ImagePath is returned. If any
 * step throws, the exception is swallowed and the method returns what the sensor converter
 * produces for a new, default BrarerixMaterial.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.Sensors;

namespace DraveLio.Extension.Utilities
{
    public class ConverterSondeToImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ConverterESondeTypeToSensorObject converterESondeTypeToSensorObject = new ConverterESondeTypeToSensorObject();
            try
            {
                BrarerixMaterial brarerixMaterial = value as BrarerixMaterial;
                ASensor aSensor2 = converterESondeTypeToSensorObject.ConvertSensorEnumToObject(brarerixMaterial, ESensorSide.NONE);
                aSensor2.Material = brarerixMaterial;
                return aSensor2.ImagePath;
            }
            catch (Exception)
            {
            }
            return converterESondeTypeToSensorObject.ConvertSensorEnumToObject(new BrarerixMaterial(), ESensorSide.NONE);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
