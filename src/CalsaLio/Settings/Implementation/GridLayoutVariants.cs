/*
 * Switches a GridLayoutGroup's padding, cell size and spacing according to how many children are
 * currently active. On each frame in which the transform reports a change, TryApplyVariant counts
 * the active children. It then picks the first variant whose index list contains that count, or
 * the default. The chosen variant is applied only when the count differs from the last one
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
	[RequireComponent(typeof(GridLayoutGroup))]
	public class GridLayoutVariants : MonoBehaviour
	{
		[SerializeField] private GridLayoutVariant defaultVariant;
		[SerializeField] private List<GridLayoutVariant> variants;
		
		private int lastChildrenCount;
		private GridLayoutGroup grid;
		
		/// <summary>
		/// Looks up the GridLayoutGroup once and caches it; RequireComponent ensures the component
		/// is present.
		/// </summary>
		private GridLayoutGroup Grid => grid = grid != null ? grid : GetComponent<GridLayoutGroup>();

		private void Update()
		{
			if(transform.hasChanged) TryApplyVariant();
		}

		private void TryApplyVariant()
		{
			int activeChildrenCount = transform.Cast<Transform>().Count(x => x.gameObject.activeInHierarchy);
			
			// For example, with 3 active children and variants "1,2" and "3 4", the second variant
			// is chosen.
			GridLayoutVariant chosenVariant = variants.FirstOrDefault(x => x.ContainsIndex(activeChildrenCount)) ?? defaultVariant;
			// lastChildrenCount starts at 0, so a count of 0 leaves the grid unchanged until the
			// count changes.
			if (activeChildrenCount != lastChildrenCount)
			{
				chosenVariant.Apply(Grid);
				lastChildrenCount = activeChildrenCount;
			}
		}

		[Serializable]
		internal class GridLayoutVariant
		{
			[Tooltip("Splited by ; or , or / or space")]
			[SerializeField] private string indexes;
			[SerializeField] protected RectOffset padding = new ();
			[SerializeField] protected Vector2 cellSize = new (100, 100);
			[SerializeField] protected Vector2 spacing = Vector2.zero;

			public bool ContainsIndex(int index)
			{
				// Consecutive separators produce empty entries, which never equal a number's
				// string.
				string[] separatedIndexes = indexes.Split(';', ',', '/', ' ');
				return separatedIndexes.Any(x => x.Equals(index.ToString()));
			}
			
			public void Apply(GridLayoutGroup gridLayoutGroup)
			{
				gridLayoutGroup.padding = padding;
				gridLayoutGroup.cellSize = cellSize;
				gridLayoutGroup.spacing = spacing;
			}
		}
	}
}
