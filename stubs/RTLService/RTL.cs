// Replacement for the RTLService plug-in: shapes Arabic letters into their joined forms and orders a line right to left for a left-to-right Text, keeping Latin words and numbers readable.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RTLService
{
    public static class RTL
    {
        /// <summary>Eastern: Arabic-Indic digits; VisuallyCorrect: Western digits; noNumberChange: digits as typed.</summary>
        public enum NumberFormat { Eastern, VisuallyCorrect, noNumberChange }

        const char Lam = '\u0644', Tatweel = '\u0640';

        // Presentation forms: isolated, final, initial, medial (right-joining letters have only the first two).
        static readonly Dictionary<char, char[]> forms = new Dictionary<char, char[]>();
        static readonly Dictionary<char, char> lamAlef = new Dictionary<char, char>
        {
            { '\u0622', '\uFEF5' }, { '\u0623', '\uFEF7' }, { '\u0625', '\uFEF9' }, { '\u0627', '\uFEFB' },
        };

        static RTL()
        {
            // Letters U+0621..U+064A in order, with how many forms each has (0 for those without).
            int[] count = { 1, 2, 2, 2, 2, 4, 2, 4, 2, 4, 4, 4, 4, 4, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0, 0, 0, 0, 4, 4, 4, 4, 4, 4, 4, 2, 2, 4 };
            char form = '\uFE80';
            for (int i = 0; i < count.Length; i++)
            {
                if (count[i] == 0) continue;
                forms[(char)(0x0621 + i)] = Enumerable.Range(0, count[i]).Select(k => (char)(form + k)).ToArray();
                form += (char)count[i];
            }
            foreach (char ligature in lamAlef.Values) forms[ligature] = new[] { ligature, (char)(ligature + 1) };
        }

        public static string Convert(string text) { return Convert(text, NumberFormat.VisuallyCorrect, true); }
        public static string Convert(string text, NumberFormat format) { return Convert(text, format, true); }

        /// <summary>tashkeel: keep the diacritics (false drops them).</summary>
        public static string Convert(string text, NumberFormat format, bool tashkeel)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (!tashkeel && IsHaraka(c)) continue;
                if (format == NumberFormat.Eastern && c >= '0' && c <= '9') sb.Append((char)('\u0660' + c - '0'));
                else if (format == NumberFormat.VisuallyCorrect && c >= '\u0660' && c <= '\u0669') sb.Append((char)('0' + c - '\u0660'));
                else sb.Append(c);
            }
            string s = sb.ToString();
            if (!s.Any(IsRtl)) return s;
            return string.Join("\n", Shape(s).Split('\n').Select(Reorder));
        }

        static bool IsHaraka(char c) { return (c >= '\u064B' && c <= '\u065F') || c == '\u0670'; }
        static bool IsDigit(char c) { return (c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9'); }
        static bool IsRtl(char c) { return !IsDigit(c) && ((c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF')); }

        /// <summary>Joins each letter to its neighbours: lam-alef becomes one ligature, the rest take their contextual forms.</summary>
        static string Shape(string s)
        {
            var chars = new List<char>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == Lam && i + 1 < s.Length && lamAlef.TryGetValue(s[i + 1], out char ligature)) { chars.Add(ligature); i++; }
                else chars.Add(s[i]);
            }
            var result = new StringBuilder();
            for (int i = 0; i < chars.Count; i++)
            {
                char c = chars[i];
                if (!forms.TryGetValue(c, out char[] f)) { result.Append(c); continue; }
                char prev = Neighbour(chars, i, -1), next = Neighbour(chars, i, 1);
                // A one-form letter (hamza) takes its only form and joins neither neighbour.
                bool joinsPrev = f.Length > 1 && (prev == Tatweel || (forms.TryGetValue(prev, out char[] pf) && pf.Length == 4));
                bool joinsNext = f.Length == 4 && (next == Tatweel || (forms.TryGetValue(next, out char[] nf) && nf.Length > 1));
                result.Append(joinsPrev && joinsNext ? f[3] : joinsPrev ? f[1] : joinsNext ? f[2] : f[0]);
            }
            return result.ToString();
        }

        static char Neighbour(List<char> chars, int i, int step)
        {
            for (i += step; i >= 0 && i < chars.Count; i += step)
                if (!IsHaraka(chars[i])) return chars[i];
            return '\0';
        }

        /// <summary>Visual order of a right-to-left line: runs in reverse, Latin words and numbers kept left to right.</summary>
        static string Reorder(string line)
        {
            // true: the character reads left to right
            var ltr = new bool?[line.Length];
            for (int i = 0; i < line.Length; i++)
                ltr[i] = IsRtl(line[i]) ? false : (char.IsLetter(line[i]) || IsDigit(line[i])) ? true : (bool?)null;
            for (int i = 0; i < line.Length; i++)
            {
                if (ltr[i] != null) continue;
                bool? before = null, after = null;
                for (int k = i - 1; k >= 0 && before == null; k--) before = ltr[k];
                for (int k = i + 1; k < line.Length && after == null; k++) after = ltr[k];
                ltr[i] = before == true && after == true;
            }
            var runs = new List<string>();
            for (int i = 0; i < line.Length;)
            {
                int j = i;
                while (j < line.Length && ltr[j] == ltr[i]) j++;
                string run = line.Substring(i, j - i);
                runs.Add(ltr[i] == true ? run : new string(run.Reverse().Select(Mirror).ToArray()));
                i = j;
            }
            runs.Reverse();
            return string.Concat(runs);
        }

        static char Mirror(char c)
        {
            int i = "()[]{}<>".IndexOf(c);
            return i < 0 ? c : ")(][}{><"[i];
        }
    }
}
