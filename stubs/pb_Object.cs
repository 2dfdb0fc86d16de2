// Small working replacement for ProBuilder's pb_Object: vertices, and groups of indices that share one position.
using UnityEngine;

public class pb_Object : MonoBehaviour {
	public Vector3[] vertices;
	public int[][] sharedIndices;

	// Puts every vertex of a group back on its first vertex's position.
	public void Verify() {
		foreach (int[] group in sharedIndices) {
			foreach (int i in group) vertices[i] = vertices[group[0]];
		}
	}
}
