// Stand-in for UnityEngine.ScriptableObject: CreateInstance (Awake and OnEnable on create), in no scene.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal bool enableSent;

        /// <summary>
        /// Constructing with new logs nothing here. Unity warns that
        /// ScriptableObject.CreateInstance should be used instead.
        /// </summary>
        public ScriptableObject()
        {
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError($"Instance of {type} couldn't be created because it is not a ScriptableObject type.");
                return null;
            }
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.SendCreated();
            return so;
        }

        internal void SendCreated()
        {
            Messages.Send(this, "Awake");
            if (!isDestroyed)
            {
                enableSent = true;
                Messages.Send(this, "OnEnable");
            }
        }

        internal void SendDisable()
        {
            if (enableSent)
            {
                enableSent = false;
                Messages.Send(this, "OnDisable");
            }
        }
    }
}
