// Replacement for the Eppy library's Tuple: a pair of values.
namespace Eppy
{
    public class Tuple<T1, T2>
    {
        public Tuple(T1 aItem1, T2 aItem2)
        {
            Item1 = aItem1;
            Item2 = aItem2;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }
    }
}
