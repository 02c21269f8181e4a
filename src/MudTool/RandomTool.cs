/*
 * Returns a double from min up to but not including max; min 2 and max 5 give 2 plus a fraction of
 * 3.
 */
using System;

namespace MudTool
{
    public class RandomTool
    {
        private static readonly Random random = new Random();

        public static double GetRandom(float min, float max)
        {
            return min + random.NextDouble() * (max - min);
        }
    }
}
