// Stand-in for SRF's service locator (SRF.Service.SRServiceManager): one registered object per service type.
using System;
using System.Collections.Generic;

namespace SRF.Service
{
    public static class SRServiceManager
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// An unregistered type simply gives null here, whereas SRF's manager can create a service
        /// on demand from its [Service] implementations.
        /// </summary>
        public static T GetService<T>() where T : class => services.TryGetValue(typeof(T), out var service) ? (T)service : null;

        public static bool HasService<T>() where T : class => services.ContainsKey(typeof(T));

        public static void RegisterService<T>(object service) where T : class
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            services[typeof(T)] = (T)service;
        }

        public static void UnRegisterService<T>() where T : class => services.Remove(typeof(T));
    }
}
