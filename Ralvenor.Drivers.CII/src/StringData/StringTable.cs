/*
 * Holds 324 text constants as one XOR-masked UTF-8 byte array and hands each one out through a
 * numbered static accessor. The static constructor unmasks the whole array in place before any
 * member can be used. Each accessor then checks its own slot in DecodedStrings and, on a miss,
 * calls Decode with its index, byte offset and byte count; Decode slices the unmasked bytes into a
 * string and stores it in that slot. Later calls for the same index return the stored string
 * without reading the bytes again. Entries are packed back to back, so each offset equals the
 * previous offset plus the previous count.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace StringData
{
	/// <summary>
	/// Layout and CharSet settings apply to instance data when it is marshaled. This class declares
	/// only static fields and no instance members, so the attribute does not change how the table
	/// is stored or read.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Every accessor follows the same pattern. The ?? operator returns the cached slot when it
		/// is non-null, and otherwise decodes a byte range and caches the result; here the range is
		/// bytes 0 through 41. The first argument to Decode must equal the slot read on the left.
		/// If they differed, the result would be stored in one slot and looked up in another, so
		/// the text would be decoded again on every call.
		/// </summary>
		public static string DecodedString0()
		{
			return StringTable.DecodedStrings[0] ?? StringTable.Decode(0, 0, 42);
		}

		/// <summary>
		/// Covers bytes 42 through 111, since 42 + 70 = 112, which is where entry 2 begins. Its
		/// first byte sits at position 42, whose mask key in the static constructor was 42 XOR 170
		/// = 128.
		/// </summary>
		public static string DecodedString1()
		{
			return StringTable.DecodedStrings[1] ?? StringTable.Decode(1, 42, 70);
		}

		/// <summary>
		/// Covers bytes 112 through 163, and 112 + 52 = 164 is the start of entry 3. The mask key
		/// for its first byte was 112 XOR 170 = 218.
		/// </summary>
		public static string DecodedString2()
		{
			return StringTable.DecodedStrings[2] ?? StringTable.Decode(2, 112, 52);
		}

		/// <summary>
		/// A one-byte entry at position 164. It yields a single character from whatever that byte
		/// holds after unmasking, with no neighbouring bytes involved.
		/// </summary>
		public static string DecodedString3()
		{
			return StringTable.DecodedStrings[3] ?? StringTable.Decode(3, 164, 1);
		}

		/// <summary>
		/// The count is zero, so GetString returns a string of length zero and reads no byte;
		/// offset 165 is shared with entry 5. That result is not null, so later calls hit the cache
		/// like any other entry.
		/// </summary>
		public static string DecodedString4()
		{
			return StringTable.DecodedStrings[4] ?? StringTable.Decode(4, 165, 0);
		}

		/// <summary>
		/// Starts at 165, directly after the zero-length entry, and covers bytes 165 through 174.
		/// Both entries give 165 as their offset without overlapping, because entry 4 consumes
		/// nothing.
		/// </summary>
		public static string DecodedString5()
		{
			return StringTable.DecodedStrings[5] ?? StringTable.Decode(5, 165, 10);
		}

		/// <summary>
		/// Covers bytes 175 through 202, since 175 + 28 = 203, which is the offset entry 7 uses.
		/// </summary>
		public static string DecodedString6()
		{
			return StringTable.DecodedStrings[6] ?? StringTable.Decode(6, 175, 28);
		}

		/// <summary>
		/// Covers bytes 203 through 226, and entry 8 continues at 227.
		/// </summary>
		public static string DecodedString7()
		{
			return StringTable.DecodedStrings[7] ?? StringTable.Decode(7, 203, 24);
		}

		/// <summary>
		/// Covers bytes 227 through 249. Its last byte is the final one before the position counter
		/// reaches 250.
		/// </summary>
		public static string DecodedString8()
		{
			return StringTable.DecodedStrings[8] ?? StringTable.Decode(8, 227, 23);
		}

		/// <summary>
		/// Covers bytes 250 through 271, so it straddles position 256. There (byte)i wraps to 0 and
		/// the mask key returns to 170, the same key position 0 had. The unmasking loop handles
		/// this without any special case.
		/// </summary>
		public static string DecodedString9()
		{
			return StringTable.DecodedStrings[9] ?? StringTable.Decode(9, 250, 22);
		}

		/// <summary>
		/// Covers bytes 272 through 287, which is 16 bytes; entry 11 starts at 288.
		/// </summary>
		public static string DecodedString10()
		{
			return StringTable.DecodedStrings[10] ?? StringTable.Decode(10, 272, 16);
		}

		/// <summary>
		/// Covers bytes 288 through 294, and 288 + 7 = 295 is the start of entry 12.
		/// </summary>
		public static string DecodedString11()
		{
			return StringTable.DecodedStrings[11] ?? StringTable.Decode(11, 288, 7);
		}

		/// <summary>
		/// Covers bytes 295 through 303; entry 13 picks up at 304.
		/// </summary>
		public static string DecodedString12()
		{
			return StringTable.DecodedStrings[12] ?? StringTable.Decode(12, 295, 9);
		}

		/// <summary>
		/// Covers bytes 304 through 311, and entry 14 continues at 312.
		/// </summary>
		public static string DecodedString13()
		{
			return StringTable.DecodedStrings[13] ?? StringTable.Decode(13, 304, 8);
		}

		public static string DecodedString14()
		{
			return StringTable.DecodedStrings[14] ?? StringTable.Decode(14, 312, 7);
		}

		public static string DecodedString15()
		{
			return StringTable.DecodedStrings[15] ?? StringTable.Decode(15, 319, 8);
		}

		/// <summary>
		/// Covers bytes 327 through 340, since 327 + 14 = 341, which is the offset of entry 17.
		/// </summary>
		public static string DecodedString16()
		{
			return StringTable.DecodedStrings[16] ?? StringTable.Decode(16, 327, 14);
		}

		/// <summary>
		/// Covers bytes 341 through 365, a 25-byte range; entry 18 begins at 366.
		/// </summary>
		public static string DecodedString17()
		{
			return StringTable.DecodedStrings[17] ?? StringTable.Decode(17, 341, 25);
		}

		public static string DecodedString18()
		{
			return StringTable.DecodedStrings[18] ?? StringTable.Decode(18, 366, 14);
		}

		public static string DecodedString19()
		{
			return StringTable.DecodedStrings[19] ?? StringTable.Decode(19, 380, 17);
		}

		/// <summary>
		/// Covers bytes 397 through 405. It is the first of four consecutive nine-byte entries, at
		/// 397, 406, 415 and 424. Equal lengths say nothing about equal text, because each entry is
		/// read from its own bytes.
		/// </summary>
		public static string DecodedString20()
		{
			return StringTable.DecodedStrings[20] ?? StringTable.Decode(20, 397, 9);
		}

		public static string DecodedString21()
		{
			return StringTable.DecodedStrings[21] ?? StringTable.Decode(21, 406, 9);
		}

		public static string DecodedString22()
		{
			return StringTable.DecodedStrings[22] ?? StringTable.Decode(22, 415, 9);
		}

		/// <summary>
		/// The last of the four nine-byte entries, covering bytes 424 through 432; 424 + 9 = 433 is
		/// the start of entry 24.
		/// </summary>
		public static string DecodedString23()
		{
			return StringTable.DecodedStrings[23] ?? StringTable.Decode(23, 424, 9);
		}

		public static string DecodedString24()
		{
			return StringTable.DecodedStrings[24] ?? StringTable.Decode(24, 433, 17);
		}

		public static string DecodedString25()
		{
			return StringTable.DecodedStrings[25] ?? StringTable.Decode(25, 450, 17);
		}

		/// <summary>
		/// Covers bytes 467 through 485, and entry 27 follows at 486.
		/// </summary>
		public static string DecodedString26()
		{
			return StringTable.DecodedStrings[26] ?? StringTable.Decode(26, 467, 19);
		}

		public static string DecodedString27()
		{
			return StringTable.DecodedStrings[27] ?? StringTable.Decode(27, 486, 20);
		}

		/// <summary>
		/// Covers bytes 506 through 517, crossing position 512. At that point the mask key wraps
		/// back to 170 for the second time.
		/// </summary>
		public static string DecodedString28()
		{
			return StringTable.DecodedStrings[28] ?? StringTable.Decode(28, 506, 12);
		}

		/// <summary>
		/// Covers bytes 518 through 540, since 518 + 23 = 541, which is the offset of entry 30.
		/// </summary>
		public static string DecodedString29()
		{
			return StringTable.DecodedStrings[29] ?? StringTable.Decode(29, 518, 23);
		}

		public static string DecodedString30()
		{
			return StringTable.DecodedStrings[30] ?? StringTable.Decode(30, 541, 19);
		}

		public static string DecodedString31()
		{
			return StringTable.DecodedStrings[31] ?? StringTable.Decode(31, 560, 8);
		}

		public static string DecodedString32()
		{
			return StringTable.DecodedStrings[32] ?? StringTable.Decode(32, 568, 18);
		}

		public static string DecodedString33()
		{
			return StringTable.DecodedStrings[33] ?? StringTable.Decode(33, 586, 14);
		}

		/// <summary>
		/// Covers bytes 600 through 638, a 39-byte range; entry 35 begins at 639.
		/// </summary>
		public static string DecodedString34()
		{
			return StringTable.DecodedStrings[34] ?? StringTable.Decode(34, 600, 39);
		}

		public static string DecodedString35()
		{
			return StringTable.DecodedStrings[35] ?? StringTable.Decode(35, 639, 20);
		}

		public static string DecodedString36()
		{
			return StringTable.DecodedStrings[36] ?? StringTable.Decode(36, 659, 19);
		}

		/// <summary>
		/// Covers bytes 678 through 681. A four-byte count holds at most four characters, and fewer
		/// if any multi-byte UTF-8 sequence is present.
		/// </summary>
		public static string DecodedString37()
		{
			return StringTable.DecodedStrings[37] ?? StringTable.Decode(37, 678, 4);
		}

		public static string DecodedString38()
		{
			return StringTable.DecodedStrings[38] ?? StringTable.Decode(38, 682, 6);
		}

		public static string DecodedString39()
		{
			return StringTable.DecodedStrings[39] ?? StringTable.Decode(39, 688, 13);
		}

		/// <summary>
		/// Covers bytes 701 through 705, and entry 41 follows at 706.
		/// </summary>
		public static string DecodedString40()
		{
			return StringTable.DecodedStrings[40] ?? StringTable.Decode(40, 701, 5);
		}

		public static string DecodedString41()
		{
			return StringTable.DecodedStrings[41] ?? StringTable.Decode(41, 706, 16);
		}

		public static string DecodedString42()
		{
			return StringTable.DecodedStrings[42] ?? StringTable.Decode(42, 722, 16);
		}

		public static string DecodedString43()
		{
			return StringTable.DecodedStrings[43] ?? StringTable.Decode(43, 738, 14);
		}

		public static string DecodedString44()
		{
			return StringTable.DecodedStrings[44] ?? StringTable.Decode(44, 752, 12);
		}

		/// <summary>
		/// Covers bytes 764 through 778, crossing position 768, which is 3 × 256. The mask key
		/// resets to 170 at that position.
		/// </summary>
		public static string DecodedString45()
		{
			return StringTable.DecodedStrings[45] ?? StringTable.Decode(45, 764, 15);
		}

		public static string DecodedString46()
		{
			return StringTable.DecodedStrings[46] ?? StringTable.Decode(46, 779, 4);
		}

		public static string DecodedString47()
		{
			return StringTable.DecodedStrings[47] ?? StringTable.Decode(47, 783, 8);
		}

		/// <summary>
		/// Covers bytes 791 through 839, a 49-byte range, since 791 + 49 = 840. That is where entry
		/// 49 starts.
		/// </summary>
		public static string DecodedString48()
		{
			return StringTable.DecodedStrings[48] ?? StringTable.Decode(48, 791, 49);
		}

		public static string DecodedString49()
		{
			return StringTable.DecodedStrings[49] ?? StringTable.Decode(49, 840, 5);
		}

		/// <summary>
		/// Covers bytes 845 through 865, and entry 51 continues at 866.
		/// </summary>
		public static string DecodedString50()
		{
			return StringTable.DecodedStrings[50] ?? StringTable.Decode(50, 845, 21);
		}

		public static string DecodedString51()
		{
			return StringTable.DecodedStrings[51] ?? StringTable.Decode(51, 866, 15);
		}

		public static string DecodedString52()
		{
			return StringTable.DecodedStrings[52] ?? StringTable.Decode(52, 881, 11);
		}

		public static string DecodedString53()
		{
			return StringTable.DecodedStrings[53] ?? StringTable.Decode(53, 892, 11);
		}

		/// <summary>
		/// Covers bytes 903 through 924; 903 + 22 = 925 is the offset of entry 55.
		/// </summary>
		public static string DecodedString54()
		{
			return StringTable.DecodedStrings[54] ?? StringTable.Decode(54, 903, 22);
		}

		public static string DecodedString55()
		{
			return StringTable.DecodedStrings[55] ?? StringTable.Decode(55, 925, 14);
		}

		/// <summary>
		/// The first of four six-byte entries, at 939, 945, 951 and 957. This one covers bytes 939
		/// through 944.
		/// </summary>
		public static string DecodedString56()
		{
			return StringTable.DecodedStrings[56] ?? StringTable.Decode(56, 939, 6);
		}

		public static string DecodedString57()
		{
			return StringTable.DecodedStrings[57] ?? StringTable.Decode(57, 945, 6);
		}

		public static string DecodedString58()
		{
			return StringTable.DecodedStrings[58] ?? StringTable.Decode(58, 951, 6);
		}

		/// <summary>
		/// The last of the six-byte run, covering bytes 957 through 962; entry 60 starts at 963.
		/// </summary>
		public static string DecodedString59()
		{
			return StringTable.DecodedStrings[59] ?? StringTable.Decode(59, 957, 6);
		}

		public static string DecodedString60()
		{
			return StringTable.DecodedStrings[60] ?? StringTable.Decode(60, 963, 14);
		}

		public static string DecodedString61()
		{
			return StringTable.DecodedStrings[61] ?? StringTable.Decode(61, 977, 13);
		}

		public static string DecodedString62()
		{
			return StringTable.DecodedStrings[62] ?? StringTable.Decode(62, 990, 14);
		}

		public static string DecodedString63()
		{
			return StringTable.DecodedStrings[63] ?? StringTable.Decode(63, 1004, 11);
		}

		/// <summary>
		/// Covers bytes 1015 through 1030, crossing position 1024. There (byte)1024 is 0 and the
		/// key is back at 170.
		/// </summary>
		public static string DecodedString64()
		{
			return StringTable.DecodedStrings[64] ?? StringTable.Decode(64, 1015, 16);
		}

		public static string DecodedString65()
		{
			return StringTable.DecodedStrings[65] ?? StringTable.Decode(65, 1031, 5);
		}

		/// <summary>
		/// Covers bytes 1036 through 1055, and entry 67 begins at 1056.
		/// </summary>
		public static string DecodedString66()
		{
			return StringTable.DecodedStrings[66] ?? StringTable.Decode(66, 1036, 20);
		}

		public static string DecodedString67()
		{
			return StringTable.DecodedStrings[67] ?? StringTable.Decode(67, 1056, 16);
		}

		public static string DecodedString68()
		{
			return StringTable.DecodedStrings[68] ?? StringTable.Decode(68, 1072, 17);
		}

		public static string DecodedString69()
		{
			return StringTable.DecodedStrings[69] ?? StringTable.Decode(69, 1089, 17);
		}

		public static string DecodedString70()
		{
			return StringTable.DecodedStrings[70] ?? StringTable.Decode(70, 1106, 19);
		}

		/// <summary>
		/// Covers bytes 1125 through 1151, since 1125 + 27 = 1152, which is the offset entry 72
		/// uses.
		/// </summary>
		public static string DecodedString71()
		{
			return StringTable.DecodedStrings[71] ?? StringTable.Decode(71, 1125, 27);
		}

		public static string DecodedString72()
		{
			return StringTable.DecodedStrings[72] ?? StringTable.Decode(72, 1152, 6);
		}

		/// <summary>
		/// Covers bytes 1158 through 1207, a 50-byte range; entry 74 follows at 1208.
		/// </summary>
		public static string DecodedString73()
		{
			return StringTable.DecodedStrings[73] ?? StringTable.Decode(73, 1158, 50);
		}

		public static string DecodedString74()
		{
			return StringTable.DecodedStrings[74] ?? StringTable.Decode(74, 1208, 22);
		}

		public static string DecodedString75()
		{
			return StringTable.DecodedStrings[75] ?? StringTable.Decode(75, 1230, 32);
		}

		/// <summary>
		/// Covers bytes 1262 through 1289, crossing position 1280 = 5 × 256, where the mask key
		/// restarts.
		/// </summary>
		public static string DecodedString76()
		{
			return StringTable.DecodedStrings[76] ?? StringTable.Decode(76, 1262, 28);
		}

		public static string DecodedString77()
		{
			return StringTable.DecodedStrings[77] ?? StringTable.Decode(77, 1290, 32);
		}

		/// <summary>
		/// Covers bytes 1322 through 1360, and 1322 + 39 = 1361 is the start of entry 79.
		/// </summary>
		public static string DecodedString78()
		{
			return StringTable.DecodedStrings[78] ?? StringTable.Decode(78, 1322, 39);
		}

		public static string DecodedString79()
		{
			return StringTable.DecodedStrings[79] ?? StringTable.Decode(79, 1361, 12);
		}

		public static string DecodedString80()
		{
			return StringTable.DecodedStrings[80] ?? StringTable.Decode(80, 1373, 10);
		}

		/// <summary>
		/// Covers bytes 1383 through 1422, a 40-byte range; entry 82 continues at 1423.
		/// </summary>
		public static string DecodedString81()
		{
			return StringTable.DecodedStrings[81] ?? StringTable.Decode(81, 1383, 40);
		}

		public static string DecodedString82()
		{
			return StringTable.DecodedStrings[82] ?? StringTable.Decode(82, 1423, 13);
		}

		public static string DecodedString83()
		{
			return StringTable.DecodedStrings[83] ?? StringTable.Decode(83, 1436, 10);
		}

		/// <summary>
		/// Covers bytes 1446 through 1501, since 1446 + 56 = 1502, which is the offset of entry 85.
		/// </summary>
		public static string DecodedString84()
		{
			return StringTable.DecodedStrings[84] ?? StringTable.Decode(84, 1446, 56);
		}

		public static string DecodedString85()
		{
			return StringTable.DecodedStrings[85] ?? StringTable.Decode(85, 1502, 10);
		}

		/// <summary>
		/// A two-byte entry covering bytes 1512 and 1513. It gives two characters if both bytes are
		/// single-byte UTF-8 values, or one if they form a single sequence.
		/// </summary>
		public static string DecodedString86()
		{
			return StringTable.DecodedStrings[86] ?? StringTable.Decode(86, 1512, 2);
		}

		/// <summary>
		/// Covers bytes 1514 through 1564, crossing position 1536 = 6 × 256; entry 88 begins at
		/// 1565.
		/// </summary>
		public static string DecodedString87()
		{
			return StringTable.DecodedStrings[87] ?? StringTable.Decode(87, 1514, 51);
		}

		public static string DecodedString88()
		{
			return StringTable.DecodedStrings[88] ?? StringTable.Decode(88, 1565, 16);
		}

		public static string DecodedString89()
		{
			return StringTable.DecodedStrings[89] ?? StringTable.Decode(89, 1581, 19);
		}

		public static string DecodedString90()
		{
			return StringTable.DecodedStrings[90] ?? StringTable.Decode(90, 1600, 17);
		}

		public static string DecodedString91()
		{
			return StringTable.DecodedStrings[91] ?? StringTable.Decode(91, 1617, 6);
		}

		public static string DecodedString92()
		{
			return StringTable.DecodedStrings[92] ?? StringTable.Decode(92, 1623, 15);
		}

		/// <summary>
		/// The largest entry, at 222 bytes, covering 1638 through 1859. Its first byte had mask key
		/// 204, because (byte)1638 is 102 and 102 XOR 170 = 204. The range also crosses the wrap at
		/// 1792.
		/// </summary>
		public static string DecodedString93()
		{
			return StringTable.DecodedStrings[93] ?? StringTable.Decode(93, 1638, 222);
		}

		/// <summary>
		/// Covers bytes 1860 through 1862, directly after the 222-byte entry, since 1638 + 222 =
		/// 1860.
		/// </summary>
		public static string DecodedString94()
		{
			return StringTable.DecodedStrings[94] ?? StringTable.Decode(94, 1860, 3);
		}

		public static string DecodedString95()
		{
			return StringTable.DecodedStrings[95] ?? StringTable.Decode(95, 1863, 2);
		}

		public static string DecodedString96()
		{
			return StringTable.DecodedStrings[96] ?? StringTable.Decode(96, 1865, 14);
		}

		public static string DecodedString97()
		{
			return StringTable.DecodedStrings[97] ?? StringTable.Decode(97, 1879, 16);
		}

		public static string DecodedString98()
		{
			return StringTable.DecodedStrings[98] ?? StringTable.Decode(98, 1895, 5);
		}

		public static string DecodedString99()
		{
			return StringTable.DecodedStrings[99] ?? StringTable.Decode(99, 1900, 20);
		}

		public static string DecodedString100()
		{
			return StringTable.DecodedStrings[100] ?? StringTable.Decode(100, 1920, 4);
		}

		/// <summary>
		/// Covers bytes 1924 through 1996, a 73-byte range; entry 102 starts at 1997.
		/// </summary>
		public static string DecodedString101()
		{
			return StringTable.DecodedStrings[101] ?? StringTable.Decode(101, 1924, 73);
		}

		public static string DecodedString102()
		{
			return StringTable.DecodedStrings[102] ?? StringTable.Decode(102, 1997, 28);
		}

		/// <summary>
		/// Covers bytes 2025 through 2057, crossing position 2048 = 8 × 256; entry 104 follows at
		/// 2058.
		/// </summary>
		public static string DecodedString103()
		{
			return StringTable.DecodedStrings[103] ?? StringTable.Decode(103, 2025, 33);
		}

		public static string DecodedString104()
		{
			return StringTable.DecodedStrings[104] ?? StringTable.Decode(104, 2058, 13);
		}

		public static string DecodedString105()
		{
			return StringTable.DecodedStrings[105] ?? StringTable.Decode(105, 2071, 17);
		}

		/// <summary>
		/// The first of three six-byte entries at 2088, 2094 and 2100. Together they end at 2105,
		/// so entry 109 begins at 2106.
		/// </summary>
		public static string DecodedString106()
		{
			return StringTable.DecodedStrings[106] ?? StringTable.Decode(106, 2088, 6);
		}

		public static string DecodedString107()
		{
			return StringTable.DecodedStrings[107] ?? StringTable.Decode(107, 2094, 6);
		}

		public static string DecodedString108()
		{
			return StringTable.DecodedStrings[108] ?? StringTable.Decode(108, 2100, 6);
		}

		public static string DecodedString109()
		{
			return StringTable.DecodedStrings[109] ?? StringTable.Decode(109, 2106, 15);
		}

		public static string DecodedString110()
		{
			return StringTable.DecodedStrings[110] ?? StringTable.Decode(110, 2121, 14);
		}

		/// <summary>
		/// Covers bytes 2135 through 2173, and 2135 + 39 = 2174 is the offset of entry 112.
		/// </summary>
		public static string DecodedString111()
		{
			return StringTable.DecodedStrings[111] ?? StringTable.Decode(111, 2135, 39);
		}

		/// <summary>
		/// Covers bytes 2174 through 2213, a 40-byte range; entry 113 continues at 2214.
		/// </summary>
		public static string DecodedString112()
		{
			return StringTable.DecodedStrings[112] ?? StringTable.Decode(112, 2174, 40);
		}

		public static string DecodedString113()
		{
			return StringTable.DecodedStrings[113] ?? StringTable.Decode(113, 2214, 11);
		}

		public static string DecodedString114()
		{
			return StringTable.DecodedStrings[114] ?? StringTable.Decode(114, 2225, 16);
		}

		public static string DecodedString115()
		{
			return StringTable.DecodedStrings[115] ?? StringTable.Decode(115, 2241, 16);
		}

		public static string DecodedString116()
		{
			return StringTable.DecodedStrings[116] ?? StringTable.Decode(116, 2257, 10);
		}

		public static string DecodedString117()
		{
			return StringTable.DecodedStrings[117] ?? StringTable.Decode(117, 2267, 7);
		}

		/// <summary>
		/// Covers bytes 2274 through 2323, crossing position 2304 = 9 × 256; 2274 + 50 = 2324 is
		/// where entry 119 starts.
		/// </summary>
		public static string DecodedString118()
		{
			return StringTable.DecodedStrings[118] ?? StringTable.Decode(118, 2274, 50);
		}

		public static string DecodedString119()
		{
			return StringTable.DecodedStrings[119] ?? StringTable.Decode(119, 2324, 37);
		}

		public static string DecodedString120()
		{
			return StringTable.DecodedStrings[120] ?? StringTable.Decode(120, 2361, 15);
		}

		public static string DecodedString121()
		{
			return StringTable.DecodedStrings[121] ?? StringTable.Decode(121, 2376, 34);
		}

		/// <summary>
		/// Covers bytes 2410 through 2445, and entry 123 begins at 2446.
		/// </summary>
		public static string DecodedString122()
		{
			return StringTable.DecodedStrings[122] ?? StringTable.Decode(122, 2410, 36);
		}

		public static string DecodedString123()
		{
			return StringTable.DecodedStrings[123] ?? StringTable.Decode(123, 2446, 6);
		}

		public static string DecodedString124()
		{
			return StringTable.DecodedStrings[124] ?? StringTable.Decode(124, 2452, 23);
		}

		public static string DecodedString125()
		{
			return StringTable.DecodedStrings[125] ?? StringTable.Decode(125, 2475, 22);
		}

		public static string DecodedString126()
		{
			return StringTable.DecodedStrings[126] ?? StringTable.Decode(126, 2497, 22);
		}

		/// <summary>
		/// The first of three single-byte entries at 2519, 2520 and 2521. Each gives exactly one
		/// character, and each is cached separately in its own slot.
		/// </summary>
		public static string DecodedString127()
		{
			return StringTable.DecodedStrings[127] ?? StringTable.Decode(127, 2519, 1);
		}

		public static string DecodedString128()
		{
			return StringTable.DecodedStrings[128] ?? StringTable.Decode(128, 2520, 1);
		}

		public static string DecodedString129()
		{
			return StringTable.DecodedStrings[129] ?? StringTable.Decode(129, 2521, 1);
		}

		/// <summary>
		/// Covers bytes 2522 through 2535, the first multi-byte range after the three single-byte
		/// entries.
		/// </summary>
		public static string DecodedString130()
		{
			return StringTable.DecodedStrings[130] ?? StringTable.Decode(130, 2522, 14);
		}

		public static string DecodedString131()
		{
			return StringTable.DecodedStrings[131] ?? StringTable.Decode(131, 2536, 23);
		}

		/// <summary>
		/// Covers bytes 2559 through 2574, crossing position 2560 = 10 × 256, where the mask key
		/// resets to 170.
		/// </summary>
		public static string DecodedString132()
		{
			return StringTable.DecodedStrings[132] ?? StringTable.Decode(132, 2559, 16);
		}

		public static string DecodedString133()
		{
			return StringTable.DecodedStrings[133] ?? StringTable.Decode(133, 2575, 24);
		}

		public static string DecodedString134()
		{
			return StringTable.DecodedStrings[134] ?? StringTable.Decode(134, 2599, 3);
		}

		/// <summary>
		/// A single byte at position 2602, between the three-byte entry 134 and the 18-byte entry
		/// 136.
		/// </summary>
		public static string DecodedString135()
		{
			return StringTable.DecodedStrings[135] ?? StringTable.Decode(135, 2602, 1);
		}

		public static string DecodedString136()
		{
			return StringTable.DecodedStrings[136] ?? StringTable.Decode(136, 2603, 18);
		}

		public static string DecodedString137()
		{
			return StringTable.DecodedStrings[137] ?? StringTable.Decode(137, 2621, 20);
		}

		public static string DecodedString138()
		{
			return StringTable.DecodedStrings[138] ?? StringTable.Decode(138, 2641, 27);
		}

		public static string DecodedString139()
		{
			return StringTable.DecodedStrings[139] ?? StringTable.Decode(139, 2668, 27);
		}

		/// <summary>
		/// Covers bytes 2695 through 2752, a 58-byte range; entry 141 starts at 2753.
		/// </summary>
		public static string DecodedString140()
		{
			return StringTable.DecodedStrings[140] ?? StringTable.Decode(140, 2695, 58);
		}

		/// <summary>
		/// Covers bytes 2753 through 2796, and 2753 + 44 = 2797 is the offset of entry 142.
		/// </summary>
		public static string DecodedString141()
		{
			return StringTable.DecodedStrings[141] ?? StringTable.Decode(141, 2753, 44);
		}

		/// <summary>
		/// Covers bytes 2797 through 2822, crossing position 2816 = 11 × 256.
		/// </summary>
		public static string DecodedString142()
		{
			return StringTable.DecodedStrings[142] ?? StringTable.Decode(142, 2797, 26);
		}

		public static string DecodedString143()
		{
			return StringTable.DecodedStrings[143] ?? StringTable.Decode(143, 2823, 8);
		}

		/// <summary>
		/// Covers bytes 2831 through 2904, a 74-byte range; entry 145 follows at 2905.
		/// </summary>
		public static string DecodedString144()
		{
			return StringTable.DecodedStrings[144] ?? StringTable.Decode(144, 2831, 74);
		}

		/// <summary>
		/// Covers bytes 2905 through 2963, and 2905 + 59 = 2964 is where entry 146 begins.
		/// </summary>
		public static string DecodedString145()
		{
			return StringTable.DecodedStrings[145] ?? StringTable.Decode(145, 2905, 59);
		}

		public static string DecodedString146()
		{
			return StringTable.DecodedStrings[146] ?? StringTable.Decode(146, 2964, 37);
		}

		public static string DecodedString147()
		{
			return StringTable.DecodedStrings[147] ?? StringTable.Decode(147, 3001, 3);
		}

		public static string DecodedString148()
		{
			return StringTable.DecodedStrings[148] ?? StringTable.Decode(148, 3004, 23);
		}

		public static string DecodedString149()
		{
			return StringTable.DecodedStrings[149] ?? StringTable.Decode(149, 3027, 19);
		}

		/// <summary>
		/// The first of four single-byte entries at 3046 through 3049; entry 154 resumes at 3050.
		/// </summary>
		public static string DecodedString150()
		{
			return StringTable.DecodedStrings[150] ?? StringTable.Decode(150, 3046, 1);
		}

		public static string DecodedString151()
		{
			return StringTable.DecodedStrings[151] ?? StringTable.Decode(151, 3047, 1);
		}

		public static string DecodedString152()
		{
			return StringTable.DecodedStrings[152] ?? StringTable.Decode(152, 3048, 1);
		}

		public static string DecodedString153()
		{
			return StringTable.DecodedStrings[153] ?? StringTable.Decode(153, 3049, 1);
		}

		/// <summary>
		/// Covers bytes 3050 through 3056. It is followed by a long stretch of entries one to eight
		/// bytes long, up to offset 3241.
		/// </summary>
		public static string DecodedString154()
		{
			return StringTable.DecodedStrings[154] ?? StringTable.Decode(154, 3050, 7);
		}

		public static string DecodedString155()
		{
			return StringTable.DecodedStrings[155] ?? StringTable.Decode(155, 3057, 1);
		}

		public static string DecodedString156()
		{
			return StringTable.DecodedStrings[156] ?? StringTable.Decode(156, 3058, 2);
		}

		public static string DecodedString157()
		{
			return StringTable.DecodedStrings[157] ?? StringTable.Decode(157, 3060, 2);
		}

		public static string DecodedString158()
		{
			return StringTable.DecodedStrings[158] ?? StringTable.Decode(158, 3062, 1);
		}

		public static string DecodedString159()
		{
			return StringTable.DecodedStrings[159] ?? StringTable.Decode(159, 3063, 1);
		}

		public static string DecodedString160()
		{
			return StringTable.DecodedStrings[160] ?? StringTable.Decode(160, 3064, 3);
		}

		public static string DecodedString161()
		{
			return StringTable.DecodedStrings[161] ?? StringTable.Decode(161, 3067, 1);
		}

		public static string DecodedString162()
		{
			return StringTable.DecodedStrings[162] ?? StringTable.Decode(162, 3068, 2);
		}

		public static string DecodedString163()
		{
			return StringTable.DecodedStrings[163] ?? StringTable.Decode(163, 3070, 3);
		}

		/// <summary>
		/// Covers bytes 3073 through 3080, crossing position 3072 = 12 × 256 by one byte. Only its
		/// first byte lies before the wrap, and it carries the key for position 3071.
		/// </summary>
		public static string DecodedString164()
		{
			return StringTable.DecodedStrings[164] ?? StringTable.Decode(164, 3073, 8);
		}

		public static string DecodedString165()
		{
			return StringTable.DecodedStrings[165] ?? StringTable.Decode(165, 3081, 1);
		}

		public static string DecodedString166()
		{
			return StringTable.DecodedStrings[166] ?? StringTable.Decode(166, 3082, 3);
		}

		public static string DecodedString167()
		{
			return StringTable.DecodedStrings[167] ?? StringTable.Decode(167, 3085, 2);
		}

		public static string DecodedString168()
		{
			return StringTable.DecodedStrings[168] ?? StringTable.Decode(168, 3087, 4);
		}

		public static string DecodedString169()
		{
			return StringTable.DecodedStrings[169] ?? StringTable.Decode(169, 3091, 4);
		}

		public static string DecodedString170()
		{
			return StringTable.DecodedStrings[170] ?? StringTable.Decode(170, 3095, 1);
		}

		public static string DecodedString171()
		{
			return StringTable.DecodedStrings[171] ?? StringTable.Decode(171, 3096, 2);
		}

		public static string DecodedString172()
		{
			return StringTable.DecodedStrings[172] ?? StringTable.Decode(172, 3098, 1);
		}

		public static string DecodedString173()
		{
			return StringTable.DecodedStrings[173] ?? StringTable.Decode(173, 3099, 2);
		}

		/// <summary>
		/// Covers bytes 3101 and 3102, and entry 175 starts at 3103.
		/// </summary>
		public static string DecodedString174()
		{
			return StringTable.DecodedStrings[174] ?? StringTable.Decode(174, 3101, 2);
		}

		public static string DecodedString175()
		{
			return StringTable.DecodedStrings[175] ?? StringTable.Decode(175, 3103, 3);
		}

		public static string DecodedString176()
		{
			return StringTable.DecodedStrings[176] ?? StringTable.Decode(176, 3106, 1);
		}

		public static string DecodedString177()
		{
			return StringTable.DecodedStrings[177] ?? StringTable.Decode(177, 3107, 3);
		}

		public static string DecodedString178()
		{
			return StringTable.DecodedStrings[178] ?? StringTable.Decode(178, 3110, 1);
		}

		public static string DecodedString179()
		{
			return StringTable.DecodedStrings[179] ?? StringTable.Decode(179, 3111, 2);
		}

		public static string DecodedString180()
		{
			return StringTable.DecodedStrings[180] ?? StringTable.Decode(180, 3113, 3);
		}

		public static string DecodedString181()
		{
			return StringTable.DecodedStrings[181] ?? StringTable.Decode(181, 3116, 2);
		}

		public static string DecodedString182()
		{
			return StringTable.DecodedStrings[182] ?? StringTable.Decode(182, 3118, 3);
		}

		/// <summary>
		/// Covers bytes 3121 through 3124, the longest of the short entries around it; entry 184
		/// follows at 3125.
		/// </summary>
		public static string DecodedString183()
		{
			return StringTable.DecodedStrings[183] ?? StringTable.Decode(183, 3121, 4);
		}

		public static string DecodedString184()
		{
			return StringTable.DecodedStrings[184] ?? StringTable.Decode(184, 3125, 1);
		}

		public static string DecodedString185()
		{
			return StringTable.DecodedStrings[185] ?? StringTable.Decode(185, 3126, 1);
		}

		public static string DecodedString186()
		{
			return StringTable.DecodedStrings[186] ?? StringTable.Decode(186, 3127, 3);
		}

		public static string DecodedString187()
		{
			return StringTable.DecodedStrings[187] ?? StringTable.Decode(187, 3130, 2);
		}

		/// <summary>
		/// Covers bytes 3132 through 3137, a six-byte entry within the run of one- to three-byte
		/// ones.
		/// </summary>
		public static string DecodedString188()
		{
			return StringTable.DecodedStrings[188] ?? StringTable.Decode(188, 3132, 6);
		}

		public static string DecodedString189()
		{
			return StringTable.DecodedStrings[189] ?? StringTable.Decode(189, 3138, 2);
		}

		public static string DecodedString190()
		{
			return StringTable.DecodedStrings[190] ?? StringTable.Decode(190, 3140, 1);
		}

		public static string DecodedString191()
		{
			return StringTable.DecodedStrings[191] ?? StringTable.Decode(191, 3141, 3);
		}

		public static string DecodedString192()
		{
			return StringTable.DecodedStrings[192] ?? StringTable.Decode(192, 3144, 1);
		}

		public static string DecodedString193()
		{
			return StringTable.DecodedStrings[193] ?? StringTable.Decode(193, 3145, 2);
		}

		public static string DecodedString194()
		{
			return StringTable.DecodedStrings[194] ?? StringTable.Decode(194, 3147, 6);
		}

		/// <summary>
		/// Covers bytes 3153 through 3160, and 3153 + 8 = 3161 is the offset of entry 196.
		/// </summary>
		public static string DecodedString195()
		{
			return StringTable.DecodedStrings[195] ?? StringTable.Decode(195, 3153, 8);
		}

		public static string DecodedString196()
		{
			return StringTable.DecodedStrings[196] ?? StringTable.Decode(196, 3161, 7);
		}

		public static string DecodedString197()
		{
			return StringTable.DecodedStrings[197] ?? StringTable.Decode(197, 3168, 3);
		}

		public static string DecodedString198()
		{
			return StringTable.DecodedStrings[198] ?? StringTable.Decode(198, 3171, 3);
		}

		public static string DecodedString199()
		{
			return StringTable.DecodedStrings[199] ?? StringTable.Decode(199, 3174, 4);
		}

		/// <summary>
		/// Covers bytes 3178 through 3183; the single-byte entry 201 follows at 3184.
		/// </summary>
		public static string DecodedString200()
		{
			return StringTable.DecodedStrings[200] ?? StringTable.Decode(200, 3178, 6);
		}

		public static string DecodedString201()
		{
			return StringTable.DecodedStrings[201] ?? StringTable.Decode(201, 3184, 1);
		}

		public static string DecodedString202()
		{
			return StringTable.DecodedStrings[202] ?? StringTable.Decode(202, 3185, 7);
		}

		public static string DecodedString203()
		{
			return StringTable.DecodedStrings[203] ?? StringTable.Decode(203, 3192, 7);
		}

		public static string DecodedString204()
		{
			return StringTable.DecodedStrings[204] ?? StringTable.Decode(204, 3199, 4);
		}

		public static string DecodedString205()
		{
			return StringTable.DecodedStrings[205] ?? StringTable.Decode(205, 3203, 2);
		}

		/// <summary>
		/// Covers bytes 3205 through 3209, and entry 207 begins at 3210.
		/// </summary>
		public static string DecodedString206()
		{
			return StringTable.DecodedStrings[206] ?? StringTable.Decode(206, 3205, 5);
		}

		public static string DecodedString207()
		{
			return StringTable.DecodedStrings[207] ?? StringTable.Decode(207, 3210, 4);
		}

		public static string DecodedString208()
		{
			return StringTable.DecodedStrings[208] ?? StringTable.Decode(208, 3214, 5);
		}

		public static string DecodedString209()
		{
			return StringTable.DecodedStrings[209] ?? StringTable.Decode(209, 3219, 4);
		}

		public static string DecodedString210()
		{
			return StringTable.DecodedStrings[210] ?? StringTable.Decode(210, 3223, 4);
		}

		public static string DecodedString211()
		{
			return StringTable.DecodedStrings[211] ?? StringTable.Decode(211, 3227, 4);
		}

		public static string DecodedString212()
		{
			return StringTable.DecodedStrings[212] ?? StringTable.Decode(212, 3231, 3);
		}

		public static string DecodedString213()
		{
			return StringTable.DecodedStrings[213] ?? StringTable.Decode(213, 3234, 5);
		}

		public static string DecodedString214()
		{
			return StringTable.DecodedStrings[214] ?? StringTable.Decode(214, 3239, 2);
		}

		/// <summary>
		/// A single byte at 3241. It ends the run of short entries, and entry 216 starts at 3242.
		/// </summary>
		public static string DecodedString215()
		{
			return StringTable.DecodedStrings[215] ?? StringTable.Decode(215, 3241, 1);
		}

		/// <summary>
		/// Covers bytes 3242 through 3269, a 28-byte range; entry 217 follows at 3270.
		/// </summary>
		public static string DecodedString216()
		{
			return StringTable.DecodedStrings[216] ?? StringTable.Decode(216, 3242, 28);
		}

		public static string DecodedString217()
		{
			return StringTable.DecodedStrings[217] ?? StringTable.Decode(217, 3270, 6);
		}

		public static string DecodedString218()
		{
			return StringTable.DecodedStrings[218] ?? StringTable.Decode(218, 3276, 24);
		}

		public static string DecodedString219()
		{
			return StringTable.DecodedStrings[219] ?? StringTable.Decode(219, 3300, 14);
		}

		public static string DecodedString220()
		{
			return StringTable.DecodedStrings[220] ?? StringTable.Decode(220, 3314, 4);
		}

		/// <summary>
		/// Covers bytes 3318 through 3344, crossing position 3328 = 13 × 256.
		/// </summary>
		public static string DecodedString221()
		{
			return StringTable.DecodedStrings[221] ?? StringTable.Decode(221, 3318, 27);
		}

		public static string DecodedString222()
		{
			return StringTable.DecodedStrings[222] ?? StringTable.Decode(222, 3345, 26);
		}

		public static string DecodedString223()
		{
			return StringTable.DecodedStrings[223] ?? StringTable.Decode(223, 3371, 25);
		}

		/// <summary>
		/// Covers bytes 3396 through 3442, and 3396 + 47 = 3443 is where entry 225 begins.
		/// </summary>
		public static string DecodedString224()
		{
			return StringTable.DecodedStrings[224] ?? StringTable.Decode(224, 3396, 47);
		}

		/// <summary>
		/// Covers bytes 3443 through 3494, a 52-byte range; entry 226 continues at 3495.
		/// </summary>
		public static string DecodedString225()
		{
			return StringTable.DecodedStrings[225] ?? StringTable.Decode(225, 3443, 52);
		}

		public static string DecodedString226()
		{
			return StringTable.DecodedStrings[226] ?? StringTable.Decode(226, 3495, 34);
		}

		public static string DecodedString227()
		{
			return StringTable.DecodedStrings[227] ?? StringTable.Decode(227, 3529, 14);
		}

		/// <summary>
		/// Covers bytes 3543 through 3581; entry 229 begins at 3582.
		/// </summary>
		public static string DecodedString228()
		{
			return StringTable.DecodedStrings[228] ?? StringTable.Decode(228, 3543, 39);
		}

		/// <summary>
		/// Covers bytes 3582 through 3604, crossing position 3584 = 14 × 256.
		/// </summary>
		public static string DecodedString229()
		{
			return StringTable.DecodedStrings[229] ?? StringTable.Decode(229, 3582, 23);
		}

		public static string DecodedString230()
		{
			return StringTable.DecodedStrings[230] ?? StringTable.Decode(230, 3605, 23);
		}

		public static string DecodedString231()
		{
			return StringTable.DecodedStrings[231] ?? StringTable.Decode(231, 3628, 4);
		}

		public static string DecodedString232()
		{
			return StringTable.DecodedStrings[232] ?? StringTable.Decode(232, 3632, 9);
		}

		public static string DecodedString233()
		{
			return StringTable.DecodedStrings[233] ?? StringTable.Decode(233, 3641, 13);
		}

		public static string DecodedString234()
		{
			return StringTable.DecodedStrings[234] ?? StringTable.Decode(234, 3654, 9);
		}

		public static string DecodedString235()
		{
			return StringTable.DecodedStrings[235] ?? StringTable.Decode(235, 3663, 7);
		}

		public static string DecodedString236()
		{
			return StringTable.DecodedStrings[236] ?? StringTable.Decode(236, 3670, 17);
		}

		public static string DecodedString237()
		{
			return StringTable.DecodedStrings[237] ?? StringTable.Decode(237, 3687, 2);
		}

		public static string DecodedString238()
		{
			return StringTable.DecodedStrings[238] ?? StringTable.Decode(238, 3689, 9);
		}

		/// <summary>
		/// The first of three single-byte entries at 3698, 3699 and 3700. Entry 242 resumes at
		/// 3701.
		/// </summary>
		public static string DecodedString239()
		{
			return StringTable.DecodedStrings[239] ?? StringTable.Decode(239, 3698, 1);
		}

		public static string DecodedString240()
		{
			return StringTable.DecodedStrings[240] ?? StringTable.Decode(240, 3699, 1);
		}

		public static string DecodedString241()
		{
			return StringTable.DecodedStrings[241] ?? StringTable.Decode(241, 3700, 1);
		}

		public static string DecodedString242()
		{
			return StringTable.DecodedStrings[242] ?? StringTable.Decode(242, 3701, 9);
		}

		/// <summary>
		/// Covers bytes 3710 through 3729, and entry 244 follows at 3730.
		/// </summary>
		public static string DecodedString243()
		{
			return StringTable.DecodedStrings[243] ?? StringTable.Decode(243, 3710, 20);
		}

		public static string DecodedString244()
		{
			return StringTable.DecodedStrings[244] ?? StringTable.Decode(244, 3730, 19);
		}

		public static string DecodedString245()
		{
			return StringTable.DecodedStrings[245] ?? StringTable.Decode(245, 3749, 3);
		}

		public static string DecodedString246()
		{
			return StringTable.DecodedStrings[246] ?? StringTable.Decode(246, 3752, 3);
		}

		public static string DecodedString247()
		{
			return StringTable.DecodedStrings[247] ?? StringTable.Decode(247, 3755, 8);
		}

		public static string DecodedString248()
		{
			return StringTable.DecodedStrings[248] ?? StringTable.Decode(248, 3763, 10);
		}

		public static string DecodedString249()
		{
			return StringTable.DecodedStrings[249] ?? StringTable.Decode(249, 3773, 7);
		}

		public static string DecodedString250()
		{
			return StringTable.DecodedStrings[250] ?? StringTable.Decode(250, 3780, 8);
		}

		public static string DecodedString251()
		{
			return StringTable.DecodedStrings[251] ?? StringTable.Decode(251, 3788, 5);
		}

		public static string DecodedString252()
		{
			return StringTable.DecodedStrings[252] ?? StringTable.Decode(252, 3793, 13);
		}

		public static string DecodedString253()
		{
			return StringTable.DecodedStrings[253] ?? StringTable.Decode(253, 3806, 5);
		}

		public static string DecodedString254()
		{
			return StringTable.DecodedStrings[254] ?? StringTable.Decode(254, 3811, 9);
		}

		public static string DecodedString255()
		{
			return StringTable.DecodedStrings[255] ?? StringTable.Decode(255, 3820, 10);
		}

		public static string DecodedString256()
		{
			return StringTable.DecodedStrings[256] ?? StringTable.Decode(256, 3830, 4);
		}

		/// <summary>
		/// Covers bytes 3834 through 3842, crossing position 3840 = 15 × 256, where the mask key
		/// returns to 170.
		/// </summary>
		public static string DecodedString257()
		{
			return StringTable.DecodedStrings[257] ?? StringTable.Decode(257, 3834, 9);
		}

		public static string DecodedString258()
		{
			return StringTable.DecodedStrings[258] ?? StringTable.Decode(258, 3843, 4);
		}

		public static string DecodedString259()
		{
			return StringTable.DecodedStrings[259] ?? StringTable.Decode(259, 3847, 7);
		}

		public static string DecodedString260()
		{
			return StringTable.DecodedStrings[260] ?? StringTable.Decode(260, 3854, 7);
		}

		public static string DecodedString261()
		{
			return StringTable.DecodedStrings[261] ?? StringTable.Decode(261, 3861, 14);
		}

		public static string DecodedString262()
		{
			return StringTable.DecodedStrings[262] ?? StringTable.Decode(262, 3875, 4);
		}

		public static string DecodedString263()
		{
			return StringTable.DecodedStrings[263] ?? StringTable.Decode(263, 3879, 8);
		}

		public static string DecodedString264()
		{
			return StringTable.DecodedStrings[264] ?? StringTable.Decode(264, 3887, 11);
		}

		public static string DecodedString265()
		{
			return StringTable.DecodedStrings[265] ?? StringTable.Decode(265, 3898, 8);
		}

		public static string DecodedString266()
		{
			return StringTable.DecodedStrings[266] ?? StringTable.Decode(266, 3906, 6);
		}

		public static string DecodedString267()
		{
			return StringTable.DecodedStrings[267] ?? StringTable.Decode(267, 3912, 9);
		}

		public static string DecodedString268()
		{
			return StringTable.DecodedStrings[268] ?? StringTable.Decode(268, 3921, 7);
		}

		public static string DecodedString269()
		{
			return StringTable.DecodedStrings[269] ?? StringTable.Decode(269, 3928, 9);
		}

		/// <summary>
		/// Covers bytes 3937 through 3948, and 3937 + 12 = 3949 is the offset of entry 271.
		/// </summary>
		public static string DecodedString270()
		{
			return StringTable.DecodedStrings[270] ?? StringTable.Decode(270, 3937, 12);
		}

		public static string DecodedString271()
		{
			return StringTable.DecodedStrings[271] ?? StringTable.Decode(271, 3949, 4);
		}

		public static string DecodedString272()
		{
			return StringTable.DecodedStrings[272] ?? StringTable.Decode(272, 3953, 13);
		}

		/// <summary>
		/// Covers bytes 3966 through 3985; entry 274 starts at 3986.
		/// </summary>
		public static string DecodedString273()
		{
			return StringTable.DecodedStrings[273] ?? StringTable.Decode(273, 3966, 20);
		}

		public static string DecodedString274()
		{
			return StringTable.DecodedStrings[274] ?? StringTable.Decode(274, 3986, 15);
		}

		public static string DecodedString275()
		{
			return StringTable.DecodedStrings[275] ?? StringTable.Decode(275, 4001, 8);
		}

		public static string DecodedString276()
		{
			return StringTable.DecodedStrings[276] ?? StringTable.Decode(276, 4009, 11);
		}

		public static string DecodedString277()
		{
			return StringTable.DecodedStrings[277] ?? StringTable.Decode(277, 4020, 14);
		}

		public static string DecodedString278()
		{
			return StringTable.DecodedStrings[278] ?? StringTable.Decode(278, 4034, 17);
		}

		public static string DecodedString279()
		{
			return StringTable.DecodedStrings[279] ?? StringTable.Decode(279, 4051, 23);
		}

		/// <summary>
		/// Covers bytes 4074 through 4100, crossing position 4096 = 16 × 256.
		/// </summary>
		public static string DecodedString280()
		{
			return StringTable.DecodedStrings[280] ?? StringTable.Decode(280, 4074, 27);
		}

		/// <summary>
		/// Covers bytes 4101 through 4139, a 39-byte range; entry 282 begins at 4140.
		/// </summary>
		public static string DecodedString281()
		{
			return StringTable.DecodedStrings[281] ?? StringTable.Decode(281, 4101, 39);
		}

		public static string DecodedString282()
		{
			return StringTable.DecodedStrings[282] ?? StringTable.Decode(282, 4140, 8);
		}

		public static string DecodedString283()
		{
			return StringTable.DecodedStrings[283] ?? StringTable.Decode(283, 4148, 27);
		}

		/// <summary>
		/// Covers bytes 4175 through 4217, and entry 285 follows at 4218.
		/// </summary>
		public static string DecodedString284()
		{
			return StringTable.DecodedStrings[284] ?? StringTable.Decode(284, 4175, 43);
		}

		public static string DecodedString285()
		{
			return StringTable.DecodedStrings[285] ?? StringTable.Decode(285, 4218, 14);
		}

		public static string DecodedString286()
		{
			return StringTable.DecodedStrings[286] ?? StringTable.Decode(286, 4232, 18);
		}

		public static string DecodedString287()
		{
			return StringTable.DecodedStrings[287] ?? StringTable.Decode(287, 4250, 15);
		}

		public static string DecodedString288()
		{
			return StringTable.DecodedStrings[288] ?? StringTable.Decode(288, 4265, 21);
		}

		public static string DecodedString289()
		{
			return StringTable.DecodedStrings[289] ?? StringTable.Decode(289, 4286, 39);
		}

		public static string DecodedString290()
		{
			return StringTable.DecodedStrings[290] ?? StringTable.Decode(290, 4325, 39);
		}

		/// <summary>
		/// The first of five twelve-byte entries at 4364, 4376, 4388, 4400 and 4412. They end
		/// together at 4423.
		/// </summary>
		public static string DecodedString291()
		{
			return StringTable.DecodedStrings[291] ?? StringTable.Decode(291, 4364, 12);
		}

		public static string DecodedString292()
		{
			return StringTable.DecodedStrings[292] ?? StringTable.Decode(292, 4376, 12);
		}

		public static string DecodedString293()
		{
			return StringTable.DecodedStrings[293] ?? StringTable.Decode(293, 4388, 12);
		}

		public static string DecodedString294()
		{
			return StringTable.DecodedStrings[294] ?? StringTable.Decode(294, 4400, 12);
		}

		public static string DecodedString295()
		{
			return StringTable.DecodedStrings[295] ?? StringTable.Decode(295, 4412, 12);
		}

		public static string DecodedString296()
		{
			return StringTable.DecodedStrings[296] ?? StringTable.Decode(296, 4424, 15);
		}

		/// <summary>
		/// Covers bytes 4439 through 4495, a 57-byte range; entry 298 begins at 4496.
		/// </summary>
		public static string DecodedString297()
		{
			return StringTable.DecodedStrings[297] ?? StringTable.Decode(297, 4439, 57);
		}

		public static string DecodedString298()
		{
			return StringTable.DecodedStrings[298] ?? StringTable.Decode(298, 4496, 27);
		}

		/// <summary>
		/// Covers bytes 4523 through 4575, and 4523 + 53 = 4576 is the offset of entry 300.
		/// </summary>
		public static string DecodedString299()
		{
			return StringTable.DecodedStrings[299] ?? StringTable.Decode(299, 4523, 53);
		}

		public static string DecodedString300()
		{
			return StringTable.DecodedStrings[300] ?? StringTable.Decode(300, 4576, 34);
		}

		public static string DecodedString301()
		{
			return StringTable.DecodedStrings[301] ?? StringTable.Decode(301, 4610, 11);
		}

		public static string DecodedString302()
		{
			return StringTable.DecodedStrings[302] ?? StringTable.Decode(302, 4621, 18);
		}

		public static string DecodedString303()
		{
			return StringTable.DecodedStrings[303] ?? StringTable.Decode(303, 4639, 22);
		}

		public static string DecodedString304()
		{
			return StringTable.DecodedStrings[304] ?? StringTable.Decode(304, 4661, 37);
		}

		public static string DecodedString305()
		{
			return StringTable.DecodedStrings[305] ?? StringTable.Decode(305, 4698, 3);
		}

		public static string DecodedString306()
		{
			return StringTable.DecodedStrings[306] ?? StringTable.Decode(306, 4701, 27);
		}

		public static string DecodedString307()
		{
			return StringTable.DecodedStrings[307] ?? StringTable.Decode(307, 4728, 56);
		}

		/// <summary>
		/// Covers bytes 4784 through 4851, a 68-byte range; entry 309 follows at 4852.
		/// </summary>
		public static string DecodedString308()
		{
			return StringTable.DecodedStrings[308] ?? StringTable.Decode(308, 4784, 68);
		}

		/// <summary>
		/// Covers bytes 4852 through 4881, crossing position 4864 = 19 × 256.
		/// </summary>
		public static string DecodedString309()
		{
			return StringTable.DecodedStrings[309] ?? StringTable.Decode(309, 4852, 30);
		}

		public static string DecodedString310()
		{
			return StringTable.DecodedStrings[310] ?? StringTable.Decode(310, 4882, 7);
		}

		public static string DecodedString311()
		{
			return StringTable.DecodedStrings[311] ?? StringTable.Decode(311, 4889, 50);
		}

		/// <summary>
		/// Covers bytes 4939 through 5025, an 87-byte range; entry 313 starts at 5026.
		/// </summary>
		public static string DecodedString312()
		{
			return StringTable.DecodedStrings[312] ?? StringTable.Decode(312, 4939, 87);
		}

		public static string DecodedString313()
		{
			return StringTable.DecodedStrings[313] ?? StringTable.Decode(313, 5026, 21);
		}

		/// <summary>
		/// Covers bytes 5047 through 5175, the second-largest entry at 129 bytes. It crosses
		/// position 5120 = 20 × 256.
		/// </summary>
		public static string DecodedString314()
		{
			return StringTable.DecodedStrings[314] ?? StringTable.Decode(314, 5047, 129);
		}

		/// <summary>
		/// Covers bytes 5176 through 5246, and 5176 + 71 = 5247 is where entry 316 begins.
		/// </summary>
		public static string DecodedString315()
		{
			return StringTable.DecodedStrings[315] ?? StringTable.Decode(315, 5176, 71);
		}

		public static string DecodedString316()
		{
			return StringTable.DecodedStrings[316] ?? StringTable.Decode(316, 5247, 38);
		}

		public static string DecodedString317()
		{
			return StringTable.DecodedStrings[317] ?? StringTable.Decode(317, 5285, 10);
		}

		public static string DecodedString318()
		{
			return StringTable.DecodedStrings[318] ?? StringTable.Decode(318, 5295, 6);
		}

		public static string DecodedString319()
		{
			return StringTable.DecodedStrings[319] ?? StringTable.Decode(319, 5301, 12);
		}

		public static string DecodedString320()
		{
			return StringTable.DecodedStrings[320] ?? StringTable.Decode(320, 5313, 30);
		}

		public static string DecodedString321()
		{
			return StringTable.DecodedStrings[321] ?? StringTable.Decode(321, 5343, 31);
		}

		public static string DecodedString322()
		{
			return StringTable.DecodedStrings[322] ?? StringTable.Decode(322, 5374, 33);
		}

		/// <summary>
		/// The last entry, covering bytes 5407 through 5445. Its end, 5407 + 39 = 5446, equals the
		/// array length, so no byte of the table is left unused. The last byte had mask key 239,
		/// because (byte)5445 is 69 and 69 XOR 170 = 239.
		/// </summary>
		public static string DecodedString323()
		{
			return StringTable.DecodedStrings[323] ?? StringTable.Decode(323, 5407, 39);
		}

		/// <summary>
		/// The runtime runs this once per application domain, before the first access to any static
		/// member. Every accessor therefore sees the unmasked bytes and an allocated cache, even on
		/// its very first call.
		/// </summary>
		static StringTable()
		{
			// Holds 324 slots, one for each accessor index from 0 through 323. All slots start as
			// null, which the ?? checks treat as not yet decoded.
			StringTable.DecodedStrings = new string[324];
			// The array is 5446 bytes long, exactly the end of the last entry (5407 + 39). Every
			// offset and count pair handed to Decode therefore stays inside the array.
			StringTable.EncodedBytes = new byte[]
			{
				239, 217, 218, 198, 220, 143, 197, 195, 130, 231,
				210, 200, 208, 194, 214, 227, 238, 255, 138, 225,
				230, 251, 197, 211, 136, 147, 254, 222, 150, 211,
				209, 195, 227, 232, 237, 169, 230, 238, 226, 233,
				238, 230, 197, 243, 244, 232, 246, 165, 243, 245,
				184, 221, 236, 246, 234, 248, 224, 213, 196, 213,
				164, 207, 204, 209, 147, 133, 210, 201, 170, 142,
				152, 140, 194, 143, 137, 143, 141, 199, 136, 140,
				152, 137, 153, 139, 135, 223, 219, 155, 134, 151,
				194, 137, 142, 217, 144, 153, 166, 236, 232, 167,
				161, 187, 236, 172, 180, 162, 169, 173, 167, 165,
				168, 160, 159, 169, 170, 182, 172, 255, 181, 179,
				242, 151, 162, 184, 160, 178, 166, 147, 126, 111,
				26, 113, 118, 107, 85, 67, 24, 3, 100, 83,
				79, 81, 65, 87, 26, 90, 84, 75, 91, 94,
				88, 68, 18, 92, 64, 84, 88, 82, 80, 21,
				104, 114, 40, 46, 41, 105, 120, 105, 48, 123,
				120, 47, 98, 107, 104, 73, 115, 121, 106, 120,
				108, 102, 60, 123, 123, 127, 117, 49, 49, 108,
				36, 104, 77, 75, 6, 6, 26, 79, 10, 2,
				23, 13, 4, 45, 15, 5, 22, 4, 8, 2,
				88, 94, 5, 79, 1, 90, 82, 29, 31, 5,
				86, 27, 27, 20, 46, 46, 44, 15, 26, 16,
				15, 63, 39, 34, 52, 36, 2, 34, 50, 44,
				57, 62, 17, 55, 56, 48, 16, 52, 33, 39,
				22, 5, 9, 16, 49, 33, 238, 206, 222, 192,
				205, 202, 229, 195, 196, 204, 228, 196, 210, 198,
				205, 201, 252, 239, 231, 254, 219, 203, 248, 216,
				196, 218, 211, 212, 255, 217, 210, 218, 204, 223,
				215, 198, 254, 234, 226, 203, 214, 220, 207, 241,
				227, 233, 193, 253, 220, 207, 199, 218, 242, 240,
				239, 248, 212, 199, 207, 195, 243, 246, 240, 211,
				190, 180, 191, 155, 135, 155, 137, 171, 182, 188,
				179, 132, 146, 165, 133, 144, 158, 169, 153, 141,
				155, 185, 168, 162, 161, 150, 132, 181, 151, 131,
				149, 182, 162, 170, 186, 168, 173, 187, 169, 191,
				171, 176, 180, 168, 165, 180, 130, 145, 133, 136,
				189, 173, 138, 182, 177, 184, 189, 166, 164, 162,
				144, 131, 139, 134, 79, 95, 110, 69, 65, 88,
				111, 66, 76, 87, 82, 78, 74, 97, 112, 122,
				105, 94, 76, 125, 74, 77, 122, 105, 109, 112,
				92, 67, 114, 67, 70, 115, 94, 84, 91, 108,
				122, 93, 120, 126, 68, 87, 95, 66, 106, 117,
				86, 113, 105, 93, 76, 70, 89, 122, 104, 80,
				125, 119, 117, 124, 69, 99, 117, 97, 31, 24,
				46, 61, 49, 40, 9, 25, 51, 22, 5, 20,
				3, 52, 16, 4, 14, 14, 11, 63, 42, 32,
				59, 24, 6, 55, 2, 24, 0, 18, 6, 35,
				47, 57, 59, 32, 33, 33, 10, 25, 29, 4,
				37, 53, 10, 46, 38, 55, 59, 41, 33, 15,
				59, 45, 47, 52, 61, 61, 22, 5, 9, 16,
				49, 33, 249, 223, 201, 221, 219, 220, 234, 249,
				253, 240, 197, 213, 227, 209, 193, 203, 206, 245,
				215, 205, 215, 217, 213, 222, 211, 199, 217, 222,
				216, 241, 224, 234, 205, 238, 252, 202, 225, 226,
				220, 226, 240, 247, 206, 244, 235, 229, 225, 247,
				220, 207, 199, 201, 235, 237, 251, 248, 212, 199,
				207, 194, 243, 227, 216, 244, 158, 142, 134, 138,
				151, 187, 133, 128, 135, 145, 166, 181, 185, 181,
				129, 150, 159, 143, 188, 156, 136, 150, 159, 152,
				191, 150, 132, 153, 153, 147, 212, 210, 177, 251,
				181, 238, 238, 161, 163, 185, 226, 165, 175, 180,
				168, 163, 228, 172, 180, 251, 180, 176, 188, 173,
				189, 175, 171, 243, 247, 170, 231, 170, 243, 150,
				88, 78, 73, 93, 75, 107, 73, 91, 75, 64,
				69, 104, 72, 65, 75, 105, 83, 72, 76, 126,
				91, 75, 120, 88, 68, 90, 83, 84, 127, 89,
				82, 90, 78, 110, 124, 104, 103, 99, 67, 125,
				103, 109, 79, 113, 99, 105, 65, 125, 93, 126,
				108, 93, 123, 105, 117, 126, 119, 90, 126, 119,
				121, 84, 120, 122, 25, 14, 47, 12, 26, 60,
				24, 12, 22, 22, 19, 51, 62, 54, 17, 0,
				15, 30, 63, 28, 10, 44, 8, 28, 6, 6,
				3, 37, 46, 38, 1, 16, 63, 46, 15, 44,
				58, 28, 56, 44, 54, 54, 51, 4, 48, 34,
				42, 49, 8, 62, 57, 61, 27, 39, 53, 46,
				38, 58, 62, 54, 2, 62, 57, 48, 197, 222,
				220, 137, 193, 204, 207, 216, 208, 198, 196, 243,
				195, 198, 192, 247, 223, 218, 220, 251, 199, 203,
				217, 248, 192, 193, 223, 195, 150, 222, 218, 149,
				253, 249, 233, 249, 254, 234, 254, 173, 239, 230,
				244, 233, 233, 227, 164, 162, 225, 171, 229, 190,
				164, 191, 231, 172, 239, 179, 184, 226, 226, 246,
				224, 224, 153, 214, 207, 146, 220, 146, 203, 196,
				181, 145, 137, 149, 131, 169, 139, 145, 218, 154,
				148, 149, 222, 157, 133, 137, 151, 128, 208, 134,
				132, 158, 128, 129, 175, 165, 155, 172, 186, 131,
				173, 185, 167, 173, 163, 184, 146, 174, 169, 160,
				168, 136, 189, 173, 138, 182, 177, 184, 189, 166,
				164, 162, 133, 178, 160, 151, 75, 94, 76, 123,
				79, 91, 73, 126, 71, 87, 100, 64, 82, 70,
				103, 77, 91, 73, 89, 90, 74, 90, 78, 84,
				65, 71, 89, 82, 69, 100, 81, 65, 76, 103,
				103, 126, 77, 96, 98, 121, 112, 108, 108, 82,
				99, 115, 64, 113, 104, 88, 116, 107, 90, 107,
				110, 78, 119, 103, 66, 101, 101, 84, 120, 103,
				56, 31, 27, 46, 11, 27, 33, 2, 6, 6,
				13, 50, 18, 6, 16, 16, 9, 60, 29, 13,
				50, 22, 18, 24, 33, 7, 17, 5, 3, 4,
				51, 16, 62, 26, 61, 44, 59, 42, 31, 57,
				35, 55, 53, 50, 20, 34, 55, 32, 46, 31,
				61, 47, 55, 60, 57, 26, 55, 39, 19, 62,
				59, 7, 59, 39, 222, 229, 221, 196, 204, 202,
				222, 253, 215, 209, 199, 196, 245, 194, 208, 224,
				204, 222, 214, 205, 240, 208, 200, 212, 212, 218,
				211, 208, 194, 222, 219, 219, 205, 238, 252, 205,
				252, 230, 250, 232, 240, 213, 229, 243, 245, 238,
				235, 235, 221, 254, 236, 213, 247, 253, 238, 252,
				224, 234, 198, 244, 228, 228, 253, 250, 132, 165,
				135, 201, 138, 138, 154, 132, 129, 134, 192, 145,
				137, 142, 138, 145, 159, 137, 181, 144, 141, 140,
				149, 147, 149, 211, 160, 153, 143, 132, 189, 186,
				240, 235, 179, 249, 179, 140, 160, 162, 177, 170,
				174, 166, 230, 164, 171, 171, 180, 190, 187, 173,
				183, 176, 178, 253, 180, 178, 185, 189, 179, 179,
				238, 245, 110, 89, 94, 106, 103, 102, 124, 65,
				71, 66, 83, 68, 6, 82, 87, 64, 26, 90,
				24, 99, 123, 107, 125, 29, 91, 93, 68, 84,
				68, 81, 85, 86, 111, 43, 110, 102, 124, 47,
				106, 120, 112, 119, 104, 100, 116, 39, 107, 117,
				127, 105, 121, 109, 119, 112, 114, 60, 70, 107,
				100, 84, 100, 101, 123, 103, 38, 2, 11, 12,
				0, 28, 9, 40, 26, 19, 9, 19, 3, 3,
				48, 29, 14, 62, 10, 11, 17, 13, 48, 20,
				17, 62, 17, 31, 23, 16, 17, 7, 4, 36,
				4, 32, 45, 42, 34, 62, 39, 5, 47, 52,
				40, 35, 16, 61, 46, 30, 42, 43, 49, 45,
				18, 50, 22, 33, 57, 39, 51, 37, 24, 60,
				201, 206, 198, 218, 203, 233, 195, 216, 204, 199,
				244, 217, 210, 235, 205, 198, 223, 213, 203, 220,
				233, 214, 200, 213, 232, 214, 196, 208, 255, 217,
				192, 208, 248, 237, 233, 234, 235, 252, 195, 227,
				238, 250, 205, 208, 210, 211, 164, 198, 214, 210,
				221, 215, 202, 165, 188, 208, 247, 224, 227, 240,
				241, 242, 180, 231, 143, 136, 141, 128, 152, 138,
				136, 204, 194, 183, 143, 145, 143, 132, 196, 216,
				218, 215, 216, 169, 159, 134, 144, 146, 147, 151,
				208, 204, 214, 186, 133, 129, 190, 136, 164, 160,
				171, 161, 184, 128, 147, 151, 148, 225, 149, 130,
				150, 147, 159, 137, 226, 249, 144, 186, 171, 253,
				177, 188, 190, 191, 179, 180, 160, 188, 69, 69,
				18, 9, 109, 67, 69, 72, 76, 87, 105, 69,
				6, 26, 4, 9, 26, 126, 86, 93, 78, 80,
				85, 83, 70, 19, 13, 17, 123, 70, 64, 65,
				89, 110, 122, 127, 107, 125, 95, 72, 80, 85,
				69, 83, 60, 39, 73, 96, 105, 104, 121, 126,
				123, 86, 120, 39, 50, 104, 32, 108, 58, 55,
				64, 124, 7, 14, 59, 29, 15, 2, 28, 87,
				66, 24, 81, 28, 74, 71, 39, 9, 19, 30,
				22, 13, 55, 27, 92, 64, 82, 8, 66, 12,
				90, 87, 126, 85, 30, 36, 56, 32, 45, 111,
				113, 109, 110, 99, 74, 97, 20, 34, 55, 53,
				53, 53, 43, 60, 10, 48, 44, 52, 49, 115,
				109, 113, 45, 103, 41, 121, 138, 250, 199, 250,
				142, 146, 140, 214, 147, 222, 140, 129, 244, 194,
				208, 196, 211, 213, 149, 255, 210, 222, 219, 157,
				143, 147, 203, 131, 203, 237, 209, 193, 235, 165,
				203, 192, 199, 219, 233, 255, 239, 234, 238, 224,
				234, 221, 193, 209, 219, 187, 221, 247, 249, 246,
				242, 248, 247, 225, 249, 255, 241, 183, 213, 210,
				169, 132, 134, 154, 129, 131, 137, 174, 139, 138,
				180, 132, 149, 147, 165, 149, 138, 191, 138, 143,
				178, 182, 191, 208, 210, 157, 159, 133, 214, 150,
				152, 153, 165, 188, 173, 173, 238, 226, 152, 165,
				171, 176, 224, 168, 181, 231, 165, 229, 188, 174,
				180, 181, 167, 255, 186, 184, 179, 167, 165, 163,
				179, 179, 244, 161, 88, 66, 73, 69, 14, 89,
				73, 95, 81, 74, 79, 79, 8, 45, 106, 74,
				26, 93, 93, 88, 74, 74, 78, 88, 65, 19,
				88, 80, 64, 82, 20, 87, 111, 110, 102, 41,
				106, 102, 127, 108, 96, 111, 101, 101, 40, 39,
				80, 109, 127, 59, 119, 119, 114, 102, 60, 113,
				123, 126, 121, 101, 119, 99, 125, 122, 4, 75,
				1, 26, 78, 27, 4, 12, 22, 67, 20, 9,
				3, 71, 5, 21, 10, 23, 17, 26, 31, 11,
				21, 18, 28, 83, 7, 24, 26, 27, 84, 16,
				50, 59, 33, 59, 43, 111, 45, 43, 54, 38,
				50, 97, 61, 119, 57, 101, 62, 58, 33, 42,
				112, 85, 29, 59, 38, 54, 34, 113, 34, 63,
				61, 38, 138, 223, 193, 196, 203, 143, 213, 194,
				215, 131, 200, 192, 208, 194, 132, 209, 213, 155,
				200, 204, 204, 220, 212, 220, 193, 214, 144, 208,
				150, 193, 213, 217, 227, 239, 168, 229, 231, 236,
				233, 227, 241, 230, 160, 231, 244, 232, 233, 165,
				192, 222, 204, 216, 190, 218, 242, 250, 251, 253,
				245, 244, 228, 254, 250, 242, 202, 170, 175, 199,
				173, 160, 161, 183, 167, 171, 164, 173, 165, 199,
				161, 157, 153, 158, 136, 141, 151, 144, 146, 181,
				182, 191, 179, 209, 179, 143, 151, 144, 186, 191,
				161, 166, 160, 245, 236, 253, 186, 184, 240, 188,
				142, 131, 136, 134, 250, 157, 170, 184, 179, 186,
				252, 175, 183, 176, 181, 184, 160, 178, 176, 223,
				98, 111, 100, 106, 102, 107, 96, 110, 2, 66,
				68, 69, 84, 66, 87, 86, 26, 93, 81, 92,
				82, 91, 79, 29, 83, 65, 85, 17, 88, 88,
				64, 21, 111, 101, 108, 96, 96, 104, 44, 122,
				107, 119, 104, 33, 33, 54, 35, 37, 50, 121,
				97, 109, 123, 108, 60, 102, 34, 110, 60, 49,
				109, 38, 105, 57, 74, 16, 90, 20, 78, 12,
				4, 8, 1, 8, 5, 5, 79, 46, 10, 19,
				27, 23, 17, 29, 94, 23, 24, 17, 17, 83,
				17, 21, 18, 5, 17, 6, 57, 107, 36, 44,
				32, 40, 36, 57, 99, 13, 47, 53, 102, 46,
				41, 53, 54, 62, 53, 60, 48, 43, 57, 57,
				114, 53, 63, 35, 118, 20, 29, 28, 138, 194,
				198, 221, 203, 221, 202, 204, 193, 198, 225, 197,
				194, 213, 193, 214, 201, 239, 193, 201, 219, 159,
				155, 154, 146, 221, 223, 197, 150, 222, 217, 197,
				230, 238, 229, 236, 224, 251, 233, 233, 249, 179,
				186, 217, 180, 250, 255, 181, 160, 195, 172, 228,
				229, 175, 166, 197, 170, 238, 216, 244, 247, 243,
				241, 231, 202, 136, 128, 140, 141, 132, 159, 152,
				143, 165, 146, 128, 139, 130, 196, 134, 146, 158,
				155, 146, 141, 138, 145, 181, 182, 191, 179, 209,
				133, 131, 149, 135, 190, 235, 174, 165, 175, 168,
				236, 168, 176, 177, 175, 179, 231, 231, 146, 164,
				182, 174, 189, 249, 227, 255, 236, 165, 169, 227,
				234, 137, 228, 170, 156, 145, 102, 104, 8, 79,
				65, 93, 65, 76, 86, 3, 70, 77, 71, 64,
				4, 64, 72, 73, 87, 75, 31, 31, 106, 92,
				94, 70, 85, 17, 11, 23, 4, 77, 113, 59,
				50, 81, 60, 114, 95, 98, 119, 113, 99, 100,
				60, 39, 127, 53, 103, 95, 125, 106, 106, 118,
				114, 124, 102, 122, 127, 127, 44, 55, 111, 37,
				23, 45, 26, 8, 3, 10, 32, 8, 12, 4,
				20, 9, 92, 71, 31, 85, 7, 91, 22, 22,
				10, 95, 10, 28, 30, 26, 20, 57, 50, 59,
				55, 42, 12, 25, 0, 13, 2, 12, 108, 43,
				48, 34, 45, 36, 102, 43, 33, 43, 61, 47,
				120, 58, 54, 58, 63, 54, 114, 53, 49, 56,
				58, 50, 48, 111, 138, 231, 205, 199, 201, 219,
				196, 141, 159, 131, 219, 145, 219, 135, 198, 220,
				206, 222, 203, 152, 246, 251, 240, 254, 146, 214,
				222, 213, 150, 209, 216, 212, 237, 171, 237, 251,
				252, 224, 254, 172, 162, 213, 225, 237, 243, 226,
				164, 184, 186, 171, 224, 226, 174, 165, 196, 175,
				239, 212, 245, 229, 212, 238, 224, 240, 153, 162,
				134, 157, 139, 136, 137, 159, 175, 138, 142, 193,
				144, 134, 136, 144, 159, 219, 159, 139, 155, 158,
				136, 149, 151, 129, 208, 133, 158, 150, 154, 213,
				167, 170, 176, 233, 184, 174, 160, 184, 167, 226,
				150, 160, 170, 178, 161, 229, 253, 160, 232, 164,
				249, 255, 179, 168, 166, 243, 191, 183, 246, 165,
				181, 187, 77, 78, 8, 1, 85, 30, 81, 3,
				12, 88, 18, 92, 15, 6, 112, 74, 110, 82,
				85, 92, 109, 86, 70, 88, 18, 92, 86, 17,
				84, 66, 82, 21, 103, 126, 123, 125, 46, 109,
				105, 45, 51, 49, 33, 82, 111, 125, 97, 37,
				117, 125, 56, 123, 107, 121, 60, 112, 103, 96,
				100, 49, 116, 114, 52, 32, 75, 56, 1, 19,
				11, 79, 3, 11, 66, 1, 21, 7, 70, 10,
				17, 22, 14, 91, 26, 28, 94, 75, 93, 76,
				66, 94, 36, 30, 32, 22, 6, 28, 43, 41,
				36, 44, 29, 38, 54, 40, 17, 42, 58, 36,
				102, 34, 60, 38, 57, 62, 60, 42, 126, 22,
				50, 41, 97, 97, 126, 28, 55, 47, 117, 20,
				242, 239, 250, 137, 237, 192, 194, 219, 199, 209,
				212, 196, 212, 157, 132, 228, 226, 255, 234, 153,
				253, 208, 210, 203, 215, 193, 196, 212, 196, 141,
				148, 248, 239, 255, 224, 230, 234, 175, 171, 170,
				184, 163, 187, 197, 202, 202, 215, 165, 202, 223,
				205, 185, 251, 231, 255, 248, 226, 231, 249, 254,
				248, 211, 216, 216, 185, 203, 184, 173, 187, 207,
				137, 149, 129, 134, 144, 149, 143, 136, 138, 223,
				218, 191, 180, 180, 173, 223, 172, 185, 167, 211,
				149, 137, 149, 146, 132, 129, 163, 164, 166, 233,
				131, 170, 184, 165, 173, 167, 224, 230, 150, 166,
				182, 182, 191, 251, 156, 184, 170, 190, 136, 164,
				162, 182, 240, 179, 175, 163, 177, 245, 94, 68,
				8, 76, 64, 90, 65, 121, 74, 70, 0, 78,
				80, 66, 86, 66, 83, 77, 93, 87, 30, 73,
				93, 81, 71, 86, 16, 22, 77, 7, 14, 109,
				56, 118, 47, 41, 103, 124, 44, 99, 109, 119,
				32, 96, 38, 113, 101, 105, 115, 127, 56, 93,
				82, 82, 79, 61, 118, 114, 100, 112, 54, 99,
				109, 101, 15, 59, 44, 60, 78, 11, 13, 25,
				3, 67, 12, 4, 8, 0, 16, 13, 90, 15,
				23, 22, 94, 12, 20, 18, 0, 7, 80, 5,
				25, 87, 16, 16, 62, 46, 43, 61, 110, 31,
				8, 24, 98, 55, 57, 49, 35, 18, 42, 46,
				52, 52, 47, 55, 126, 15, 24, 8, 114, 39,
				41, 33, 51, 109, 116, 101, 210, 208, 152, 147,
				246, 157, 209, 253, 230, 246, 255, 227, 199, 212,
				193, 194, 223, 213, 221, 203, 223, 211, 145, 223,
				222, 220, 211, 218, 155, 195, 198, 212, 228, 248,
				238, 236, 252, 175, 224, 232, 236, 228, 244, 233,
				166, 228, 236, 224, 249, 240, 184, 255, 255, 246,
				240, 248, 246, 169, 176, 221, 243, 249, 243, 225,
				130, 203, 129, 154, 206, 131, 137, 158, 145, 195,
				148, 137, 135, 137, 196, 158, 202, 134, 216, 155,
				135, 139, 153, 142, 211, 189, 159, 133, 214, 150,
				212, 131, 171, 167, 161, 173, 238, 188, 184, 172,
				176, 183, 224, 167, 170, 166, 163, 229, 188, 180,
				170, 249, 185, 186, 178, 184, 160, 178, 188, 252,
				180, 187, 187, 182, 65, 6, 92, 91, 79, 65,
				95, 75, 71, 81, 26, 1, 22, 95, 95, 21,
				0, 99, 10, 68, 121, 90, 72, 116, 92, 85,
				95, 117, 87, 67, 85, 21, 100, 100, 124, 41,
				103, 98, 124, 97, 103, 110, 101, 111, 114, 98,
				96, 37, 124, 116, 106, 57, 57, 100, 44, 96,
				53, 75, 33, 35, 109, 39, 105, 56, 17, 90,
				21, 83, 21, 93, 17, 67, 25, 80, 29, 79,
				29, 83, 25, 79, 1, 78, 5, 2, 78, 2,
				81, 6, 67, 14, 74, 10, 68, 10, 90, 14,
				121, 54, 102, 50, 122, 50, 15, 11, 14, 19,
				59, 113, 59, 103, 63, 116, 39, 58, 53, 54,
				41, 52, 56, 53, 63, 58, 62, 34, 148, 231,
				150, 229, 233, 200, 221, 219, 220, 202, 194, 206,
				219, 206, 205, 142, 213, 202, 151, 200, 137, 148,
				208, 212, 141, 144, 216, 209, 217, 212, 254, 255,
				219, 231, 213, 215, 235, 249, 194, 195, 161, 231,
				219, 219, 195, 245, 225, 243, 209, 239, 210, 196,
				242, 237, 249, 235, 246, 222, 202, 203, 189, 254,
				94, 56, 88, 62, 249, 167, 197, 134, 191, 139,
				186, 174, 195, 128, 170, 171, 154, 208, 201, 207,
				179, 141, 211, 202, 215, 209, 136, 158, 142, 149,
				219, 194, 223, 217, 160, 182, 156, 220, 156, 249,
				160, 136, 252, 167, 167, 170, 237, 176, 147, 237,
				230, 170, 172, 170, 145, 234, 247, 241, 136, 237,
				180, 244, 227, 252, 248, 144, 228, 191, 253, 228,
				5, 70, 27, 104, 70, 120, 68, 2, 79, 16,
				106, 14, 75, 20, 105, 74, 86, 27, 29, 94,
				17, 82, 15, 109, 83, 19, 67, 123, 25, 92,
				83, 81, 72, 102, 108, 107, 192, 179, 90, 105,
				64, 35, 83, 100, 116, 110, 101, 105, 58, 120,
				119, 119, 112, 122, 127, 105, 123, 124, 126, 49,
				121, 103, 113, 123, 15, 15, 72, 6, 0, 79,
				60, 5, 27, 16, 41, 46, 53, 2, 22, 12,
				27, 23, 88, 26, 17, 17, 18, 24, 17, 7,
				25, 30, 24, 87, 23, 25, 37, 56, 45, 45,
				10, 38, 63, 46, 35, 49, 36, 97, 36, 50,
				34, 35, 63, 41, 10, 1, 100, 127, 15, 56,
				32, 58, 49, 61, 118, 37, 49, 52, 206, 139,
				220, 192, 195, 202, 195, 216, 214, 131, 207, 194,
				197, 210, 214, 192, 222, 225, 221, 205, 223, 246,
				210, 201, 215, 193, 214, 208, 213, 210, 155, 158,
				165, 200, 225, 224, 195, 234, 255, 254, 227, 228,
				229, 204, 215, 211, 208, 165, 232, 254, 249, 253,
				190, 235, 245, 240, 247, 252, 229, 229, 182, 248,
				247, 246, 159, 153, 141, 141, 160, 128, 152, 205,
				139, 142, 144, 141, 131, 138, 129, 139, 142, 158,
				156, 217, 179, 174, 168, 169, 210, 158, 149, 130,
				133, 150, 147, 144, 234, 185, 173, 170, 171, 166,
				186, 168, 166, 249, 224, 149, 169, 183, 173, 166,
				250, 230, 248, 138, 151, 146, 252, 190, 179, 189,
				190, 190, 162, 247, 166, 176, 75, 79, 8, 82,
				30, 82, 12, 79, 91, 87, 69, 82, 10, 7,
				84, 74, 73, 82, 76, 80, 81, 81, 28, 70,
				3, 78, 16, 67, 83, 86, 87, 93, 111, 111,
				40, 108, 96, 107, 45, 64, 83, 87, 84, 33,
				101, 107, 109, 96, 116, 111, 56, 106, 107, 124,
				127, 120, 97, 96, 118, 100, 122, 123, 109, 53,
				9, 4, 6, 7, 11, 12, 24, 8, 6, 48,
				21, 3, 21, 4, 22, 12, 24, 30, 88, 13,
				17, 69, 92, 62, 29, 29, 30, 20, 21, 3,
				29, 26, 36, 107, 36, 38, 61, 59, 109, 109,
				22, 49, 57, 40, 40, 32, 100, 49, 53, 123,
				42, 60, 61, 48, 50, 51, 55, 48, 36, 127,
				120, 121, 7, 33, 203, 217, 220, 192, 192, 200,
				140, 224, 243, 247, 244, 129, 229, 203, 205, 192,
				212, 207, 150, 151, 144, 236, 200, 220, 192, 199,
				217, 223, 209, 151, 249, 228, 222, 223, 168, 218,
				235, 253, 250, 232, 240, 173, 174, 175, 197, 200,
				201, 186, 246, 244, 251, 248, 242, 247, 243, 238,
				230, 201, 245, 229, 247, 212, 253, 252, 174, 153,
				129, 159, 139, 157, 136, 130, 140, 151, 205, 130,
				135, 149, 129, 144, 148, 144, 150, 150, 137, 145,
				152, 145, 159, 128, 221, 133, 143, 135, 145, 216,
				167, 162, 187, 186, 167, 161, 171, 247, 226, 184,
				240, 188, 157, 188, 245, 184, 135, 225, 240, 245,
				247, 187, 176, 176, 161, 254, 180, 176, 162, 182,
				144, 180, 94, 74, 6, 110, 75, 91, 122, 76,
				78, 86, 69, 103, 84, 72, 73, 113, 91, 92,
				113, 87, 72, 94, 80, 84, 86, 19, 83, 89,
				89, 94, 87, 80, 42, 127, 105, 110, 47, 109,
				111, 105, 121, 51, 125, 49, 126, 124, 52, 63,
				66, 41, 101, 123, 119, 107, 49, 110, 102, 97,
				121, 127, 113, 117, 123, 122, 6, 14, 9, 7,
				21, 95, 17, 87, 66, 24, 81, 28, 7, 21,
				22, 4, 3, 24, 23, 20, 14, 30, 31, 9,
				95, 18, 2, 3, 23, 14, 78, 85, 100, 101,
				102, 58, 58, 61, 57, 46, 54, 54, 50, 36,
				61, 119, 57, 30, 33, 106, 37, 4, 100, 127,
				56, 60, 38, 54, 52, 48, 34, 50, 121, 33,
				195, 198, 205, 204, 192, 218, 193, 203, 206, 204,
				193, 213, 149, 149, 194, 201, 213, 218, 204, 143,
				138, 217, 208, 210, 211, 199, 217, 223, 209, 154,
				196, 218, 227, 229, 252, 229, 225, 225, 235, 189,
				250, 248, 176, 187, 222, 179, 249, 225, 245, 238,
				250, 245, 251, 178, 240, 242, 252, 244, 160, 233,
				237, 167, 174, 205, 210, 150, 132, 134, 128, 136,
				218, 217, 210, 155, 155, 209, 220, 191, 213, 211,
				135, 146, 150, 141, 155, 152, 153, 143, 156, 134,
				156, 157, 219, 147, 149, 129, 171, 164, 171, 189,
				171, 187, 225, 190, 182, 177, 169, 175, 161, 179,
				173, 168, 191, 183, 183, 183, 185, 242, 169, 179,
				161, 186, 183, 191, 179, 179, 176, 186, 95, 73,
				68, 76, 3, 67, 67, 67, 69, 14, 85, 79,
				85, 78, 67, 75, 95, 95, 84, 86, 80, 88,
				10, 9, 31, 70, 94, 66, 95, 80, 90, 80,
				110, 126, 102, 122, 103, 104, 98, 104, 102, 118,
				116, 103, 62, 42, 119, 113, 104, 114, 118, 126,
				104, 118, 111, 116, 112, 127, 117, 60, 101, 99,
				102, 124, 4, 12, 28, 16, 30, 10, 65, 9,
				7, 16, 3, 2, 20, 14, 20, 17, 19, 20,
				22, 13, 7, 15, 25, 80, 22, 22, 3, 18,
				21, 5, 29, 5, 62, 34, 39, 39, 99, 46,
				62, 63, 35, 58, 52, 56, 54, 34, 105, 33,
				63, 40, 59, 58, 44, 54, 44, 41, 59, 60,
				62, 124, 37, 35, 38, 32, 201, 223, 221, 219,
				203, 200, 201, 195, 199, 209, 193, 205, 139, 192,
				200, 202, 151, 216, 209, 201, 214, 218, 206, 212,
				220, 212, 144, 225, 242, 226, 148, 199, 239, 232,
				237, 224, 248, 234, 232, 183, 162, 173, 174, 175,
				197, 206, 212, 205, 197, 203, 220, 204, 217, 250,
				242, 248, 224, 242, 252, 214, 250, 248, 215, 252,
				154, 131, 141, 155, 135, 129, 139, 195, 167, 155,
				148, 147, 135, 132, 144, 181, 190, 174, 216, 157,
				145, 154, 143, 221, 156, 156, 132, 209, 133, 131,
				149, 135, 190, 235, 191, 160, 186, 167, 236, 190,
				182, 162, 178, 181, 230, 161, 168, 164, 189, 251,
				255, 162, 238, 229, 132, 239, 175, 244, 131, 168,
				165, 163, 177, 184, 7, 127, 65, 93, 66, 74,
				22, 13, 97, 74, 80, 73, 67, 85, 65, 65,
				23, 120, 87, 87, 74, 90, 68, 73, 8, 19,
				117, 95, 85, 69, 77, 69, 126, 98, 103, 103,
				52, 47, 119, 61, 127, 77, 111, 33, 99, 105,
				103, 119, 99, 107, 108, 112, 113, 113, 60, 118,
				119, 106, 48, 98, 115, 99, 83, 112, 30, 31,
				1, 7, 9, 79, 14, 20, 22, 6, 19, 65,
				0, 8, 22, 69, 93, 0, 72, 4, 89, 95,
				18, 18, 6, 83, 25, 28, 6, 27, 17, 24,
				47, 37, 60, 44, 42, 14, 41, 62, 5, 32,
				45, 5, 35, 36, 54, 60, 42, 47, 120, 55,
				49, 43, 124, 52, 63, 35, 60, 52, 59, 50,
				58, 33, 207, 207, 136, 207, 193, 221, 140, 138,
				217, 147, 221, 134, 227, 201, 199, 215, 148, 155,
				241, 239, 132, 159, 156, 157, 247, 221, 211, 195,
				152, 151, 255, 240, 211, 177, 168, 169, 203, 225,
				239, 255, 172, 163, 196, 192, 210, 198, 190, 165,
				223, 245, 251, 235, 176, 191, 221, 220, 214, 169,
				176, 177, 210, 242, 247, 231, 147, 155, 156, 140,
				138, 213, 204, 205, 163, 150, 148, 137, 165, 143,
				129, 134, 145, 193, 216, 217, 133, 207, 129, 174,
				155, 137, 149, 130, 204, 215, 212, 213, 234, 235,
				232, 138, 143, 131, 143, 240, 185, 243, 189, 237,
				230, 151, 150, 138, 153, 158, 139, 138, 155, 155,
				225, 166, 227, 174, 252, 241, 132, 146, 151, 144,
				99, 125, 109, 109, 19, 84, 30, 80, 2, 11,
				66, 88, 82, 66, 87, 12, 125, 94, 86, 92,
				76, 94, 80, 122, 94, 92, 115, 88, 70, 95,
				81, 71, 99, 101, 111, 39, 76, 122, 101, 97,
				102, 74, 86, 77, 99, 105, 99, 113, 114, 59,
				119, 127, 62, 86, 74, 61, 124, 124, 100, 49,
				96, 118, 120, 124, 14, 74, 72, 44, 22, 31,
				9, 14, 22, 6, 4, 65, 91, 71, 31, 85,
				7, 87, 88, 58, 22, 26, 31, 22, 23, 23,
				80, 76, 86, 12, 69, 8, 8, 62, 33, 37,
				42, 14, 13, 9, 98, 45, 47, 53, 102, 46,
				41, 53, 54, 62, 53, 60, 48, 43, 57, 57,
				114, 53, 63, 35, 118, 112, 47, 101, 215, 140,
				230, 198, 142, 220, 201, 206, 215, 209, 201, 213,
				223, 226, 202, 198, 200, 194, 200, 205, 215, 208,
				210, 157, 215, 221, 209, 211, 218, 210, 208, 244,
				255, 255, 224, 236, 224, 251, 229, 238, 227, 247,
				233, 238, 232, 167, 225, 235, 251, 249, 244, 252,
				250, 218, 242, 254, 224, 234, 224, 229, 255, 248,
				250, 181, 139, 133, 140, 201, 175, 154, 152, 133,
				135, 141, 148, 136, 133, 134, 144, 140, 149, 149,
				216, 156, 144, 158, 158, 145, 151, 151, 207, 206,
				201, 179, 149, 129, 171, 133, 167, 189, 167, 169,
				165, 174, 163, 183, 169, 174, 168, 151, 128, 144,
				244, 158, 160, 173, 172, 190, 191, 169, 128, 182,
				179, 180, 191, 161, 177, 177, 10, 79, 73, 93,
				79, 15, 64, 72, 76, 68, 84, 73, 6, 78,
				87, 5, 86, 94, 75, 74, 30, 75, 84, 92,
				92, 19, 93, 88, 88, 23, 88, 80, 100, 108,
				124, 97, 46, 40, 119, 61, 127, 35, 98, 120,
				114, 98, 119, 34, 78, 115, 125, 107, 123, 63,
				125, 111, 119, 51, 116, 100, 102, 123, 125, 118,
				11, 31, 13, 73, 11, 1, 24, 31, 11, 6,
				19, 65, 15, 9, 68, 17, 18, 30, 88, 62,
				60, 43, 92, 30, 29, 31, 28, 20, 21, 3,
				29, 26, 36, 106, 104, 11, 34, 32, 47, 38,
				98, 45, 53, 44, 36, 34, 54, 54, 122, 102,
				120, 126, 121, 113, 124, 30, 61, 63, 60, 52,
				53, 35, 61, 58, 196, 139, 223, 192, 194, 195,
				140, 207, 199, 131, 195, 205, 195, 198, 214, 192,
				222, 154, 255, 251, 234, 224, 236, 249, 231, 246,
				194, 195, 217, 197, 142, 149, 196, 228, 168, 206,
				204, 219, 161, 196, 246, 230, 237, 161, 224, 232,
				241, 235, 254, 187, 239, 240, 234, 247, 188, 209,
				208, 179, 246, 253, 247, 240, 180, 189, 134, 138,
				155, 157, 195, 141, 128, 130, 129, 136, 201, 164,
				148, 149, 139, 151, 192, 219, 182, 150, 138, 223,
				157, 145, 158, 211, 183, 179, 162, 215, 150, 153,
				165, 168, 163, 186, 238, 189, 169, 174, 167, 170,
				182, 164, 162, 230, 228, 128, 162, 171, 189, 186,
				170, 186, 184, 253, 166, 188, 164, 176, 186, 247,
				233, 245, 81, 27, 85, 5, 14, 93, 73, 78,
				71, 74, 86, 68, 66, 7, 102, 73, 85, 88,
				83, 119, 75, 82, 94, 88, 64, 64, 16, 12,
				22, 16, 79, 4, 119, 44, 73, 109, 106, 102,
				98, 106, 34, 68, 66, 85, 60, 39, 39, 126,
				42, 102, 34, 57, 101, 46, 97, 94, 115, 125,
				126, 126, 98, 55, 117, 113, 14, 75, 15, 12,
				0, 10, 30, 12, 14, 78, 2, 13, 9, 4,
				15, 72, 14, 9, 25, 23, 13, 25, 25, 15,
				82, 26, 4, 20, 27, 87, 21, 6, 106, 63,
				32, 44, 60, 42, 108, 36, 49, 99, 46, 46,
				102, 52, 48, 36, 40, 47, 49, 55, 57, 127,
				62, 49, 61, 48, 59, 113, 55, 33, 53, 60,
				198, 202, 202, 197, 203, 142, 140, 255, 199, 201,
				197, 194, 210, 194, 192, 133, 211, 207, 221, 212,
				132, 159, 254, 209, 221, 208, 219, 255, 195, 218,
				214, 208, 248, 171, 181, 169, 245, 191, 241, 161,
				162, 207, 225, 242, 242, 197, 232, 234, 249, 240,
				184, 164, 190, 228, 173, 224, 245, 246, 254, 244,
				228, 246, 248, 184, 136, 135, 135, 138, 133, 194,
				152, 159, 131, 141, 147, 135, 131, 149, 196, 181,
				190, 174, 216, 139, 155, 156, 153, 148, 132, 150,
				148, 203, 214, 181, 152, 154, 169, 160, 134, 188,
				163, 173, 169, 191, 226, 254, 224, 186, 246, 186,
				232, 229, 150, 186, 171, 173, 156, 179, 179, 190,
				185, 243, 237, 241, 173, 230, 169, 156, 68, 72,
				71, 68, 94, 67, 73, 89, 71, 3, 104, 101,
				106, 100, 4, 67, 72, 90, 85, 92, 30, 77,
				89, 94, 87, 90, 70, 84, 82, 23, 28, 88,
				121, 108, 40, 52, 46, 76, 69, 68, 93, 64,
				108, 104, 99, 105, 112, 67, 79, 87, 84, 35,
				62, 91, 80, 80, 65, 76, 86, 67, 87, 90,
				81, 47, 74, 46, 26, 27, 1, 29, 76, 26,
				10, 10, 12, 4, 70, 21, 1, 4, 30, 18,
				22, 30, 94, 60, 53, 52, 82, 23, 17, 5,
				23, 77, 84, 37, 46, 62, 104, 29, 55, 63,
				41, 109, 33, 44, 53, 45, 34, 103, 42, 42,
				46, 123, 58, 60, 126, 59, 57, 41, 55, 48,
				36, 52, 50, 118, 17, 39, 216, 196, 218, 137,
				217, 199, 197, 193, 199, 131, 196, 196, 197, 200,
				192, 204, 212, 220, 152, 253, 242, 242, 239, 157,
				212, 193, 209, 220, 211, 141, 148, 241, 239, 248,
				252, 224, 224, 238, 248, 228, 237, 237, 201, 229,
				188, 167, 255, 181, 231, 183, 184, 208, 240, 233,
				243, 246, 247, 218, 244, 171, 182, 167, 236, 238,
				219, 209, 176, 216, 216, 146
			};
			// Visits every byte exactly once. The mask depends only on the byte's position, so the
			// order of the visits does not affect the result.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// The mask for position i is the low eight bits of i XORed with 170. The cast to
				// byte keeps only those bits, so the key repeats every 256 positions. For i = 300,
				// (byte)300 is 44 and 44 XOR 170 = 134; at i = 0 and at i = 256 the key is 170.
				// XOR undoes itself, so a second pass would restore the stored values, and the
				// loop must run only once, as it does here in the type initializer.
				StringTable.EncodedBytes[i] = (byte)(StringTable.EncodedBytes[i] ^ (byte)i ^ 170);
			}
		}

		/// <summary>
		/// Turns count bytes starting at offset into text and stores it at DecodedStrings[index]
		/// before returning it. Offset and count are byte positions, not character positions. A
		/// multi-byte UTF-8 sequence becomes one character, so the result can be shorter than
		/// count, and a slice that splits a sequence yields a replacement character at the cut. A
		/// range running past the array makes GetString throw ArgumentOutOfRangeException before
		/// anything is stored, so the slot stays null.
		/// </summary>
		private static string Decode(int index, int offset, int count)
		{
			string text = Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, count);
			// If two threads miss the cache at the same time, both decode the same bytes and both
			// store the result. The strings are equal in content, and the later write replaces the
			// earlier one. No lock is taken, and the cached reference a caller receives can differ
			// from the one left in the slot.
			StringTable.DecodedStrings[index] = text;
			return text;
		}

		/// <summary>
		/// Holds the masked bytes only until the static constructor finishes; from then on it holds
		/// the plain UTF-8 that Decode reads. The field is internal and writable. Any change to its
		/// contents after startup alters the text of entries not yet cached, while entries already
		/// decoded keep their earlier value.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// A cache indexed by accessor number, where a null slot means the entry has not been
		/// decoded yet. Slots are never cleared, so each string is decoded at most once, unless two
		/// threads race on its first use.
		/// </summary>
		internal static string[] DecodedStrings;
	}
}
