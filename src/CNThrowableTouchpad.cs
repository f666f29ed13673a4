/*
 * Keeps reporting motion after the finger lifts: once the base class stops tweaking, each frame
 * scales the last axis values by SpeedDecay and reports them again until they fade out.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class CNThrowableTouchpad : CNTouchpad
{
    #region Fields

    [SerializeField, HideInInspector]
    private Single _speedDecay = .9f;

    #endregion

    #region Properties

    public Single SpeedDecay
    {
        get { return _speedDecay; }
        set { _speedDecay = value; }
    }

    #endregion

    #region Methods

    protected override void ResetControlState()
    {
        IsCurrentlyTweaking = false;
        OnFingerLifted();
    }

    protected override void Update()
    {
        base.Update();

		// While the finger is held, the base has already reported this frame's swipe.
		if (IsCurrentlyTweaking)
			return;

		// With the default decay of .9, an axis of (1,0) falls under this threshold (length about
		// 0.03) after about 33 frames.
		if (CurrentAxisValues.sqrMagnitude <= 0.001f)
		{
			CurrentAxisValues = Vector2.zero;
			return;
		}
        
		CurrentAxisValues *= SpeedDecay;
		OnControllerMoved(CurrentAxisValues);
    }

    #endregion
}
