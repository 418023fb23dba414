/*
 * Fades every child Image of the vignette toward a colour picked from the ground temperature over
 * about four seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ChooChoo
{
    public class Wignete : MonoBehaviour
    {
        [SerializeField]
        private Color colorSunny;

        [SerializeField]
        private Color colorSnow;

        [SerializeField]
        private Color colorDesert;

        [SerializeField]
        private Color colorRain;
        
        private Image[] images;

        private const float COLOR_CHANGE_TIME = 4f;

        private void Awake()
        {
            // Only Images present at Awake are faded.
            images = gameObject.GetComponentsInChildren<Image>();
        }

        public void MatchColorWithTemperature(GroundTemperature temperature)
        {
            Color targetColor;
			switch (temperature)
            {
                case GroundTemperature.Summer:
                    // Summer maps to the rain colour because clear summer weather arrives here as
                    // Default.
                    targetColor = colorRain;
                    break;
				case GroundTemperature.Desert:
					targetColor = colorDesert;
					break;
				case GroundTemperature.Winter:
					targetColor = colorSnow;
					break;
				default:
					targetColor = colorSunny;
					break;
            }
            
            // Each call starts its own fade, and earlier fades keep running alongside it.
            StartCoroutine(ChangeColorSmooth(targetColor));
        }

        IEnumerator ChangeColorSmooth(Color targetColor)
        {
            var startTime = Time.timeSinceLevelLoad;
            var endTime = startTime + COLOR_CHANGE_TIME;

			var isChanging = true;
			while (isChanging)
			{
				// Uses the time reached by the previous frame. Two seconds in gives 0.5, moving
				// each colour halfway from where it is now toward the target, so the fade eases
				// out.
				var percent = 1.0f - (endTime - startTime) / COLOR_CHANGE_TIME;
				startTime = Time.timeSinceLevelLoad;
				for (int i = 0; i < images.Length; i++)
				{
					images[i].color = Color.Lerp(images[i].color, targetColor, percent);
				}
				// Stops in the first frame at or past the end time, after that frame's blend is
				// applied.
				if (startTime >= endTime)
				{
					isChanging = false;
				}
				yield return null;
			}
        }
    }
}
