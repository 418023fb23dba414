/*
 * Config asset holding the chromakey color, which is green unless the asset sets another; the
 * chromakey toggle action reads it.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Configs
{
    [CreateAssetMenu(fileName = "ChromakeyConfig.asset", menuName = "CalsaLio/Development/ChromakeyConfig")]
    public class ChromakeyConfig : AbstractConfig
    {
        [SerializeField] private Color color = Color.green;
        
        public Color Color => color;
    }
}
