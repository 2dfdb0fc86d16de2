/*
 * Serializable value type holding three float components: x, y and z.
 */
using UnityEngine;

namespace Biker{
[System.Serializable]
public struct data {
		public float x;
		public float y;
		public float z;
}
}
