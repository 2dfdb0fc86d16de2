using UnityEngine;

/**
 * This method was created to work around a bug in the Texture Transform that sometimes causes
 * duplicated geometry to cease sharing a vertex position with the original geometry.
 */
public class RebuildMeshOnWake : MonoBehaviour
{
	void Awake()
	{
		ReconstructMeshRecursive(transform);
	}

	/// <summary>
	/// Walks the whole hierarchy depth-first, calling Verify on every pb_Object found, this
	/// object's included.
	/// </summary>
	void ReconstructMeshRecursive(Transform t)
	{
		if(t.GetComponent<pb_Object>())
			t.GetComponent<pb_Object>().Verify();

		foreach(Transform child in t)
			ReconstructMeshRecursive(child);
	}
}
