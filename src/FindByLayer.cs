/*
 * Strips physics from a hierarchy: GetObjectsInLayer destroys every Rigidbody found on go and its
 * children.
 */
using System;
using UnityEngine;

[Serializable]
public class FindByLayer : MonoBehaviour
{
	public GameObject go;

	public bool done;

	public FindByLayer()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void GetObjectsInLayer()
	{
		foreach (Rigidbody rigidbody in go.GetComponentsInChildren(typeof(Rigidbody)))
		{
			UnityEngine.Object.Destroy(rigidbody);
		}
	}

	public virtual void Main()
	{
	}
}
