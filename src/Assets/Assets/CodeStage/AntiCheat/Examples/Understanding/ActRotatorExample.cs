using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	/// <summary>
	/// Rotates the object around its Y axis.
	/// </summary>
	[AddComponentMenu("")]
	public class ActRotatorExample : MonoBehaviour
	{
		[Range(1, 100)]
		public float speed = 5;

		private void Update()
		{
			// Scaling by deltaTime makes speed degrees per second, independent of frame rate.
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}
	}
}
