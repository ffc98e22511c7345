/*
 * Random numbers and list shuffling drawn from one shared static Random instance, so every call
 * advances the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Api
{
    public class UtilRandom
    {
        private static Random mRandom = new Random();

        public static int GetRandom()
        {
            return mRandom.Next();
        }

        public static int GetRandomRange(int range)
        {
            return UtilRandom.mRandom.Next(range);
        }

        /// <summary>
        /// maxValue is exclusive, so (1, 7) returns 1 to 6.
        /// </summary>
        public static int GetRandomRange(int minValue, int maxValue)
        {
            return mRandom.Next(minValue, maxValue);
        }
        /// <summary>
        /// Works on a copy and leaves list untouched; each step moves a randomly chosen remaining
        /// element to the end of newList, so three elements can come out in any of their six
        /// orders.
        /// </summary>
        public static List<T> ShuffleList<T>(List<T> list)
        {
            List<T> ShuffleList = new List<T>(list);
            List<T> newList = new List<T>();
            int index = 0;
            while(0 < ShuffleList.Count)
            {
                index = mRandom.Next(0, ShuffleList.Count);
                newList.Add(ShuffleList[index]);
                ShuffleList.RemoveAt(index);
            }

            return newList;
        }
    }
}
