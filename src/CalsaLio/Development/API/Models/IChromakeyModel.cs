/*
 * Development setting made of a chromakey on/off flag and its Color.
 */
using UnityEngine;

namespace CalsaLio.Development.API.Models
{
    public interface IChromakeyModel
    {
        bool IsEnabled { get; set; }
        Color Color { get; set; }
    }
}
