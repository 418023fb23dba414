/*
 * Plain holder for the chromakey enabled flag and color that the chromakey toggle action sets.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Models
{
    [UsedImplicitly]
    public class ChromakeyModel : IChromakeyModel
    {
        public bool IsEnabled { get; set; }
        public Color Color { get; set; }
    }
}
