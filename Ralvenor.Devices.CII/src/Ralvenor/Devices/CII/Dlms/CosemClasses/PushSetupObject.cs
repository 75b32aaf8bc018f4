/*
 * Decodes the first four values of a DLMS collection into a push setup's class id, OBIS code,
 * attribute id and parameter count. Any failure becomes an ApplicationException that names the
 * class.
 */
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Model;
using System;
using static Ralvenor.Drivers.CII.Model.DlmsValueDTO;

namespace Ralvenor.Devices.CII.Dlms.CosemClasses
{
    public class PushSetupObject
    {
        public UInt32 ClassId { get; private set; }
        public UInt64 ObisCodeHex { get; private set; }
        public Int32 AttributeId { get; private set; }
        public UInt32 ParameterCount { get; private set; }

        public void DecodeClass(DlmsValuesCollectionDTO dlmsItems)
        {
            try
            {
                // Fewer than four values fails here; this exception is caught below and wrapped
                // again like any other error.
                if (dlmsItems.ValuesList.Count < 4)
                    throw new ApplicationException("Chyba! Počet prvkú je menší ako tabuľka dát");

                // Fields are assigned in order, so a failure at a later item leaves the earlier
                // ones already set from this call.
                ClassId = (UInt16)((DlmsValueDTO)dlmsItems.ValuesList[0]).RawValue;
                ObisCodeHex = ObisHelper.ObisCodeFromDlmsValueToHex((DlmsValueDTO)dlmsItems.ValuesList[1]);
                AttributeId = (SByte)((DlmsValueDTO)dlmsItems.ValuesList[2]).RawValue;
                ParameterCount = (UInt16)((DlmsValueDTO)dlmsItems.ValuesList[3]).RawValue;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Chyba! Zle nastavena trieda (" + this.GetType().ToString() + ")!\n" + e.Message);
            }
        }
    }
}
