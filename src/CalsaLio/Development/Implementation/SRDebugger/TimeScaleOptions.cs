/*
 * Exposes Time.timeScale as an SRDebugger option and keeps its displayed value current. The
 * constructor starts a coroutine that waits for the end of the first frame and then, every half
 * second of real time, raises PropertyChanged for TimeScale while there are subscribers.
 */
using System.ComponentModel;
using System.Collections;
using CalsaLio.Utils;
using JetBrains.Annotations;
using SRDebugger;
using UnityEngine;

namespace CalsaLio.Development.Implementation.SRDebugger
{
    public class TimeScaleOptions : INotifyPropertyChanged
    {
        private const float UPDATE_FREQUENCY = 0.5f;
        private const string PROPERTY_NAME = nameof(TimeScale);
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public TimeScaleOptions()
        {
            CoroutineManager.StartCoroutine(CorUpdateProperty());
        }
        
        [UsedImplicitly]
        [Category("Time Scale")]
        [Increment(0.1)]
        [Sort(-1)]
        public float TimeScale
        {
            get => Time.timeScale;
            set => Time.timeScale = value;
        }

        private IEnumerator CorUpdateProperty()
        {
            yield return new WaitForEndOfFrame();
            var propertyChangedArgs = new PropertyChangedEventArgs(PROPERTY_NAME);
            // The loop ends for good at the first check that finds no subscribers, and only the
            // constructor starts it, so handlers added later get no updates.
            while (PropertyChanged != null)
            {
                 //because of TimeScale = 0
                yield return new WaitForSecondsRealtime(UPDATE_FREQUENCY); 
                PropertyChanged?.Invoke(this, propertyChangedArgs);
            }
        }
    }
}
