/// <summary>
/// Declares six serializable enums naming choices for stance, axis, touch-control state, jump
/// movement transfer, pick-up style and mouse rotation axes.
/// </summary>
[System.Serializable]
public enum Action {
    Stand,
    Crouch,
    Prone,
}
[System.Serializable]
public enum ConstraintAxis {
    X,
    Y,
    Z,
}
[System.Serializable]
public enum ControlState {
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers,
}
[System.Serializable]
public enum FPSMovementTransferOnJump {
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked,
}
[System.Serializable]
public enum PickUpStyle {
    Replace,
    Add,
}
[System.Serializable]
public enum RotationAxes {
    MouseXAndY,
    MouseX,
    MouseY,
}
