/*
 * Picks the next ground temperature. A stored weather is returned once, and after that the pick is
 * random among temperatures that differ from the current one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ChooChoo
{
    public class WeatherProvider 
    {
        List<GroundTemperature> groundTemperatures;
        GroundTemperature previousWeather;

        public WeatherProvider(List<GroundTemperature> groundTemperatures, GroundTemperature previousWeather)
        {
            this.groundTemperatures = groundTemperatures;
            this.previousWeather = previousWeather;
        }

        public GroundTemperature NextTemperature(GroundTemperature currentTemperature)
        {
            if(previousWeather != GroundTemperature.Default)
            {
                var currentWeather = previousWeather;
                // Resetting to Default makes the stored weather a one-time result.
                previousWeather = GroundTemperature.Default;
                return currentWeather;
            }
            
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to
            // Count-2, which fits the shortened list when the current temperature appears once.
            var randomNumber = Random.Range(0, groundTemperatures.Count - 1);
            var shrinkedList = groundTemperatures.Where(t => !t.Equals(currentTemperature)).ToList();
            return shrinkedList[randomNumber];

        }



    }
}
