/*
 * ScriptableObject asset listing link mappings. Each entry pairs a mapping ID with the URL to
 * open; LinkController matches a clicked TMP link ID against Mapping.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace CalsaLio.Utils.TextLinks {
	[CreateAssetMenu(fileName = "TextLinksData", menuName = "CalsaLio/Utils/TextLinksData")]
	public class TextLinksData : ScriptableObject {
		[SerializeField] private List<LinkData> linkMappings = new List<LinkData>();

		public List<LinkData> LinkMappings => linkMappings;

		[Serializable]
		public class LinkData {
			[SerializeField] private string url;
			[SerializeField] private string mapping;

			public string URL => url;
			public string Mapping => mapping;
		}
	}
}
