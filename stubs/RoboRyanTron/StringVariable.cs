// Stand-in for RoboRyanTron.Unite2017.Variables.StringVariable: a shared string asset (a ScriptableObject
// whose Value the config data fills).
using UnityEngine;

namespace RoboRyanTron.Unite2017.Variables
{
    public class StringVariable : ScriptableObject
    {
        public string Value;
    }
}
