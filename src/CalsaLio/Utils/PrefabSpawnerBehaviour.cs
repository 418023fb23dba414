/*
 * Instantiates the configured prefab once in Awake through a nested concrete PrefabSpawner
 * subclass.
 */
using System;

using UnityEngine;

namespace CalsaLio.Utils {
	public class PrefabSpawnerBehaviour : MonoBehaviour {
		[SerializeField] private ObjectSpawner prefab;

		private void Awake() => prefab.Init();

		[Serializable]
		private class ObjectSpawner : PrefabSpawner<UnityEngine.Object> {
		}
	}
}
