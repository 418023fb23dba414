// Stand-in for DG.Tweening.DOTween: the static entry points the game uses (sequences, kill/pause/play
// by target or id, the default ease).
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            TweenManager.Register(sequence);
            return sequence;
        }

        /// <summary>
        /// A null targetOrId kills every live top-level tween in this stub, unlike DOTween, which
        /// does nothing and returns 0.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var found = TweenManager.Find(targetOrId);
            foreach (Tween t in found)
                t.Kill(complete);
            return found.Count;
        }

        public static int Pause(object targetOrId)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Find(targetOrId))
            {
                if (t.playing)
                    count++;
                t.playing = false;
            }
            return count;
        }

        public static int Play(object targetOrId)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Find(targetOrId))
            {
                if (!t.playing && !t.completed)
                {
                    t.playing = true;
                    count++;
                }
            }
            return count;
        }
    }
}
