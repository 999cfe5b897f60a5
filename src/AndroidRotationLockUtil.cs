/// <summary>
/// Whether the device lets the screen turn. Only Android has a rotation lock that can forbid it,
/// and this build runs on no Android device, so turning is allowed.
/// </summary>
public static class AndroidRotationLockUtil
{
	public static bool AllowAutorotation()
	{
		return true;
	}
}
