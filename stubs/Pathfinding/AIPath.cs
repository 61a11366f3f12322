// Stand-in for the A* pathfinding package's AIPath: moves its object straight toward the target
// at its speed while enabled.
using UnityEngine;

public class AIPath : MonoBehaviour
{
	public Transform target;
	public float speed = 3;

	public virtual void Update()
	{
		if (target == null) return;
		Vector3 from = transform.position, goal = new Vector3(target.position.x, from.y, target.position.z);
		if ((goal - from).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(goal - from);
		transform.position = Vector3.MoveTowards(from, goal, speed * Time.deltaTime);
	}
}
