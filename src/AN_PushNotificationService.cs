/// <summary>
/// Push notification services numbered 0 to 2, with Google at 0.
/// </summary>
public enum AN_PushNotificationService {
	Google = 0, 
	OneSignal = 1,
	Parse = 2
}
