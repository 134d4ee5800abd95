/*
 * Holds 36 text strings in one byte array that the static constructor unmasks once. Each string
 * comes out through a numbered accessor that decodes its slice on first use and caches it. Each
 * accessor passes its own cache index, a byte offset and a byte length into the shared array. The
 * slices lie end to end, so each offset equals the previous offset plus the previous length. The
 * other files read their messages, labels, header and request address through these accessors. The
 * byte array, the offsets and the cache size must therefore change together.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Messages {
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	class StringTable {
		 /// <summary>
		 /// After the static constructor runs, this holds the unmasked bytes of all strings, and
		 /// each accessor reads only its own slice.
		 /// </summary>
		 internal static  byte[] StringBytes;
 /// <summary>
 /// Has one slot per accessor, indexed by the number in the accessor's name. A null slot means that
 /// string has not been decoded yet.
 /// </summary>
 internal static  String[] CachedStrings;

/// <summary>
/// Decodes length bytes starting at offset as UTF-8, stores the result in the cache slot and
/// returns it, so later calls skip decoding. Offsets and lengths count bytes, not characters, so a
/// multi-byte character uses more than one byte of its slice.
/// </summary>
private static String Decode(int index, int offset, int length) { String value = Encoding.UTF8.GetString(StringBytes, offset, length); return CachedStrings[index] = value; }
/// <summary>
/// Every accessor follows this pattern. For example, the first call to Text0 finds slot 0 null and
/// decodes bytes 0 through 4 (offset 0, length 5). The next call returns the stored string
/// directly.
/// </summary>
public static String Text0() { return CachedStrings[0]  ?? Decode(0, 0, 5); }
/// <summary>
/// Text1 starts at 5 because Text0 covers offset 0 with length 5, and Text2 starts at 15, which is
/// 5 plus 10.
/// </summary>
public static String Text1() { return CachedStrings[1]  ?? Decode(1, 5, 10); }
public static String Text2() { return CachedStrings[2]  ?? Decode(2, 15, 8); }
public static String Text3() { return CachedStrings[3]  ?? Decode(3, 23, 27); }
public static String Text4() { return CachedStrings[4]  ?? Decode(4, 50, 23); }
/// <summary>
/// This slice has length 0, so Text6 starts at the same offset 73.
/// </summary>
public static String Text5() { return CachedStrings[5]  ?? Decode(5, 73, 0); }
public static String Text6() { return CachedStrings[6]  ?? Decode(6, 73, 16); }
public static String Text7() { return CachedStrings[7]  ?? Decode(7, 89, 19); }
/// <summary>
/// The reporter builds its request Uri from this slice. At 121 bytes it is the longest, and it ends
/// at 229, where Text9 begins.
/// </summary>
public static String Text8() { return CachedStrings[8]  ?? Decode(8, 108, 121); }
public static String Text9() { return CachedStrings[9]  ?? Decode(9, 229, 12); }
public static String Text10() { return CachedStrings[10]  ?? Decode(10, 241, 16); }
/// <summary>
/// Text11 and Text12 give the command's name and second argument in the banking plugin, and Text11
/// is also passed as its third argument.
/// </summary>
public static String Text11() { return CachedStrings[11]  ?? Decode(11, 257, 5); }
public static String Text12() { return CachedStrings[12]  ?? Decode(12, 262, 36); }
public static String Text13() { return CachedStrings[13]  ?? Decode(13, 298, 2); }
public static String Text14() { return CachedStrings[14]  ?? Decode(14, 300, 6); }
public static String Text15() { return CachedStrings[15]  ?? Decode(15, 306, 26); }
public static String Text16() { return CachedStrings[16]  ?? Decode(16, 332, 30); }
public static String Text17() { return CachedStrings[17]  ?? Decode(17, 362, 27); }
public static String Text18() { return CachedStrings[18]  ?? Decode(18, 389, 25); }
public static String Text19() { return CachedStrings[19]  ?? Decode(19, 414, 50); }
public static String Text20() { return CachedStrings[20]  ?? Decode(20, 464, 72); }
public static String Text21() { return CachedStrings[21]  ?? Decode(21, 536, 63); }
public static String Text22() { return CachedStrings[22]  ?? Decode(22, 599, 20); }
public static String Text23() { return CachedStrings[23]  ?? Decode(23, 619, 24); }
public static String Text24() { return CachedStrings[24]  ?? Decode(24, 643, 62); }
public static String Text25() { return CachedStrings[25]  ?? Decode(25, 705, 58); }
public static String Text26() { return CachedStrings[26]  ?? Decode(26, 763, 11); }
public static String Text27() { return CachedStrings[27]  ?? Decode(27, 774, 13); }
public static String Text28() { return CachedStrings[28]  ?? Decode(28, 787, 41); }
public static String Text29() { return CachedStrings[29]  ?? Decode(29, 828, 27); }
public static String Text30() { return CachedStrings[30]  ?? Decode(30, 855, 66); }
public static String Text31() { return CachedStrings[31]  ?? Decode(31, 921, 11); }
public static String Text32() { return CachedStrings[32]  ?? Decode(32, 932, 9); }
public static String Text33() { return CachedStrings[33]  ?? Decode(33, 941, 61); }
public static String Text34() { return CachedStrings[34]  ?? Decode(34, 1002, 63); }
/// <summary>
/// The last slice ends at 1065 plus 52, which is 1117, so the array must hold at least 1117 bytes
/// for every accessor to work.
/// </summary>
public static String Text35() { return CachedStrings[35]  ?? Decode(35, 1065, 52); }
/// <summary>
/// Runs once, before any static member of the class is first used, so every accessor sees the
/// unmasked array and an allocated cache.
/// </summary>
static StringTable() {
			// The size 36 matches Text0 through Text35, so adding an accessor needs a larger array
			// here.
			CachedStrings = new String[36];
// The bytes are stored masked, and the loop below turns them into UTF-8 in place.
StringBytes = new byte[]{ 155, 133, 152, 135, 158, 237, 197, 193, 206, 240, 217, 210, 210, 194, 201, 245, 214, 206, 223, 208, 208, 159, 155, 154, 146, 218, 222, 216, 194, 222, 213, 217, 227, 248, 75, 32, 174, 238, 250, 232, 225, 163, 243, 244, 229, 228, 71, 45, 233, 181, 214, 246, 243, 191, 248, 232, 178, 224, 245, 227, 224, 242, 225, 231, 202, 195, 132, 128, 157, 155, 137, 196, 216, 173, 143, 140, 198, 131, 145, 197, 137, 158, 138, 143, 155, 138, 142, 221, 200, 165, 149, 131, 133, 158, 155, 155, 234, 175, 189, 233, 190, 163, 185, 170, 171, 173, 224, 251, 174, 179, 176, 181, 169, 225, 247, 246, 186, 182, 175, 190, 189, 161, 180, 255, 181, 184, 185, 250, 75, 91, 65, 6, 89, 74, 78, 69, 77, 76, 75, 82, 9, 22, 21, 29, 14, 10, 13, 12, 7, 6, 9, 11, 6, 7, 1, 3, 7, 7, 12, 13, 37, 99, 61, 125, 116, 66, 61, 117, 120, 73, 81, 56, 105, 101, 102, 81, 109, 76, 97, 111, 103, 107, 47, 66, 74, 42, 93, 78, 88, 118, 90, 81, 90, 47, 10, 12, 63, 62, 4, 61, 15, 44, 6, 17, 1, 54, 41, 3, 20, 13, 34, 40, 58, 29, 45, 54, 35, 27, 21, 3, 78, 34, 29, 54, 30, 2, 31, 1, 32, 12, 35, 35, 54, 38, 46, 53, 107, 19, 61, 53, 63, 58, 40, 41, 50, 54, 63, 60, 38, 58, 63, 63, 121, 61, 39, 58, 196, 132, 202, 192, 194, 195, 252, 200, 208, 206, 197, 213, 134, 195, 131, 202, 207, 205, 202, 208, 204, 159, 208, 216, 146, 222, 213, 223, 195, 151, 208, 208, 249, 171, 238, 232, 237, 251, 249, 255, 231, 240, 207, 234, 195, 245, 246, 224, 239, 233, 222, 248, 253, 235, 233, 239, 247, 179, 244, 182, 243, 249, 224, 231, 143, 155, 154, 128, 157, 138, 204, 157, 141, 150, 146, 193, 163, 137, 144, 151, 159, 129, 216, 149, 159, 223, 143, 146, 159, 158, 149, 209, 152, 52, 93, 150, 175, 184, 187, 168, 167, 189, 169, 227, 236, 237, 252, 162, 169, 171, 171, 183, 231, 188, 170, 188, 187, 177, 226, 142, 187, 180, 190, 180, 172, 235, 251, 182, 69, 71, 71, 91, 16, 19, 79, 66, 78, 76, 82, 28, 84, 66, 64, 27, 124, 94, 74, 84, 91, 77, 0, 18, 81, 92, 92, 94, 68, 9, 8, 86, 101, 103, 103, 123, 51, 125, 105, 105, 60, 74, 108, 33, 104, 32, 125, 37, 123, 59, 104, 124, 108, 108, 115, 115, 124, 118, 48, 210, 182, 55, 100, 103, 5, 19, 1, 4, 7, 27, 175, 196, 94, 76, 3, 14, 10, 8, 22, 91, 44, 20, 13, 10, 94, 17, 91, 28, 4, 22, 10, 81, 6, 22, 7, 85, 46, 108, 45, 39, 58, 61, 41, 61, 48, 42, 51, 36, 106, 103, 50, 42, 47, 40, 120, 55, 59, 127, 44, 50, 39, 37, 53, 43, 118, 51, 59, 59, 201, 139, 216, 200, 221, 143, 202, 204, 203, 209, 197, 129, 194, 194, 132, 195, 219, 216, 204, 204, 204, 218, 156, 156, 228, 220, 197, 194, 150, 217, 209, 149, 250, 228, 253, 255, 235, 245, 172, 253, 227, 240, 160, 231, 231, 238, 246, 224, 186, 238, 246, 252, 190, 249, 253, 254, 230, 230, 226, 244, 182, 249, 87, 60, 141, 138, 156, 128, 152, 138, 204, 130, 151, 195, 35, 72, 129, 134, 136, 128, 218, 56, 88, 217, 206, 223, 221, 187, 147, 144, 132, 132, 132, 146, 212, 145, 237, 174, 166, 189, 188, 170, 188, 191, 171, 176, 165, 141, 167, 231, 162, 164, 185, 175, 173, 171, 187, 255, 175, 250, 17, 122, 188, 18, 126, 161, 177, 245, 233, 139, 8, 203, 172, 131, 12, 17, 65, 76, 76, 78, 84, 26, 75, 87, 91, 85, 95, 92, 0, 23, 108, 79, 241, 154, 92, 242, 158, 65, 81, 88, 111, 101, 124, 41, 108, 110, 98, 110, 99, 106, 114, 100, 38, 102, 113, 113, 117, 118, 121, 109, 119, 110, 105, 120, 59, 47, 63, 114, 121, 123, 123, 103, 84, 87, 11, 6, 2, 0, 30, 80, 5, 17, 5, 4, 8, 89, 50, 10, 15, 8, 88, 15, 27, 17, 25, 7, 82, 23, 21, 81, 6, 22, 13, 16, 56, 107, 36, 40, 110, 41, 45, 46, 54, 54, 50, 36, 102, 52, 99, 134, 243, 55, 61, 47, 63, 49, 40, 125, 145, 243, 112, 179, 212, 251, 104, 122, 201, 196, 196, 198, 220, 145, 144, 206, 205, 207, 207, 211, 155, 192, 214, 192, 223, 213, 134, 153, 200, 214, 217, 211, 198, 147, 212, 212, 150, 199, 213, 204, 239, 249, 168, 229, 239, 175, 234, 236, 225, 247, 245, 243, 227, 167, 247, 162, 89, 50, 244, 252, 232, 254, 242, 233, 178, 80, 48, 177, 170, 244, 251, 249, 133, 153, 213, 155, 139, 139, 210, 187, 141, 150, 147, 193, 136, 192, 133, 147, 159, 129, 216, 137, 159, 140, 220, 31, 112, 95, 208, 148, 152, 215, 150, 148, 164, 186, 189, 172, 238, 238, 236, 155, 173, 182, 179, 225, 168, 162, 228, 181, 181, 174, 174, 188, 164, 255, 184, 178, 188, 176, 240, 161, 183, 164, 244, 165, 75, 82, 77, 91, 14, 67, 77, 13, 68, 66, 67, 85, 83, 85, 65, 5, 27, 7, 23, 90, 81, 83, 83, 79, 12, 15, 83, 94, 90, 88, 70, 8, 120, 110, 108, 55, 46, 97, 43, 108, 34, 115, 97, 114, 38, 229, 134, 169, 58, 126, 118, 57, 124, 126, 114, 108, 103, 118, 60, 49, 127, 123, 52, 123, 15, 75, 24, 12, 27, 27, 76, 9, 13, 13, 3, 65, 22, 6, 23, 69, 10, 26, 1, 28, 12, 95, 16, 28, 82, 21, 17, 18, 2, 2, 6, 16, 106, 106, 116, 102, 45, 32, 32, 34, 48, 125, 124, 34, 41, 43, 43, 55, 103, 41, 61, 61, 96, 9, 51, 40, 33, 115, 49, 39, 51, 45, 116, 39, 207, 205, 221, 218, 203, 221, 140, 201, 199, 131, 208, 192, 223, 194, 214, 133, 214, 218, 152, 223, 223, 220, 200, 200, 192, 214, 144, 194, 145, 116, 29, 217, 239, 253, 233, 231, 250, 175, 79, 45, 162, 163, 246, 232, 227, 233, 240, 165, 254, 254, 184, 235, 251, 249, 233, 238, 247, 225, 176, 245, 243, 183, 228, 244, 147, 142, 154, 201, 130, 142, 204, 139, 131, 128, 148, 148, 148, 130, 196, 150, 221, 56, 81, 149, 155, 137, 157, 147, 134, 211, 51, 81, 214 };
// Each byte is XORed with its own index and with 0xAA. The byte cast keeps only the low 8 bits, so
// index 256 masks the same as index 0. For example, a made-up stored byte 0 at index 1 gives 0 ^ 1
// ^ 0xAA, which is 0xAB. XOR undoes itself, so new text is stored by applying the same formula to
// its UTF-8 bytes at their final positions.
for (int i = 0; i < StringBytes.Length; i++) StringBytes[i] = (byte)(StringBytes[i] ^ i ^ 0xAA);
		}
	}
}
