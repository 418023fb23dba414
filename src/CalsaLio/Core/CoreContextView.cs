/*
 * Scene component that ties CoreContext to HContextView through its type argument and adds no
 * members.
 */
using UnityEngine;
using CalsaLio.Strange;

namespace CalsaLio.Core
{
    public class CoreContextView : HContextView<CoreContext>
    {
    }
}
