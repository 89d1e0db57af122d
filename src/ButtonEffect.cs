/*
 * Animates a button's transform, setting its scale when the mouse enters, presses, releases or
 * exits, and each frame running a looping scale pulse chosen by the GameObject's tag. Each
 * animation keeps its own timer that accumulates Time.deltaTime and wraps to zero at the end of
 * its cycle. The mouse callbacks and the per-frame pulse all write the same localScale, so
 * whichever runs last in a frame decides the scale. Start publishes the component through the
 * static Instance.
 */
using UnityEngine;
using System.Collections;

public class ButtonEffect : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so with several ButtonEffect objects it holds whichever ran Start last.
	/// </summary>
	public static ButtonEffect Instance;


	/// <summary>
	/// Each timer belongs to one animation and is reset to 0 when that animation's phase chain
	/// falls through to its final else.
	/// </summary>
	private float timer;
	private float singleDirTimer;
	private float slowlyTimer;
	private float rotateTimer;

	/// <summary>
	/// Per-frame growth fractions: 0.015 multiplies the scale by 1.015 each frame, so the growth
	/// depends on frame rate, not elapsed time.
	/// </summary>
	private float scaleSpeed = 0.015f;
	private float singleDirScaleSpeed = 0.005f;
	private float slowlyScaleSpeed = 0.0015f;

	void Start () 
	{
		Instance = this;
	}

	void Update () 
	{
		// Only these two tags pulse; objects with any other tag get only the mouse feedback.
		if(tag == "ButtonScale1")
		{
			SingleDirSelfScale();
		}

		if(tag == "ButtonScale2")
		{
			SlowlySelfScale();
		}
	}


	void OnMouseEnter()
	{
		// Unity raises the OnMouse callbacks only for objects with a Collider; hovering sets a
		// uniform 1.2 scale.
		transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}

	void OnMouseDown()
	{
		// Pressing shrinks to 0.8, and releasing returns to the hovered 1.2 rather than to 1.
		transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}

	void OnMouseUp()
	{
		transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}

	void OnMouseExit()
	{
		transform.localScale = new Vector3 (1,1,1);
	}



	void SelfScale()
	{
		timer += Time.deltaTime;
		// Grows for 0.1 s, then shrinks for 0.1 s with a floor of 1; at 60 fps that is about 6
		// frames up, 1.015^6 ≈ 1.09. The first frame past 0.2 s only resets the timer.
		if(timer > 0 && timer <= 0.1f)
		{
			transform.localScale += transform.localScale * scaleSpeed;
		}
		else if(timer > 0.1f && timer <= 0.2f)
		{
			transform.localScale -= transform.localScale * scaleSpeed;
			if(transform.localScale.x < 1)
			{
				transform.localScale = new Vector3(1,1,1);
			}
		}
		else
		{
			timer = 0;
		}
	}

	void SingleDirSelfScale()
	{
		singleDirTimer += Time.deltaTime;
		// Four half-second phases make a 2 s cycle: x up, x down, y up, y down. At 60 fps, 30
		// frames of ×1.005 reach about 1.16, so the 1.15 cap is what ends the stretch.
		if(singleDirTimer > 0 && singleDirTimer <= 0.5f)
		{
			transform.localScale += new Vector3 (transform.localScale.x*singleDirScaleSpeed, 0, 0);
			if(transform.localScale.x > 1.15f)
			{
				// The cap also forces y and z back to 1.
				transform.localScale = new Vector3 (1.15f, 1, 1);
			}
		}
		else if(singleDirTimer > 0.5f && singleDirTimer <= 1f)
		{
			transform.localScale -= new Vector3 (transform.localScale.x*singleDirScaleSpeed, 0, 0);
			if(transform.localScale.x < 1)
			{
				transform.localScale = new Vector3(1,1,1);
			}
		}


		else if(singleDirTimer > 1f && singleDirTimer <= 1.5f)
		{
			transform.localScale += new Vector3 (0,transform.localScale.y*singleDirScaleSpeed, 0);
			if(transform.localScale.y > 1.15f)
			{
				transform.localScale = new Vector3 (1, 1.15f, 1);
			}
		}
		else if(singleDirTimer > 1.5f && singleDirTimer <= 2f)
		{
			transform.localScale -= new Vector3 (0,transform.localScale.y*singleDirScaleSpeed, 0);
			if(transform.localScale.y < 1)
			{
				transform.localScale = new Vector3(1,1,1);
			}
		}

		else
		{
			singleDirTimer = 0;
		}
	}

	void SlowlySelfScale()
	{
		slowlyTimer += Time.deltaTime;
		// Grows for 0.6 s and then shrinks for 0.6 s by the same fraction. Because 1.0015^n ×
		// 0.9985^n is below 1, the scale ends slightly under 1; with 36 frames each way it is
		// about 0.99985.
		if(slowlyTimer >= 0 && slowlyTimer < 0.6f)
		{
			transform.localScale += transform.localScale * slowlyScaleSpeed;
		}
		else if(slowlyTimer >= 0.6f && slowlyTimer < 1.2f)
		{
			transform.localScale -= transform.localScale * slowlyScaleSpeed;
		}
		else if(transform.localScale.x < 1)
		{
			// Snaps back to 1 without resetting the timer, so the next frame takes the else branch
			// and restarts the cycle.
			transform.localScale = new Vector3(1f,1f,1f);
		}
		else
		{
			slowlyTimer = 0;
		}
	}

	//用协程左右抖动
	IEnumerator Left_Right_Rotate() 
	{
		// The body has no loop, so each started run waits three seconds and then makes one step
		// using that frame's deltaTime.
		yield return new WaitForSeconds(3);
		rotateTimer += Time.deltaTime;
		//开始，图片复位
		if (rotateTimer == 0)
		{
			transform.rotation = Quaternion.Euler(0,0,0);
		}
		// Alternating ±300°/s phases make a shake; 0.1 s at 300°/s is 30°, and each following 0.2
		// s phase swings 60° across to the other side.
		if(rotateTimer > 0 && rotateTimer <= 0.1f)
		{
			transform.Rotate (0, 0, -300*Time.deltaTime,Space.World);
		}
		else if(rotateTimer > 0.1f && rotateTimer <= 0.3f)
		{
			transform.Rotate (0, 0, 300*Time.deltaTime,Space.World);
		}
		else if (rotateTimer > 0.3f && rotateTimer <= 0.5f)
		{
			transform.Rotate (0, 0, -300*Time.deltaTime,Space.World);
		}
		else if (rotateTimer > 0.5f && rotateTimer <= 0.7f)
		{
			transform.Rotate (0, 0, 300*Time.deltaTime,Space.World);
		}
		else if (rotateTimer > 0.7f && rotateTimer <= 0.9f)
		{
			transform.Rotate (0, 0, -300*Time.deltaTime,Space.World);
		}
		else if (rotateTimer > 0.9 && rotateTimer <= 1.1f)
		{
			transform.Rotate (0, 0, 300*Time.deltaTime,Space.World);
		}
		else if (rotateTimer > 1.1f && rotateTimer <= 1.2f)
		{
			transform.Rotate (0, 0, -300*Time.deltaTime,Space.World);
		}

		else if (rotateTimer > 1.2 && rotateTimer <= Random.Range(5,20))
		{
			// Between 1.2 s and a bound drawn anew on each check, the rotation is held at zero.
			// The int overload of Random.Range gives a bound from 5 to 19.
			transform.rotation = Quaternion.Euler(0,0,0);
			yield return null;
		}

		else
		{
			rotateTimer = 0;
		}
	}
}
