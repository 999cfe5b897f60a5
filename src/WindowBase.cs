using UnityEngine;

/// <summary>
/// A game window. ScreenManager makes it fresh each time it opens; a window that may show a banner
/// shows it while open.
/// </summary>
public abstract class WindowBase : MonoBehaviour
{
	public abstract EGameWindow GetWindowType();

	internal virtual bool CanShowBanner()
	{
		return false;
	}

	public virtual void Init(object init_params)
	{
	}

	public virtual void OnWindowShow()
	{
		if (CanShowBanner())
			GoogleAdsHandler.ShowBanner();
	}

	public virtual void OnBack()
	{
		hide();
	}

	public void hide()
	{
		if (CanShowBanner())
			GoogleAdsHandler.HideBanner();
		Destroy(gameObject);
	}
}
