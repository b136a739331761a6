using System;

namespace Custom.Utils
{
    public static class RandomGeneratorUtils
    {
       private static readonly Random _random = new();
        
       /// <summary>
       /// Gets a boolean that is TRUE with the given probability (in percent)
       /// </summary>
       public static bool GetBoolean( double probability)
       {
           var nextDouble = _random.NextDouble();
           // Probability is in percent: 25 is true about a quarter of the time, 100 or more is
           // always true, and a negative value is never true.
           return probability > nextDouble * 100;
       }
       
       public static int GetRandomInt(int min, int max)
       {
           // Max is exclusive: (1, 6) returns 1 to 5.
           return _random.Next(min, max);
       }
       
    }
}
