/*
 * Serializable pair of an endpoint URL and its API key value.
 */
using System;

namespace CalsaLio.ClearData.API
{
    [Serializable]
    public struct EndPointConfig
    {
        public string url;
        public string xApiKey;
    }
}
