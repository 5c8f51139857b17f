using UnityEngine;

public class Cam_rotate_parant : MonoBehaviour
{
	private Transform _tr;
	private Movement mov;
	Quaternion _rot;

	void Start ()
	{
		_tr = transform;
		mov = _tr.parent.GetComponent<Movement> ();
		// _rot stays identity until this call runs 0.1 s after Start.
		Invoke ("UpdateRot", 0.1f);
	}

	void Update ()
	{
		// This applies only while running normally; the camera eases to _rot at 260 degrees and 6
		// units per second.
		if (Movement.playerState == Movement.PlayerState.alive && mov.enabled && _tr.localRotation != _rot) {
			_tr.localRotation = Quaternion.RotateTowards (_tr.localRotation, _rot, Time.deltaTime * 260);
			_tr.localPosition = Vector3.MoveTowards (_tr.localPosition, Vector3.zero, Time.deltaTime * 6);
		}
	}

	public void UpdateRot ()
	{
		if (GiftHelper.giftState > GiftHelper.GiftState.none) {
			// A giftState of 1 reads angleCamX[0]; none has no entry.
			_rot = Quaternion.Euler (GiftHelper.ctrl.angleCamX [(int)GiftHelper.giftState - 1], 0, 0);
		} else {
			_rot = Quaternion.identity;
		}
	}
}
