/*
 * Drives a two-wheeled vehicle on each physics step using the button state set by forward,
 * backward and up. It ramps the rear motor torque, applies the rear brake and emits particles
 * under heavy torque. It keeps the camera and the moon object following the vehicle. It also moves
 * and spins the visible wheel transforms to match each collider's ground contact and rpm. Start
 * must run first so that the wheel radius and rest positions are cached.
 */
using UnityEngine;

namespace Biker{
	public class bike : MonoBehaviour {
		public float maxSpeed = 20f;
		public float speedCoef = 0.3f;

		public WheelCollider frontWheel;
		public WheelCollider backWheel;
		public Transform frontWheelC;
		public Transform backWheelC;

		private float wheelRadius;
		public float wheelOffset;
		private Vector3 frontStart;
		private Vector3 backStart;
		private float frontRotation, backRotation;
		private float speed;

		public ParticleSystem Effect;
		public Camera camera;
		public Transform moon;

		private int axis; //0 = up
		private bool pressed = false;
		private bool pressed_back = false;

		void Start () {
			wheelRadius = frontWheel.radius;
			frontStart = frontWheelC.localPosition;
			backStart = backWheelC.localPosition;
		}
		
		void FixedUpdate () {
			// The moon's x is the vehicle's x plus 885, divided by 10, so it drifts slowly;
			// vehicle x 115 gives moon x 100.
			moon.position = new Vector3((transform.position.x + 885)/10,moon.position.y,moon.position.z);
			camera.transform.position = new Vector3(transform.position.x, transform.position.y + 1.5f, camera.transform.position.z);
			// Speed grows by 2 per step while held, so the default maxSpeed of 20 is reached in
			// ten steps; releasing drops it to 0 at once.
			if (pressed) {
				if (speed < maxSpeed) {
					speed += 2;
				} else {
					speed = maxSpeed;
				}
			} else {
				speed = 0;
			}
			if (pressed_back){
				backWheel.brakeTorque = maxSpeed;
			} else {
				backWheel.brakeTorque = 0;
			}

			// backward clears pressed, so speed is 0 and only the brake acts; forward gives axis 1
			// and a torque of -speed.
			backWheel.motorTorque = -axis*speed;

			if (Mathf.Abs(backWheel.motorTorque)>10){
				Effect.Emit(4);
			}

			WheelHit hit;
			Vector3 position = frontWheelC.localPosition;
			if (frontWheel.GetGroundHit(out hit)) {
				// Shifts the visible wheel by its centre's distance above the contact point along
				// the vehicle's up axis, minus the radius, so it rests on the ground.
				position.y -= (Vector3.Dot(frontWheelC.position-hit.point, transform.up)-wheelRadius);
			} else {
				// A wheel in the air hangs wheelOffset below its rest height.
				position.y = frontStart.y - wheelOffset;
			}
			frontWheelC.localPosition = position;
			float time = Time.fixedDeltaTime;
			// The angle advances by rpm*360/80 degrees per second and wraps into [0, 360); an rpm
			// of 80 gives one full turn per second.
			frontRotation = Mathf.Repeat(frontRotation + time * frontWheel.rpm * 360f/80f, 360f);
			frontWheelC.localEulerAngles = new Vector3(0f, 0f, -frontRotation);

			position = backWheelC.localPosition;
			if (backWheel.GetGroundHit(out hit)) {
				position.y -= (Vector3.Dot(backWheelC.position-hit.point, transform.up)-wheelRadius);
			} else {
				position.y = backStart.y - wheelOffset;
			}
			backWheelC.localPosition = position;
			backRotation = Mathf.Repeat(backRotation + time * backWheel.rpm * 360f/80f, 360f);
			backWheelC.localEulerAngles = new Vector3(0f, 0f, -backRotation);
		}

		public void forward() {
			pressed = true;
			pressed_back = false;
			axis = 1;
		}
		public void backward() {
			pressed = false;
			pressed_back = true;
			axis = -1;
		}
		public void up() {
			axis = 0;
			pressed = false;
			pressed_back = false;
		}

	}
}
