/*
 * Reports swipe movement relative to the previous touch point. Update records the captured touch's
 * world position as a reference when no tweak happens that frame. TweakControl reports the
 * world-space delta from that reference, unit-length if IsAlwaysNormalized, then makes the new
 * point the next reference.
 */
using UnityEngine;

public class CNTouchpad : CNAbstractController
{
	#region Fields
	
	[SerializeField, HideInInspector]
	bool _isAlwaysNormalized = true;
	
	#endregion

	#region Properties
	
	public bool IsAlwaysNormalized { 
        get {
			return _isAlwaysNormalized; 
		}
		set {
			_isAlwaysNormalized = value; 
		}
	}
	
	public Vector3 PreviousPosition { get; set; }
	
	#endregion
	
	#region Methods
	
	protected virtual void Update()
	{
		if (TweakIfNeeded())
			return;
		
		Touch capturedTouch;
		if (!IsTouchCaptured(out capturedTouch))
			return;
		
		PreviousPosition = ParentCamera.ScreenToWorldPoint(capturedTouch.position);
	}
	
	protected override void TweakControl(Vector2 touchPosition)
	{
		Vector3 worldPosition = ParentCamera.ScreenToWorldPoint(touchPosition);
		Vector3 positionDelta = worldPosition - PreviousPosition;
		// Normalizing drops swipe speed and leaves only direction, so a tiny and a long swipe give
		// the same magnitude.
		if (IsAlwaysNormalized)
			positionDelta.Normalize();
		
		CurrentAxisValues = positionDelta;
		OnControllerMoved(positionDelta);
		
		PreviousPosition = worldPosition;
	}
	
	#endregion
}
