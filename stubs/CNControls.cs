// Stand-in for the CN Controls plug-in (not the real one), written for this project: the
// controller captures the host's touch as a phone would, and CnInputManager.GetAxis reads it.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	int fingerId = -1;

	public Vector2 CurrentAxisValues { get; set; }

	public bool IsCurrentlyTweaking { get; protected set; }

	// The camera the control sits under, else the main camera.
	protected Camera ParentCamera
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				Camera camera = t.GetComponent<Camera>();
				if (camera != null)
				{
					return camera;
				}
			}
			return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		}
	}

	protected abstract void TweakControl(Vector2 touchPosition);

	// While a finger is held, follows it and returns true; when it is lifted, resets the control.
	protected virtual bool TweakIfNeeded()
	{
		if (!IsCurrentlyTweaking)
		{
			return false;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.fingerId == fingerId && Held(touch))
			{
				TweakControl(touch.position);
				return true;
			}
		}
		ResetControlState();
		return false;
	}

	// Captures a finger on the screen (the whole screen is the pad).
	protected virtual bool IsTouchCaptured(out Touch capturedTouch)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (Held(touch))
			{
				fingerId = touch.fingerId;
				IsCurrentlyTweaking = true;
				CnControls.CnInputManager.Active = this;
				capturedTouch = touch;
				return true;
			}
		}
		capturedTouch = default(Touch);
		return false;
	}

	static bool Held(Touch touch)
	{
		return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
	}

	protected virtual void ResetControlState()
	{
		IsCurrentlyTweaking = false;
		CurrentAxisValues = Vector2.zero;
		OnControllerMoved(Vector2.zero);
		OnFingerLifted();
	}

	protected void OnControllerMoved(Vector2 input)
	{
		CnControls.CnInputManager.Active = this;
	}

	protected void OnFingerLifted()
	{
		fingerId = -1;
	}
}

namespace CnControls
{
	public static class CnInputManager
	{
		// The controller that reported last; its axes are the input.
		internal static CNAbstractController Active;

		public static float GetAxis(string axisName)
		{
			if (Active == null)
			{
				return 0f;
			}
			return axisName == "Horizontal" ? Active.CurrentAxisValues.x : axisName == "Vertical" ? Active.CurrentAxisValues.y : 0f;
		}
	}
}
