/*
 * Calls Control.InitDirectionMove once whenever a collider listed in Point enters this trigger;
 * other colliders are ignored.
 */
using UnityEngine;

public class CheckMaykhauWithPoint : MonoBehaviour {
		public Collider2D[] Point;
		public DragVaiCanmay Control;
	// Use this for initialization
	void Start () {
				}
		void OnTriggerEnter2D(Collider2D other) {
				for (int i = 0; i < Point.Length; i++) {
						if (other.Equals (Point [i])) {
								Control.InitDirectionMove ();
								return;
						}
				}
		}
	
}
