using System;

/// <summary>
/// The player on a phone: ready as soon as it is made.
/// </summary>
public class PlayerMobile : Player
{
	public override void init(EventHandler on_inited)
	{
		on_inited(this, EventArgs.Empty);
	}
}
