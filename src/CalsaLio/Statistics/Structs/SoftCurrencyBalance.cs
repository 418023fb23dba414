/*
 * Serializable running totals of soft currency added and spent.
 */
using System;

namespace CalsaLio.Statistics.Structs
{
    [Serializable]
    public struct SoftCurrencyBalance
    {
        public int added;
        public int spent;
    }
}
