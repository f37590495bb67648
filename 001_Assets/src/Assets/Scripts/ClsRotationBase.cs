/*
 * A tappable knob that turns about z between its starting angle (open) and that angle plus
 * closeAngle (closed). The first Update stores the starting angle, and until then SetRotation
 * leaves the transform alone. Because isCleared starts true, taps are ignored until
 * SetCleardFlag(false) is called. A tap closes the knob when GetInitRotationRatio is at least 0.5
 * and opens it otherwise.
 */
using UnityEngine;

//タップで開(最初の角度)と閉を切り替えるつまみ
[System.Serializable]
public class ClsRotationBase : MonoBehaviour
{
	[SerializeField] float closeAngle = 90;	//最初の角度から閉までの角度

	float initAngle;
	float angle;
	bool isInit = false;
	bool isCleared = true;	//trueの間は回らない

	public virtual void Update()
	{
		if (!isInit) {
			isInit = true;
			InitUpdate ();
		}
	}

	protected virtual void InitUpdate()
	{
		initAngle = transform.rotation.eulerAngles.z;
		angle = initAngle;
	}

	public virtual void OnMouseDown()
	{
		if (isCleared) return;
		if (GetInitRotationRatio () >= 0.5f) {
			SetOffRotation ();
		} else {
			SetOnRotation ();
		}
	}

	//最初の角度で1、閉で0
	public virtual float GetInitRotationRatio()
	{
		return 1 - System.Math.Abs (angle - initAngle) / System.Math.Abs (closeAngle);
	}

	public virtual void SetOnRotation()
	{
		angle = initAngle;
		SetRotation ();
	}

	public virtual void SetOffRotation()
	{
		angle = initAngle + closeAngle;
		SetRotation ();
	}

	public virtual void SetRotation()
	{
		if (isInit) transform.rotation = Quaternion.Euler (0, 0, angle);
	}

	public virtual int GetRotation()
	{
		return (int)angle;
	}

	public virtual void SetCleardFlag(bool flag)
	{
		isCleared = flag;
	}
}
