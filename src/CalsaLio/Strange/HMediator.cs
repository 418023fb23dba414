using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    /// <summary>
    /// The "Abstract" class for creating Mediator-Views
    /// </summary>
    /// <typeparam name="T">Type of the view that must be returned</typeparam>
    public class HMediator<T> : Mediator
    {
        private T view;

        /// <summary>
        /// Only to get the type variable and store it inside the view variable
        /// </summary>
        protected T View
        {
            get
            {
                // The lookup runs once and is cached; if no component of type T exists it is
                // retried on every access.
                if (view == null)
                    view = GetComponent<T>();

                return view;
            }
        }
    }
}
