// Stand-in for UnityEngine.EventSystems.EventSystem: keeps the selection and the drag threshold.
// No input is polled here: the host sends pointer events through ExecuteEvents. `current` is never
// null: without an enabled EventSystem in a scene, a hidden one (an asset in no scene) is made.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> enabledSystems = new List<EventSystem>();
        private static EventSystem hidden;

        public int pixelDragThreshold = 10;
        public GameObject firstSelectedGameObject;

        private GameObject selected;
        private bool selecting;

        /// <summary>
        /// With no EventSystem enabled, this returns the hidden one, where Unity's
        /// EventSystem.current returns null.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                enabledSystems.RemoveAll(system => system == null);
                if (enabledSystems.Count > 0)
                {
                    return enabledSystems[0];
                }

                if (hidden == null)
                {
                    hidden = GameObject.CreateAsset("EventSystem").AddComponent<EventSystem>();
                }

                return hidden;
            }
            set
            {
                if (value != null && enabledSystems.Remove(value))
                {
                    enabledSystems.Insert(0, value);
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            enabledSystems.Add(this);
        }

        protected override void OnDisable()
        {
            enabledSystems.Remove(this);
            base.OnDisable();
        }

        protected override void Start()
        {
            base.Start();
            if (firstSelectedGameObject != null && selected == null)
            {
                SetSelectedGameObject(firstSelectedGameObject);
            }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (selecting)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }

            if (selected == this.selected)
            {
                return;
            }

            selecting = true;
            ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
            this.selected = selected;
            ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            selecting = false;
        }
    }
}
