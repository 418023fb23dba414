/*
 * Plays a train car's death effect and later restores the car. Die turns off the car's animator,
 * its particle objects and its middle-point component, then runs Animate2: the middle point hops
 * up, drops back half a unit behind its start, and shows placement dust when it lands. BackToLife
 * turns back on what Die turned off, so Die must run first to fill the smoke list.
 */
namespace ChooChoo {
    using System.Collections.Generic;
    using System.Linq;
    using DG.Tweening;
    using UnityEngine;
    using static DG.Tweening.Ease;
    public class Deadable : MonoBehaviour {
        private Animator anim;
        private TrainCarMiddlePoint middlePoint;
        private GameObject middlePointObj;

        public GameObject PlacementDust;
        private List<ParticleSystem> Smokes;

        // Use this for initialization
        private void Start() {
            // The middle point and its animator are found once here; Die and both animations move
            // that same transform.
            middlePoint = gameObject.GetComponentInChildren<TrainCarMiddlePoint>();
            middlePointObj = middlePoint.gameObject;
            anim = middlePoint.GetComponentInChildren<Animator>();
        }

        public void Die(int order) {
            // The list is gathered while the particle objects are still active, because
            // GetComponentsInChildren skips inactive ones by default and BackToLife relies on this
            // list.
            Smokes = gameObject.GetComponentsInChildren<ParticleSystem>().ToList();
            anim.enabled = false;
            foreach (var item in Smokes) item.gameObject.SetActive(false);
            middlePoint.enabled = false;
            Animate2(order);
        }

        public void BackToLife() {
            anim.enabled = true;
            foreach (var item in Smokes) item.gameObject.SetActive(true);
            middlePoint.enabled = true;
        }

        private void Animate1(int order) {
            var newPos = middlePointObj.transform.localPosition;
            float eachDistance = Random.Range(0.5f, 1.5f);
            // Even orders shift left and odd orders shift right by a random 0.5 to 1.5, and each
            // car moves order units along z; car 0 also steps one unit back.
            newPos += new Vector3(order % 2 == 0 ? -eachDistance : eachDistance, 0, order);
            if(order == 0) {
                newPos.z--;
            }
            var rotationY = Random.Range(40f, 50f);
            middlePoint.transform
                .DOLocalMove(newPos, 0.5f)
                .SetEase(OutFlash);
            middlePoint.transform
                .DOLocalRotate(new Vector3(0, rotationY * -newPos.x, 0), 0.5f, RotateMode.Fast)
                .SetEase(OutFlash);
        }

        private void Animate2(int order) {
            var newPos = middlePoint.transform.localPosition;
            newPos.z -= 0.5f;
            // oldPos is taken after the half-unit step back, so the car lands 0.5 behind where it
            // started.
            Vector3 oldPos = new Vector3(newPos.x, newPos.y, newPos.z);
            newPos.y += Random.Range(0.8f, 1.5f);          
            middlePoint.transform.DOLocalMove(newPos, 0.3f)
                .SetEase(OutFlash).
                OnComplete(() => {
                    middlePoint.transform.DOLocalMove(oldPos, 0.2f)
                    .SetEase(InFlash)
                    .OnComplete(()=> {
                        PlacementDust.SetActive(true);
                    });
                });
        }        
    }
}
