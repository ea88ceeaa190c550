/*
 * Places one train or carriage on the location's Bezier path each frame, from a distance t that
 * grows with GameManager's TrainSpeed. It sits at the midpoint of two path samples TrainLenght
 * apart and is turned to face along them. The object flagged IsTrain publishes its offset and
 * distance to LocationManager, which uses them for stations. Objects with wheels also spin them
 * and turn the first camera smoothly after the heading. Every instance switches cameras and
 * visible parts when Train_buttons' camera number changes.
 */
using UnityEngine;

class TrainMove : MonoBehaviour  {

	public static TrainMove Instance = null; 

	/// <summary>
	/// Taken from LocationManager in Start; these objects are spawned only after
	/// LocationManager.Start has set its Instance, because that Start is what raises IsLoaded.
	/// </summary>
	private BezierPath path;				//путь поезда

	public bool IsTrain;					//это поезд
	public GameObject Screw;				//колеса
	public GameObject Cam1;					//камеры
	public GameObject Cam2;
	public GameObject Cam3;
	public GameObject Body;
	public GameObject Glass;
	public GameObject Cabin;
	private float SrewAngle;				//поворот колес

	private float angle;
	public float TrainLenght = 1f;			//длина вагончика
	public float TrainShift = 0f;
	public float t;	
	/// <summary>
	/// Smoothed heading for the first camera, starting at 270, which the -270 offset in CamRotation
	/// maps to zero yaw.
	/// </summary>
	private float DeltaAngle = 270f;
	private float DeltaTime;
	private Vector3 PosForward;
	private Vector3 PosBack;
	private float x;
	private float z;
	/// <summary>
	/// Camera state this object last applied; it starts at 1, so CamChange first runs when the
	/// buttons report another number.
	/// </summary>
	private int CamNumber = 1;


	private void Start()
	{
		Instance = this;
		path = LocationManager.Instance.Path;
		if (IsTrain == true) {
			LocationManager.Instance.TrainShift = TrainShift;
		}
	}

	private void Update()
	{
		DeltaTime = Time.deltaTime;

		// Distance grows by speed / 2.5 per second, so at speed 50 it is 20 units per second.
		t = t + GameManager.Instance.TrainSpeed * DeltaTime / 2.5f;
		PosBack = path.GetPositionByDistance (t + TrainShift);
		PosForward = path.GetPositionByDistance (t + TrainLenght + TrainShift);
		x = (PosForward.x + PosBack.x) / 2f;
		z = (PosForward.z + PosBack.z) / 2f;
		// Atan of the absolute slope gives 0 to 90 degrees (57.2958 converts from radians),
		// negated; the branches below map it to a heading by quadrant, and 0.0001 avoids dividing
		// by zero. Example: forward ahead in +x and +z at 45 degrees gives -45, then 315.
		angle = -(Mathf.Atan (Mathf.Abs(PosForward.z - PosBack.z) / Mathf.Abs(PosForward.x - PosBack.x + 0.0001f)) * 57.2958f);//угол в градусах

		if (PosForward.x <= PosBack.x && PosForward.z >= PosBack.z) {
			angle = 180 - angle;
		}
		if (PosForward.x <= PosBack.x && PosForward.z <= PosBack.z) {
			angle = 180 + angle;
		}
		if (PosForward.x >= PosBack.x && PosForward.z <= PosBack.z) {
			angle = 360 - angle;
		}
		if (angle < 0) {
			angle = angle + 360;
		}
			
		// Height is fixed; only x and z come from the path.
		transform.position = new Vector3 (x, 9.85f, z);
		transform.rotation = Quaternion.Euler(0, angle, 0);

		if (IsTrain == true) {
			LocationManager.Instance.TrainZ = t;					//передаем расстояние поезда LocationLoad скрипту
		}

		// Only objects with wheels run these two calls, and both need Screw and Cam1 assigned.
		if (Screw != null) {
			ScrewRotation ();
			CamRotation ();
		}

		if (Train_buttons.Instance.CamNumber != CamNumber) {			//переключение камеры
			CamChange ();
		}
	}

	private void ScrewRotation()
	{															//поворот колес
		// Wheel spin follows EngineSpeed, the throttle setting, not actual speed; at zero throttle
		// the wheels still turn 120 degrees per second.
		SrewAngle = SrewAngle - DeltaTime * 8 * (15 + GameManager.Instance.EngineSpeed);
		Screw.transform.rotation = Quaternion.Euler (SrewAngle, angle, 0);
	}

	private void CamRotation()
	{															//камера следит за паровозом
		// Each frame moves DeltaAngle toward angle by a deltaTime fraction of the gap and clamps
		// on overshoot, so the camera eases after turns.
		if (angle > DeltaAngle) {
			DeltaAngle = DeltaAngle + DeltaTime * Mathf.Abs (angle - DeltaAngle);
			if (angle < DeltaAngle) {
				DeltaAngle = angle;
			}
		}

		if (angle < DeltaAngle) {
			DeltaAngle = DeltaAngle - DeltaTime * Mathf.Abs (angle - DeltaAngle);
			if (angle > DeltaAngle) {
				DeltaAngle = angle;
			}
		}
		Cam1.transform.rotation = Quaternion.Euler (21.13f, DeltaAngle - 270f, 0);
	}

	/// <summary>
	/// The null checks let objects that lack some parts run the same switch; each case toggles only
	/// the cameras and parts named in it.
	/// </summary>
	private void CamChange()									//меняет камеры при нажатии кнопки
	{
		CamNumber = Train_buttons.Instance.CamNumber;

		if (CamNumber == 1) {
			if (Cam1 != null) {
				Cam1.SetActive (true);
			}
			if (Cam3 != null) {
				Cam3.SetActive (false);
			}
			if(Body !=null){
				Body.SetActive (true);
			}
			if (Glass != null) {
				Glass.SetActive (true);
			}
		}

		if (CamNumber == 2) {
			if (Cam2 != null) {
				Cam2.SetActive (true);
			}
			if (Cam1 != null) {
				Cam1.SetActive (false);
			}
			if (Cabin != null) {
				Cabin.SetActive (true);
			}
			if (Body != null) {
				Body.SetActive (false);
			}
			if (Glass != null) {
				Glass.SetActive (false);
			}
		}

		if (CamNumber == 3) {
			if (Cam3 != null) {
				Cam3.SetActive (true);
			}
			if (Cam2 != null) {
				Cam2.SetActive (false);
			}
			if (Cabin != null) {
				Cabin.SetActive (false);
			}
		}
	}
}
