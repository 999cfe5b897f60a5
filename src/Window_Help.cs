/*
 * Declares the help window type and lets it show a banner.
 */
using UnityEngine;

public class Window_Help : WindowBase
{	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_help;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
}
