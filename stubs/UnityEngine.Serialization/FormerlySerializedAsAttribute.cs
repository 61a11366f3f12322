// Stand-in for Unity's UnityEngine.Serialization namespace, which some scripts import: its
// FormerlySerializedAs attribute (a field's earlier name, for the editor's loader).
namespace UnityEngine.Serialization
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : System.Attribute { }
}
