/*
 * Maps text byte by byte into another byte encoding through two lookup tables. The string method
 * encodes with Encoding.Default and passes the bytes on to the byte method. For each input byte,
 * the byte method checks the extension table first and writes the escape byte 27 followed by a
 * second byte. Otherwise it uses the main table and writes one byte. Bytes found in neither table
 * are dropped. The tables and methods are static, so the singleton instance is not needed to
 * convert.
 */
using Dalmemex.Libraries.ObjTools;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SMSCExcelAddIn.BusinessLogic.Helper
{
    [ClassInterface(ClassInterfaceType.None)]
    public class GsmChar : Singleton<GsmChar>
    {
        /// <summary>
        /// Written in front of every extension-table byte so the two-byte pair stands apart from
        /// single-byte output.
        /// </summary>
        static readonly byte SpecialCharIndicator = 27;

        #region Character Table
        /// <summary>
        /// Each row has four bytes: the converter matches input against the first and writes the
        /// second, and the last two columns are not read here. Lookup is a linear scan that stops
        /// at the first matching row; e.g. input 65 hits row {65, 65, ...} and writes 65.
        /// </summary>
        static readonly byte[][] CharacterSets = new byte[][]{
            new byte[]{64, 0, 64, 64},
            new byte[]{163, 1, 163, 0x01},
            new byte[]{36, 2, 36, 0x24},
            new byte[]{165, 3, 165, 0x03},
            new byte[]{232, 4, 232, 0x04},
            new byte[]{233, 5, 233, 0x05},
            new byte[]{249, 6, 249, 0x06},
            new byte[]{236, 7, 236, 0x07},
            new byte[]{242, 8, 242, 0x08},
            new byte[]{199, 9, 199, 0x09},
            new byte[]{10, 10, 10, 0x0A},
            new byte[]{216, 11, 216, 0x0B},
            new byte[]{248, 12, 248, 0x0C},
            new byte[]{13, 13, 10, 0x0D},
            new byte[]{197, 14, 197, 0x0E},
			new byte[]{229, 15, 229, 0x0F},
			new byte[]{16, 16, 129, 0x10},
			new byte[]{95, 17, 95, 0x5F},
			new byte[]{18, 18, 130, 0x12},
			new byte[]{19, 19, 131, 0x13},
			new byte[]{20, 20, 132, 0x14},
			new byte[]{21, 21, 133, 0x15},
			new byte[]{22, 22, 134, 0x16},
			new byte[]{23, 23, 135, 0x17},
			new byte[]{24, 24, 136, 0x18},
			new byte[]{25, 25, 137, 0x19},
			new byte[]{26, 26, 138, 0x1A},
			new byte[]{27, 27, 27, 0x1B},
			new byte[]{198, 28, 198, 0x1C},
			new byte[]{230, 29, 230, 0x1D},
			new byte[]{223, 30, 126, 0x7E},
			new byte[]{201, 31, 201, 0x1F},
			new byte[]{32, 32, 32, 0x20},
			new byte[]{33, 33, 33, 0x21},
			new byte[]{34, 34, 34, 0x22},
			new byte[]{35, 35, 35, 0x23},
			new byte[]{164, 36, 164, 0x02},
			new byte[]{37, 37, 37, 0x25},
			new byte[]{38, 38, 38, 0x26},
			new byte[]{39, 39, 39, 0x27},
			new byte[]{40, 40, 40, 0x28},
			new byte[]{41, 41, 41, 0x29},
			new byte[]{42, 42, 42, 0x2A},
			new byte[]{43, 43, 43, 0x2B},
			new byte[]{44, 44, 44, 0x2C},
			new byte[]{45, 45, 45, 0x2D},
			new byte[]{46, 46, 46, 0x2E},
			new byte[]{47, 47, 47, 0x2F},
			new byte[]{48, 48, 48, 0x30},
			new byte[]{49, 49, 49, 0x31},
			new byte[]{50, 50, 50, 0x32},
			new byte[]{51, 51, 51, 0x33},
			new byte[]{52, 52, 52, 0x34},
			new byte[]{53, 53, 53, 0x35},
			new byte[]{54, 54, 54, 0x36},
			new byte[]{55, 55, 55, 0x37},
			new byte[]{56, 56, 56, 0x38},
			new byte[]{57, 57, 57, 0x39},
			new byte[]{58, 58, 58, 0x3A},
			new byte[]{59, 59, 59, 0x3B},
			new byte[]{60, 60, 60, 0x3C},
			new byte[]{61, 61, 61, 0x3D},
			new byte[]{62, 62, 62, 0x3E},
			new byte[]{63, 63, 63, 0x3F},
			new byte[]{161, 64, 161, 0xA1},
			new byte[]{65, 65, 65, 0x41},
			new byte[]{66, 66, 66, 0x42},
			new byte[]{67, 67, 67, 0x43},
			new byte[]{68, 68, 68, 0x44},
			new byte[]{69, 69, 69, 0x45},
			new byte[]{70, 70, 70, 0x46},
			new byte[]{71, 71, 71, 0x47},
			new byte[]{72, 72, 72, 0x48},
			new byte[]{73, 73, 73, 0x49},
			new byte[]{74, 74, 74, 0x4A},
			new byte[]{75, 75, 75, 0x4B},
			new byte[]{76, 76, 76, 0x4C},
			new byte[]{77, 77, 77, 0x4D},
			new byte[]{78, 78, 78, 0x4E},
			new byte[]{79, 79, 79, 0x4F},
			new byte[]{80, 80, 80, 0x50},
			new byte[]{81, 81, 81, 0x51},
			new byte[]{82, 82, 82, 0x52},
			new byte[]{83, 83, 83, 0x53},
			new byte[]{84, 84, 84, 0x54},
			new byte[]{85, 85, 85, 0x55},
			new byte[]{86, 86, 86, 0x56},
			new byte[]{87, 87, 87, 0x57},
			new byte[]{88, 88, 88, 0x58},
			new byte[]{89, 89, 89, 0x59},
			new byte[]{90, 90, 90, 0x5A},
			new byte[]{196, 91, 91, 0x5B},
			new byte[]{214, 92, 92, 0x5C},
			new byte[]{209, 93, 95, 0x5F},
			new byte[]{220, 94, 93, 0x5D},
			new byte[]{167, 95, 167, 0x5E},
			new byte[]{191, 96, 191, 0x60},
			new byte[]{97, 97, 97, 0x61},
			new byte[]{98, 98, 98, 0x62},
			new byte[]{99, 99, 99, 0x63},
			new byte[]{100, 100, 100, 0x64},
			new byte[]{101, 101, 101, 0x65},
			new byte[]{102, 102, 102, 0x66},
			new byte[]{103, 103, 103, 0x67},
			new byte[]{104, 104, 104, 0x68},
			new byte[]{105, 105, 105, 0x69},
			new byte[]{106, 106, 106, 0x6A},
			new byte[]{107, 107, 107, 0x6B},
			new byte[]{108, 108, 108, 0x6C},
			new byte[]{109, 109, 109, 0x6D},
			new byte[]{110, 110, 110, 0x6E},
			new byte[]{111, 111, 111, 0x6F},
			new byte[]{112, 112, 112, 0x70},
			new byte[]{113, 113, 113, 0x71},
			new byte[]{114, 114, 114, 0x72},
			new byte[]{115, 115, 115, 0x73},
			new byte[]{116, 116, 116, 0x74},
			new byte[]{117, 117, 117, 0x75},
			new byte[]{118, 118, 118, 0x76},
			new byte[]{119, 119, 119, 0x77},
			new byte[]{120, 120, 120, 0x78},
			new byte[]{121, 121, 121, 0x79},
			new byte[]{122, 122, 122, 0x7A},
			new byte[]{228, 123, 123, 0x7B},
			new byte[]{246, 124, 124, 0x7C},
			new byte[]{241, 125, 241, 0x1E},
			new byte[]{252, 126, 125, 0x7D},
            new byte[]{224, 127, 224, 0x7F},
        };
        #endregion

        #region Extension Table
        /// <summary>
        /// Each row pairs an input byte with the byte written after the indicator 27. These rows
        /// are checked before the main table, so a byte listed here always becomes two output
        /// bytes; e.g. 128 gives 27, 101.
        /// </summary>
        static readonly byte[][] SpecialCharacters = new byte[][]{
			//	 iso,			isogsm
			new byte[]{128,			101}, //Euro
			new byte[]{(byte)'[',	60}, //begin eckige klammer
			new byte[]{(byte)']',	62}, //end eckige klammer
			new byte[]{(byte)'{',	40}, //begin geschwiiger Klammer
			new byte[]{(byte)'}',	41}, //end geschwiiger Klammer
			new byte[]{(byte)'\\',	47}, //Backslash
			new byte[]{(byte)'~',	61}, //Tilde
			new byte[]{(byte)'^', 	20}, //Hochsetzen
			new byte[]{(byte)'|',	64}, //senkrechter Strich
		};
        #endregion

        public static byte[] ConvertISO88591StringToGSM7Byte(string isoMsg)
        {
            // Encoding.Default depends on the runtime and, on .NET Framework, on the system's ANSI
            // code page, so the tables are matched against bytes from that encoding.
            byte[] byISO = System.Text.Encoding.Default.GetBytes(isoMsg);
            return ConvertISO88591ByteToGSM7Byte(byISO);
        }

        public static byte[] ConvertISO88591ByteToGSM7Byte(byte[] isoByte)
        {
            // In the worst case every byte is an extension character taking two output bytes, so
            // twice the input length always suffices; iOutPos counts what was actually written.
            byte[] byOut = new byte[isoByte.Length * 2];
            int iOutPos = 0;
            bool blnIsSpeciel = false;

            for (int i = 0; i < isoByte.Length; i++)
            {
                // Reset for every input byte so a match on the previous byte does not skip the
                // main table.
                blnIsSpeciel = false;

                for (int j = 0; j < SpecialCharacters.Length; j++)
                {
                    if (isoByte[i] == SpecialCharacters[j][0])
                    {
                        byOut[iOutPos] = SpecialCharIndicator;
                        byOut[iOutPos + 1] = SpecialCharacters[j][1];
                        iOutPos += 2;
                        blnIsSpeciel = true;
                        break;
                    }
                }

                if (!blnIsSpeciel)
                {
                    // Fallback to the main table. If no row matches, nothing is written and the
                    // byte is lost, so the output can be shorter than the input.
                    for (int j = 0; j < CharacterSets.Length; j++)
                    {
                        if (isoByte[i] == CharacterSets[j][0])
                        {
                            byOut[iOutPos] = CharacterSets[j][1];
                            iOutPos++;
                            break;
                        }
                    }
                }
            }

            // Trims the buffer to the bytes written; empty input gives an empty array.
            byte[] out1 = new byte[iOutPos];
            Array.Copy(byOut, 0, out1, 0, iOutPos);
            return out1;
        }
    }
}
