using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace ChooChoo
{
    /// <summary>
    /// Hands out items of a list one per Next() call, following the LoopType chosen at
    /// construction.
    /// </summary>
    public class ListLooper<T>
    {
        /// <summary>
        /// Defines loop behavior for automatic selection of next item.
        /// </summary>
        public enum LoopType
        {
            /// <summary>
            /// When the end of the List is reached, the previous items get used in the reverse order.
            /// </summary>
            PingPong,

            /// <summary>
            /// When the last item get's used, the first item get's used and so the List starts from the begining.
            /// </summary>
            Continous,

            /// <summary>
            /// When the last items get's used, the first item get's used once more and so on.
            /// </summary>
            OneWayForward,

            /// <summary>
            /// Random items get pulled from the list.
            /// </summary>
            Random
        }

        /// <summary>
        /// List that is being used for auto-selection.
        /// </summary>
        public List<T> ListToLoopThrough { get; private set; }

        /// <summary>
        /// Fixed at construction; Next() always pulls in this mode.
        /// </summary>
        private readonly LoopType loopType;
        /// <summary>
        /// Only PingPong uses this. It counts the steps taken in the current direction.
        /// </summary>
        private int counter;
        private int currentItemIndex;
        /// <summary>
        /// PingPong direction: +1 walks forward, -1 walks back.
        /// </summary>
        private int nextStep;
        /// <summary>
        /// Random mode only: a shuffled order of indexes, drawn until empty and then rebuilt.
        /// </summary>
        private Queue<int> usedIndexes;

        public ListLooper(List<T> listToLoopThrough, LoopType loopType)
        {
            nextStep = 1;
            ListToLoopThrough = listToLoopThrough;
            currentItemIndex = counter = 0;
            this.loopType = loopType;
        }

        #region Data
        /// <summary>
        /// Only OneWayForward sets this. It turns true once Next() starts repeating the final item.
        /// </summary>
        public bool IsLastItem { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Automaticaly picks next item from item list.
        /// </summary>
        /// <returns>The next item from list.</returns>
        public T Next()
        {
            switch (loopType)
            {
                case LoopType.Continous:
                    return PullContinous();

                case LoopType.PingPong:
                    return PullPingPong();

                case LoopType.OneWayForward:
                    return PullOneWayForward();

                case LoopType.Random:
                    return PullRandom();

                // Any other enum value falls back to PingPong.
                default:
                    return PullPingPong();
            }
        }

        /// <summary>
        /// Randomly pulls item from list, but makes sure that every object is used once before beign used twice.
        /// </summary>
        /// <returns>Random item from list.</returns>
        private T PullRandom()
        {
            // Builds a new shuffled order only once the last one is used up, so no index repeats
            // within a round.
            if (usedIndexes == null || usedIndexes.Count == 0)
            {
                usedIndexes = new Queue<int>();
                List<int> indexes = new List<int>();
                for (int i = 0; i < ListToLoopThrough.Count; i++)
                {
                    indexes.Add(i);
                }

                // Picks from a shrinking pool, so each index is enqueued exactly once.
                for (int i = indexes.Count; i > 0; i--)
                {
                    int randomNumber = Random.Range(0, i);
                    usedIndexes.Enqueue(indexes[randomNumber]);
                    indexes.RemoveAt(randomNumber);
                }
            }

            return ListToLoopThrough [usedIndexes.Dequeue()];
        }
        #endregion

        #region Operator IList

        /// <summary>
        /// For 3 items this yields indexes 0,1,2,1,0,1,2... Each end item is returned once per
        /// turn.
        /// </summary>
        private T PullPingPong()
        {
            counter++;
            // The direction flips after Count steps. Counter restarts at 1 because the turning
            // item counts as the first step back.
            if (counter == ListToLoopThrough.Count)
            {
                nextStep = -nextStep;
                counter = 1;
            }
            var item = ListToLoopThrough [currentItemIndex];
            currentItemIndex += nextStep;
            return item;
        }

        private T PullContinous()
        {
            // Wraps around to the start only on the next call after the last item, so the index
            // can briefly equal Count.
            if (currentItemIndex == ListToLoopThrough.Count)
            {
                currentItemIndex = 0;
            }
            return ListToLoopThrough [currentItemIndex++];
        }

        private T PullOneWayForward()
        {
            // Past the end, the last item is returned again on every call and the index stays put.
            if (currentItemIndex == ListToLoopThrough.Count)
            {
                IsLastItem = true;
                return ListToLoopThrough [currentItemIndex - 1];
            }
            else
            {
                IsLastItem = false;
            }
            return ListToLoopThrough [currentItemIndex++];
        }

        public T Last()
        {
            return ListToLoopThrough.Last();
        }

        public T First()
        {
            return ListToLoopThrough.First();
        }
        #endregion
    }
}
