/*
 * Decodes a received DLMS push message into a push setup list, a push type and logical name, and a
 * list of payload items that pair each value with its OBIS description, then links the message to
 * a data profile chosen by push type and value datatypes. DecodePushSetupData runs the steps in a
 * fixed order, because each one reads what the one before it set. ToCsvData turns the result into
 * a CSV header or data line with matching columns. Most parse steps catch and discard exceptions,
 * so a malformed message yields partly filled properties and false decode flags rather than an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CsvFileLogging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ralvenor.Devices.CII.DataProfile.Model;
using Ralvenor.Devices.CII.Dlms.CosemClasses;
using Ralvenor.Devices.CII.Dlms.DTO;
using Ralvenor.Devices.CII.Dlms.Obis;
using Ralvenor.Devices.CII.Dlms.Obis.Model;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.ValueConverter;
using static Ralvenor.Libraries.Helpers.ExtensionMethods;

namespace Ralvenor.Devices.CII.Dlms
{
    public class CiiMessage
    {
        #region properties

        public DateTime ReceiveTimestamp { get; private set; }
        public PushTypes PushType { get; private set; }
        public AuthCheckResultType AuthenticationCheckResult { get; private set; }
        public string ManufacturerIdentHexString { get; private set; }

        public List<ObisModel> PushSetupList { get; set; } = new List<ObisModel>();
        public ObisModel PushLogicalName { get; private set; }
        public List<PushMessageItemDto> PayloadList { get; private set; } = new List<PushMessageItemDto>();

        public MessageDataProfile DataProfile { get; private set; }

        public bool IsPushSetupListDecoded { get; private set; }
        public bool IsPayloadListDecoded { get; private set; }

        #endregion

        /// <summary>
        /// Order matters: the logical name fallback runs only if setup parsing found none, the
        /// payload pairing needs PushSetupList, the profile needs PushType and PayloadList, and
        /// converters need the payload OBIS models.
        /// </summary>
        public void DecodePushSetupData(DlmsMessageDTO message)
        {
            ReceiveTimestamp = message.ReceiveTimestamp;
            AuthenticationCheckResult = message.AuthenticationCheckResult;
            ManufacturerIdentHexString = message.ManufacturerIdentHexString;

            ParsePushSetupList(message);
            ParsePushLogicalName(message);
            ParsePayloadList(message);
            SetDataProfile();
            ReplaceConverters();
        }

        /// <summary>
        /// Header and data walk the same PayloadList in the same order, so both start with four
        /// detail columns and then have one group of columns per item, and each group ends with the
        /// separator.
        /// </summary>
        public string ToCsvData(bool getHeader, string separator)
        {
            var sb = new StringBuilder();
            sb.Append(GetMessageDetails(getHeader, separator));
            foreach (var payloadItem in PayloadList)
            {
                if (getHeader)
                {
                    sb.Append(GetHeaderString(payloadItem, separator));
                }
                else
                {
                    sb.Append(payloadItem.DlmsValue.GetValueAsCsvData(getHeader, separator));
                }

            }
            return sb.ToString();
        }

        public string GetDlmsDatatypesString()
        {
            var sb = new StringBuilder();
            foreach (var payloadItem in PayloadList)
            {
                sb.Append(payloadItem.DlmsValue.GetDatatypeString());
            }
            return sb.ToString();
        }

        private string GetHeaderString(PushMessageItemDto pushMessageItem, string separator)
        {

            // An OBIS string names the column only when the setup list was decoded, the value is
            // not nested, and the code is not 0; placeholder models built with code 0 fall through
            // to the value's own header text.
            if (IsPushSetupListDecoded && !pushMessageItem.DlmsValue.HasNestedElements && pushMessageItem.Obis.ObisCodeHex != 0)
            {
                return pushMessageItem.Obis.ObisString + separator;
            }
            return pushMessageItem.DlmsValue.GetValueAsCsvData(true, separator);
        }

        private string GetMessageDetails(bool getHeader, string separator)
        {
            var elements = new List<string>
            {
                getHeader ? Captions.ReceiveTimestamp : ReceiveTimestamp.ToString(),
                getHeader ? Captions.PushType :  PushType.ToString(),
                getHeader ? Captions.PushLogical : PushLogicalName?.ObisString,
                getHeader ? Captions.AuthCheck :  AuthenticationCheckResult.ToString()
            };
            // A missing PushLogicalName gives a null element, which string.Join writes as empty,
            // so the columns stay aligned: with ";" a data line starts "timestamp;type;;auth;".
            return string.Join(separator, elements) + separator;
        }

        #region message-processing-on-receive (sequence)

        /// <summary>
        /// Expects a collection whose first element is itself a collection of push setup tuples;
        /// each tuple becomes a known OBIS definition or a placeholder marked ObisNotFound.
        /// </summary>
        private void ParsePushSetupList(DlmsMessageDTO message)
        {
            try
            {
                var valuesCollection = message.DlmsData as DlmsValuesCollectionDTO;
                if (valuesCollection == null)
                {
                    return;
                }

                var firstValue = valuesCollection.ValuesList[0] as DlmsValuesCollectionDTO;
                if (firstValue == null)
                {
                    return;
                }
                //pushSetup are tuples containing class_id and attribute_id
                foreach (DlmsDataBaseDTO dataValue in firstValue.ValuesList)
                {
                    var pushSetup = new PushSetupObject();
                    pushSetup.DecodeClass(dataValue as DlmsValuesCollectionDTO);
                    var definition = ObisDefinitions.GetObisDefinition(pushSetup.ObisCodeHex, pushSetup.AttributeId);
                    var obisModel = definition ?? new ObisModel(pushSetup.ObisCodeHex,
                        pushSetup.AttributeId,
                        Captions.ObisNotFound);
                    PushSetupList.Add(obisModel);
                }

                // The first setup entry's OBIS code picks the push setup definition that supplies
                // the logical name and push type.
                var pushSetupDefinition =
                    ObisDefinitions.ObisForPushSetups.FirstOrDefault(q =>
                        q.LogicalName.ObisCodeHex == PushSetupList[0].ObisCodeHex);
                if (pushSetupDefinition != null)
                {
                    PushLogicalName = pushSetupDefinition.LogicalName;
                    PushType = pushSetupDefinition.PushType;
                }

                // Set only if every step above succeeded; after an exception in the loop,
                // PushSetupList can still hold the entries added so far.
                IsPushSetupListDecoded = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fallback for messages whose first element is a plain value holding the logical name's
        /// OBIS code rather than a setup list; any cast or conversion failure leaves
        /// PushLogicalName and PushType unchanged.
        /// </summary>
        private void ParsePushLogicalName(DlmsMessageDTO message)
        {
            //PushLogicalName - ObisCode only
            if (PushLogicalName != null)
            {
                return;
            }

            try
            {
                var valuesList = message.DlmsData as DlmsValuesCollectionDTO;
                var firstValue = valuesList.ValuesList[0] as DlmsValueDTO;
                var obisHex = ObisHelper.ObisCodeFromDlmsValueToHex(firstValue);
                var pushSetupDefinition =
                    ObisDefinitions.ObisForPushSetups.FirstOrDefault(q => q.LogicalName.ObisCodeHex == obisHex);
                if (pushSetupDefinition != null)
                {
                    PushLogicalName = pushSetupDefinition.LogicalName;
                    PushType = pushSetupDefinition.PushType;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ParsePayloadList(DlmsMessageDTO message)
        {
            // if PushSetupList is not decoded, add <UNKNOWN> descriptions
            if (PushSetupList == null || PushSetupList.Count == 0)
            {
                // Without setup descriptions every value, index 0 included, is kept under a
                // placeholder OBIS model.
                ParsePayloadListNoDescription(message);
                return;
            }

            try
            {
                var valuesList = (message.DlmsData as DlmsValuesCollectionDTO).ValuesList;
                // Starts at 1 because index 0 of the values list holds the setup data and
                // PushSetupList[0] describes the push itself. Pairs stop at the shorter list: 4
                // setup entries and 3 values give items for indexes 1 and 2 only.
                for (int i = 1; i < PushSetupList.Count; i++)
                {
                    if (i < valuesList.Count())
                    {
                        var valueItem = valuesList[i];
                        var pushSetupItem = PushSetupList[i];
                        PayloadList.Add(new PushMessageItemDto(pushSetupItem, valueItem));
                    }
                }

                IsPayloadListDecoded = true;
            }
            catch (Exception)
            {
            }
        }

        private void ParsePayloadListNoDescription(DlmsMessageDTO message)
        {
            try
            {
                var valuesList = (message.DlmsData as DlmsValuesCollectionDTO).ValuesList;
                foreach (var valueItem in valuesList)
                {
                    var unknownObisModel = new ObisModel(0, 0, Captions.ObisNotFound);
                    PayloadList.Add(new PushMessageItemDto(unknownObisModel, valueItem));
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetDataProfile()
        {
            // Messages with the same push type and the same sequence of value datatypes share a
            // profile, and so share a CSV file.
            DataProfile = ProfileCatalog.Instance.GetOrCreateProfile(PushType, GetDatatypesFingerprint());
        }

        private string GetDatatypesFingerprint()
        {
            var dlmsTypesList = PayloadList.Select(q => q.DlmsValue.GetDatatypeString()).ToList();
            // For types A and B the result is the DlmsDatatypes caption, then A, separator, B,
            // separator.
            return Captions.DlmsDatatypes + string.Join(Captions.DatatypeSeparator, dlmsTypesList) + Captions.DatatypeSeparator;
        }

        private void ReplaceConverters()
        {
            // replace the value converter with the converter type defined by the OBIS model
            foreach (var dtoItem in PayloadList)
            {
                if (dtoItem.Obis.ConverterType != null)
                {
                    // Not inside a try, so a converter type that lacks a parameterless constructor
                    // or does not implement IValueConverter throws out of DecodePushSetupData.
                    dtoItem.DlmsValue.ValueConverter = (IValueConverter)Activator.CreateInstance(dtoItem.Obis.ConverterType);
                    dtoItem.DlmsValue.ValueConverter.ApplyConverterParameter(dtoItem.Obis.ConverterParameter);
                }
            }
        }

        #endregion
    }
}
