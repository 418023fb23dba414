/*
 * Unity component that creates and hosts the GameplayUIContext.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
  public class GameplayUIContextView : HContextView<GameplayUIContext> { }
}
