/*
 * Test quest subject whose progress is a score. The score goes up by one on each Space press and
 * drops to zero whenever a session summary is shown.
 */
using UnityEngine;

namespace ChooChoo.QuestSystem
{
    public class SampleQuestSubject : MonoBehaviour, IQuestSubject
    {
        private float delta = 0f;
        private bool keepCounting;
        public float Score; 
        
        public int GetCurrentProgress()
        {
            // Truncates the float score to an int.
            return (int) Score;
        }

        private void Start()
        {
            QuestController.OnSummaryShown += () =>
            {
                Score = 0;
            };
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Score++;
            }
        }
    }
}
