/*
 * Creates the serialized prefab under the optional parent the first time an instance is needed,
 * then keeps returning that same instance.
 */
using System;

using UnityEngine;

namespace CalsaLio.Utils {
	[Serializable]
	public class PrefabSpawner<T> where T : UnityEngine.Object {
		[SerializeField] private T prefab;
		[SerializeField] private Transform parent;

		private T instance;

		public T GetInstance() {
			Init();
			return instance;
		}
		public void Init() {
			// Unity's overloaded null check also treats a destroyed instance as null, so it gets
			// recreated here.
			if (instance == null) {
				instance = UnityEngine.Object.Instantiate(prefab, parent);
			}
		}

		public bool IsInstantiated() => instance != null;

		public static implicit operator T(PrefabSpawner<T> spawner) => spawner.GetInstance();

	}
}
