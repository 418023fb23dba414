/*
 * Reacts to GameController's game-over event. On a real game over it places Explosion at the first
 * car's middle point and calls Die on each distinct Deadable with an increasing index. Otherwise
 * it hides Explosion and revives them all.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace ChooChoo
{
    public class TrainDeath : MonoBehaviour
    {
        public GameObject Explosion;

        TrainConductor conductor;
        List<Deadable> Deadables;
        private void Awake()
        {
            // Stays disabled until Train.Start enables it after adding TrainConductor, so Start,
            // which runs on enabling, finds the conductor.
            this.enabled = false;
        }

        private void Start()
        {
            GameController.Instance.OnGameOver += Die;
            conductor = gameObject.GetComponent<TrainConductor>();
        }

        private void Die(bool isGameOver)
        {
            Explosion.SetActive(isGameOver);
            Deadables = GetDeadables();

            if (isGameOver) // die
            {
                Explosion.transform.position = Deadables[0].GetComponentInChildren<TrainCarMiddlePoint>().transform.position;

                int carIndex = 0;
                Deadables.ForEach(d => d.Die(carIndex++));
            }
            else // come back to life
            {
                Deadables.ForEach(d => d.BackToLife());
            }
        }

        private List<Deadable> GetDeadables()
        {
            List<Deadable> deadables = new List<Deadable>();
            for (int i = 0; i < conductor.Cars.Length; i++)
            {
                Deadable deadable = conductor.Cars[i].GetComponentInParent<Deadable>();
                
                // Several cars can share one Deadable parent; each is kept once, in car order.
                if (deadable != null && !deadables.Contains(deadable))
                {
                    deadables.Add(deadable);
                }
            }
            return deadables;
        }
    }
}
