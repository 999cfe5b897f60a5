/*
 * Declares the extra-marks present window type and lets it show a banner.
 */
using UnityEngine;

public class Window_ExtraPresent : WindowBase
{		
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_extra_marks_present;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
}
