/*
 * Converts numeric key codes, comma-separated key text and mouse flag codes into short string
 * arrays built from the class's lookup tables and constants. The byte overload of GetKeyData first
 * passes the current input language handle to LanguageSelect. It then uses the code's low seven
 * bits to choose a value: element 0 of a table B04 to B65, or one of S77–S84, Text001–Text005, S85
 * or S100. For most codes, the high bit chooses whether S75 or S76 goes with that value. The
 * string overload swaps the first two comma-separated fields, and GetMouseData builds a
 * four-element array from one of BFF1 to BFF7, also writing the code's binary text into the shared
 * static Datax. Codes that no case lists give arrays of empty strings rather than null or an
 * exception.
 */
using System;
using System.Windows.Forms;
using System.Windows;

namespace Macro
{
    /// <summary>
    /// マクロ
    /// </summary>
    public partial class Macro
    {
        /// <summary>
        /// Returns a new two-element array: element 0 is the looked-up value for the code and
        /// element 1 is S75 or S76. Codes 4–49, 51–101 and 112–124 pair with S75. Adding 128 to
        /// them gives 132–177, 179–229 and 240–252, which return the same element 0 with S76
        /// instead. 126 and 254 are handled on their own. Every other byte leaves both elements
        /// empty: 0–3, 50, 102–111, 125, 127–131, 178, 230–239, 253 and 255.
        /// </summary>
        public static string[] GetKeyData(byte Data)
        {
            System.Windows.Forms.InputLanguageCollection installedInputLanguages;
            installedInputLanguages = System.Windows.Forms.InputLanguage.InstalledInputLanguages;
            // LanguageSelect receives the handle of the input language that is active for the
            // calling thread, and it runs before any table below is read, so every lookup in the
            // switch happens after that call.
            LanguageSelect(System.Windows.Forms.InputLanguage.CurrentInputLanguage.Handle);
            // Both results start empty, so a code with no matching case returns two empty strings
            // and never null.
            string Data1 = string.Empty;
            // Each listed case sets both variables, so element 1 is empty only when element 0 is
            // empty too.
            string Data2 = string.Empty;
            // Within each block, a case reads the table whose hex suffix equals the code's low
            // seven bits. For example, 4 reads B04, 101 = 0x65 reads B65, and 229 = 0xE5 has low
            // bits 0x65 and so also reads B65, paired with S76. Only element 0 of each table is
            // ever read here.
            switch (Data)
            {
                // First block: codes 4 to 101 read element 0 of B04 to B65 in order and pair it
                // with S75.
                case 4:
                    Data1 = B04[0];
                    Data2 = S75;
                    break;
                case 5:
                    Data1 = B05[0];
                    Data2 = S75;
                    break;
                case 6:
                    Data1 = B06[0];
                    Data2 = S75;
                    break;
                case 7:
                    Data1 = B07[0];
                    Data2 = S75;
                    break;
                case 8:
                    Data1 = B08[0];
                    Data2 = S75;
                    break;
                case 9:
                    Data1 = B09[0];
                    Data2 = S75;
                    break;
                case 10:
                    Data1 = B0A[0];
                    Data2 = S75;
                    break;
                case 11:
                    Data1 = B0B[0];
                    Data2 = S75;
                    break;
                case 12:
                    Data1 = B0C[0];
                    Data2 = S75;
                    break;
                case 13:
                    Data1 = B0D[0];
                    Data2 = S75;
                    break;
                case 14:
                    Data1 = B0E[0];
                    Data2 = S75;
                    break;
                case 15:
                    Data1 = B0F[0];
                    Data2 = S75;
                    break;
                case 16:
                    Data1 = B10[0];
                    Data2 = S75;
                    break;
                case 17:
                    Data1 = B11[0];
                    Data2 = S75;
                    break;
                case 18:
                    Data1 = B12[0];
                    Data2 = S75;
                    break;
                case 19:
                    Data1 = B13[0];
                    Data2 = S75;
                    break;
                case 20:
                    Data1 = B14[0];
                    Data2 = S75;
                    break;
                case 21:
                    Data1 = B15[0];
                    Data2 = S75;
                    break;
                case 22:
                    Data1 = B16[0];
                    Data2 = S75;
                    break;
                case 23:
                    Data1 = B17[0];
                    Data2 = S75;
                    break;
                case 24:
                    Data1 = B18[0];
                    Data2 = S75;
                    break;
                case 25:
                    Data1 = B19[0];
                    Data2 = S75;
                    break;
                case 26:
                    Data1 = B1A[0];
                    Data2 = S75;
                    break;
                case 27:
                    Data1 = B1B[0];
                    Data2 = S75;
                    break;
                // Suffixes are hexadecimal, not decimal: 28 is 0x1C, so B19 at 25 is followed by
                // B1A at 26, and this case reads B1C.
                case 28:
                    // The German layout table already swaps Y and Z.
                    Data1 = B1C[0];
                    Data2 = S75;
                    break;
                case 29:
                    Data1 = B1D[0];
                    Data2 = S75;
                    break;
                case 30:
                    Data1 = B1E[0];
                    Data2 = S75;
                    break;
                case 31:
                    Data1 = B1F[0];
                    Data2 = S75;
                    break;
                case 32:
                    Data1 = B20[0];
                    Data2 = S75;
                    break;
                case 33:
                    Data1 = B21[0];
                    Data2 = S75;
                    break;
                case 34:
                    Data1 = B22[0];
                    Data2 = S75;
                    break;
                case 35:
                    Data1 = B23[0];
                    Data2 = S75;
                    break;
                case 36:
                    Data1 = B24[0];
                    Data2 = S75;
                    break;
                case 37:
                    Data1 = B25[0];
                    Data2 = S75;
                    break;
                case 38:
                    Data1 = B26[0];
                    Data2 = S75;
                    break;
                case 39:
                    Data1 = B27[0];
                    Data2 = S75;
                    break;
                case 40:
                    Data1 = B28[0];
                    Data2 = S75;
                    break;
                case 41:
                    Data1 = B29[0];
                    Data2 = S75;
                    break;
                case 42:
                    Data1 = B2A[0];
                    Data2 = S75;
                    break;
                case 43:
                    Data1 = B2B[0];
                    Data2 = S75;
                    break;
                case 44:
                    Data1 = B2C[0];
                    Data2 = S75;
                    break;
                case 45:
                    Data1 = B2D[0];
                    Data2 = S75;
                    break;
                case 46:
                    Data1 = B2E[0];
                    Data2 = S75;
                    break;
                case 47:
                    Data1 = B2F[0];
                    Data2 = S75;
                    break;
                case 48:
                    Data1 = B30[0];
                    Data2 = S75;
                    break;
                case 49:
                    Data1 = B31[0];
                    Data2 = S75;
                    break;
                // No case exists for 50 (0x32), so 50 returns two empty strings and B32 is never
                // read by this method; the sequence picks up again at 51 with B33.
                case 51:
                    Data1 = B33[0];
                    Data2 = S75;
                    break;
                case 52:
                    Data1 = B34[0];
                    Data2 = S75;
                    break;
                case 53:
                    Data1 = B35[0];
                    Data2 = S75;
                    break;
                case 54:
                    Data1 = B36[0];
                    Data2 = S75;
                    break;
                case 55:
                    Data1 = B37[0];
                    Data2 = S75;
                    break;
                case 56:
                    Data1 = B38[0];
                    Data2 = S75;
                    break;
                case 57:
                    Data1 = B39[0];
                    Data2 = S75;
                    break;
                case 58:
                    Data1 = B3A[0];
                    Data2 = S75;
                    break;
                case 59:
                    Data1 = B3B[0];
                    Data2 = S75;
                    break;
                case 60:
                    Data1 = B3C[0];
                    Data2 = S75;
                    break;
                case 61:
                    Data1 = B3D[0];
                    Data2 = S75;
                    break;
                case 62:
                    Data1 = B3E[0];
                    Data2 = S75;
                    break;
                case 63:
                    Data1 = B3F[0];
                    Data2 = S75;
                    break;
                case 64:
                    Data1 = B40[0];
                    Data2 = S75;
                    break;
                case 65:
                    Data1 = B41[0];
                    Data2 = S75;
                    break;
                case 66:
                    Data1 = B42[0];
                    Data2 = S75;
                    break;
                case 67:
                    Data1 = B43[0];
                    Data2 = S75;
                    break;
                case 68:
                    Data1 = B44[0];
                    Data2 = S75;
                    break;
                case 69:
                    Data1 = B45[0];
                    Data2 = S75;
                    break;
                case 70:
                    Data1 = B46[0];
                    Data2 = S75;
                    break;
                case 71:
                    Data1 = B47[0];
                    Data2 = S75;
                    break;
                case 72:
                    Data1 = B48[0];
                    Data2 = S75;
                    break;
                case 73:
                    Data1 = B49[0];
                    Data2 = S75;
                    break;
                case 74:
                    Data1 = B4A[0];
                    Data2 = S75;
                    break;
                case 75:
                    Data1 = B4B[0];
                    Data2 = S75;
                    break;
                case 76:
                    Data1 = B4C[0];
                    Data2 = S75;
                    break;
                case 77:
                    Data1 = B4D[0];
                    Data2 = S75;
                    break;
                case 78:
                    Data1 = B4E[0];
                    Data2 = S75;
                    break;
                case 79:
                    Data1 = B4F[0];
                    Data2 = S75;
                    break;
                case 80:
                    Data1 = B50[0];
                    Data2 = S75;
                    break;
                case 81:
                    Data1 = B51[0];
                    Data2 = S75;
                    break;
                case 82:
                    Data1 = B52[0];
                    Data2 = S75;
                    break;
                case 83:
                    Data1 = B53[0];
                    Data2 = S75;
                    break;
                case 84:
                    Data1 = B54[0];
                    Data2 = S75;
                    break;
                case 85:
                    Data1 = B55[0];
                    Data2 = S75;
                    break;
                case 86:
                    Data1 = B56[0];
                    Data2 = S75;
                    break;
                case 87:
                    Data1 = B57[0];
                    Data2 = S75;
                    break;
                case 88:
                    Data1 = B58[0];
                    Data2 = S75;
                    break;
                case 89:
                    Data1 = B59[0];
                    Data2 = S75;
                    break;
                case 90:
                    Data1 = B5A[0];
                    Data2 = S75;
                    break;
                case 91:
                    Data1 = B5B[0];
                    Data2 = S75;
                    break;
                case 92:
                    Data1 = B5C[0];
                    Data2 = S75;
                    break;
                case 93:
                    Data1 = B5D[0];
                    Data2 = S75;
                    break;
                case 94:
                    Data1 = B5E[0];
                    Data2 = S75;
                    break;
                case 95:
                    Data1 = B5F[0];
                    Data2 = S75;
                    break;
                case 96:
                    Data1 = B60[0];
                    Data2 = S75;
                    break;
                case 97:
                    Data1 = B61[0];
                    Data2 = S75;
                    break;
                case 98:
                    Data1 = B62[0];
                    Data2 = S75;
                    break;
                case 99:
                    Data1 = B63[0];
                    Data2 = S75;
                    break;
                case 100:
                    Data1 = B64[0];
                    Data2 = S75;
                    break;
                // 101 (0x65) is the last code backed by a table in the first block; 102 to 111
                // have no case and return empty strings.
                case 101:
                    Data1 = B65[0];
                    Data2 = S75;
                    break;
                // Codes 112 to 119 use single strings instead of tables, one per code in order:
                // 112 gives S77, 115 gives S80 and 119 gives S84, each with S75.
                case 112:
                    Data1 = S77;
                    Data2 = S75;
                    break;
                case 113:
                    Data1 = S78;
                    Data2 = S75;
                    break;
                case 114:
                    Data1 = S79;
                    Data2 = S75;
                    break;
                case 115:
                    Data1 = S80;
                    Data2 = S75;
                    break;
                case 116:
                    Data1 = S81;
                    Data2 = S75;
                    break;
                case 117:
                    Data1 = S82;
                    Data2 = S75;
                    break;
                case 118:
                    Data1 = S83;
                    Data2 = S75;
                    break;
                case 119:
                    Data1 = S84;
                    Data2 = S75;
                    break;
                // 120 to 124 continue the same pattern with Text001 to Text005; 125 has no case.
                case 120:
                    Data1 = Text001;
                    Data2 = S75;
                    break;
                case 121:
                    Data1 = Text002;
                    Data2 = S75;
                    break;
                case 122:
                    Data1 = Text003;
                    Data2 = S75;
                    break;
                case 123:
                    Data1 = Text004;
                    Data2 = S75;
                    break;
                case 124:
                    Data1 = Text005;
                    Data2 = S75;
                    break;
                // 126 is the only code below 128 that pairs with S76 instead of S75, and the only
                // code that returns S85.
                case 126:
                    Data1 = S85;
                    Data2 = S76;
                    break;
                // Second block: each code here is a first-block code plus 128, for example 132 = 4
                // + 128, so it returns the same element 0 of B04, now paired with S76.
                case 132:
                    Data1 = B04[0];
                    Data2 = S76;
                    break;
                case 133:
                    Data1 = B05[0];
                    Data2 = S76;
                    break;
                case 134:
                    Data1 = B06[0];
                    Data2 = S76;
                    break;
                case 135:
                    Data1 = B07[0];
                    Data2 = S76;
                    break;
                case 136:
                    Data1 = B08[0];
                    Data2 = S76;
                    break;
                case 137:
                    Data1 = B09[0];
                    Data2 = S76;
                    break;
                case 138:
                    Data1 = B0A[0];
                    Data2 = S76;
                    break;
                case 139:
                    Data1 = B0B[0];
                    Data2 = S76;
                    break;
                case 140:
                    Data1 = B0C[0];
                    Data2 = S76;
                    break;
                case 141:
                    Data1 = B0D[0];
                    Data2 = S76;
                    break;
                case 142:
                    Data1 = B0E[0];
                    Data2 = S76;
                    break;
                case 143:
                    Data1 = B0F[0];
                    Data2 = S76;
                    break;
                case 144:
                    Data1 = B10[0];
                    Data2 = S76;
                    break;
                case 145:
                    Data1 = B11[0];
                    Data2 = S76;
                    break;
                case 146:
                    Data1 = B12[0];
                    Data2 = S76;
                    break;
                case 147:
                    Data1 = B13[0];
                    Data2 = S76;
                    break;
                case 148:
                    Data1 = B14[0];
                    Data2 = S76;
                    break;
                case 149:
                    Data1 = B15[0];
                    Data2 = S76;
                    break;
                case 150:
                    Data1 = B16[0];
                    Data2 = S76;
                    break;
                case 151:
                    Data1 = B17[0];
                    Data2 = S76;
                    break;
                case 152:
                    Data1 = B18[0];
                    Data2 = S76;
                    break;
                case 153:
                    Data1 = B19[0];
                    Data2 = S76;
                    break;
                case 154:
                    Data1 = B1A[0];
                    Data2 = S76;
                    break;
                case 155:
                    Data1 = B1B[0];
                    Data2 = S76;
                    break;
                // 156 = 28 + 128, so this reads B1C just like case 28, and only element 1 differs.
                case 156:
                    // The German layout table already swaps Y and Z.
                    Data1 = B1C[0];
                    Data2 = S76;
                    break;
                case 157:
                    Data1 = B1D[0];
                    Data2 = S76;
                    break;
                case 158:
                    Data1 = B1E[0];
                    Data2 = S76;
                    break;
                case 159:
                    Data1 = B1F[0];
                    Data2 = S76;
                    break;
                case 160:
                    Data1 = B20[0];
                    Data2 = S76;
                    break;
                case 161:
                    Data1 = B21[0];
                    Data2 = S76;
                    break;
                case 162:
                    Data1 = B22[0];
                    Data2 = S76;
                    break;
                case 163:
                    Data1 = B23[0];
                    Data2 = S76;
                    break;
                case 164:
                    Data1 = B24[0];
                    Data2 = S76;
                    break;
                case 165:
                    Data1 = B25[0];
                    Data2 = S76;
                    break;
                case 166:
                    Data1 = B26[0];
                    Data2 = S76;
                    break;
                case 167:
                    Data1 = B27[0];
                    Data2 = S76;
                    break;
                case 168:
                    Data1 = B28[0];
                    Data2 = S76;
                    break;
                case 169:
                    Data1 = B29[0];
                    Data2 = S76;
                    break;
                case 170:
                    Data1 = B2A[0];
                    Data2 = S76;
                    break;
                case 171:
                    Data1 = B2B[0];
                    Data2 = S76;
                    break;
                case 172:
                    Data1 = B2C[0];
                    Data2 = S76;
                    break;
                case 173:
                    Data1 = B2D[0];
                    Data2 = S76;
                    break;
                case 174:
                    Data1 = B2E[0];
                    Data2 = S76;
                    break;
                case 175:
                    Data1 = B2F[0];
                    Data2 = S76;
                    break;
                case 176:
                    Data1 = B30[0];
                    Data2 = S76;
                    break;
                case 177:
                    Data1 = B31[0];
                    Data2 = S76;
                    break;
                // 178 = 50 + 128 has no case, matching the gap at 50, so the second block jumps
                // from 177 (B31) to 179 (B33).
                case 179:
                    Data1 = B33[0];
                    Data2 = S76;
                    break;
                case 180:
                    Data1 = B34[0];
                    Data2 = S76;
                    break;
                case 181:
                    Data1 = B35[0];
                    Data2 = S76;
                    break;
                case 182:
                    Data1 = B36[0];
                    Data2 = S76;
                    break;
                case 183:
                    Data1 = B37[0];
                    Data2 = S76;
                    break;
                case 184:
                    Data1 = B38[0];
                    Data2 = S76;
                    break;
                case 185:
                    Data1 = B39[0];
                    Data2 = S76;
                    break;
                case 186:
                    Data1 = B3A[0];
                    Data2 = S76;
                    break;
                case 187:
                    Data1 = B3B[0];
                    Data2 = S76;
                    break;
                case 188:
                    Data1 = B3C[0];
                    Data2 = S76;
                    break;
                case 189:
                    Data1 = B3D[0];
                    Data2 = S76;
                    break;
                case 190:
                    Data1 = B3E[0];
                    Data2 = S76;
                    break;
                case 191:
                    Data1 = B3F[0];
                    Data2 = S76;
                    break;
                case 192:
                    Data1 = B40[0];
                    Data2 = S76;
                    break;
                case 193:
                    Data1 = B41[0];
                    Data2 = S76;
                    break;
                case 194:
                    Data1 = B42[0];
                    Data2 = S76;
                    break;
                case 195:
                    Data1 = B43[0];
                    Data2 = S76;
                    break;
                case 196:
                    Data1 = B44[0];
                    Data2 = S76;
                    break;
                case 197:
                    Data1 = B45[0];
                    Data2 = S76;
                    break;
                case 198:
                    Data1 = B46[0];
                    Data2 = S76;
                    break;
                case 199:
                    Data1 = B47[0];
                    Data2 = S76;
                    break;
                case 200:
                    Data1 = B48[0];
                    Data2 = S76;
                    break;
                case 201:
                    Data1 = B49[0];
                    Data2 = S76;
                    break;
                case 202:
                    Data1 = B4A[0];
                    Data2 = S76;
                    break;
                case 203:
                    Data1 = B4B[0];
                    Data2 = S76;
                    break;
                case 204:
                    Data1 = B4C[0];
                    Data2 = S76;
                    break;
                case 205:
                    Data1 = B4D[0];
                    Data2 = S76;
                    break;
                case 206:
                    Data1 = B4E[0];
                    Data2 = S76;
                    break;
                case 207:
                    Data1 = B4F[0];
                    Data2 = S76;
                    break;
                case 208:
                    Data1 = B50[0];
                    Data2 = S76;
                    break;
                case 209:
                    Data1 = B51[0];
                    Data2 = S76;
                    break;
                case 210:
                    Data1 = B52[0];
                    Data2 = S76;
                    break;
                case 211:
                    Data1 = B53[0];
                    Data2 = S76;
                    break;
                case 212:
                    Data1 = B54[0];
                    Data2 = S76;
                    break;
                case 213:
                    Data1 = B55[0];
                    Data2 = S76;
                    break;
                case 214:
                    Data1 = B56[0];
                    Data2 = S76;
                    break;
                case 215:
                    Data1 = B57[0];
                    Data2 = S76;
                    break;
                case 216:
                    Data1 = B58[0];
                    Data2 = S76;
                    break;
                case 217:
                    Data1 = B59[0];
                    Data2 = S76;
                    break;
                case 218:
                    Data1 = B5A[0];
                    Data2 = S76;
                    break;
                case 219:
                    Data1 = B5B[0];
                    Data2 = S76;
                    break;
                case 220:
                    Data1 = B5C[0];
                    Data2 = S76;
                    break;
                case 221:
                    Data1 = B5D[0];
                    Data2 = S76;
                    break;
                case 222:
                    Data1 = B5E[0];
                    Data2 = S76;
                    break;
                case 223:
                    Data1 = B5F[0];
                    Data2 = S76;
                    break;
                case 224:
                    Data1 = B60[0];
                    Data2 = S76;
                    break;
                case 225:
                    Data1 = B61[0];
                    Data2 = S76;
                    break;
                case 226:
                    Data1 = B62[0];
                    Data2 = S76;
                    break;
                case 227:
                    Data1 = B63[0];
                    Data2 = S76;
                    break;
                case 228:
                    Data1 = B64[0];
                    Data2 = S76;
                    break;
                // 229 = 101 + 128 closes the table range of the second block; 230 to 239 have no
                // case.
                case 229:
                    Data1 = B65[0];
                    Data2 = S76;
                    break;
                // 240 to 252 match 112 to 124 plus 128: 240 gives S77, 247 gives S84, 248 to 252
                // give Text001 to Text005, all with S76.
                case 240:
                    Data1 = S77;
                    Data2 = S76;
                    break;
                case 241:
                    Data1 = S78;
                    Data2 = S76;
                    break;
                case 242:
                    Data1 = S79;
                    Data2 = S76;
                    break;
                case 243:
                    Data1 = S80;
                    Data2 = S76;
                    break;
                case 244:
                    Data1 = S81;
                    Data2 = S76;
                    break;
                case 245:
                    Data1 = S82;
                    Data2 = S76;
                    break;
                case 246:
                    Data1 = S83;
                    Data2 = S76;
                    break;
                case 247:
                    Data1 = S84;
                    Data2 = S76;
                    break;
                case 248:
                    Data1 = Text001;
                    Data2 = S76;
                    break;
                case 249:
                    Data1 = Text002;
                    Data2 = S76;
                    break;
                case 250:
                    Data1 = Text003;
                    Data2 = S76;
                    break;
                case 251:
                    Data1 = Text004;
                    Data2 = S76;
                    break;
                case 252:
                    Data1 = Text005;
                    Data2 = S76;
                    break;
                // 254 = 126 + 128 but returns S100 rather than S85; 126 and 254 both end with S76,
                // so the high bit does not change element 1 for this pair.
                case 254:
                    Data1 = S100;
                    Data2 = S76;
                    break;
            }
            // A new array is built on every call, so changing the returned array does not affect
            // later calls. Element 0 is always the looked-up value and element 1 is always S75,
            // S76 or empty.
            return new string[2] { Data1, Data2 };
        }

        /// <summary>
        /// Returns the same two-element shape as the byte overload, but fills it from text instead
        /// of tables: the second comma-separated field becomes element 0 and the first field
        /// becomes element 1.
        /// </summary>
        public static string[] GetKeyData(string Data)
        {
            // Split keeps empty fields and does not trim, so "a,,b" gives {"a","","b"} and " x,y"
            // keeps its leading space. A null Data throws NullReferenceException here.
            string[] Key = Data.Split(',');
            // Any text with at least one comma passes this check, and fields after the second are
            // dropped. Trace: "A,B,C" gives Key = {"A","B","C"}, and the method returns {"B","A"}.
            if (Key.Length >= 2)
            {
                return new string[2] { Key[1], Key[0] };
            }
            else
            {
                // Text without a comma splits into a single field and comes here, giving two empty
                // strings, which is the same result as an unmatched byte code.
                return new string[2] { "" , "" };
            }
        }



        /// <summary>
        /// Returns a new four-element array. Elements 0, 2 and 3 are copied from one of BFF1 to
        /// BFF7, and element 1 is replaced by S75 or S76, so element 1 of a BFF table is never
        /// returned. Flags come in pairs per table: the lower bit of a pair gives S75 and the
        /// higher bit gives S76. For example, 0x0004 gives BFF4 with S75 and 0x0008 gives BFF4 with
        /// S76. WheelDelta is read only when Data is 0x0400.
        /// </summary>
        public static string[] GetMouseData(int Data, int WheelDelta)
        {
            // Datax is a shared static field that is overwritten on every call, before the switch
            // and whether or not a case matches. For example, Data = 0x0010 (16) stores "10000". A
            // negative Data gives 32 binary digits in two's-complement form.
            Datax = System.Convert.ToString(Data, 2);
            // Cases compare whole values, not single bits, so a code with two flags set, such as
            // 0x0003 or 0x0401, matches nothing and returns four empty strings.
            switch (Data)
            {
                // 0x0001 and 0x0002 both take elements 0, 2 and 3 from BFF3; only element 1 tells
                // them apart.
                case 0x0001:
                    return new string[4] { BFF3[0], S75, BFF3[2], BFF3[3] };
                case 0x0002:
                    return new string[4] { BFF3[0], S76, BFF3[2], BFF3[3] };
                case 0x0004:
                    return new string[4] { BFF4[0], S75, BFF4[2], BFF4[3] };
                case 0x0008:
                    return new string[4] { BFF4[0], S76, BFF4[2], BFF4[3] };
                // Each next pair of bits moves to the next table: 0x0010/0x0020 use BFF5,
                // 0x0040/0x0080 use BFF6 and 0x0100/0x0200 use BFF7.
                case 0x0010:
                    return new string[4] { BFF5[0], S75, BFF5[2], BFF5[3] };
                case 0x0020:
                    return new string[4] { BFF5[0], S76, BFF5[2], BFF5[3] };
                case 0x0040:
                    return new string[4] { BFF6[0], S75, BFF6[2], BFF6[3] };
                case 0x0080:
                    return new string[4] { BFF6[0], S76, BFF6[2], BFF6[3] };
                case 0x0100:
                    return new string[4] { BFF7[0], S75, BFF7[2], BFF7[3] };
                case 0x0200:
                    return new string[4] { BFF7[0], S76, BFF7[2], BFF7[3] };
                // 0x0400 returns data only when the delta is exactly -120 or 120; any other delta,
                // such as 240 or 60, leaves the switch without a result.
                case 0x0400:
                    // A delta of -120 selects BFF1 and +120 selects BFF2. The direction decides
                    // the table, not element 1, which is S76 in both branches.
                    if (WheelDelta == -120)
                    {
                        return new string[4] { BFF1[0], S76, BFF1[2], BFF1[3] };
                    }
                    else if (WheelDelta == 120)
                    {
                        return new string[4] { BFF2[0], S76, BFF2[2], BFF2[3] };
                    }
                    // This is reached when the delta is any other value, including 0; control then
                    // falls to the empty result below instead of returning here.
                    break;
            }

            // Fallback for unlisted codes and unmatched wheel deltas: four empty strings, never
            // null, so a caller can index all four elements without a null check.
            return new string[4] { "", "", "", "" };
        }



    }
}
