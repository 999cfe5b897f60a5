/// <summary>
/// The game's windows, as each returns from GetWindowType.
/// </summary>
public enum EGameWindow
{
	wnd_bonus_game_card,
	wnd_bonus_game_box,
	wnd_add_found,
	wnd_add_gems,
	wnd_free_spin_animation,
	wnd_extra_marks_present,
	wnd_shop,
	wnd_help,
	wnd_level_up
}
