// Small replacements for outside code that no registry serves: DOTween (DG.Tweening, imported and
// not called) and PreviewLabs' PlayerPrefs (kept in memory).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	// A namespace only exists in a library through a type; nothing of DOTween is called.
	internal static class DOTween
	{
	}
}

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public static void SetColor(string key, Color value) { colors[key] = value; }
	}
}
