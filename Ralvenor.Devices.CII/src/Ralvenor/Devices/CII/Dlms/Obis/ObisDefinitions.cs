/*
 * Keeps a fixed in-memory catalogue of DLMS OBIS object definitions and answers lookups against it
 * by code and attribute id. Each catalogue entry pairs a six-byte OBIS code, held as a ulong, with
 * an attribute id, a display text from the resource file and, optionally, a value converter type
 * with an argument array for it. The static constructor fills the catalogue first and then builds
 * a second list of push setups by looking entries up through GetObisDefinition, so the push-setup
 * list depends on the catalogue being in place. After type initialisation neither list is
 * reassigned, and every search goes through the same linear, exact-match lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.ValueConverter;
using Ralvenor.Devices.CII.Dlms.Obis.Model;
using Ralvenor.Devices.CII.Properties;

namespace Ralvenor.Devices.CII.Dlms.Obis
{
    /// <summary>
    /// Static class with no instance state: everything lives in the two static lists set during
    /// type initialisation. GetObisDefinition is the only method that searches them by key, though
    /// callers can also read either list directly through its getter.
    /// </summary>
    public static class ObisDefinitions
    {
        /// <summary>
        /// The catalogue that GetObisDefinition searches. One OBIS code can appear in several
        /// entries when more than one of its attributes is described. For example, 0x0006190900FF
        /// has one entry for attribute 1 and another for attribute 2, so a code alone does not
        /// identify an entry. The private setter keeps other classes from replacing the list, but
        /// callers receive the live List instance, so anything they add or remove changes what
        /// later lookups find.
        /// </summary>
        public static List<ObisModel> ObisCodes 
        {
            get;
            // Assigned once, by InitObisDefinitions during type initialisation. Nothing in the
            // class sets it again or clears it afterwards.
            private set;
        }

        /// <summary>
        /// Holds five push setups built from catalogue entries. Each ObisPushSetup gets a PushTypes
        /// value plus the attribute 1 and attribute 2 models of one code. GetObisDefinition returns
        /// the catalogue's own ObisModel objects, not copies, so these setups are built from the
        /// same instances that ObisCodes holds.
        /// </summary>
        public static List<ObisPushSetup> ObisForPushSetups { get; private set; }

        /// <summary>
        /// Runs once, before the first access to any member of the class, and the runtime makes
        /// other threads wait until it finishes, so both lists are complete before any caller sees
        /// them. If either initialiser throws, the runtime wraps the error in a
        /// TypeInitializationException, and every later use of the class fails with that same
        /// exception.
        /// </summary>
        static ObisDefinitions()
        {
            // This call must stay first, because InitObisForPushSetups reads ObisCodes through
            // GetObisDefinition. If the order were swapped, ObisCodes would still be null and the
            // null-conditional lookup would return null for every call. Since those calls do not
            // ask for an exception, each push setup would then be built with two null models and
            // no error would be raised.
            InitObisDefinitions();
    
            //ObisForPushSetups
            InitObisForPushSetups();
      
        }
        
        /// <summary>
        /// Finds the catalogue entry whose code and attribute id both match exactly. For example,
        /// (0x0000620100FF, 3) returns the attribute 3 entry, and (0x0000620100FF, 2) returns the
        /// attribute 2 entry. With the default flag a miss yields null, which the caller must check
        /// for; passing true turns a miss into an ApplicationException instead. Each call is a
        /// linear scan from the start of the list, so its cost grows with the size of the table.
        /// </summary>
        public static ObisModel GetObisDefinition(ulong obisCodeHex, int attributeId, bool throwExceptionIfNotFound = false)
        {
            // FirstOrDefault stops at the first match in list order, so if a code and attribute
            // pair were listed twice, the earlier entry would always win. The ?. covers the time
            // before ObisCodes is assigned, when result comes back null just as it does for a
            // miss. The comparison is between ulong values, so the number of leading zero digits
            // in a hex literal makes no difference.
            var result = ObisCodes?.FirstOrDefault(w => w.ObisCodeHex == obisCodeHex && w.AttributeId == attributeId);
            // The message is the resource text followed by ObisHelper's visible form of the code.
            // The attribute id is not part of it, so misses on two different attributes of the
            // same code produce the same text.
            if (throwExceptionIfNotFound && result == null)
                throw new ApplicationException(Resources.AppEx_ObisDefNotFound + ObisHelper.ConvertToVisible(obisCodeHex));
            // Null here means no entry matched and throwExceptionIfNotFound was false.
            return result;
        }

        /// <summary>
        /// Builds the whole catalogue in one collection initializer. Each entry lists, in order:
        /// code, attribute id, display text, converter type or null, and argument array or null.
        /// Resource keys follow the pattern TxtObis, then twelve hex digits, then an underscore and
        /// the attribute id. For example, 0x0100010700FF with attribute 2 uses
        /// TxtObis0100010700FF_2. The attribute ids used in this table are 1, 2, 3, 4, 6, 8 and 9,
        /// and most entries use 2.
        /// </summary>
        private static void InitObisDefinitions()
        {
            // Attribute 1 of each 0x..190900FF code uses OctetStringToObisConverter. Several codes
            // use OctetStringToUtf8, and 0x0000010000FF attribute 2 uses OctetStringToDateTime.
            // Many codes use ScalerUnitConverter with two boxed integers: the first ranges from -3
            // to 2 in this table and the second from 8 to 255. Variants of one code repeat their
            // base entry's pair, as 0x0101030800FF through 0x0101030804FF all pass {0, 32}. Some
            // literals have fewer digits, but 0x00600D00FF is the same ulong as the 0x0000600D00FF
            // in its resource key, so either spelling matches.
            ObisCodes = new List<ObisModel>
            {
                new ObisModel(0x0006190900FF, 2, Resources.TxtObis0006190900FF_2, null, null),
                new ObisModel(0x0006190900FF, 1, Resources.TxtObis0006190900FF_1, typeof(OctetStringToObisConverter), null),
                new ObisModel(0x0008190900FF, 2, Resources.TxtObis0008190900FF_2, null, null),
                new ObisModel(0x0008190900FF, 1, Resources.TxtObis0008190900FF_1, typeof(OctetStringToObisConverter), null),
                new ObisModel(0x0009190900FF, 2, Resources.TxtObis0009190900FF_2, null, null),
                new ObisModel(0x0009190900FF, 1, Resources.TxtObis0009190900FF_1, typeof(OctetStringToObisConverter), null),
                new ObisModel(0x000A190900FF, 2, Resources.TxtObis000A190900FF_2, null, null),
                new ObisModel(0x000A190900FF, 1, Resources.TxtObis000A190900FF_1, typeof(OctetStringToObisConverter), null),
                new ObisModel(0x000B190900FF, 2, Resources.TxtObis000B190900FF_2, null, null),
                new ObisModel(0x000B190900FF, 1, Resources.TxtObis000B190900FF_1, typeof(OctetStringToObisConverter), null),
                new ObisModel(0x00002A0000FF, 2, Resources.TxtObis00002A0000FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600100FF, 2, Resources.TxtObis0000600100FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600101FF, 2, Resources.TxtObis0000600101FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600102FF, 2, Resources.TxtObis0000600102FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600103FF, 2, Resources.TxtObis0000600103FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600104FF, 2, Resources.TxtObis0000600104FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600105FF, 2, Resources.TxtObis0000600105FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000010000FF, 2, Resources.TxtObis0000010000FF_2, typeof(OctetStringToDateTime), null),
                new ObisModel(0x0100010700FF, 2, Resources.TxtObis0100010700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x0100020700FF, 2, Resources.TxtObis0100020700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x0100030700FF, 2, Resources.TxtObis0100030700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0100040700FF, 2, Resources.TxtObis0100040700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0101030800FF, 2, Resources.TxtObis0101030800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101040800FF, 2, Resources.TxtObis0101040800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101050800FF, 2, Resources.TxtObis0101050800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101060800FF, 2, Resources.TxtObis0101060800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101070800FF, 2, Resources.TxtObis0101070800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101080800FF, 2, Resources.TxtObis0101080800FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0000110000FF, 3, Resources.TxtObis0000110000FF_3, null, null),
                new ObisModel(0x0101100800FF, 2, Resources.TxtObis0101100800FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x01010F0800FF, 2, Resources.TxtObis01010F0800FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101020800FF, 2, Resources.TxtObis0101020800FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101160800FF, 2, Resources.TxtObis0101160800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x01012A0800FF, 2, Resources.TxtObis01012A0800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x01013E0800FF, 2, Resources.TxtObis01013E0800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x0101010800FF, 2, Resources.TxtObis0101010800FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101150800FF, 2, Resources.TxtObis0101150800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x0101290800FF, 2, Resources.TxtObis0101290800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x01013D0800FF, 2, Resources.TxtObis01013D0800FF_2, typeof(ScalerUnitConverter), new object[] {2, 30}),
                new ObisModel(0x01010A0800FF, 2, Resources.TxtObis01010A0800FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x0101090800FF, 2, Resources.TxtObis0101090800FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x0101010801FF, 2, Resources.TxtObis0101010801FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101010802FF, 2, Resources.TxtObis0101010802FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101020801FF, 2, Resources.TxtObis0101020801FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101020802FF, 2, Resources.TxtObis0101020802FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101030801FF, 2, Resources.TxtObis0101030801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101030802FF, 2, Resources.TxtObis0101030802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101040801FF, 2, Resources.TxtObis0101040801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101040802FF, 2, Resources.TxtObis0101040802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101050801FF, 2, Resources.TxtObis0101050801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101050802FF, 2, Resources.TxtObis0101050802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101060801FF, 2, Resources.TxtObis0101060801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101060802FF, 2, Resources.TxtObis0101060802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101070801FF, 2, Resources.TxtObis0101070801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101070802FF, 2, Resources.TxtObis0101070802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101080801FF, 2, Resources.TxtObis0101080801FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101080802FF, 2, Resources.TxtObis0101080802FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101090801FF, 2, Resources.TxtObis0101090801FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x0101090802FF, 2, Resources.TxtObis0101090802FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x01010A0801FF, 2, Resources.TxtObis01010A0801FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x01010A0802FF, 2, Resources.TxtObis01010A0802FF_2, typeof(ScalerUnitConverter), new object[] {0, 31}),
                new ObisModel(0x0000620100FF, 2, Resources.TxtObis0000620100FF_2, null, null),
                new ObisModel(0x0100630100FF, 2, Resources.TxtObis0100630100FF_2, null, null),
                new ObisModel(0x0100630200FF, 2, Resources.TxtObis0100630200FF_2, null, null),
                new ObisModel(0x0100638000FF, 2, Resources.TxtObis0100638000FF_2, null, null),
                new ObisModel(0x0000600300FF, 2, Resources.TxtObis0000600300FF_2, null, null),
                new ObisModel(0x0100090700FF, 2, Resources.TxtObis0100090700FF_2, typeof(ScalerUnitConverter), new object[] {0, 28}),
                new ObisModel(0x01000F0700FF, 2, Resources.TxtObis01000F0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x0100820700FF, 2, Resources.TxtObis0100820700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x01000E0700FF, 2, Resources.TxtObis01000E0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 44}),
                new ObisModel(0x0100200700FF, 2, Resources.TxtObis0100200700FF_2, typeof(ScalerUnitConverter), new object[] {0, 35}),
                new ObisModel(0x0100340700FF, 2, Resources.TxtObis0100340700FF_2, typeof(ScalerUnitConverter), new object[] {0, 35}),
                new ObisModel(0x0100480700FF, 2, Resources.TxtObis0100480700FF_2, typeof(ScalerUnitConverter), new object[] {0, 35}),
                new ObisModel(0x01001F0700FF, 2, Resources.TxtObis01001F0700FF_2, typeof(ScalerUnitConverter), new object[] {-2, 33}),
                new ObisModel(0x0100330700FF, 2, Resources.TxtObis0100330700FF_2, typeof(ScalerUnitConverter), new object[] {-2, 33}),
                new ObisModel(0x0100470700FF, 2, Resources.TxtObis0100470700FF_2, typeof(ScalerUnitConverter), new object[] {-2, 33}),
                new ObisModel(0x01000D0700FF, 2, Resources.TxtObis01000D0700FF_2, typeof(ScalerUnitConverter), new object[] {-3, 255}),
                new ObisModel(0x0100000202FF, 2, Resources.TxtObis0100000202FF_2, null, null),
                new ObisModel(0x00000B0000FF, 2, Resources.TxtObis00000B0000FF_2, null, null),
                new ObisModel(0x0100638000FF, 3, Resources.TxtObis0100638000FF_3, null, null),
                new ObisModel(0x0000010000FF, 8, Resources.TxtObis0000010000FF_8, null, null),
                new ObisModel(0x0000620100FF, 3, Resources.TxtObis0000620100FF_3, null, null),
                new ObisModel(0x00000F0000FF, 4, Resources.TxtObis00000F0000FF_4, null, null),
                new ObisModel(0x0100630100FF, 3, Resources.TxtObis0100630100FF_3, null, null),
                new ObisModel(0x0100630200FF, 3, Resources.TxtObis0100630200FF_3, null, null),
                new ObisModel(0x0001600101FF, 2, Resources.TxtObis0001600101FF_2, null, null),
                new ObisModel(0x0002600101FF, 2, Resources.TxtObis0002600101FF_2, null, null),
                new ObisModel(0x0003600101FF, 2, Resources.TxtObis0003600101FF_2, null, null),
                new ObisModel(0x0004600101FF, 2, Resources.TxtObis0004600101FF_2, null, null),
                new ObisModel(0x0001180100FF, 6, Resources.TxtObis0001180100FF_6, null, null),
                new ObisModel(0x0002180100FF, 6, Resources.TxtObis0002180100FF_6, null, null),
                new ObisModel(0x0003180100FF, 6, Resources.TxtObis0003180100FF_6, null, null),
                new ObisModel(0x0004180100FF, 6, Resources.TxtObis0004180100FF_6, null, null),
                new ObisModel(0x0001180201FF, 2, Resources.TxtObis0001180201FF_2, null, null),
                new ObisModel(0x0001180202FF, 2, Resources.TxtObis0001180202FF_2, null, null),
                new ObisModel(0x0001180203FF, 2, Resources.TxtObis0001180203FF_2, null, null),
                new ObisModel(0x0001180204FF, 2, Resources.TxtObis0001180204FF_2, null, null),
                new ObisModel(0x0001180205FF, 2, Resources.TxtObis0001180205FF_2, null, null),
                new ObisModel(0x0001180206FF, 2, Resources.TxtObis0001180206FF_2, null, null),
                new ObisModel(0x0001180207FF, 2, Resources.TxtObis0001180207FF_2, null, null),
                new ObisModel(0x0001180208FF, 2, Resources.TxtObis0001180208FF_2, null, null),
                new ObisModel(0x0002180201FF, 2, Resources.TxtObis0002180201FF_2, null, null),
                new ObisModel(0x0002180202FF, 2, Resources.TxtObis0002180202FF_2, null, null),
                new ObisModel(0x0002180203FF, 2, Resources.TxtObis0002180203FF_2, null, null),
                new ObisModel(0x0002180204FF, 2, Resources.TxtObis0002180204FF_2, null, null),
                new ObisModel(0x0002180205FF, 2, Resources.TxtObis0002180205FF_2, null, null),
                new ObisModel(0x0002180206FF, 2, Resources.TxtObis0002180206FF_2, null, null),
                new ObisModel(0x0002180207FF, 2, Resources.TxtObis0002180207FF_2, null, null),
                new ObisModel(0x0002180208FF, 2, Resources.TxtObis0002180208FF_2, null, null),
                new ObisModel(0x0003180201FF, 2, Resources.TxtObis0003180201FF_2, null, null),
                new ObisModel(0x0003180202FF, 2, Resources.TxtObis0003180202FF_2, null, null),
                new ObisModel(0x0003180203FF, 2, Resources.TxtObis0003180203FF_2, null, null),
                new ObisModel(0x0003180204FF, 2, Resources.TxtObis0003180204FF_2, null, null),
                new ObisModel(0x0003180205FF, 2, Resources.TxtObis0003180205FF_2, null, null),
                new ObisModel(0x0003180206FF, 2, Resources.TxtObis0003180206FF_2, null, null),
                new ObisModel(0x0003180207FF, 2, Resources.TxtObis0003180207FF_2, null, null),
                new ObisModel(0x0003180208FF, 2, Resources.TxtObis0003180208FF_2, null, null),
                new ObisModel(0x0004180201FF, 2, Resources.TxtObis0004180201FF_2, null, null),
                new ObisModel(0x0004180202FF, 2, Resources.TxtObis0004180202FF_2, null, null),
                new ObisModel(0x0004180203FF, 2, Resources.TxtObis0004180203FF_2, null, null),
                new ObisModel(0x0004180204FF, 2, Resources.TxtObis0004180204FF_2, null, null),
                new ObisModel(0x0004180205FF, 2, Resources.TxtObis0004180205FF_2, null, null),
                new ObisModel(0x0004180206FF, 2, Resources.TxtObis0004180206FF_2, null, null),
                new ObisModel(0x0004180207FF, 2, Resources.TxtObis0004180207FF_2, null, null),
                new ObisModel(0x0004180208FF, 2, Resources.TxtObis0004180208FF_2, null, null),
                new ObisModel(0x0001180201FF, 3, Resources.TxtObis0001180201FF_3, null, null),
                new ObisModel(0x0001180202FF, 3, Resources.TxtObis0001180202FF_3, null, null),
                new ObisModel(0x0001180203FF, 3, Resources.TxtObis0001180203FF_3, null, null),
                new ObisModel(0x0001180204FF, 3, Resources.TxtObis0001180204FF_3, null, null),
                new ObisModel(0x0001180205FF, 3, Resources.TxtObis0001180205FF_3, null, null),
                new ObisModel(0x0001180206FF, 3, Resources.TxtObis0001180206FF_3, null, null),
                new ObisModel(0x0001180207FF, 3, Resources.TxtObis0001180207FF_3, null, null),
                new ObisModel(0x0001180208FF, 3, Resources.TxtObis0001180208FF_3, null, null),
                new ObisModel(0x0002180201FF, 3, Resources.TxtObis0002180201FF_3, null, null),
                new ObisModel(0x0002180202FF, 3, Resources.TxtObis0002180202FF_3, null, null),
                new ObisModel(0x0002180203FF, 3, Resources.TxtObis0002180203FF_3, null, null),
                new ObisModel(0x0002180204FF, 3, Resources.TxtObis0002180204FF_3, null, null),
                new ObisModel(0x0002180205FF, 3, Resources.TxtObis0002180205FF_3, null, null),
                new ObisModel(0x0002180206FF, 3, Resources.TxtObis0002180206FF_3, null, null),
                new ObisModel(0x0002180207FF, 3, Resources.TxtObis0002180207FF_3, null, null),
                new ObisModel(0x0002180208FF, 3, Resources.TxtObis0002180208FF_3, null, null),
                new ObisModel(0x0003180201FF, 3, Resources.TxtObis0003180201FF_3, null, null),
                new ObisModel(0x0003180202FF, 3, Resources.TxtObis0003180202FF_3, null, null),
                new ObisModel(0x0003180203FF, 3, Resources.TxtObis0003180203FF_3, null, null),
                new ObisModel(0x0003180204FF, 3, Resources.TxtObis0003180204FF_3, null, null),
                new ObisModel(0x0003180205FF, 3, Resources.TxtObis0003180205FF_3, null, null),
                new ObisModel(0x0003180206FF, 3, Resources.TxtObis0003180206FF_3, null, null),
                new ObisModel(0x0003180207FF, 3, Resources.TxtObis0003180207FF_3, null, null),
                new ObisModel(0x0003180208FF, 3, Resources.TxtObis0003180208FF_3, null, null),
                new ObisModel(0x0004180201FF, 3, Resources.TxtObis0004180201FF_3, null, null),
                new ObisModel(0x0004180202FF, 3, Resources.TxtObis0004180202FF_3, null, null),
                new ObisModel(0x0004180203FF, 3, Resources.TxtObis0004180203FF_3, null, null),
                new ObisModel(0x0004180204FF, 3, Resources.TxtObis0004180204FF_3, null, null),
                new ObisModel(0x0004180205FF, 3, Resources.TxtObis0004180205FF_3, null, null),
                new ObisModel(0x0004180206FF, 3, Resources.TxtObis0004180206FF_3, null, null),
                new ObisModel(0x0004180207FF, 3, Resources.TxtObis0004180207FF_3, null, null),
                new ObisModel(0x0004180208FF, 3, Resources.TxtObis0004180208FF_3, null, null),
                new ObisModel(0x0001600100FF, 2, Resources.TxtObis0001600100FF_2, null, null),
                new ObisModel(0x0002600100FF, 2, Resources.TxtObis0002600100FF_2, null, null),
                new ObisModel(0x0003600100FF, 2, Resources.TxtObis0003600100FF_2, null, null),
                new ObisModel(0x0004600100FF, 2, Resources.TxtObis0004600100FF_2, null, null),
                new ObisModel(0x00600D00FF, 2, Resources.TxtObis0000600D00FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x00600D01FF, 2, Resources.TxtObis0000600D01FF_2, typeof(OctetStringToUtf8), null),
                new ObisModel(0x0000600E00FF, 2, Resources.TxtObis0000600E00FF_2, null, null),
                new ObisModel(0x00616100FF, 2, Resources.TxtObis0000616100FF_2, null, null),
                new ObisModel(0x00616200FF, 2, Resources.TxtObis0000616200FF_2, null, null),
                new ObisModel(0x00616201FF, 2, Resources.TxtObis0000616201FF_2, null, null),
                new ObisModel(0x00616202FF, 2, Resources.TxtObis0000616202FF_2, null, null),
                new ObisModel(0x000060030AFF, 2, Resources.TxtObis000060030AFF_2, null, null),
                new ObisModel(0x010051070AFF, 2, Resources.TxtObis010051070AFF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x0100510714FF, 2, Resources.TxtObis0100510714FF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x0100510715FF, 2, Resources.TxtObis0100510715FF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x0100510728FF, 2, Resources.TxtObis0100510728FF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x0100510733FF, 2, Resources.TxtObis0100510733FF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x010051073EFF, 2, Resources.TxtObis010051073EFF_2, typeof(ScalerUnitConverter), new object[] {0, 8}),
                new ObisModel(0x01005B0700FF, 2, Resources.TxtObis01005B0700FF_2, typeof(ScalerUnitConverter), new object[] {-2, 33}),
                new ObisModel(0x0001180100FF, 9, Resources.TxtObis0001180100FF_9, null, null),
                new ObisModel(0x0002180100FF, 9, Resources.TxtObis0002180100FF_9, null, null),
                new ObisModel(0x0003180100FF, 9, Resources.TxtObis0003180100FF_9, null, null),
                new ObisModel(0x0004180100FF, 9, Resources.TxtObis0004180100FF_9, null, null),
                new ObisModel(0x0001180300FF, 2, Resources.TxtObis0001180300FF_2, null, null),
                new ObisModel(0x0002180300FF, 2, Resources.TxtObis0002180300FF_2, null, null),
                new ObisModel(0x0003180300FF, 2, Resources.TxtObis0003180300FF_2, null, null),
                new ObisModel(0x0004180300FF, 2, Resources.TxtObis0004180300FF_2, null, null),
                new ObisModel(0x0101010803FF, 2, Resources.TxtObis0101010803FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101010804FF, 2, Resources.TxtObis0101010804FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101020803FF, 2, Resources.TxtObis0101020803FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101020804FF, 2, Resources.TxtObis0101020804FF_2, typeof(ScalerUnitConverter), new object[] {0, 30}),
                new ObisModel(0x0101030803FF, 2, Resources.TxtObis0101030803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101030804FF, 2, Resources.TxtObis0101030804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101040803FF, 2, Resources.TxtObis0101040803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101040804FF, 2, Resources.TxtObis0101040804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101050803FF, 2, Resources.TxtObis0101050803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101050804FF, 2, Resources.TxtObis0101050804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101060803FF, 2, Resources.TxtObis0101060803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101060804FF, 2, Resources.TxtObis0101060804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101070803FF, 2, Resources.TxtObis0101070803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101070804FF, 2, Resources.TxtObis0101070804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101080803FF, 2, Resources.TxtObis0101080803FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0101080804FF, 2, Resources.TxtObis0101080804FF_2, typeof(ScalerUnitConverter), new object[] {0, 32}),
                new ObisModel(0x0000110000FF, 4, Resources.TxtObis0000110000FF_4, null, null),
                new ObisModel(0x0000110001FF, 4, Resources.TxtObis0000110001FF_4, null, null),

                new ObisModel(0x0100150700FF, 2, Resources.TxtObis0100150700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x0100160700FF, 2, Resources.TxtObis0100160700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x0100170700FF, 2, Resources.TxtObis0100170700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0100180700FF, 2, Resources.TxtObis0100180700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0100290700FF, 2, Resources.TxtObis0100290700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x01002A0700FF, 2, Resources.TxtObis01002A0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x01002B0700FF, 2, Resources.TxtObis01002B0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x01002C0700FF, 2, Resources.TxtObis01002C0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x01003D0700FF, 2, Resources.TxtObis01003D0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x01003E0700FF, 2, Resources.TxtObis01003E0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
                new ObisModel(0x01003F0700FF, 2, Resources.TxtObis01003F0700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0100400700FF, 2, Resources.TxtObis0100400700FF_2, typeof(ScalerUnitConverter), new object[] {0, 29}),
                new ObisModel(0x0101010600FF, 2, Resources.TxtObis0101010600FF_2, typeof(ScalerUnitConverter), new object[] {0, 27}),
            };
        }

        /// <summary>
        /// Builds the push-setup list from catalogue entries, so it must run after
        /// InitObisDefinitions. Each entry takes a PushTypes value, then the attribute 1 model,
        /// then the attribute 2 model of one code. The codes used are 0x0006190900FF,
        /// 0x0008190900FF, 0x0009190900FF, 0x000A190900FF and 0x000B190900FF. Their attribute 1
        /// entries carry OctetStringToObisConverter, and their attribute 2 entries carry no
        /// converter.
        /// </summary>
        private static void InitObisForPushSetups()
        {
            // These lookups use the default flag. If one of these code and attribute pairs were
            // removed from the catalogue, the matching argument would be null and the static
            // constructor would still succeed. The list order is ConsumerMessage, then
            // ConsumerInformation1 through ConsumerInformation4, so any code that reads this list
            // by position depends on that order.
            ObisForPushSetups = new List<ObisPushSetup>
            {
                new ObisPushSetup(PushTypes.ConsumerMessage,ObisDefinitions.GetObisDefinition(0x0006190900FF, 1),ObisDefinitions.GetObisDefinition(0x0006190900FF, 2)),
                new ObisPushSetup(PushTypes.ConsumerInformation1,ObisDefinitions.GetObisDefinition(0x0008190900FF, 1),ObisDefinitions.GetObisDefinition(0x0008190900FF, 2)),
                new ObisPushSetup(PushTypes.ConsumerInformation2,ObisDefinitions.GetObisDefinition(0x0009190900FF, 1),ObisDefinitions.GetObisDefinition(0x0009190900FF, 2)),
                new ObisPushSetup(PushTypes.ConsumerInformation3,ObisDefinitions.GetObisDefinition(0x000A190900FF, 1),ObisDefinitions.GetObisDefinition(0x000A190900FF, 2)),
                new ObisPushSetup(PushTypes.ConsumerInformation4,ObisDefinitions.GetObisDefinition(0x000B190900FF, 1),ObisDefinitions.GetObisDefinition(0x000B190900FF, 2))
            };
        }
    }
}
