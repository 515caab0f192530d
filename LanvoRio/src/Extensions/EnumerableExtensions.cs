/*
 * Extension methods that give the zero-based position of the first matching element in any
 * non-generic sequence, counting steps on a fresh enumerator and stopping at the first hit; -1
 * means no match, which is also the result for an empty sequence.
 */
using System.Collections;

namespace LanvoRio.Extensions
{
    public static class EnumerableExtensions
    {
        public static int IndexOf(this IEnumerable self, object obj)
        {
            int index = -1;
            // A new enumerator starts before the first element, so no Reset is needed; iterators
            // and LINQ queries don't support one.
            var enumerator = self.GetEnumerator();
            var contador = 0;
            while (enumerator.MoveNext())
            {
                // Both operands are typed object, so == compares references rather than calling
                // Equals.
                if (enumerator.Current == obj)
                {
                    index = contador;
                    break;
                }

                contador += 1;
            }
            return index;
        }

        public static int IndexOfString(this IEnumerable self, string obj)
        {
            int index = -1;
            var enumerator = self.GetEnumerator();
            var contador = 0;
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.ToString() == obj)
                {
                    index = contador;
                    break;
                }

                contador += 1;
            }
            return index;
        }
    }
}
