/*
 * Builds strings on demand from one shared UTF-8 byte buffer, one string per numbered slot, and
 * keeps each result for later calls. Each public accessor pairs a fixed slot index with a fixed
 * byte offset and length. It reads that slot in Cache and calls Decode only when the slot is still
 * null; Decode slices Data, converts the bytes and stores the text back into the same slot. Data
 * and Cache are static state shared by all accessors, so both must be assigned before the first
 * accessor runs. Once filled, a slot is returned straight from Cache and Data is not read again
 * for it.
 */
namespace a
{
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal partial class j
    {
        /// <summary>
        /// Holds the encoded text of every slot back to back, and the accessors read only fixed
        /// slices of it. The furthest slice ends at 0x2d71 + 3 = 0x2d74, so the array needs at
        /// least 11636 bytes. If it is shorter, Encoding.GetString throws
        /// ArgumentOutOfRangeException for any slice that runs past its end. Replacing or editing
        /// Data after a slot has been cached has no effect on that slot, because the cached string
        /// is returned without looking at Data.
        /// </summary>
        internal static byte[] Data;
        /// <summary>
        /// Holds one entry per slot, indexed by the number each accessor passes, with null meaning
        /// not yet decoded. The highest slot used is 0x15a (346), so the array needs at least 347
        /// entries, or the last accessors throw IndexOutOfRangeException on the lookup itself.
        /// Entries are filled lazily and nothing here clears them. Setting an entry back to null
        /// makes the next call to its accessor decode the bytes again.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Converts the byte range from offset up to offset + length - 1 of Data with the UTF-8
        /// decoder. It records the result under index before returning it, so the caller's ??
        /// expression hands back the same string object it has just cached. Invalid byte sequences
        /// become U+FFFD replacement characters rather than throwing. The same happens if a slice
        /// boundary cuts through a multi-byte character. Nothing checks that index, offset and
        /// length belong together; each accessor supplies the matching triple.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // A length of zero gives an empty string, which is not null and so still gets cached.
            // A negative offset or length, or a range past the end of Data, throws here, before
            // Cache is written.
            string str = Encoding.UTF8.GetString(Data, offset, length);
            // Storing the result before returning it is what lets the ?? check in the accessors
            // skip this method on later calls. There is no lock. If two threads miss on the same
            // slot at the same time, both decode it and the later store replaces the earlier one
            // with a string of equal text.
            Cache[index] = str;
            return str;
        }

        /// <summary>
        /// Serves slot 0 from bytes 0 to 14 of Data. The pattern repeated by every accessor below
        /// is: read Cache[n] and, if it is null, call Decode(n, offset, length). The first argument
        /// to Decode has to equal the Cache index being read. Otherwise the lookup would keep
        /// missing and decode on every call while filling a different slot.
        /// </summary>
        public static string 쎦()
        {
            // Trace: on the first call Cache[0] is null, so Decode(0, 0, 15) reads Data[0] to
            // Data[14], stores the text in Cache[0] and returns it. On a second call the text
            // comes from Cache[0] directly.
            return (Cache[0] ?? Decode(0, 0, 15));
        }

        public static string 썫()
        {
            // Slot 1 starts at byte 15, where slot 0's 15 bytes end, and spans 11 bytes. The next
            // slot therefore begins at 15 + 11 = 26, which is written 0x1a below.
            return (Cache[1] ?? Decode(1, 15, 11));
        }

        public static string 썛()
        {
            // 0x1a + 3 = 0x1d, which is the offset of slot 3. Each offset is the previous offset
            // plus the previous length. Changing the length of this slice would mean moving every
            // later offset by the same amount to keep the slices from overlapping.
            return (Cache[2] ?? Decode(2, 0x1a, 3));
        }

        public static string 쎍()
        {
            // Five bytes from 0x1d (29) through 33; slot 4 starts at 34, written 0x22.
            return (Cache[3] ?? Decode(3, 0x1d, 5));
        }

        public static string 쎖()
        {
            // Ten bytes from 0x22 end just before 0x2c, where slot 5 begins.
            return (Cache[4] ?? Decode(4, 0x22, 10));
        }

        public static string 쌭()
        {
            // 29 bytes (0x1d) starting at 0x2c = 44 end before 73 = 0x49, which is the single byte
            // read by slot 6.
            return (Cache[5] ?? Decode(5, 0x2c, 0x1d));
        }

        public static string 쎥()
        {
            // One-byte slice at 0x49. A single byte below 0x80 decodes to one character; a lone
            // byte at or above 0x80 decodes to a replacement character.
            return (Cache[6] ?? Decode(6, 0x49, 1));
        }

        public static string 쌮()
        {
            // 25 bytes (0x19) from 0x4a = 74 run through 98, so slot 8 takes the single byte at 99
            // = 0x63.
            return (Cache[7] ?? Decode(7, 0x4a, 0x19));
        }

        public static string 썼()
        {
            return (Cache[8] ?? Decode(8, 0x63, 1));
        }

        public static string 썝()
        {
            // The offset is written in decimal as 100 while its neighbours use hex. It equals
            // 0x64, which is 0x63 + 1 following slot 8's one byte.
            return (Cache[9] ?? Decode(9, 100, 0x30));
        }

        public static string 썤()
        {
            // Slot 9 ended at 100 + 0x30 = 148 = 0x94, so this 8-byte slice starts there and ends
            // before 0x9c.
            return (Cache[10] ?? Decode(10, 0x94, 8));
        }

        public static string 썙()
        {
            // One of the longer slices, 0xf3 = 243 bytes, from 0x9c = 156 through 398. Slot 12
            // starts at 399 = 0x18f.
            return (Cache[11] ?? Decode(11, 0x9c, 0xf3));
        }

        public static string 쎙()
        {
            return (Cache[12] ?? Decode(12, 0x18f, 7));
        }

        public static string 썴()
        {
            // Five bytes from 0x196 through 0x19a, leaving 0x19b for slot 14.
            return (Cache[13] ?? Decode(13, 0x196, 5));
        }

        public static string 쌵()
        {
            // Also 243 bytes: 0x19b + 0xf3 = 0x28e, which is the offset of slot 15.
            return (Cache[14] ?? Decode(14, 0x19b, 0xf3));
        }

        public static string 썒()
        {
            return (Cache[15] ?? Decode(15, 0x28e, 6));
        }

        public static string 쎗()
        {
            // The Cache index is written 16 and the Decode index 0x10. Both name the same slot, so
            // the read and the store agree.
            return (Cache[16] ?? Decode(0x10, 660, 7));
        }

        public static string 쎕()
        {
            // Zero-length slice at 0x29b. Decode returns an empty string and caches it, so later
            // calls hit the cache like any other slot. Slot 0x12 starts at the same offset because
            // this slice consumes no bytes.
            return (Cache[0x11] ?? Decode(0x11, 0x29b, 0));
        }

        public static string 썄()
        {
            // Shares offset 0x29b with slot 0x11 and takes 22 bytes, ending at 0x2b1, where slot
            // 0x13 begins.
            return (Cache[0x12] ?? Decode(0x12, 0x29b, 0x16));
        }

        public static string 썘()
        {
            // 23 bytes from 0x2b1 = 689 run through 711; slot 20 begins at 712 = 0x2c8.
            return (Cache[0x13] ?? Decode(0x13, 0x2b1, 0x17));
        }

        public static string 쎟()
        {
            // Cache indices that are multiples of ten are written in decimal here and further
            // down, such as 20, 30 and 40. They are the same numbers as the hex indices around
            // them. This slice is 66 bytes (0x42) from 0x2c8 and ends at 0x30a.
            return (Cache[20] ?? Decode(20, 0x2c8, 0x42));
        }

        public static string 쎏()
        {
            return (Cache[0x15] ?? Decode(0x15, 0x30a, 0x3a));
        }

        public static string 쌳()
        {
            return (Cache[0x16] ?? Decode(0x16, 0x344, 0x3b));
        }

        public static string 썓()
        {
            // 261 bytes (0x105) from 0x37f; 0x37f + 0x105 = 0x484, which is the start of slot
            // 0x18.
            return (Cache[0x17] ?? Decode(0x17, 0x37f, 0x105));
        }

        public static string 쎛()
        {
            // 254 bytes (0xfe) from 0x484 end at 0x582, which is slot 0x19's offset.
            return (Cache[0x18] ?? Decode(0x18, 0x484, 0xfe));
        }

        public static string 썐()
        {
            return (Cache[0x19] ?? Decode(0x19, 0x582, 0x15));
        }

        public static string 썱()
        {
            return (Cache[0x1a] ?? Decode(0x1a, 0x597, 0x11));
        }

        public static string 쌷()
        {
            return (Cache[0x1b] ?? Decode(0x1b, 0x5a8, 10));
        }

        public static string 쎓()
        {
            return (Cache[0x1c] ?? Decode(0x1c, 0x5b2, 9));
        }

        public static string 썞()
        {
            return (Cache[0x1d] ?? Decode(0x1d, 0x5bb, 11));
        }

        public static string 쎣()
        {
            // Decimal 30 is slot 0x1e, and the same value is passed to Decode.
            return (Cache[30] ?? Decode(30, 0x5c6, 12));
        }

        public static string 썯()
        {
            return (Cache[0x1f] ?? Decode(0x1f, 0x5d2, 12));
        }

        public static string 썠()
        {
            return (Cache[0x20] ?? Decode(0x20, 0x5de, 0x1f));
        }

        public static string 썻()
        {
            // The previous slice ended at 0x5de + 0x1f = 0x5fd, where this 4-byte slice begins.
            return (Cache[0x21] ?? Decode(0x21, 0x5fd, 4));
        }

        public static string 쎊()
        {
            return (Cache[0x22] ?? Decode(0x22, 0x601, 5));
        }

        public static string 썌()
        {
            // Single byte at 0x606; slot 0x24 begins at 0x607.
            return (Cache[0x23] ?? Decode(0x23, 0x606, 1));
        }

        public static string 쎞()
        {
            return (Cache[0x24] ?? Decode(0x24, 0x607, 0x38));
        }

        public static string 쎀()
        {
            return (Cache[0x25] ?? Decode(0x25, 0x63f, 20));
        }

        public static string 쎨()
        {
            // Slots 0x26 and 0x27 are adjacent one-byte slices at 0x653 and 0x654. Each still gets
            // its own cache entry.
            return (Cache[0x26] ?? Decode(0x26, 0x653, 1));
        }

        public static string 썁()
        {
            return (Cache[0x27] ?? Decode(0x27, 0x654, 1));
        }

        public static string 썍()
        {
            return (Cache[40] ?? Decode(40, 0x655, 4));
        }

        public static string 썩()
        {
            return (Cache[0x29] ?? Decode(0x29, 0x659, 0x73));
        }

        public static string 썪()
        {
            // 100 bytes, given in decimal, from 0x6cc. Since 0x6cc + 0x64 = 0x730, slot 0x2b
            // begins there.
            return (Cache[0x2a] ?? Decode(0x2a, 0x6cc, 100));
        }

        public static string 쎆()
        {
            return (Cache[0x2b] ?? Decode(0x2b, 0x730, 0x17));
        }

        public static string 썡()
        {
            return (Cache[0x2c] ?? Decode(0x2c, 0x747, 11));
        }

        public static string 쌯()
        {
            return (Cache[0x2d] ?? Decode(0x2d, 0x752, 10));
        }

        public static string 쎩()
        {
            return (Cache[0x2e] ?? Decode(0x2e, 0x75c, 0x35));
        }

        public static string 쎠()
        {
            return (Cache[0x2f] ?? Decode(0x2f, 0x791, 6));
        }

        public static string 쌴()
        {
            return (Cache[0x30] ?? Decode(0x30, 0x797, 6));
        }

        public static string 쎃()
        {
            return (Cache[0x31] ?? Decode(0x31, 0x79d, 7));
        }

        public static string 쎘()
        {
            return (Cache[50] ?? Decode(50, 0x7a4, 7));
        }

        public static string 쎂()
        {
            // The longest slice in the table: 0x160 = 352 bytes from 0x7ab. It ends at 0x90b,
            // where the one-byte slot 0x34 starts.
            return (Cache[0x33] ?? Decode(0x33, 0x7ab, 0x160));
        }

        public static string 쎔()
        {
            return (Cache[0x34] ?? Decode(0x34, 0x90b, 1));
        }

        public static string 썮()
        {
            return (Cache[0x35] ?? Decode(0x35, 0x90c, 4));
        }

        public static string 쎅()
        {
            return (Cache[0x36] ?? Decode(0x36, 0x910, 5));
        }

        public static string 썰()
        {
            return (Cache[0x37] ?? Decode(0x37, 0x915, 0x1b));
        }

        public static string 쎒()
        {
            return (Cache[0x38] ?? Decode(0x38, 0x930, 7));
        }

        public static string 쌫()
        {
            return (Cache[0x39] ?? Decode(0x39, 0x937, 0x35));
        }

        public static string 썊()
        {
            return (Cache[0x3a] ?? Decode(0x3a, 0x96c, 0x38));
        }

        public static string 썷()
        {
            return (Cache[0x3b] ?? Decode(0x3b, 0x9a4, 13));
        }

        public static string 쌶()
        {
            return (Cache[60] ?? Decode(60, 0x9b1, 11));
        }

        public static string 썽()
        {
            // Slots 0x3d and 0x3e are two-byte slices back to back at 0x9bc and 0x9be.
            return (Cache[0x3d] ?? Decode(0x3d, 0x9bc, 2));
        }

        public static string 쌹()
        {
            return (Cache[0x3e] ?? Decode(0x3e, 0x9be, 2));
        }

        public static string 썇()
        {
            return (Cache[0x3f] ?? Decode(0x3f, 0x9c0, 0x35));
        }

        public static string 썉()
        {
            return (Cache[0x40] ?? Decode(0x40, 0x9f5, 0x15));
        }

        public static string 쌸()
        {
            return (Cache[0x41] ?? Decode(0x41, 0xa0a, 0x40));
        }

        public static string 썣()
        {
            return (Cache[0x42] ?? Decode(0x42, 0xa4a, 3));
        }

        public static string 썋()
        {
            return (Cache[0x43] ?? Decode(0x43, 0xa4d, 0x21));
        }

        public static string 썲()
        {
            return (Cache[0x44] ?? Decode(0x44, 0xa6e, 5));
        }

        public static string 쎧()
        {
            return (Cache[0x45] ?? Decode(0x45, 0xa73, 1));
        }

        public static string 쌬()
        {
            // 70 and 0x46 name the same slot, so the lookup and the store match.
            return (Cache[70] ?? Decode(0x46, 0xa74, 0x31));
        }

        public static string 쎇()
        {
            return (Cache[0x47] ?? Decode(0x47, 0xaa5, 0x53));
        }

        public static string 썕()
        {
            return (Cache[0x48] ?? Decode(0x48, 0xaf8, 0x12));
        }

        public static string 썚()
        {
            return (Cache[0x49] ?? Decode(0x49, 0xb0a, 2));
        }

        public static string 쌰()
        {
            return (Cache[0x4a] ?? Decode(0x4a, 0xb0c, 0x15));
        }

        public static string 쎎()
        {
            return (Cache[0x4b] ?? Decode(0x4b, 0xb21, 0x17));
        }

        public static string 썭()
        {
            // Slots 0x4c and 0x4d read one byte each, at 0xb38 and 0xb39.
            return (Cache[0x4c] ?? Decode(0x4c, 0xb38, 1));
        }

        public static string 쎝()
        {
            return (Cache[0x4d] ?? Decode(0x4d, 0xb39, 1));
        }

        public static string 썺()
        {
            return (Cache[0x4e] ?? Decode(0x4e, 0xb3a, 0x16));
        }

        public static string 쎈()
        {
            return (Cache[0x4f] ?? Decode(0x4f, 0xb50, 11));
        }

        public static string 써()
        {
            return (Cache[80] ?? Decode(80, 0xb5b, 0x19));
        }

        public static string 쌪()
        {
            return (Cache[0x51] ?? Decode(0x51, 0xb74, 0x24));
        }

        public static string 썧()
        {
            // 72 bytes (0x48) from 0xb98 end at 0xbe0, the offset of slot 0x53.
            return (Cache[0x52] ?? Decode(0x52, 0xb98, 0x48));
        }

        public static string 쌺()
        {
            return (Cache[0x53] ?? Decode(0x53, 0xbe0, 0x2c));
        }

        public static string 쎤()
        {
            return (Cache[0x54] ?? Decode(0x54, 0xc0c, 14));
        }

        public static string 썔()
        {
            return (Cache[0x55] ?? Decode(0x55, 0xc1a, 7));
        }

        public static string 쌼()
        {
            return (Cache[0x56] ?? Decode(0x56, 0xc21, 30));
        }

        public static string 썹()
        {
            return (Cache[0x57] ?? Decode(0x57, 0xc3f, 0x21));
        }

        public static string 썖()
        {
            return (Cache[0x58] ?? Decode(0x58, 0xc60, 20));
        }

        public static string 쌽()
        {
            // The length 60 is written in decimal; 0xc74 + 0x3c = 0xcb0, which is where slot 90
            // reads.
            return (Cache[0x59] ?? Decode(0x59, 0xc74, 60));
        }

        public static string 쎚()
        {
            // 0x5a and 90 are the same slot.
            return (Cache[0x5a] ?? Decode(90, 0xcb0, 0x11));
        }

        public static string 썬()
        {
            return (Cache[0x5b] ?? Decode(0x5b, 0xcc1, 0x4c));
        }

        public static string 썳()
        {
            return (Cache[0x5c] ?? Decode(0x5c, 0xd0d, 14));
        }

        public static string 쌿()
        {
            return (Cache[0x5d] ?? Decode(0x5d, 0xd1b, 0x16));
        }

        public static string 썀()
        {
            return (Cache[0x5e] ?? Decode(0x5e, 0xd31, 0x1a));
        }

        public static string 쎄()
        {
            return (Cache[0x5f] ?? Decode(0x5f, 0xd4b, 0x12));
        }

        public static string 쎐()
        {
            return (Cache[0x60] ?? Decode(0x60, 0xd5d, 14));
        }

        public static string 썥()
        {
            return (Cache[0x61] ?? Decode(0x61, 0xd6b, 0x11));
        }

        public static string 쎁()
        {
            return (Cache[0x62] ?? Decode(0x62, 0xd7c, 20));
        }

        public static string 썿()
        {
            return (Cache[0x63] ?? Decode(0x63, 0xd90, 0x11));
        }

        public static string 썑()
        {
            // Index 100 is written in decimal. Offset 0xda1 follows slot 0x63's 0xd90 + 0x11.
            return (Cache[100] ?? Decode(100, 0xda1, 0x18));
        }

        public static string 썵()
        {
            return (Cache[0x65] ?? Decode(0x65, 0xdb9, 12));
        }

        public static string 쌾()
        {
            return (Cache[0x66] ?? Decode(0x66, 0xdc5, 0x38));
        }

        public static string 쎌()
        {
            return (Cache[0x67] ?? Decode(0x67, 0xdfd, 30));
        }

        public static string 썦()
        {
            return (Cache[0x68] ?? Decode(0x68, 0xe1b, 0x11));
        }

        public static string 쎉()
        {
            return (Cache[0x69] ?? Decode(0x69, 0xe2c, 8));
        }

        public static string 썎()
        {
            // Slots 0x6a and 0x6b are adjacent one-byte slices at 0xe34 and 0xe35.
            return (Cache[0x6a] ?? Decode(0x6a, 0xe34, 1));
        }

        public static string 쎋()
        {
            return (Cache[0x6b] ?? Decode(0x6b, 0xe35, 1));
        }

        public static string 썸()
        {
            return (Cache[0x6c] ?? Decode(0x6c, 0xe36, 0x10));
        }

        public static string 썢()
        {
            return (Cache[0x6d] ?? Decode(0x6d, 0xe46, 11));
        }

        public static string 썆()
        {
            return (Cache[0x6e] ?? Decode(0x6e, 0xe51, 10));
        }

        public static string 쌻()
        {
            return (Cache[0x6f] ?? Decode(0x6f, 0xe5b, 14));
        }

        public static string 썾()
        {
            return (Cache[0x70] ?? Decode(0x70, 0xe69, 6));
        }

        public static string 썏()
        {
            return (Cache[0x71] ?? Decode(0x71, 0xe6f, 9));
        }

        public static string 쌱()
        {
            return (Cache[0x72] ?? Decode(0x72, 0xe78, 0x10));
        }

        public static string 썜()
        {
            return (Cache[0x73] ?? Decode(0x73, 0xe88, 8));
        }

        public static string 썃()
        {
            return (Cache[0x74] ?? Decode(0x74, 0xe90, 0x17));
        }

        public static string 썟()
        {
            return (Cache[0x75] ?? Decode(0x75, 0xea7, 0x20));
        }

        public static string 쎢()
        {
            return (Cache[0x76] ?? Decode(0x76, 0xec7, 0x11));
        }

        public static string 썗()
        {
            return (Cache[0x77] ?? Decode(0x77, 0xed8, 15));
        }

        public static string 쌲()
        {
            return (Cache[120] ?? Decode(120, 0xee7, 0x19));
        }

        public static string 썈()
        {
            return (Cache[0x79] ?? Decode(0x79, 0xf00, 0x36));
        }

        public static string 썅()
        {
            return (Cache[0x7a] ?? Decode(0x7a, 0xf36, 0x38));
        }

        public static string 쎑()
        {
            return (Cache[0x7b] ?? Decode(0x7b, 0xf6e, 0x2b));
        }

        public static string 쎜()
        {
            return (Cache[0x7c] ?? Decode(0x7c, 0xf99, 9));
        }

        public static string 썶()
        {
            return (Cache[0x7d] ?? Decode(0x7d, 0xfa2, 0x1d));
        }

        public static string 썂()
        {
            return (Cache[0x7e] ?? Decode(0x7e, 0xfbf, 0x2c));
        }

        public static string 쎡()
        {
            // Slot 0x7f is the last one with a single-character name. It ends at 0xfeb + 20 =
            // 0xfff, where slot 0x80 begins.
            return (Cache[0x7f] ?? Decode(0x7f, 0xfeb, 20));
        }

        /// <summary>
        /// From here to slot 0xff the names carry a leading 썫. The second character follows the
        /// order of the single-character names, so 썫쎦 serves slot 0x80 as 쎦 serves slot 0.
        /// </summary>
        public static string 썫쎦()
        {
            return (Cache[0x80] ?? Decode(0x80, 0xfff, 0x1d));
        }

        public static string 썫썫()
        {
            return (Cache[0x81] ?? Decode(0x81, 0x101c, 0x3a));
        }

        public static string 썫썛()
        {
            // 130 is 0x82. The 0x8a = 138 bytes from 0x1056 end at 0x10e0.
            return (Cache[130] ?? Decode(130, 0x1056, 0x8a));
        }

        public static string 썫쎍()
        {
            return (Cache[0x83] ?? Decode(0x83, 0x10e0, 0x13));
        }

        public static string 썫쎖()
        {
            return (Cache[0x84] ?? Decode(0x84, 0x10f3, 0x16));
        }

        public static string 썫쌭()
        {
            return (Cache[0x85] ?? Decode(0x85, 0x1109, 30));
        }

        public static string 썫쎥()
        {
            return (Cache[0x86] ?? Decode(0x86, 0x1127, 30));
        }

        public static string 썫쌮()
        {
            return (Cache[0x87] ?? Decode(0x87, 0x1145, 0x1a));
        }

        public static string 썫썼()
        {
            return (Cache[0x88] ?? Decode(0x88, 0x115f, 0x2b));
        }

        public static string 썫썝()
        {
            return (Cache[0x89] ?? Decode(0x89, 0x118a, 0x40));
        }

        public static string 썫썤()
        {
            // 110 bytes, length written in decimal: 0x11ca + 0x6e = 0x1238, the next slot's
            // offset.
            return (Cache[0x8a] ?? Decode(0x8a, 0x11ca, 110));
        }

        public static string 썫썙()
        {
            return (Cache[0x8b] ?? Decode(0x8b, 0x1238, 0x5f));
        }

        public static string 썫쎙()
        {
            return (Cache[140] ?? Decode(140, 0x1297, 0x83));
        }

        public static string 썫썴()
        {
            return (Cache[0x8d] ?? Decode(0x8d, 0x131a, 0x86));
        }

        public static string 썫쌵()
        {
            return (Cache[0x8e] ?? Decode(0x8e, 0x13a0, 0x11));
        }

        public static string 썫썒()
        {
            return (Cache[0x8f] ?? Decode(0x8f, 0x13b1, 0x4e));
        }

        public static string 썫쎗()
        {
            return (Cache[0x90] ?? Decode(0x90, 0x13ff, 20));
        }

        public static string 썫쎕()
        {
            return (Cache[0x91] ?? Decode(0x91, 0x1413, 0x31));
        }

        public static string 썫썄()
        {
            return (Cache[0x92] ?? Decode(0x92, 0x1444, 0x19));
        }

        public static string 썫썘()
        {
            return (Cache[0x93] ?? Decode(0x93, 0x145d, 0x44));
        }

        public static string 썫쎟()
        {
            return (Cache[0x94] ?? Decode(0x94, 0x14a1, 0x67));
        }

        public static string 썫쎏()
        {
            return (Cache[0x95] ?? Decode(0x95, 0x1508, 0x3e));
        }

        public static string 썫쌳()
        {
            return (Cache[150] ?? Decode(150, 0x1546, 0x1f));
        }

        public static string 썫썓()
        {
            return (Cache[0x97] ?? Decode(0x97, 0x1565, 0x12));
        }

        public static string 썫쎛()
        {
            // Three bytes at 0x1577; slot 0x99 starts at 0x157a.
            return (Cache[0x98] ?? Decode(0x98, 0x1577, 3));
        }

        public static string 썫썐()
        {
            return (Cache[0x99] ?? Decode(0x99, 0x157a, 0x12));
        }

        public static string 썫썱()
        {
            return (Cache[0x9a] ?? Decode(0x9a, 0x158c, 10));
        }

        public static string 썫쌷()
        {
            return (Cache[0x9b] ?? Decode(0x9b, 0x1596, 0x1c));
        }

        public static string 썫쎓()
        {
            return (Cache[0x9c] ?? Decode(0x9c, 0x15b2, 5));
        }

        public static string 썫썞()
        {
            // Single byte at 0x15b7, followed by slot 0x9e at 0x15b8.
            return (Cache[0x9d] ?? Decode(0x9d, 0x15b7, 1));
        }

        public static string 썫쎣()
        {
            return (Cache[0x9e] ?? Decode(0x9e, 0x15b8, 0x1a));
        }

        public static string 썫썯()
        {
            return (Cache[0x9f] ?? Decode(0x9f, 0x15d2, 0x34));
        }

        public static string 썫썠()
        {
            return (Cache[160] ?? Decode(160, 0x1606, 0x22));
        }

        public static string 썫썻()
        {
            return (Cache[0xa1] ?? Decode(0xa1, 0x1628, 0x23));
        }

        public static string 썫쎊()
        {
            return (Cache[0xa2] ?? Decode(0xa2, 0x164b, 0x3d));
        }

        public static string 썫썌()
        {
            return (Cache[0xa3] ?? Decode(0xa3, 0x1688, 0x2b));
        }

        public static string 썫쎞()
        {
            return (Cache[0xa4] ?? Decode(0xa4, 0x16b3, 0x26));
        }

        public static string 썫쎀()
        {
            return (Cache[0xa5] ?? Decode(0xa5, 0x16d9, 0x40));
        }

        public static string 썫쎨()
        {
            return (Cache[0xa6] ?? Decode(0xa6, 0x1719, 0x2e));
        }

        public static string 썫썁()
        {
            return (Cache[0xa7] ?? Decode(0xa7, 0x1747, 0x24));
        }

        public static string 썫썍()
        {
            return (Cache[0xa8] ?? Decode(0xa8, 0x176b, 0x3e));
        }

        public static string 썫썩()
        {
            return (Cache[0xa9] ?? Decode(0xa9, 0x17a9, 0x2c));
        }

        public static string 썫썪()
        {
            // Cache index 0xaa and Decode index 170 are equal. Slots 0xaa and 0xab are one byte
            // each, at 0x17d5 and 0x17d6.
            return (Cache[0xaa] ?? Decode(170, 0x17d5, 1));
        }

        public static string 썫쎆()
        {
            return (Cache[0xab] ?? Decode(0xab, 0x17d6, 1));
        }

        public static string 썫썡()
        {
            return (Cache[0xac] ?? Decode(0xac, 0x17d7, 8));
        }

        public static string 썫쌯()
        {
            return (Cache[0xad] ?? Decode(0xad, 0x17df, 4));
        }

        public static string 썫쎩()
        {
            return (Cache[0xae] ?? Decode(0xae, 0x17e3, 0x10));
        }

        public static string 썫쎠()
        {
            return (Cache[0xaf] ?? Decode(0xaf, 0x17f3, 0x19));
        }

        public static string 썫쌴()
        {
            return (Cache[0xb0] ?? Decode(0xb0, 0x180c, 0x19));
        }

        public static string 썫쎃()
        {
            return (Cache[0xb1] ?? Decode(0xb1, 0x1825, 0x29));
        }

        public static string 썫쎘()
        {
            return (Cache[0xb2] ?? Decode(0xb2, 0x184e, 7));
        }

        public static string 썫쎂()
        {
            return (Cache[0xb3] ?? Decode(0xb3, 0x1855, 7));
        }

        public static string 썫쎔()
        {
            return (Cache[180] ?? Decode(180, 0x185c, 5));
        }

        public static string 썫썮()
        {
            return (Cache[0xb5] ?? Decode(0xb5, 0x1861, 2));
        }

        public static string 썫쎅()
        {
            return (Cache[0xb6] ?? Decode(0xb6, 0x1863, 0x16));
        }

        public static string 썫썰()
        {
            return (Cache[0xb7] ?? Decode(0xb7, 0x1879, 8));
        }

        public static string 썫쎒()
        {
            return (Cache[0xb8] ?? Decode(0xb8, 0x1881, 5));
        }

        public static string 썫쌫()
        {
            return (Cache[0xb9] ?? Decode(0xb9, 0x1886, 1));
        }

        public static string 썫썊()
        {
            return (Cache[0xba] ?? Decode(0xba, 0x1887, 0x13));
        }

        public static string 썫썷()
        {
            return (Cache[0xbb] ?? Decode(0xbb, 0x189a, 20));
        }

        public static string 썫쌶()
        {
            return (Cache[0xbc] ?? Decode(0xbc, 0x18ae, 0x19));
        }

        public static string 썫썽()
        {
            return (Cache[0xbd] ?? Decode(0xbd, 0x18c7, 0x13));
        }

        public static string 썫쌹()
        {
            return (Cache[190] ?? Decode(190, 0x18da, 0x19));
        }

        public static string 썫썇()
        {
            return (Cache[0xbf] ?? Decode(0xbf, 0x18f3, 0x1c));
        }

        public static string 썫썉()
        {
            return (Cache[0xc0] ?? Decode(0xc0, 0x190f, 0x1d));
        }

        public static string 썫쌸()
        {
            return (Cache[0xc1] ?? Decode(0xc1, 0x192c, 0x15));
        }

        public static string 썫썣()
        {
            return (Cache[0xc2] ?? Decode(0xc2, 0x1941, 0x5d));
        }

        public static string 썫썋()
        {
            return (Cache[0xc3] ?? Decode(0xc3, 0x199e, 2));
        }

        public static string 썫썲()
        {
            // 90 bytes, written in decimal (0x5a), from 0x19a0 through 0x19f9.
            return (Cache[0xc4] ?? Decode(0xc4, 0x19a0, 90));
        }

        public static string 썫쎧()
        {
            return (Cache[0xc5] ?? Decode(0xc5, 0x19fa, 0x3d));
        }

        public static string 썫쌬()
        {
            return (Cache[0xc6] ?? Decode(0xc6, 0x1a37, 0x2f));
        }

        public static string 썫쎇()
        {
            return (Cache[0xc7] ?? Decode(0xc7, 0x1a66, 0x11));
        }

        public static string 썫썕()
        {
            // Index 200 is 0xc8, the slot after 0xc7.
            return (Cache[200] ?? Decode(200, 0x1a77, 0x12));
        }

        public static string 썫썚()
        {
            return (Cache[0xc9] ?? Decode(0xc9, 0x1a89, 0x3e));
        }

        public static string 썫쌰()
        {
            return (Cache[0xca] ?? Decode(0xca, 0x1ac7, 0x3e));
        }

        public static string 썫쎎()
        {
            return (Cache[0xcb] ?? Decode(0xcb, 0x1b05, 0x2a));
        }

        public static string 썫썭()
        {
            return (Cache[0xcc] ?? Decode(0xcc, 0x1b2f, 3));
        }

        public static string 썫쎝()
        {
            return (Cache[0xcd] ?? Decode(0xcd, 0x1b32, 0x3f));
        }

        public static string 썫썺()
        {
            return (Cache[0xce] ?? Decode(0xce, 0x1b71, 0x29));
        }

        public static string 썫쎈()
        {
            return (Cache[0xcf] ?? Decode(0xcf, 0x1b9a, 0x3a));
        }

        public static string 썫써()
        {
            return (Cache[0xd0] ?? Decode(0xd0, 0x1bd4, 0x38));
        }

        public static string 썫쌪()
        {
            return (Cache[0xd1] ?? Decode(0xd1, 0x1c0c, 0x17));
        }

        public static string 썫썧()
        {
            return (Cache[0xd2] ?? Decode(0xd2, 0x1c23, 0x37));
        }

        public static string 썫쌺()
        {
            return (Cache[0xd3] ?? Decode(0xd3, 0x1c5a, 0x1a));
        }

        public static string 썫쎤()
        {
            return (Cache[0xd4] ?? Decode(0xd4, 0x1c74, 0x40));
        }

        public static string 썫썔()
        {
            return (Cache[0xd5] ?? Decode(0xd5, 0x1cb4, 0x36));
        }

        public static string 썫쌼()
        {
            return (Cache[0xd6] ?? Decode(0xd6, 0x1cea, 0x22));
        }

        public static string 썫썹()
        {
            return (Cache[0xd7] ?? Decode(0xd7, 0x1d0c, 0x36));
        }

        public static string 썫썖()
        {
            return (Cache[0xd8] ?? Decode(0xd8, 0x1d42, 0x58));
        }

        public static string 썫쌽()
        {
            return (Cache[0xd9] ?? Decode(0xd9, 0x1d9a, 0x59));
        }

        public static string 썫쎚()
        {
            return (Cache[0xda] ?? Decode(0xda, 0x1df3, 0x5d));
        }

        public static string 썫썬()
        {
            // 107 bytes (0x6b) from 0x1e50 end at 0x1ebb, which is slot 220's offset.
            return (Cache[0xdb] ?? Decode(0xdb, 0x1e50, 0x6b));
        }

        public static string 썫썳()
        {
            return (Cache[220] ?? Decode(220, 0x1ebb, 0x49));
        }

        public static string 썫쌿()
        {
            return (Cache[0xdd] ?? Decode(0xdd, 0x1f04, 0x57));
        }

        public static string 썫썀()
        {
            return (Cache[0xde] ?? Decode(0xde, 0x1f5b, 0x65));
        }

        public static string 썫쎄()
        {
            return (Cache[0xdf] ?? Decode(0xdf, 0x1fc0, 0x6a));
        }

        public static string 썫쎐()
        {
            // 0xf4 = 244 bytes from 0x202a end at 0x211e. Several 2- and 4-byte slots follow.
            return (Cache[0xe0] ?? Decode(0xe0, 0x202a, 0xf4));
        }

        public static string 썫썥()
        {
            // Slots 0xe1 to 0xe4 cover 0x211e through 0x212b: 2 + 4 + 4 + 4 = 14 bytes, so slot
            // 0xe5 starts at 0x212c.
            return (Cache[0xe1] ?? Decode(0xe1, 0x211e, 2));
        }

        public static string 썫쎁()
        {
            return (Cache[0xe2] ?? Decode(0xe2, 0x2120, 4));
        }

        public static string 썫썿()
        {
            return (Cache[0xe3] ?? Decode(0xe3, 0x2124, 4));
        }

        public static string 썫썑()
        {
            return (Cache[0xe4] ?? Decode(0xe4, 0x2128, 4));
        }

        public static string 썫썵()
        {
            return (Cache[0xe5] ?? Decode(0xe5, 0x212c, 0x13));
        }

        public static string 썫쌾()
        {
            // 230 is 0xe6, read and stored under the same slot.
            return (Cache[230] ?? Decode(230, 0x213f, 0x17));
        }

        public static string 썫쎌()
        {
            return (Cache[0xe7] ?? Decode(0xe7, 0x2156, 5));
        }

        public static string 썫썦()
        {
            return (Cache[0xe8] ?? Decode(0xe8, 0x215b, 6));
        }

        public static string 썫쎉()
        {
            return (Cache[0xe9] ?? Decode(0xe9, 0x2161, 6));
        }

        public static string 썫썎()
        {
            return (Cache[0xea] ?? Decode(0xea, 0x2167, 3));
        }

        public static string 썫쎋()
        {
            return (Cache[0xeb] ?? Decode(0xeb, 0x216a, 14));
        }

        public static string 썫썸()
        {
            return (Cache[0xec] ?? Decode(0xec, 0x2178, 7));
        }

        public static string 썫썢()
        {
            return (Cache[0xed] ?? Decode(0xed, 0x217f, 5));
        }

        public static string 썫썆()
        {
            return (Cache[0xee] ?? Decode(0xee, 0x2184, 4));
        }

        public static string 썫쌻()
        {
            return (Cache[0xef] ?? Decode(0xef, 0x2188, 3));
        }

        public static string 썫썾()
        {
            return (Cache[240] ?? Decode(240, 0x218b, 4));
        }

        public static string 썫썏()
        {
            return (Cache[0xf1] ?? Decode(0xf1, 0x218f, 5));
        }

        public static string 썫쌱()
        {
            return (Cache[0xf2] ?? Decode(0xf2, 0x2194, 8));
        }

        public static string 썫썜()
        {
            return (Cache[0xf3] ?? Decode(0xf3, 0x219c, 7));
        }

        public static string 썫썃()
        {
            return (Cache[0xf4] ?? Decode(0xf4, 0x21a3, 6));
        }

        public static string 썫썟()
        {
            return (Cache[0xf5] ?? Decode(0xf5, 0x21a9, 6));
        }

        public static string 썫쎢()
        {
            return (Cache[0xf6] ?? Decode(0xf6, 0x21af, 9));
        }

        public static string 썫썗()
        {
            return (Cache[0xf7] ?? Decode(0xf7, 0x21b8, 9));
        }

        public static string 썫쌲()
        {
            return (Cache[0xf8] ?? Decode(0xf8, 0x21c1, 9));
        }

        public static string 썫썈()
        {
            return (Cache[0xf9] ?? Decode(0xf9, 0x21ca, 8));
        }

        public static string 썫썅()
        {
            return (Cache[250] ?? Decode(250, 0x21d2, 8));
        }

        public static string 썫쎑()
        {
            return (Cache[0xfb] ?? Decode(0xfb, 0x21da, 8));
        }

        public static string 썫쎜()
        {
            return (Cache[0xfc] ?? Decode(0xfc, 0x21e2, 11));
        }

        public static string 썫썶()
        {
            return (Cache[0xfd] ?? Decode(0xfd, 0x21ed, 8));
        }

        public static string 썫썂()
        {
            return (Cache[0xfe] ?? Decode(0xfe, 0x21f5, 7));
        }

        public static string 썫쎡()
        {
            // Slot 0xff ends at 0x21fc + 11 = 0x2207, which is the offset of slot 0x100.
            return (Cache[0xff] ?? Decode(0xff, 0x21fc, 11));
        }

        /// <summary>
        /// Slots from 0x100 on use a leading 썛 with the same second-character order. Cache needs
        /// more than 256 entries for these to work at all, and at least 347 for the last one.
        /// </summary>
        public static string 썛쎦()
        {
            return (Cache[0x100] ?? Decode(0x100, 0x2207, 8));
        }

        public static string 썛썫()
        {
            return (Cache[0x101] ?? Decode(0x101, 0x220f, 12));
        }

        public static string 썛썛()
        {
            return (Cache[0x102] ?? Decode(0x102, 0x221b, 8));
        }

        public static string 썛쎍()
        {
            return (Cache[0x103] ?? Decode(0x103, 0x2223, 30));
        }

        public static string 썛쎖()
        {
            return (Cache[260] ?? Decode(260, 0x2241, 9));
        }

        public static string 썛쌭()
        {
            return (Cache[0x105] ?? Decode(0x105, 0x224a, 7));
        }

        public static string 썛쎥()
        {
            return (Cache[0x106] ?? Decode(0x106, 0x2251, 4));
        }

        public static string 썛쌮()
        {
            return (Cache[0x107] ?? Decode(0x107, 0x2255, 12));
        }

        public static string 썛썼()
        {
            return (Cache[0x108] ?? Decode(0x108, 0x2261, 0x30));
        }

        public static string 썛썝()
        {
            return (Cache[0x109] ?? Decode(0x109, 0x2291, 0x11));
        }

        public static string 썛썤()
        {
            return (Cache[0x10a] ?? Decode(0x10a, 0x22a2, 0x39));
        }

        public static string 썛썙()
        {
            return (Cache[0x10b] ?? Decode(0x10b, 0x22db, 0x3b));
        }

        public static string 썛쎙()
        {
            return (Cache[0x10c] ?? Decode(0x10c, 0x2316, 60));
        }

        public static string 썛썴()
        {
            return (Cache[0x10d] ?? Decode(0x10d, 0x2352, 5));
        }

        public static string 썛쌵()
        {
            // 270 is 0x10e. The 61 bytes (0x3d) from 0x2357 end at 0x2394.
            return (Cache[270] ?? Decode(270, 0x2357, 0x3d));
        }

        public static string 썛썒()
        {
            return (Cache[0x10f] ?? Decode(0x10f, 0x2394, 7));
        }

        public static string 썛쎗()
        {
            return (Cache[0x110] ?? Decode(0x110, 0x239b, 7));
        }

        public static string 썛쎕()
        {
            return (Cache[0x111] ?? Decode(0x111, 0x23a2, 7));
        }

        public static string 썛썄()
        {
            return (Cache[0x112] ?? Decode(0x112, 0x23a9, 5));
        }

        public static string 썛썘()
        {
            // 60 bytes, written in decimal, from 0x23ae end at 0x23ea.
            return (Cache[0x113] ?? Decode(0x113, 0x23ae, 60));
        }

        public static string 썛쎟()
        {
            return (Cache[0x114] ?? Decode(0x114, 0x23ea, 0x1f));
        }

        public static string 썛쎏()
        {
            return (Cache[0x115] ?? Decode(0x115, 0x2409, 0x3a));
        }

        public static string 썛쌳()
        {
            return (Cache[0x116] ?? Decode(0x116, 0x2443, 0x10));
        }

        public static string 썛썓()
        {
            return (Cache[0x117] ?? Decode(0x117, 0x2453, 0x41));
        }

        public static string 썛쎛()
        {
            return (Cache[280] ?? Decode(280, 0x2494, 10));
        }

        public static string 썛썐()
        {
            return (Cache[0x119] ?? Decode(0x119, 0x249e, 12));
        }

        public static string 썛썱()
        {
            // Slots 0x11a and 0x11b are two 69-byte slices back to back: 0x24aa + 0x45 = 0x24ef,
            // and 0x24ef + 0x45 = 0x2534.
            return (Cache[0x11a] ?? Decode(0x11a, 0x24aa, 0x45));
        }

        public static string 썛쌷()
        {
            return (Cache[0x11b] ?? Decode(0x11b, 0x24ef, 0x45));
        }

        public static string 썛쎓()
        {
            return (Cache[0x11c] ?? Decode(0x11c, 0x2534, 20));
        }

        public static string 썛썞()
        {
            return (Cache[0x11d] ?? Decode(0x11d, 0x2548, 0x2b));
        }

        public static string 썛쎣()
        {
            return (Cache[0x11e] ?? Decode(0x11e, 0x2573, 0x1a));
        }

        public static string 썛썯()
        {
            return (Cache[0x11f] ?? Decode(0x11f, 0x258d, 0x1c));
        }

        public static string 썛썠()
        {
            return (Cache[0x120] ?? Decode(0x120, 0x25a9, 8));
        }

        public static string 썛썻()
        {
            return (Cache[0x121] ?? Decode(0x121, 0x25b1, 0x1a));
        }

        public static string 썛쎊()
        {
            // 290 equals 0x122, so the lookup and the store use one slot.
            return (Cache[0x122] ?? Decode(290, 0x25cb, 0x1a));
        }

        public static string 썛썌()
        {
            return (Cache[0x123] ?? Decode(0x123, 0x25e5, 0x51));
        }

        public static string 썛쎞()
        {
            return (Cache[0x124] ?? Decode(0x124, 0x2636, 8));
        }

        public static string 썛쎀()
        {
            return (Cache[0x125] ?? Decode(0x125, 0x263e, 0x5c));
        }

        public static string 썛쎨()
        {
            return (Cache[0x126] ?? Decode(0x126, 0x269a, 0x44));
        }

        public static string 썛썁()
        {
            return (Cache[0x127] ?? Decode(0x127, 0x26de, 0x42));
        }

        public static string 썛썍()
        {
            // 110 bytes from 0x2720 end at 0x278e, where slot 0x129 reads.
            return (Cache[0x128] ?? Decode(0x128, 0x2720, 110));
        }

        public static string 썛썩()
        {
            return (Cache[0x129] ?? Decode(0x129, 0x278e, 9));
        }

        public static string 썛썪()
        {
            return (Cache[0x12a] ?? Decode(0x12a, 0x2797, 0x27));
        }

        public static string 썛쎆()
        {
            return (Cache[0x12b] ?? Decode(0x12b, 0x27be, 0x15));
        }

        public static string 썛썡()
        {
            return (Cache[300] ?? Decode(300, 0x27d3, 0x1b));
        }

        public static string 썛쌯()
        {
            return (Cache[0x12d] ?? Decode(0x12d, 0x27ee, 0x12));
        }

        public static string 썛쎩()
        {
            return (Cache[0x12e] ?? Decode(0x12e, 0x2800, 0x16));
        }

        public static string 썛쎠()
        {
            return (Cache[0x12f] ?? Decode(0x12f, 0x2816, 0x53));
        }

        public static string 썛쌴()
        {
            return (Cache[0x130] ?? Decode(0x130, 0x2869, 0x1f));
        }

        public static string 썛쎃()
        {
            return (Cache[0x131] ?? Decode(0x131, 0x2888, 14));
        }

        public static string 썛쎘()
        {
            return (Cache[0x132] ?? Decode(0x132, 0x2896, 0x11));
        }

        public static string 썛쎂()
        {
            return (Cache[0x133] ?? Decode(0x133, 0x28a7, 10));
        }

        public static string 썛쎔()
        {
            return (Cache[0x134] ?? Decode(0x134, 0x28b1, 0x13));
        }

        public static string 썛썮()
        {
            return (Cache[0x135] ?? Decode(0x135, 0x28c4, 0x4c));
        }

        public static string 썛쎅()
        {
            // 310 is 0x136.
            return (Cache[310] ?? Decode(310, 0x2910, 20));
        }

        public static string 썛썰()
        {
            return (Cache[0x137] ?? Decode(0x137, 0x2924, 0x15));
        }

        public static string 썛쎒()
        {
            return (Cache[0x138] ?? Decode(0x138, 0x2939, 0x39));
        }

        public static string 썛쌫()
        {
            return (Cache[0x139] ?? Decode(0x139, 0x2972, 0x2b));
        }

        public static string 썛썊()
        {
            return (Cache[0x13a] ?? Decode(0x13a, 0x299d, 30));
        }

        public static string 썛썷()
        {
            return (Cache[0x13b] ?? Decode(0x13b, 0x29bb, 5));
        }

        public static string 썛쌶()
        {
            return (Cache[0x13c] ?? Decode(0x13c, 0x29c0, 5));
        }

        public static string 썛썽()
        {
            return (Cache[0x13d] ?? Decode(0x13d, 0x29c5, 6));
        }

        public static string 썛쌹()
        {
            return (Cache[0x13e] ?? Decode(0x13e, 0x29cb, 6));
        }

        public static string 썛썇()
        {
            return (Cache[0x13f] ?? Decode(0x13f, 0x29d1, 0x13));
        }

        public static string 썛썉()
        {
            // 320 equals 0x140. The 124 bytes (0x7c) from 0x29e4 end at 0x2a60.
            return (Cache[0x140] ?? Decode(320, 0x29e4, 0x7c));
        }

        public static string 썛쌸()
        {
            return (Cache[0x141] ?? Decode(0x141, 0x2a60, 4));
        }

        public static string 썛썣()
        {
            return (Cache[0x142] ?? Decode(0x142, 0x2a64, 2));
        }

        public static string 썛썋()
        {
            return (Cache[0x143] ?? Decode(0x143, 0x2a66, 0x62));
        }

        public static string 썛썲()
        {
            return (Cache[0x144] ?? Decode(0x144, 0x2ac8, 15));
        }

        public static string 썛쎧()
        {
            return (Cache[0x145] ?? Decode(0x145, 0x2ad7, 0x68));
        }

        public static string 썛쌬()
        {
            return (Cache[0x146] ?? Decode(0x146, 0x2b3f, 0x2b));
        }

        public static string 썛쎇()
        {
            return (Cache[0x147] ?? Decode(0x147, 0x2b6a, 3));
        }

        public static string 썛썕()
        {
            return (Cache[0x148] ?? Decode(0x148, 0x2b6d, 0x6a));
        }

        public static string 썛썚()
        {
            return (Cache[0x149] ?? Decode(0x149, 0x2bd7, 0x2c));
        }

        public static string 썛쌰()
        {
            return (Cache[0x14a] ?? Decode(0x14a, 0x2c03, 0x18));
        }

        public static string 썛쎎()
        {
            return (Cache[0x14b] ?? Decode(0x14b, 0x2c1b, 0x19));
        }

        public static string 썛썭()
        {
            // 112 bytes (0x70) from 0x2c34 end at 0x2ca4, the offset of slot 0x14d.
            return (Cache[0x14c] ?? Decode(0x14c, 0x2c34, 0x70));
        }

        public static string 썛쎝()
        {
            return (Cache[0x14d] ?? Decode(0x14d, 0x2ca4, 10));
        }

        public static string 썛썺()
        {
            return (Cache[0x14e] ?? Decode(0x14e, 0x2cae, 4));
        }

        public static string 썛쎈()
        {
            return (Cache[0x14f] ?? Decode(0x14f, 0x2cb2, 0x21));
        }

        public static string 썛써()
        {
            return (Cache[0x150] ?? Decode(0x150, 0x2cd3, 15));
        }

        public static string 썛쌪()
        {
            return (Cache[0x151] ?? Decode(0x151, 0x2ce2, 0x3a));
        }

        public static string 썛썧()
        {
            return (Cache[0x152] ?? Decode(0x152, 0x2d1c, 0x39));
        }

        public static string 썛쌺()
        {
            return (Cache[0x153] ?? Decode(0x153, 0x2d55, 4));
        }

        public static string 썛쎤()
        {
            // 340 is 0x154, the slot after 0x153.
            return (Cache[340] ?? Decode(340, 0x2d59, 7));
        }

        public static string 썛썔()
        {
            return (Cache[0x155] ?? Decode(0x155, 0x2d60, 5));
        }

        public static string 썛쌼()
        {
            return (Cache[0x156] ?? Decode(0x156, 0x2d65, 8));
        }

        public static string 썛썹()
        {
            return (Cache[0x157] ?? Decode(0x157, 0x2d6d, 2));
        }

        public static string 썛썖()
        {
            // Slots 0x158 and 0x159 read one byte each, at 0x2d6f and 0x2d70.
            return (Cache[0x158] ?? Decode(0x158, 0x2d6f, 1));
        }

        public static string 썛쌽()
        {
            return (Cache[0x159] ?? Decode(0x159, 0x2d70, 1));
        }

        public static string 썛쎚()
        {
            // The last slot, 0x15a, reads 3 bytes ending before 0x2d74. That end sets the minimum
            // size of Data, and this index sets the minimum size of Cache.
            return (Cache[0x15a] ?? Decode(0x15a, 0x2d71, 3));
        }
    }
}
