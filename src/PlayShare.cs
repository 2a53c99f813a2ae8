using UnityEngine;

/// <summary>
/// On each car prefab: the car body's material, painted from the colour panel.
/// </summary>
public class PlayShare : MonoBehaviour
{
	public Material bodyMaterial;
}
