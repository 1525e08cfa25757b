/// <summary>
/// Finger motion phases with implicit values: None 0, Started 1, Updated 2, Ended 3.
/// </summary>
public enum FingerMotionPhase {
	None,
	Started,
	Updated,
	Ended,

}
