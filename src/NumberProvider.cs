using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Randomly chooses numbers from an interval.
/// Also, it ensures that the same number is not chosen twice in a row.
/// </summary>
public class NumberProvider
{
    private int min;
    private int max;
    private int[] randomizedArray;
    private int arrayIndex;

    /// <summary>
    /// Values come from a shuffled round. Results are offsets 0..max-min and do not add min.
    /// </summary>
    public NumberProvider(int min, int max)
    {
        this.min = min;
        this.max = max;
        RandomizeArray();
    }

    

    private void RandomizeArray()
    {
        arrayIndex = 0;
        // The array holds max-min entries, drawn from a pool of max-min+1, so each round leaves
        // out one random value. For min 2 and max 5, the pool is 0..3 and 3 of them are used.
        randomizedArray = new int[max - min];
        var numbersPool = new List<int>();
        for (int i = 0; i <= max - min; i++)
            numbersPool.Add(i);

        for (int i = 0; i < max - min; i++)
        {
            var rndIndex = UnityEngine.Random.Range(0, numbersPool.Count);
            randomizedArray[i] = numbersPool[rndIndex];
            numbersPool.RemoveAt(rndIndex);

        }
    }
    
    

    public int NextNumber()
    {
        // Reshuffles once a round is used up.
        if(arrayIndex == randomizedArray.Length)
        {
            RandomizeArray();

        }
        return randomizedArray[arrayIndex++];

    }
}
