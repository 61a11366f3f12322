/*
 * At startup, merges the meshes of this object's children into one new mesh on this object's
 * MeshFilter and turns off the original renderers. Children are first offset by this object's
 * position, and then this transform is reset to the origin with no rotation, so the world matrices
 * stored for each child fit the merged mesh.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class CombineMeshes : MonoBehaviour
{
    public virtual void Start()
	{
		foreach(Transform uaa in this.transform)
		{
			uaa.position = uaa.position + this.transform.position;
		}
		this.transform.position = Vector3.zero;
		this.transform.rotation = Quaternion.identity;
		MeshFilter[] filters = this.GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[filters.Length - 1];
		int i = 0;
		int index = 0;
		while(index < filters.Length)
		{
			// Filters with no mesh are skipped and keep their renderer on; i counts only the
			// entries that were filled.
			if(filters[index].sharedMesh == null)
			{
				index++;
				continue;
			}
			combine[i].mesh = (filters[index].sharedMesh as Mesh);
			// The child's world matrix places its vertices in world space, which equals this
			// object's local space now that this transform is at the identity.
			combine[i++].transform = filters[index].transform.localToWorldMatrix;
			((Renderer)filters[index].GetComponent(typeof(Renderer))).enabled = false;
			index++;
		}
		// Only the filled entries are combined.
		System.Array.Resize(ref combine, i);
		((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh = new Mesh();
		((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh.CombineMeshes(combine);
		((Renderer)this.GetComponent(typeof(Renderer))).material = ((Renderer)filters[1].GetComponent(typeof(Renderer))).sharedMaterial;
	}
}
