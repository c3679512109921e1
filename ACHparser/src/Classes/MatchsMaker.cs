using System;

namespace ACHparser.Classes
{
    /// <summary>
    /// Scores how closely two names match, word by word, so the order of the words does not
    /// matter. Score runs from 0 (nothing alike) to 1 (the same words).
    /// </summary>
    public class MatchsMaker : ISimilarity
    {
        private decimal score;

        public MatchsMaker(string a, string b)
        {
            string[] words1 = GetWords(a);
            string[] words2 = GetWords(b);
            if (words1.Length == 0 || words2.Length == 0)
            {
                return;
            }
            // Each word counts with its best match in the other name, from both sides, so extra
            // words on either side lower the score.
            float total = BestMatches(words1, words2) + BestMatches(words2, words1);
            score = (decimal)total / (words1.Length + words2.Length);
        }

        public decimal Score { get { return score; } }

        public float GetSimilarity(string string1, string string2)
        {
            int length = Math.Max(string1.Length, string2.Length);
            if (length == 0)
            {
                return 1;
            }
            return 1 - (float)EditDistance(string1, string2) / length;
        }

        private float BestMatches(string[] words, string[] others)
        {
            float total = 0;
            foreach (string word in words)
            {
                float best = 0;
                foreach (string other in others)
                {
                    best = Math.Max(best, GetSimilarity(word, other));
                }
                total += best;
            }
            return total;
        }

        private static string[] GetWords(string text)
        {
            return text.ToUpperInvariant().Split(new char[] { ' ', ',', '.', '-', '/', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static int EditDistance(string s, string t)
        {
            int[] previous = new int[t.Length + 1];
            int[] current = new int[t.Length + 1];
            for (int j = 0; j <= t.Length; j++)
            {
                previous[j] = j;
            }
            for (int i = 1; i <= s.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= t.Length; j++)
                {
                    int cost = s[i - 1] == t[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                int[] swap = previous;
                previous = current;
                current = swap;
            }
            return previous[t.Length];
        }
    }
}
