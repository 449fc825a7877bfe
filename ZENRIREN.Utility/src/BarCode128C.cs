/*
 * Implements two Code 128 barcode variants on top of BarCode. BarCode128B fills the shared pattern
 * table, keyed by character codes "32" to "127" followed by named control patterns, and encodes
 * one character per pattern. BarCode128C inherits that table, replaces only the START pattern, and
 * encodes each pair of digits as one pattern chosen by its position in the table. Each variant
 * computes its own weighted check value modulo 103 and picks the check pattern by table position.
 */
namespace ZENRIREN.Utility
{
    using System;
    using System.Collections.Specialized;

    /// <summary>
    /// 一维码 128C
    /// </summary>
    public class BarCode128C : BarCode128B
    {
        /// <summary>
        /// The base constructor runs first and builds the table, so only START changes here.
        /// </summary>
        public BarCode128C()
        {
            Bars["START"] = "211232";
        }

        protected override void DrawValue()
        {
            // An odd length is rejected before any pair is drawn, although DrawBarCode has already
            // added START to the drawing by then.
            if (Value.Length%2 != 0)
            {
                throw new Exception("输入的条码必须全是数字并且长度为偶数");
            }
            for (int i = 0; i < Value.Length; i += 2)
            {
                string bar;
                try
                {
                    // The NameValueCollection int indexer picks the entry at that position, not by
                    // key, so "00" yields the first entry (key "32") and "12" the thirteenth (key
                    // "44"). A non-digit pair throws from Int32.Parse and is rethrown with the
                    // pair appended.
                    bar = Bars[Int32.Parse(Value.Substring(i, 2))];
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message + "Invalid value " + Value.Substring(i, 2));
                }
                DrawSingleBar(bar);
            }
        }

        /// <summary>
        /// Starts at 105, adds each pair times its 1-based pair position, and takes the entry at
        /// position sum mod 103. For "1234": 105 + 1*12 + 2*34 = 185, and 185 mod 103 = 82, which
        /// is the entry keyed "114".
        /// </summary>
        protected override string GetCheckCode()
        {
            int start = 105;

            for (int i = 0; i < Value.Length; i += 2)
            {
                start += (i/2 + 1)*Int32.Parse(Value.Substring(i, 2));
            }

            return Bars[start%103];
        }

        /// <summary>
        /// Counts 35 modules for start, check and stop (11 + 11 + 13) plus 11 per digit pair. For
        /// "1234" at LineWidth 1 with no margin, that gives 35 + 2*11 = 57.
        /// </summary>
        public override int GetWidth()
        {
            return (int) ((35 + Value.Length/2*CharWidth)*LineWidth + 2*MinBlankWidth);
        }

        /// <summary>
        /// Uses the same formula as the base class: width less both margins, over the module count
        /// that GetWidth uses.
        /// </summary>
        protected override float GetLineWidth(int width)
        {
            return Convert.ToSingle(Convert.ToSingle(width - 2 * MinBlankWidth)
                                    /
                                    (Convert.ToSingle(Convert.ToSingle(Value.Length / 2) * CharWidth) + 35));
        }
    }

    /// <summary>
    /// 一维码 128B
    /// </summary>
    public class BarCode128B : BarCode
    {
        public BarCode128B()
        {
            // Capacity 108 is only an initial size. Order matters because check values and 128C
            // pairs are looked up by position: the entry at position n is key n+32 for n from 0 to
            // 95, and the named patterns follow at positions 96 to 104.
            Bars = new NameValueCollection(108)
                       {
                           {"32", "212222"},
                           {"33", "222122"},
                           {"34", "222221"},
                           {"35", "121223"},
                           {"36", "121322"},
                           {"37", "131222"},
                           {"38", "122213"},
                           {"39", "122312"},
                           {"40", "132212"},
                           {"41", "221213"},
                           {"42", "221312"},
                           {"43", "231212"},
                           {"44", "112232"},
                           {"45", "122132"},
                           {"46", "122231"},
                           {"47", "113222"},
                           {"48", "123122"},
                           {"49", "123221"},
                           {"50", "223211"},
                           {"51", "221132"},
                           {"52", "221231"},
                           {"53", "213212"},
                           {"54", "223112"},
                           {"55", "312131"},
                           {"56", "311222"},
                           {"57", "321122"},
                           {"58", "321221"},
                           {"59", "312212"},
                           {"60", "322112"},
                           {"61", "322211"},
                           {"62", "212123"},
                           {"63", "212321"},
                           {"64", "232121"},
                           {"65", "111323"},
                           {"66", "131123"},
                           {"67", "131321"},
                           {"68", "112313"},
                           {"69", "132113"},
                           {"70", "132311"},
                           {"71", "211313"},
                           {"72", "231113"},
                           {"73", "231311"},
                           {"74", "112133"},
                           {"75", "112331"},
                           {"76", "132131"},
                           {"77", "113123"},
                           {"78", "113321"},
                           {"79", "133121"},
                           {"80", "313121"},
                           {"81", "211331"},
                           {"82", "231131"},
                           {"83", "213113"},
                           {"84", "213311"},
                           {"85", "213131"},
                           {"86", "311123"},
                           {"87", "311321"},
                           {"88", "331121"},
                           {"89", "312113"},
                           {"90", "312311"},
                           {"91", "332111"},
                           {"92", "314111"},
                           {"93", "221411"},
                           {"94", "431111"},
                           {"95", "111224"},
                           {"96", "111422"},
                           {"97", "121124"},
                           {"98", "121421"},
                           {"99", "141122"},
                           {"100", "141221"},
                           {"101", "112214"},
                           {"102", "112412"},
                           {"103", "122114"},
                           {"104", "122411"},
                           {"105", "142112"},
                           {"106", "142211"},
                           {"107", "241211"},
                           {"108", "221114"},
                           {"109", "413111"},
                           {"110", "241112"},
                           {"111", "134111"},
                           {"112", "111242"},
                           {"113", "121142"},
                           {"114", "121241"},
                           {"115", "114212"},
                           {"116", "124112"},
                           {"117", "124211"},
                           {"118", "411212"},
                           {"119", "421112"},
                           {"120", "421211"},
                           {"121", "212141"},
                           {"122", "214121"},
                           {"123", "412121"},
                           {"124", "111143"},
                           {"125", "111341"},
                           {"126", "131141"},
                           {"127", "114113"},
                           {"FNC3", "114311"},
                           {"FNC2", "411113"},
                           {"SHIFT", "411311"},
                           {"CODEC", "113141"},
                           {"FNC4", "114131"},
                           {"CODEA", "311141"},
                           {"FNC1", "411131"},
                           {"START", "211214"},
                           {"STOP", "2331112"}
                       };
        }

        /// <summary>
        /// Starts at 104, adds each character's table position times its 1-based index, and takes
        /// the entry at position sum mod 103. For "AB": 'A' is key "65" at position 33 and 'B' is
        /// key "66" at position 34, so 104 + 33 + 2*34 = 205, and 205 mod 103 = 102, which is the
        /// entry keyed "FNC1".
        /// </summary>
        protected override string GetCheckCode()
        {
            int sumValue = 104;
            string[] keys = Bars.AllKeys;

            for (int i = 0; i <= Value.Length - 1; i++)
            {
                char sa = Value[i];
                int s = sa;
                sumValue += (i + 1)*Array.IndexOf(keys, s.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return Bars[sumValue%103];
        }

        /// <summary>
        /// Counts 35 modules for start, check and stop plus 11 per character; "AB" at LineWidth 1
        /// with no margin gives 57.
        /// </summary>
        public override int GetWidth()
        {
            return (int) ((35 + Value.Length*CharWidth)*LineWidth + 2*MinBlankWidth);
        }

        protected override float GetLineWidth(int width)
        {
            return Convert.ToSingle(Convert.ToSingle(width - 2*MinBlankWidth)
                                    /
                                    (Convert.ToSingle(Value.Length*CharWidth) + 35));
        }
    }
}
