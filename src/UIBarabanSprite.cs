/// <summary>
/// A symbol on the reels (барабан); windows read its position from its transform.
/// </summary>
public class UIBarabanSprite : UISprite
{
}
