/*
 * Abstract base for decoded DLMS data. DlmsValueDTO holds one value and DlmsValuesCollectionDTO
 * holds a list of child items, so callers can render any tree through these shared members.
 */
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.ValueConverter;

namespace Ralvenor.Drivers.CII.Model
{
    public abstract class DlmsDataBaseDTO
    {
        public abstract string Description { get; protected set;}
        public abstract DataTypeTags DataType { get; protected set;}
        public abstract object RawValue { get; protected set; }
        public abstract string DisplayValue { get; protected set; }
        /// <summary>
        /// False for a single value. A collection returns true only when its list has at least one
        /// item.
        /// </summary>
        public abstract bool HasNestedElements { get; }
        public abstract IValueConverter ValueConverter { get; set; }

        public abstract  string GetValueAsString();
        public abstract string GetValueAsCsvData(bool isHeader, string separator);
        public abstract string GetDatatypeString();
    }
}
