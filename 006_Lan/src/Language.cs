/*
 * Translates a displayed string from a saved snapshot of the low-numbered text fields to whatever
 * those fields hold now. PathText copies the Text001–Text274 style fields into the fields numbered
 * 500 higher, freezing the current strings. After the low-numbered fields are reassigned,
 * ReturnToolTipMultiLan takes a string from the old snapshot, finds the 500-series field equal to
 * it, and returns the field of the same number minus 500. The two methods share only these static
 * fields, so PathText must run while the live fields still hold the old text and before the
 * lookups that should translate it. The file also declares a static registry key field and the
 * Win32 GetSystemDefaultLangID import, neither of which the two methods touch.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Lan
{
    public partial class Language
    {
        /// <summary>
        /// Static, so one RegistryKey reference is shared by every part of this partial class for
        /// the life of the process; nothing in this file opens, reads or disposes it.
        /// </summary>
        private static RegistryKey Regkey;
        /// <summary>
        /// Win32 call returning the system default LANGID as a 16-bit value: the primary language
        /// sits in the low 10 bits and the sublanguage in the upper 6, so for example 0x0409 splits
        /// into primary 0x0409 &amp; 0x3FF = 0x09 and sublanguage 0x0409 &gt;&gt; 10 = 1.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();

        #region Insert HOTKEY multi lan
        /// <summary>
        /// Maps a string from the 500-series snapshot back to the live field whose number is 500
        /// lower, for example a match on Text742 returns Text242. The if/else chain is a linear
        /// search in ascending order, so the first 500-series field equal to Data wins; if two of
        /// them hold the same text, only the lower-numbered pair is ever reached. A miss costs all
        /// 273 comparisons and yields an empty string rather than the input.
        /// </summary>
        public static string ReturnToolTipMultiLan(string Data)
        {
            // String == compares by value, ordinally and case-sensitively, so a text that differs
            // only in case or by a trailing space does not match and falls through toward the
            // empty-string result. A null Data is allowed: == on strings treats two nulls as
            // equal, so null matches the first 500-series field that is itself null.
            if (Data == Text501)
            {
                // Read at call time, so the result reflects Text001 as it stands now, not as it
                // stood when PathText ran. Directly after PathText the two fields are equal and a
                // match returns text equal to the input; a different string comes back only once
                // Text001 has been reassigned.
                return Text001;
            }
            else if (Data == Text502)
            {
                return Text002;
            }
            else if (Data == Text503)
            {
                return Text003;
            }
            else if (Data == Text504)
            {
                return Text004;
            }
            else if (Data == Text505)
            {
                return Text005;
            }
            else if (Data == Text506)
            {
                return Text006;
            }
            else if (Data == Text507)
            {
                // Worked case: if Text007 held "Open" when PathText ran, Text507 became "Open";
                // after Text007 is set to "Ouvrir", calling with "Open" fails the six earlier
                // tests, matches here on the seventh and returns "Ouvrir".
                return Text007;
            }
            else if (Data == Text508)
            {
                return Text008;
            }
            else if (Data == Text509)
            {
                return Text009;
            }
            else if (Data == Text510)
            {
                return Text010;
            }
            else if (Data == Text511)
            {
                return Text011;
            }
            else if (Data == Text512)
            {
                return Text012;
            }
            else if (Data == Text513)
            {
                return Text013;
            }
            else if (Data == Text514)
            {
                return Text014;
            }
            else if (Data == Text515)
            {
                return Text015;
            }
            else if (Data == Text516)
            {
                return Text016;
            }
            else if (Data == Text517)
            {
                return Text017;
            }

            else if (Data == Text518)
            {
                // Blank lines in the chain change nothing; comparison order is purely top to
                // bottom, and the pairing stays in step, Text518 with Text018.
                return Text018;
            }
            else if (Data == Text519)
            {
                return Text019;
            }
            else if (Data == Text520)
            {
                // The gap between snapshot name and live name is fixed at 500 throughout the
                // chain, here 520 − 500 = 20, which is the rule to check when editing any branch.
                return Text020;
            }
            else if (Data == Text521)
            {
                return Text021;
            }
            else if (Data == Text522)
            {
                return Text022;
            }
            else if (Data == Text523)
            {
                return Text023;
            }
            else if (Data == Text524)
            {
                return Text024;
            }
            else if (Data == Text525)
            {
                return Text025;
            }
            else if (Data == Text526)
            {
                return Text026;
            }
            else if (Data == Text527)
            {
                return Text027;
            }
            else if (Data == Text528)
            {
                return Text028;
            }
            else if (Data == Text529)
            {
                return Text029;
            }
            else if (Data == Text530)
            {
                // Tests stop at the first hit, so earlier entries resolve faster; a match on
                // Text530 has cost exactly 30 string comparisons.
                return Text030;
            }
            else if (Data == Text531)
            {
                return Text031;
            }
            else if (Data == Text532)
            {
                return Text032;
            }
            else if (Data == Text533)
            {
                return Text033;
            }
            else if (Data == Text534)
            {
                return Text034;
            }
            else if (Data == Text535)
            {
                return Text035;
            }
            else if (Data == Text536)
            {
                return Text036;
            }
            else if (Data == Text537)
            {
                return Text037;
            }
            else if (Data == Text538)
            {
                return Text038;
            }
            else if (Data == Text539)
            {
                return Text039;
            }
            else if (Data == Text540)
            {
                return Text040;
            }
            else if (Data == Text541)
            {
                return Text041;
            }
            else if (Data == Text542)
            {
                return Text042;
            }
            else if (Data == Text543)
            {
                return Text043;
            }
            else if (Data == Text544)
            {
                return Text044;
            }
            else if (Data == Text545)
            {
                return Text045;
            }
            else if (Data == Text546)
            {
                return Text046;
            }
            else if (Data == Text547)
            {
                return Text047;
            }
            else if (Data == Text548)
            {
                return Text048;
            }
            else if (Data == Text549)
            {
                // A caller that passes text from the live fields instead of the snapshot matches
                // only a 500-series field that happens to hold the same text, which need not be
                // the same number; otherwise the call returns the empty string.
                return Text049;
            }
            else if (Data == Text550)
            {
                return Text050;
            }
            else if (Data == Text551)
            {
                return Text051;
            }
            else if (Data == Text552)
            {
                return Text052;
            }
            else if (Data == Text553)
            {
                return Text053;
            }
            else if (Data == Text554)
            {
                return Text054;
            }
            else if (Data == Text555)
            {
                return Text055;
            }
            else if (Data == Text556)
            {
                return Text056;
            }
            else if (Data == Text557)
            {
                return Text057;
            }
            else if (Data == Text558)
            {
                return Text058;
            }
            else if (Data == Text559)
            {
                return Text059;
            }
            else if (Data == Text560)
            {
                return Text060;
            }
            else if (Data == Text561)
            {
                return Text061;
            }
            else if (Data == Text562)
            {
                return Text062;
            }
            else if (Data == Text563)
            {
                return Text063;
            }
            else if (Data == Text564)
            {
                return Text064;
            }
            else if (Data == Text565)
            {
                return Text065;
            }
            else if (Data == Text566)
            {
                return Text066;
            }
            else if (Data == Text567)
            {
                return Text067;
            }
            else if (Data == Text568)
            {
                return Text068;
            }
            else if (Data == Text569)
            {
                return Text069;
            }
            else if (Data == Text570)
            {
                return Text070;
            }
            else if (Data == Text571)
            {
                return Text071;
            }
            else if (Data == Text572)
            {
                return Text072;
            }
            else if (Data == Text573)
            {
                return Text073;
            }
            else if (Data == Text574)
            {
                return Text074;
            }
            else if (Data == Text575)
            {
                return Text075;
            }
            else if (Data == Text576)
            {
                return Text076;
            }
            else if (Data == Text577)
            {
                return Text077;
            }
            else if (Data == Text578)
            {
                return Text078;
            }
            else if (Data == Text579)
            {
                return Text079;
            }
            else if (Data == Text580)
            {
                return Text080;
            }
            else if (Data == Text581)
            {
                return Text081;
            }
            else if (Data == Text582)
            {
                return Text082;
            }
            else if (Data == Text583)
            {
                return Text083;
            }
            else if (Data == Text584)
            {
                return Text084;
            }
            else if (Data == Text585)
            {
                return Text085;
            }
            else if (Data == Text586)
            {
                return Text086;
            }
            else if (Data == Text587)
            {
                return Text087;
            }
            else if (Data == Text588)
            {
                return Text088;
            }
            else if (Data == Text589)
            {
                return Text089;
            }
            else if (Data == Text590)
            {
                return Text090;
            }
            else if (Data == Text591)
            {
                return Text091;
            }
            else if (Data == Text592)
            {
                return Text092;
            }
            else if (Data == Text593)
            {
                return Text093;
            }
            else if (Data == Text594)
            {
                return Text094;
            }
            else if (Data == Text595)
            {
                return Text095;
            }
            else if (Data == Text596)
            {
                return Text096;
            }
            else if (Data == Text597)
            {
                return Text097;
            }
            else if (Data == Text598)
            {
                return Text098;
            }
            else if (Data == Text599)
            {
                return Text099;
            }
            else if (Data == Text600)
            {
                // Here the snapshot names move into the 600s and the live names into the 100s; the
                // rule is unchanged, 600 − 500 = 100.
                return Text100;
            }
            else if (Data == Text601)
            {
                return Text101;
            }
            else if (Data == Text602)
            {
                return Text102;
            }
            else if (Data == Text603)
            {
                return Text103;
            }
            else if (Data == Text604)
            {
                return Text104;
            }
            else if (Data == Text605)
            {
                return Text105;
            }
            else if (Data == Text606)
            {
                return Text106;
            }
            else if (Data == Text607)
            {
                return Text107;
            }
            else if (Data == Text608)
            {
                return Text108;
            }
            else if (Data == Text610)
            {
                // The chain continues at Text610 paired with Text110, matching the assignment
                // order in PathText, which also moves from Text608 to Text610.
                return Text110;
            }
            else if (Data == Text611)
            {
                return Text111;
            }
            else if (Data == Text612)
            {
                return Text112;
            }
            else if (Data == Text613)
            {
                return Text113;
            }
            else if (Data == Text614)
            {
                return Text114;
            }
            else if (Data == Text615)
            {
                return Text115;
            }
            else if (Data == Text616)
            {
                return Text116;
            }
            else if (Data == Text617)
            {
                return Text117;
            }
            else if (Data == Text618)
            {
                return Text118;
            }
            else if (Data == Text619)
            {
                return Text119;
            }
            else if (Data == Text620)
            {
                return Text120;
            }
            else if (Data == Text621)
            {
                return Text121;
            }
            else if (Data == Text622)
            {
                return Text122;
            }

            else if (Data == Text623)
            {
                // Text623 is the 122nd comparison: 108 for Text501–Text608 plus 14 for
                // Text610–Text623.
                return Text123;
            }
            else if (Data == Text624)
            {
                return Text124;
            }
            else if (Data == Text625)
            {
                return Text125;
            }
            else if (Data == Text626)
            {
                return Text126;
            }
            else if (Data == Text627)
            {
                return Text127;
            }
            else if (Data == Text628)
            {
                return Text128;
            }
            else if (Data == Text629)
            {
                return Text129;
            }
            else if (Data == Text630)
            {
                return Text130;
            }
            else if (Data == Text631)
            {
                return Text131;
            }
            else if (Data == Text632)
            {
                return Text132;
            }
            else if (Data == Text633)
            {
                return Text133;
            }
            else if (Data == Text634)
            {
                return Text134;
            }
            else if (Data == Text635)
            {
                return Text135;
            }
            else if (Data == Text636)
            {
                return Text136;
            }
            else if (Data == Text637)
            {
                return Text137;
            }
            else if (Data == Text638)
            {
                return Text138;
            }
            else if (Data == Text639)
            {
                return Text139;
            }
            else if (Data == Text640)
            {
                return Text140;
            }
            else if (Data == Text641)
            {
                return Text141;
            }
            else if (Data == Text642)
            {
                return Text142;
            }
            else if (Data == Text643)
            {
                return Text143;
            }
            else if (Data == Text644)
            {
                return Text144;
            }
            else if (Data == Text645)
            {
                return Text145;
            }
            else if (Data == Text646)
            {
                return Text146;
            }
            else if (Data == Text647)
            {
                return Text147;
            }
            else if (Data == Text648)
            {
                return Text148;
            }
            else if (Data == Text649)
            {
                return Text149;
            }
            else if (Data == Text650)
            {
                // Results are not cached; repeated calls with the same Data redo the whole scan
                // and may return different text if Text150 changed in between.
                return Text150;
            }
            else if (Data == Text651)
            {
                return Text151;
            }
            else if (Data == Text652)
            {
                return Text152;
            }
            else if (Data == Text653)
            {
                return Text153;
            }
            else if (Data == Text654)
            {
                return Text154;
            }
            else if (Data == Text655)
            {
                return Text155;
            }
            else if (Data == Text656)
            {
                return Text156;
            }
            else if (Data == Text657)
            {
                return Text157;
            }

            else if (Data == Text658)
            {
                return Text158;
            }
            else if (Data == Text659)
            {
                return Text159;
            }
            else if (Data == Text660)
            {
                return Text160;
            }
            else if (Data == Text661)
            {
                return Text161;
            }
            else if (Data == Text662)
            {
                return Text162;
            }
            else if (Data == Text663)
            {
                return Text163;
            }
            else if (Data == Text664)
            {
                return Text164;
            }
            else if (Data == Text665)
            {
                return Text165;
            }

            else if (Data == Text666)
            {
                // Null flows through unchanged: if every earlier 500-series field is non-null,
                // Text666 is null and Data is null, this branch returns Text166, which may itself
                // be null, so callers cannot assume a non-null result even though a miss returns
                // an empty string.
                return Text166;
            }
            else if (Data == Text667)
            {
                return Text167;
            }
            else if (Data == Text668)
            {
                return Text168;
            }
            else if (Data == Text669)
            {
                return Text169;
            }
            else if (Data == Text670)
            {
                return Text170;
            }
            else if (Data == Text671)
            {
                return Text171;
            }
            else if (Data == Text672)
            {
                return Text172;
            }

            else if (Data == Text673)
            {
                // No other state is consulted; the language in effect is expressed only by what
                // the live fields hold, so translation is always relative to the last PathText
                // call, and text shown before an earlier snapshot no longer matches once PathText
                // has run again.
                return Text173;
            }
            else if (Data == Text674)
            {
                return Text174;
            }
            else if (Data == Text675)
            {
                return Text175;
            }
            else if (Data == Text676)
            {
                return Text176;
            }
            else if (Data == Text677)
            {
                return Text177;
            }
            else if (Data == Text678)
            {
                return Text178;
            }
            else if (Data == Text679)
            {
                return Text179;
            }
            else if (Data == Text680)
            {
                return Text180;
            }
            else if (Data == Text681)
            {
                return Text181;
            }
            else if (Data == Text682)
            {
                return Text182;
            }
            else if (Data == Text683)
            {
                return Text183;
            }
            else if (Data == Text684)
            {
                return Text184;
            }
            else if (Data == Text685)
            {
                return Text185;
            }

            else if (Data == Text686)
            {
                // The method only reads static fields and writes nothing, so its order relative to
                // other lookups does not matter, only its order relative to PathText and to
                // changes in the live fields.
                return Text186;
            }
            else if (Data == Text687)
            {
                return Text187;
            }
            else if (Data == Text688)
            {
                return Text188;
            }
            else if (Data == Text689)
            {
                return Text189;
            }
            else if (Data == Text690)
            {
                return Text190;
            }
            else if (Data == Text691)
            {
                return Text191;
            }
            else if (Data == Text692)
            {
                return Text192;
            }
            else if (Data == Text693)
            {
                return Text193;
            }
            else if (Data == Text694)
            {
                return Text194;
            }
            else if (Data == Text695)
            {
                return Text195;
            }
            else if (Data == Text696)
            {
                return Text196;
            }
            else if (Data == Text697)
            {
                return Text197;
            }


            else if (Data == Text698)
            {
                return Text198;
            }
            else if (Data == Text699)
            {
                return Text199;
            }
            else if (Data == Text700)
            {
                // The live names now enter the 200s: 700 − 500 = 200. The compiler cannot check
                // that each branch pairs the right two names, so the minus-500 rule is the only
                // guard.
                return Text200;
            }
            else if (Data == Text701)
            {
                return Text201;
            }
            else if (Data == Text702)
            {
                return Text202;
            }
            else if (Data == Text703)
            {
                return Text203;
            }
            else if (Data == Text704)
            {
                return Text204;
            }
            else if (Data == Text705)
            {
                return Text205;
            }
            else if (Data == Text706)
            {
                return Text206;
            }
            else if (Data == Text707)
            {
                return Text207;
            }
            else if (Data == Text708)
            {
                return Text208;
            }
            else if (Data == Text709)
            {
                return Text209;
            }


            else if (Data == Text710)
            {
                // Text710 pairs with Text210 by the same rule, 710 − 500 = 210.
                return Text210;
            }
            else if (Data == Text711)
            {
                return Text211;
            }
            else if (Data == Text712)
            {
                return Text212;
            }
            else if (Data == Text713)
            {
                return Text213;
            }
            else if (Data == Text714)
            {
                return Text214;
            }
            else if (Data == Text715)
            {
                return Text215;
            }
            else if (Data == Text716)
            {
                return Text216;
            }
            else if (Data == Text717)
            {
                return Text217;
            }
            else if (Data == Text718)
            {
                return Text218;
            }
            else if (Data == Text719)
            {
                return Text219;
            }
            else if (Data == Text720)
            {
                return Text220;
            }
            else if (Data == Text721)
            {
                return Text221;
            }
            else if (Data == Text722)
            {
                return Text222;
            }
            else if (Data == Text723)
            {
                return Text223;
            }
            else if (Data == Text724)
            {
                return Text224;
            }
            else if (Data == Text725)
            {
                return Text225;
            }
            else if (Data == Text726)
            {
                return Text226;
            }
            else if (Data == Text727)
            {
                return Text227;
            }



            else if (Data == Text728)
            {
                // A new text pair needs a branch here and a matching assignment in PathText;
                // without the assignment its 500-series field never receives a snapshot, and this
                // branch can only match whatever that field held before.
                return Text228;
            }
            else if (Data == Text729)
            {
                return Text229;
            }
            else if (Data == Text730)
            {
                return Text230;
            }
            else if (Data == Text731)
            {
                return Text231;
            }
            else if (Data == Text732)
            {
                return Text232;
            }
            else if (Data == Text733)
            {
                return Text233;
            }
            else if (Data == Text734)
            {
                return Text234;
            }
            else if (Data == Text735)
            {
                return Text235;
            }
            else if (Data == Text736)
            {
                return Text236;
            }
            else if (Data == Text737)
            {
                return Text237;
            }
            else if (Data == Text738)
            {
                return Text238;
            }
            else if (Data == Text739)
            {
                return Text239;
            }

            else if (Data == Text740)
            {
                return Text240;
            }
            else if (Data == Text741)
            {
                return Text241;
            }
            else if (Data == Text742)
            {
                return Text242;
            }
            else if (Data == Text743)
            {
                return Text243;
            }
            else if (Data == Text744)
            {
                return Text244;
            }
            else if (Data == Text745)
            {
                return Text245;
            }
            else if (Data == Text746)
            {
                return Text246;
            }
            else if (Data == Text747)
            {
                return Text247;
            }
            else if (Data == Text748)
            {
                return Text248;
            }
            else if (Data == Text749)
            {
                return Text249;
            }
            else if (Data == Text750)
            {
                return Text250;
            }
            else if (Data == Text751)
            {
                return Text251;
            }
            else if (Data == Text752)
            {
                return Text252;
            }
            else if (Data == Text753)
            {
                return Text253;
            }
            else if (Data == Text754)
            {
                return Text254;
            }
            else if (Data == Text755)
            {
                return Text255;
            }


            else if (Data == Text756)
            {
                // Text756 is test 255 (108 for Text501–Text608 plus 147 for Text610–Text756), so a
                // string in this range costs 255 equality tests per call.
                return Text256;
            }
            else if (Data == Text757)
            {
                return Text257;
            }
            else if (Data == Text758)
            {
                return Text258;
            }
            else if (Data == Text759)
            {
                return Text259;
            }
            else if (Data == Text760)
            {
                return Text260;
            }
            else if (Data == Text761)
            {
                return Text261;
            }
            else if (Data == Text762)
            {
                return Text262;
            }
            else if (Data == Text763)
            {
                return Text263;
            }
            else if (Data == Text764)
            {
                return Text264;
            }
            else if (Data == Text765)
            {
                return Text265;
            }
            else if (Data == Text766)
            {
                return Text266;
            }
            else if (Data == Text767)
            {
                return Text267;
            }


            else if (Data == Text768)
            {
                // String equality checks reference and length before characters, so most failed
                // tests are cheap when the lengths differ; only equal-length texts are compared
                // character by character.
                return Text268;
            }
            else if (Data == Text769)
            {
                return Text269;
            }
            else if (Data == Text770)
            {
                return Text270;
            }
            else if (Data == Text771)
            {
                return Text271;
            }
            else if (Data == Text772)
            {
                return Text272;
            }
            else if (Data == Text773)
            {
                return Text273;
            }
            else if (Data == Text774)
            {
                // Last mapping, Text774 to Text274: the same final pair that PathText assigns, so
                // the lookup and the snapshot cover the same 273 numbers.
                return Text274;
            }






            // Reached only when no snapshot field equals Data. The empty string comes back instead
            // of Data, so a caller that wants to keep unknown text as it was must hold on to its
            // own input.
            return "";
        }

        #endregion

        #region Replace Text NeedLan
        //PathText
        public static void PathText()
        {
            // Each assignment copies a string reference, and since .NET strings are immutable, a
            // later reassignment of Text001 leaves Text501 with the old text. This must run while
            // the live fields still hold the text currently shown; if it runs after they change,
            // the 500-series holds the new text and lookups of the old text return the empty
            // string. Two runs with no change in between leave the same values.
            Text501 = Text001;
            Text502 = Text002;
            Text503 = Text003;
            Text504 = Text004;
            Text505 = Text005;
            Text506 = Text006;
            Text507 = Text007;
            Text508 = Text008;
            Text509 = Text009;
            Text510 = Text010;
            Text511 = Text011;
            Text512 = Text012;
            Text513 = Text013;
            Text514 = Text014;
            Text515 = Text015;
            Text516 = Text016;
            Text517 = Text017;
            Text518 = Text018;
            Text519 = Text019;
            Text520 = Text020;
            Text521 = Text021;
            Text522 = Text022;
            Text523 = Text023;
            Text524 = Text024;
            Text525 = Text025;
            Text526 = Text026;
            Text527 = Text027;
            Text528 = Text028;
            Text529 = Text029;
            Text530 = Text030;
            Text531 = Text031;
            Text532 = Text032;
            Text533 = Text033;
            Text534 = Text034;
            Text535 = Text035;
            Text536 = Text036;
            Text537 = Text037;
            Text538 = Text038;
            Text539 = Text039;
            Text540 = Text040;
            Text541 = Text041;
            Text542 = Text042;
            Text543 = Text043;
            Text544 = Text044;
            Text545 = Text045;
            Text546 = Text046;
            Text547 = Text047;
            Text548 = Text048;
            Text549 = Text049;
            Text550 = Text050;
            Text551 = Text051;
            Text552 = Text052;
            Text553 = Text053;
            Text554 = Text054;
            Text555 = Text055;
            Text556 = Text056;
            Text557 = Text057;
            Text558 = Text058;
            Text559 = Text059;
            Text560 = Text060;
            Text561 = Text061;
            Text562 = Text062;
            Text563 = Text063;
            Text564 = Text064;
            Text565 = Text065;
            Text566 = Text066;
            Text567 = Text067;
            Text568 = Text068;
            Text569 = Text069;
            Text570 = Text070;
            Text571 = Text071;
            Text572 = Text072;
            Text573 = Text073;
            Text574 = Text074;
            Text575 = Text075;
            Text576 = Text076;
            Text577 = Text077;
            Text578 = Text078;
            Text579 = Text079;
            Text580 = Text080;
            Text581 = Text081;
            Text582 = Text082;
            Text583 = Text083;
            Text584 = Text084;
            Text585 = Text085;
            Text586 = Text086;
            Text587 = Text087;
            Text588 = Text088;
            Text589 = Text089;
            Text590 = Text090;
            Text591 = Text091;
            Text592 = Text092;
            Text593 = Text093;
            Text594 = Text094;
            Text595 = Text095;
            Text596 = Text096;
            Text597 = Text097;
            Text598 = Text098;
            Text599 = Text099;
            // Text600 receives Text100, the same minus-500 pairing as the lookup branch for
            // Text600.
            Text600 = Text100;
            Text601 = Text101;
            Text602 = Text102;
            Text603 = Text103;
            Text604 = Text104;
            Text605 = Text105;
            Text606 = Text106;
            Text607 = Text107;
            Text608 = Text108;
            // Resumes at Text610 from Text110, mirroring the lookup chain; a pair added or removed
            // here without the matching branch there is either never snapshotted or never looked
            // up.
            Text610 = Text110;
            Text611 = Text111;
            Text612 = Text112;
            Text613 = Text113;
            Text614 = Text114;
            Text615 = Text115;
            Text616 = Text116;
            Text617 = Text117;
            Text618 = Text118;
            Text619 = Text119;
            Text620 = Text120;
            Text621 = Text121;
            Text622 = Text122;
            Text623 = Text123;
            Text624 = Text124;
            Text625 = Text125;
            Text626 = Text126;
            Text627 = Text127;
            Text628 = Text128;
            Text629 = Text129;
            Text630 = Text130;
            Text631 = Text131;
            Text632 = Text132;
            Text633 = Text133;
            Text634 = Text134;
            Text635 = Text135;
            Text636 = Text136;
            Text637 = Text137;
            Text638 = Text138;
            Text639 = Text139;
            Text640 = Text140;
            Text641 = Text141;
            Text642 = Text142;
            Text643 = Text143;
            Text644 = Text144;
            Text645 = Text145;
            Text646 = Text146;
            Text647 = Text147;
            Text648 = Text148;
            Text649 = Text149;
            Text650 = Text150;
            Text651 = Text151;
            Text652 = Text152;
            Text653 = Text153;
            Text654 = Text154;
            Text655 = Text155;
            Text656 = Text156;
            Text657 = Text157;
            Text658 = Text158;
            Text659 = Text159;
            Text660 = Text160;
            Text661 = Text161;
            Text662 = Text162;
            Text663 = Text163;
            Text664 = Text164;
            Text665 = Text165;
            Text666 = Text166;
            Text667 = Text167;
            Text668 = Text168;
            Text669 = Text169;
            Text670 = Text170;
            Text671 = Text171;
            Text672 = Text172;
            Text673 = Text173;
            Text674 = Text174;
            Text675 = Text175;
            Text676 = Text176;
            Text677 = Text177;
            Text678 = Text178;
            Text679 = Text179;
            Text680 = Text180;
            Text681 = Text181;
            Text682 = Text182;
            Text683 = Text183;
            Text684 = Text184;
            Text685 = Text185;
            Text686 = Text186;
            Text687 = Text187;
            Text688 = Text188;
            Text689 = Text189;
            Text690 = Text190;
            Text691 = Text191;
            Text692 = Text192;
            Text693 = Text193;
            Text694 = Text194;
            Text695 = Text195;
            Text696 = Text196;
            Text697 = Text197;
            Text698 = Text198;
            Text699 = Text199;
            // From Text700 on, the 700-series holds snapshots of the 200-series.
            Text700 = Text200;
            Text701 = Text201;
            Text702 = Text202;
            Text703 = Text203;
            Text704 = Text204;
            Text705 = Text205;
            Text706 = Text206;
            Text707 = Text207;
            Text708 = Text208;
            Text709 = Text209;
            Text710 = Text210;
            Text711 = Text211;
            Text712 = Text212;
            Text713 = Text213;
            Text714 = Text214;
            Text715 = Text215;
            Text716 = Text216;
            Text717 = Text217;
            Text718 = Text218;
            Text719 = Text219;
            Text720 = Text220;
            Text721 = Text221;
            Text722 = Text222;
            Text723 = Text223;
            Text724 = Text224;
            Text725 = Text225;
            Text726 = Text226;
            Text727 = Text227;
            Text728 = Text228;
            Text729 = Text229;
            Text730 = Text230;
            Text731 = Text231;
            Text732 = Text232;
            Text733 = Text233;
            Text734 = Text234;
            Text735 = Text235;
            Text736 = Text236;
            Text737 = Text237;
            Text738 = Text238;
            Text739 = Text239;
            Text740 = Text240;
            Text741 = Text241;
            Text742 = Text242;
            Text743 = Text243;
            Text744 = Text244;
            Text745 = Text245;
            Text746 = Text246;
            Text747 = Text247;
            Text748 = Text248;
            Text749 = Text249;
            Text750 = Text250;
            Text751 = Text251;
            Text752 = Text252;
            Text753 = Text253;
            Text754 = Text254;
            Text755 = Text255;
            // Worked trace: if Text256 is "Save" when this runs, Text756 becomes "Save"; once
            // Text256 is set to "Enregistrer", ReturnToolTipMultiLan("Save") reaches the Text756
            // test and returns "Enregistrer".
            Text756 = Text256;
            Text757 = Text257;
            Text758 = Text258;
            Text759 = Text259;
            Text760 = Text260;
            Text761 = Text261;
            Text762 = Text262;
            Text763 = Text263;
            Text764 = Text264;
            Text765 = Text265;
            Text766 = Text266;
            Text767 = Text267;
            Text768 = Text268;
            Text769 = Text269;
            Text770 = Text270;
            Text771 = Text271;
            Text772 = Text272;
            Text773 = Text273;
            // Final pair, matching the last branch of ReturnToolTipMultiLan. The method has no
            // return value or failure path, and each call overwrites all 273 snapshot fields,
            // discarding the earlier snapshot.
            Text774 = Text274;
        }
        #endregion
    }
}
