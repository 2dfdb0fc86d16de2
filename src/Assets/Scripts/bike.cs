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
		private float rotation1, rotation2;
		private float speed;

		public ParticleSystem Effect;
		public Camera camera;
		public Transform moon;

		private int axis; //0 = up
		private bool pressed = false;
		private bool pressed_back = false;

		void Start () {
			wheelRadius = frontWheel.radius;
			frontStart = new Vector3(frontWheelC.localPosition.x, frontWheelC.localPosition.y, frontWheelC.localPosition.z);
			backStart = new Vector3(backWheelC.localPosition.x, backWheelC.localPosition.y, backWheelC.localPosition.z);
		}
		
		void FixedUpdate () {
			moon.position = new Vector3((transform.position.x + 885)/10,moon.position.y,moon.position.z);
			camera.transform.position = new Vector3(transform.position.x, transform.position.y + 1.5f, camera.transform.position.z);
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

			backWheel.motorTorque = -axis*speed;

			if (Mathf.Abs(backWheel.motorTorque)>10){
				Effect.Emit(4);
			}

			WheelHit Hit;
			Vector3 position1 = new Vector3(frontWheelC.localPosition.x,frontWheelC.localPosition.y,frontWheelC.localPosition.z);
			if (frontWheel.GetGroundHit(out Hit)) {
				position1.y -= (Vector3.Dot(frontWheelC.position-Hit.point, transform.up)-wheelRadius);
			} else {
				position1.y = frontStart.y - wheelOffset;
			}
			frontWheelC.localPosition = position1;
			float time = Time.fixedDeltaTime;
			rotation1 = Mathf.Repeat(rotation1 + time  * frontWheel.rpm * 360f/80f, 360f);
			frontWheelC.localEulerAngles = new Vector3(0f, 0f, -rotation1);

			position1 = new Vector3(backWheelC.localPosition.x,backWheelC.localPosition.y,backWheelC.localPosition.z);
			if (backWheel.GetGroundHit(out Hit)) {
				position1.y -= (Vector3.Dot(backWheelC.position-Hit.point, transform.up)-wheelRadius);
			} else {
				position1.y = backStart.y - wheelOffset;
			}
			backWheelC.localPosition = position1;
			rotation2 = Mathf.Repeat(rotation2 + time * backWheel.rpm * 360f/80f, 360f);
			backWheelC.localEulerAngles = new Vector3(0f, 0f, -rotation2);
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
