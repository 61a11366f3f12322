using UnityEngine;

/// <summary>
/// Switches the scene's lightmap to one of the sets it holds.
/// </summary>
[System.Serializable]
public class UseLightmap : MonoBehaviour
{
	public Texture2D[] lightmapsFar;
	public Texture2D[] lightmapsNear;

	public virtual void Change(int index)
	{
		LightmapData data = new LightmapData();
		data.lightmapFar = lightmapsFar[index];
		data.lightmapNear = lightmapsNear[index];
		LightmapSettings.lightmaps = new LightmapData[] { data };
	}
}
