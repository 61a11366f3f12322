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

	/// <summary>
	/// Destroys every Rigidbody found on go and its children, go included. Destruction happens at
	/// end of frame, so the bodies still exist during this call.
	/// </summary>
	public virtual void GetObjectsInLayer()
	{
		Component[] array = null;
		array = go.GetComponentsInChildren(typeof(Rigidbody));
		Rigidbody rigidbody;
		int num = 0;
		Component[] array2 = array;
		for (int length = array2.Length; num < length; num++)
		{
			UnityEngine.Object.Destroy(rigidbody = (Rigidbody)array2[num]);
		}
	}

	public virtual void Main()
	{
	}
}
