using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.LetterCollection.Implementation.Game;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// During a run, asks the toolkit for a collectible letter on each block (the toolkit decides
    /// when one is due) and puts it on the first free lane, centre first.
    /// </summary>
    public class LetterFactory : MonoBehaviour, IFactory
    {
        static readonly Position[] lanes = { Position.Center, Position.Left, Position.Right };

        public List<ObjectToSpawn> GetObjects(BlockPreset blockPreset, Transform parent)
        {
            if (GameController.Instance.IsGameStarted)
                foreach (var lane in lanes)
                    if (!blockPreset.Rails.Exists(r => r.Position == lane && r.RailType != Rail.Type.None))
                    {
                        if (HApi.Gameplay.TryGetLetter(out var letter, parent))
                        {
                            letter.transform.localPosition = Settings.Instance.GetPositionVector(lane);
                            letter.AddComponent<BoxCollider>().isTrigger = true;
                            letter.AddComponent<LetterPickup>();
                        }
                        break;
                    }

            return new List<ObjectToSpawn>();
        }
    }

    /// <summary>
    /// The toolkit's letter collects on a 2D trigger, which the locomotive's 3D collider never meets;
    /// this collects it when the train drives through.
    /// </summary>
    public class LetterPickup : MonoBehaviour
    {
        void OnTriggerEnter(Collider other)
        {
            if (other.tag.Equals("Player"))
                GetComponent<LetterGameBaseAsset>().Collect();
        }
    }
}
