/*
 * Counts calls to Update and returns the whole percentage of total reached so far, using integer
 * division, so with total 8 the third call returns 37.
 */
namespace AddIns
{
    class ProgressCounter
    {
        private readonly int total;
        private int count;
        private int lastPercentage;

        public ProgressCounter(int total)
        {
            this.total = total;
        }

        public int Update()
        {
            count++;
            int newPercentage = count * 100 / total;
            if (newPercentage != lastPercentage)
            {
                lastPercentage = newPercentage;
            }

            return newPercentage;
        }
    }
}
