/*
 * Links one spawned block to the block spawned after it, forming a chain, and replaces each child
 * track whose type isn't None with a fresh default track at the same local position.
 */
namespace ChooChoo {
    using System.Linq;
    using UnityEngine;
    public class BlockWorld : MonoBehaviour {
        public BlockWorld NextBlock { get; set; }

        public void ResetTracks(GameObject defaultTrack) {
            var tracks = this.gameObject.GetComponentsInChildren<Track>()
                .Where(t => !t.Type.Equals(Rail.Type.None));
            foreach (Track t in tracks) {
                Vector3 pos = t.transform.localPosition;
                Object.Destroy(t.gameObject);

                SpawnHelper.SpawnObj(defaultTrack, this.transform, pos);
            }
        }
    }
}
