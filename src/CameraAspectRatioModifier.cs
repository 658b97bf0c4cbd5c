using UnityEngine;

/// <summary>
/// On the menu camera: the menu and the upgrade page each have a field of view, set for the
/// design aspect and scaled to the screen's.
/// </summary>
public class CameraAspectRatioModifier : MonoBehaviour
{
	public float f_MenuFieldOfView = 60f;
	public float f_UpgradeFieldOfView = 45f;
	public float f_DesignAspect = 16f / 9f;

	public void ChangeFieldOfView(bool isMenu)
	{
		Camera cam = GetComponent<Camera>();
		cam.fieldOfView = (isMenu ? f_MenuFieldOfView : f_UpgradeFieldOfView) * f_DesignAspect / cam.aspect;
	}
}
